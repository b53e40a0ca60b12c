<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="editpass.aspx.cs" Inherits="Identifying.manager.editpass" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>修改密码</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><th colspan="3">修改密码</th></tr>
        <tr><td>旧密码：</td><td><asp:TextBox ID="tb_oldpass" runat="server" TextMode="Password"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_oldpass" ErrorMessage="请输入旧密码"></asp:RequiredFieldValidator></td></tr>
        <tr><td>新密码：</td><td><asp:TextBox ID="tb_newpass" runat="server" TextMode="Password"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tb_newpass" ErrorMessage="请输入新密码"></asp:RequiredFieldValidator></td></tr>
        <tr><td>重复新密码：</td><td><asp:TextBox ID="tb_repass" runat="server" TextMode="Password"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tb_repass" ErrorMessage="请重复新密码"></asp:RequiredFieldValidator>
                <asp:CompareValidator ID="CompareValidator1" runat="server" ControlToValidate="tb_repass" ControlToCompare="tb_newpass" ErrorMessage="两次输入的密码不一致"></asp:CompareValidator></td></tr>
        <tr><td colspan="3">
            <asp:Button ID="bt_ok" runat="server" Text="确定" OnClick="bt_ok_Click" />
            <asp:Button ID="bt_re" runat="server" Text="重置" OnClick="bt_re_Click" CausesValidation="false" />
        </td></tr>
    </table>
    </form>
</body>
</html>
