<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AdManage.aspx.cs" Inherits="CommonInterface_AdManage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>广告管理</title></head>
<body>
    <form id="form1" runat="server">
        店铺：<asp:Label ID="ShopName" runat="server" /><br />
        广告内容（200 字以内）：<br /><asp:TextBox ID="Detail_Box" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><br />
        图片：<asp:FileUpload ID="ImgUpload" runat="server" /><br />
        截止日期：<asp:Calendar ID="CalendarEndDate" runat="server" />
        <asp:Button ID="publish_Button" runat="server" Text="发布" OnClick="publish_Button_Click" />
        <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="btnBack_Click" />
        <asp:Label ID="Result_tip" runat="server" />
        <table>
            <tr><th>内容</th><th>图片</th><th>截止日期</th><th>类型</th><th>状态</th><th></th></tr>
            <asp:Repeater ID="Ad_list_repeater" runat="server" OnItemDataBound="Ad_list_repeater_ItemDataBound">
                <ItemTemplate>
                    <tr>
                        <td><%# Eval("Detail") %></td>
                        <td><asp:Image runat="server" ImageUrl='<%# Eval("Image") %>' Width="80" /></td>
                        <td><%# Eval("EndDatetime", "{0:yyyy-MM-dd}") %></td>
                        <td><asp:Label ID="lbPriority" runat="server" /></td>
                        <td><%# (bool)Eval("Enabled") ? "有效" : "已删除" %></td>
                        <td>
                            <asp:Button runat="server" Text="编辑" CommandName="Edit" CommandArgument='<%# Eval("AdId") %>' OnCommand="Ad_Command" />
                            <asp:Button ID="DeleteButton" runat="server" Text="删除" CommandName="Delete" CommandArgument='<%# Eval("AdId") %>' OnCommand="Ad_Command" />
                            <asp:Button runat="server" Text="恢复" CommandName="Recover" CommandArgument='<%# Eval("AdId") %>' OnCommand="Ad_Command" />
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
