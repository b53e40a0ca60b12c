<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="left-head.aspx.cs" Inherits="Identifying.manager.left_head" %>
<!DOCTYPE html>
<html>
<head>
    <title>left</title>
</head>
<body>
    <ul>
        <li><a href="formmanage/add.aspx" target="main">添加团购码</a></li>
        <li><a href="formmanage/form-list.aspx" target="main">团购码列表</a></li>
        <li><a href="formmanage/search.aspx" target="main">查询团购码</a></li>
        <li><a href="usermanager.aspx" target="main">监督人员列表</a></li>
        <li><a href="adduser.aspx" target="main">添加监督人员</a></li>
        <li><a href="editpass.aspx" target="main">修改密码</a></li>
        <li><a href="../index.aspx?flag=exit" target="_top">退出</a></li>
    </ul>
</body>
</html>
