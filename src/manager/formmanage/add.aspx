<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="add.aspx.cs" Inherits="Identifying.manager.formmanage.add" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>添加团购码</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><th colspan="3">添加团购码</th></tr>
        <tr><td>团购码：</td><td><asp:TextBox ID="tb_fCode" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_fCode" ErrorMessage="请输入团购码"></asp:RequiredFieldValidator></td></tr>
        <tr><td>团购名称：</td><td><asp:TextBox ID="tb_fName" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="tb_fName" ErrorMessage="请输入团购名称"></asp:RequiredFieldValidator></td></tr>
        <tr><td>价格：</td><td><asp:TextBox ID="tb_fPrice" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator3" runat="server" ControlToValidate="tb_fPrice" ErrorMessage="请输入价格"></asp:RequiredFieldValidator></td></tr>
        <tr><td>顾客姓名：</td><td><asp:TextBox ID="tb_fCName" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator4" runat="server" ControlToValidate="tb_fCName" ErrorMessage="请输入顾客姓名"></asp:RequiredFieldValidator></td></tr>
        <tr><td>顾客电话：</td><td><asp:TextBox ID="tb_fCPhone" runat="server"></asp:TextBox></td>
            <td><asp:RequiredFieldValidator ID="RequiredFieldValidator5" runat="server" ControlToValidate="tb_fCPhone" ErrorMessage="请输入顾客电话"></asp:RequiredFieldValidator></td></tr>
        <tr><td colspan="3">
            <asp:Button ID="bt_ok" runat="server" Text="添加" OnClick="bt_ok_Click" />
            <asp:Button ID="bt_re" runat="server" Text="取消" OnClick="bt_re_Click" CausesValidation="false" />
        </td></tr>
    </table>
    </form>
</body>
</html>
