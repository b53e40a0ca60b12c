<%@ Page Language="C#" %>
<% if (Session["userName"] == null) Response.Redirect("../index.aspx"); %>
<!DOCTYPE html>
<html>
<head>
    <title>团购码验证系统 - 总管理</title>
</head>
<body style="margin:0">
    <iframe name="topFrame" src="top.aspx" style="width:100%;height:60px;border:0"></iframe>
    <iframe name="leftFrame" src="left-head.aspx" style="width:18%;height:600px;border:0"></iframe>
    <iframe name="main" src="index.aspx" style="width:80%;height:600px;border:0"></iframe>
</body>
</html>
