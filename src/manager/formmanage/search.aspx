<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="search.aspx.cs" Inherits="Identifying.manager.formmanage.search" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>查询团购码</title>
</head>
<body>
    <form id="form1" runat="server">
    <table>
        <tr><th colspan="2">查询团购码</th></tr>
        <tr><td>团购码：</td><td><asp:TextBox ID="tb_fCode" runat="server"></asp:TextBox>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="tb_fCode" ErrorMessage="请输入团购码"></asp:RequiredFieldValidator></td></tr>
        <tr><td>团购名称：</td><td><asp:Label ID="lb_fName" runat="server"></asp:Label></td></tr>
        <tr><td>价格：</td><td><asp:Label ID="lb_fPrice" runat="server"></asp:Label></td></tr>
        <tr><td>顾客姓名：</td><td><asp:Label ID="lb_fCName" runat="server"></asp:Label></td></tr>
        <tr><td>顾客电话：</td><td><asp:Label ID="lb_fCPhone" runat="server"></asp:Label></td></tr>
        <tr><td>添加日期：</td><td><asp:Label ID="lb_fAddDate" runat="server"></asp:Label></td></tr>
        <tr><td>状态：</td><td><asp:Label ID="lb_fState" runat="server"></asp:Label></td></tr>
        <tr><td>使用日期：</td><td><asp:Label ID="lb_fInvalidDate" runat="server"></asp:Label></td></tr>
        <tr><td>使用地点：</td><td><asp:Label ID="lb_fLocal" runat="server"></asp:Label></td></tr>
        <tr><td colspan="2">
            <asp:Button ID="bt_search" runat="server" Text="查询" OnClick="bt_search_Click" />
            <asp:Button ID="bt_use" runat="server" Text="使用" OnClick="bt_use_Click" />
        </td></tr>
    </table>
    </form>
</body>
</html>
