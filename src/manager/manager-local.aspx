<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="manager-local.aspx.cs" Inherits="Identifying.manager.manager_local" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>团购码验证系统 - 监督管理</title>
</head>
<body style="margin:0">
    <form id="form1" runat="server">
    <iframe name="topFrame" src="top.aspx" style="width:100%;height:60px;border:0"></iframe>
    <iframe name="leftFrame" src="left-local.aspx" style="width:18%;height:600px;border:0"></iframe>
    <iframe name="main" src="index.aspx" style="width:80%;height:600px;border:0"></iframe>
    </form>
</body>
</html>
