<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="adduser.aspx.cs" Inherits="Identifying.manager.adduser" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>监督人员</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><th colspan="3">监督人员</th></tr>
        <tr><td>用户名：</td><td><asp:TextBox ID="tb_uName" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_uName" ErrorMessage="请输入用户名"></asp:RequiredFieldValidator></td></tr>
        <tr><td>密码：</td><td><asp:TextBox ID="tb_uPass" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tb_uPass" ErrorMessage="请输入密码"></asp:RequiredFieldValidator></td></tr>
        <tr><td>工作人员姓名：</td><td><asp:TextBox ID="tb_uSName" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tb_uSName" ErrorMessage="请输入工作人员姓名"></asp:RequiredFieldValidator></td></tr>
        <tr><td colspan="3">
            <asp:Button ID="bt_ok" runat="server" Text="确定" OnClick="bt_ok_Click" />
            <asp:Button ID="bt_re" runat="server" Text="重置" OnClick="bt_re_Click" CausesValidation="false" />
        </td></tr>
    </table>
    </form>
</body>
</html>
