<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="top.aspx.cs" Inherits="Identifying.manager.top" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>top</title>
</head>
<body>
    <form id="form1" runat="server">
    <b>团购码验证系统</b>　当前用户：<asp:Label ID="lb_opera" runat="server"></asp:Label>　今天是：<asp:Label ID="lb_date" runat="server"></asp:Label>
    </form>
</body>
</html>
