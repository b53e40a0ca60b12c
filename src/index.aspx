<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Identifying._Default" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>团购码验证系统 - 登录</title>
</head>
<body>
    <form id="loginForm" runat="server">
    <table>
        <tr><th colspan="2">团购码验证系统</th></tr>
        <tr><td>用户名：</td><td><asp:TextBox ID="tb_UserName" runat="server"></asp:TextBox></td></tr>
        <tr><td>密　码：</td><td><asp:TextBox ID="tb_PassWord" runat="server" TextMode="Password"></asp:TextBox></td></tr>
        <tr><td colspan="2">
            <asp:Button ID="btn_ok" runat="server" Text="登录" OnClick="btn_ok_Click" />
            <asp:Button ID="bt_del" runat="server" Text="清空" OnClick="bt_del_Click" />
        </td></tr>
    </table>
    </form>
</body>
</html>
