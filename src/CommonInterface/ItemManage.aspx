<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ItemManage.aspx.cs" Inherits="TuanStu.Web.CommonInterface_ItemManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商品管理</title></head>
<body>
    <form id="form1" runat="server">
        类别：<asp:DropDownList ID="TypesDropDownList" runat="server" AutoPostBack="true" OnSelectedIndexChanged="TypesDropDownList_SelectedIndexChanged" />
        <a href="AddItem.aspx">添加商品</a>
        <table>
            <tr><th>名称</th><th>原价</th><th>现价</th><th>类别</th><th>状态</th><th>热卖</th><th></th></tr>
            <asp:Repeater ID="ItemsRepeater" runat="server">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("Name") %></td>
                        <td><%# Eval("ListPrice") %></td>
                        <td><%# Eval("UnitPrice") %></td>
                        <td><%# GetTypeName((int)Eval("TypeId")) %></td>
                        <td><%# (bool)Eval("Status") ? "在售" : "已下架" %></td>
                        <td><%# (bool)Eval("Hot") ? "是" : "否" %></td>
                        <td>
                            <asp:Button runat="server" Text="编辑" CommandName="Edit" CommandArgument='<%# Eval("ItemId") %>' OnCommand="Item_Command" />
                            <asp:Button runat="server" Text="下架" CommandName="Off" CommandArgument='<%# Eval("ItemId") %>' OnCommand="Item_Command" />
                            <asp:Button runat="server" Text="上架" CommandName="On" CommandArgument='<%# Eval("ItemId") %>' OnCommand="Item_Command" />
                            <asp:Button runat="server" Text="热卖" CommandName="Hot" CommandArgument='<%# Eval("ItemId") %>' OnCommand="Item_Command" />
                        </td>
                    </tr>
                </ItemTemplate>
            </asp:Repeater>
        </table>
        <asp:Button ID="PreviousButton" runat="server" Text="上一页" OnClick="PreviousButton_Click" />
        第 <asp:Label ID="CurrentPage" runat="server" Text="1" /> 页，共 <asp:Label ID="PageCount" runat="server" /> 页
        <asp:Button ID="NextButton" runat="server" Text="下一页" OnClick="NextButton_Click" />
    </form>
</body>
</html>
