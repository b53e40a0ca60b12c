<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="form-list.aspx.cs" Inherits="Identifying.manager.formmanage.form" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>团购码列表</title>
</head>
<body>
    <form id="form1" runat="server">
    <p>
        使用日期从 <asp:TextBox ID="tb_startY" runat="server" Width="40"></asp:TextBox>年<asp:TextBox ID="tb_startM" runat="server" Width="20"></asp:TextBox>月<asp:TextBox ID="tb_startD" runat="server" Width="20"></asp:TextBox>日
        到 <asp:TextBox ID="tb_endY" runat="server" Width="40"></asp:TextBox>年<asp:TextBox ID="tb_endM" runat="server" Width="20"></asp:TextBox>月<asp:TextBox ID="tb_endD" runat="server" Width="20"></asp:TextBox>日
        <asp:CheckBox ID="cb_form" runat="server" Text="只看已使用" OnCheckedChanged="cb_form_CheckedChanged" />
        <asp:Button ID="bt_search" runat="server" Text="搜索" OnClick="bt_search_Click" />
        <asp:Button ID="bt_back" runat="server" Text="返回" OnClick="bt_back_Click" CausesValidation="false" />
    </p>
    <asp:Repeater ID="repeater_formlist" runat="server">
        <HeaderTemplate>
            <table border="1">
                <tr><th>团购码</th><th>团购名称</th><th>价格</th><th>顾客姓名</th><th>顾客电话</th><th>添加日期</th><th>使用日期</th><th>状态</th><th>使用地点</th><th>操作</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr><td><%# Eval("fCode") %></td><td><%# Eval("fName") %></td><td><%# Eval("fPrice") %></td><td><%# Eval("fCName") %></td><td><%# Eval("fCPhone") %></td>
                    <td><%# Eval("fAddDate") %></td><td><%# Eval("fInvalidDate") %></td><td><%# Eval("fState") %></td><td><%# Eval("fLocal") %></td>
                    <td><a href="del.aspx?fCode=<%# Eval("fCode") %>&amp;token=<%# Session["token"] %>" onclick="return confirm('确定删除吗？')">删除</a></td></tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <p>
        共<asp:Label ID="lb_DataCount" runat="server"></asp:Label>条　第<asp:Label ID="lb_PageNow" runat="server"></asp:Label>页/共<asp:Label ID="lb_PageCount" runat="server"></asp:Label>页
        <asp:HyperLink ID="linkFirst" runat="server" NavigateUrl="form-list.aspx?Page=1">首页</asp:HyperLink>
        <asp:HyperLink ID="linkP" runat="server">上一页</asp:HyperLink>
        <asp:HyperLink ID="linkN" runat="server">下一页</asp:HyperLink>
        <asp:HyperLink ID="linkLast" runat="server" NavigateUrl="form-list.aspx?Page=last">尾页</asp:HyperLink>
    </p>
    </form>
</body>
</html>
