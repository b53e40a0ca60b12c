<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left-local.aspx.cs" Inherits="Identifying.manager.left_local" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>left</title>
</head>
<body>
    <form id="form1" runat="server">
    <ul>
        <li><a href="formmanage/search.aspx" target="main">查询团购码</a></li>
        <li><a href="formmanage/form-list-local.aspx" target="main">本地已使用团购码</a></li>
        <li><a href="editpass.aspx" target="main">修改密码</a></li>
        <li><a href="../index.aspx?flag=exit" target="_top">退出</a></li>
    </ul>
    </form>
</body>
</html>
