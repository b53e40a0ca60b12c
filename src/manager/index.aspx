<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="index.aspx.cs" Inherits="Identifying.manager.index" %>
<!DOCTYPE html>
<html>
<head>
    <title>欢迎</title>
</head>
<body>
    <p>欢迎使用团购码验证系统，请从左侧菜单选择操作。</p>
</body>
</html>
