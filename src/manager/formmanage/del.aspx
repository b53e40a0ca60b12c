<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="del.aspx.cs" Inherits="Identifying.manager.formmanage.del" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>删除</title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
