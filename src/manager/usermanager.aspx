<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="usermanager.aspx.cs" Inherits="Identifying.manager.usermanager" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>监督人员列表</title>
</head>
<body>
    <form id="form1" runat="server">
    <asp:Repeater ID="repeater_formlist" runat="server">
        <HeaderTemplate>
            <table border="1">
                <tr><th>用户名</th><th>密码</th><th>权限</th><th>工作人员姓名</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr><td><%# Eval("uName") %></td><td><%# Eval("uPass") %></td><td><%# Eval("uPower") %></td><td><%# Eval("uSName") %></td>
                    <td><a href="adduser.aspx?uName=<%# Eval("uName") %>">修改</a> <a href="formmanage/del.aspx?uName=<%# Eval("uName") %>&amp;token=<%# Session["token"] %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <p>
        共<asp:Label ID="lb_DataCount" runat="server"></asp:Label>条　第<asp:Label ID="lb_PageNow" runat="server"></asp:Label>页/共<asp:Label ID="lb_PageCount" runat="server"></asp:Label>页
        <asp:HyperLink ID="linkFirst" runat="server" NavigateUrl="usermanager.aspx?Page=1">首页</asp:HyperLink>
        <asp:HyperLink ID="linkP" runat="server">上一页</asp:HyperLink>
        <asp:HyperLink ID="linkN" runat="server">下一页</asp:HyperLink>
        <asp:HyperLink ID="linkLast" runat="server" NavigateUrl="usermanager.aspx?Page=last">尾页</asp:HyperLink>
    </p>
    </form>
</body>
</html>
