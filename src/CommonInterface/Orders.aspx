<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Orders.aspx.cs" Inherits="TuanStu.Web.CommonInterface_Orders" %>
<%@ Register Src="~/Controls/OrderDisplay.ascx" TagPrefix="uc" TagName="OrderDisplay" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>订单</title></head>
<body>
    <form id="form1" runat="server">
        今日截止时间：<asp:DropDownList ID="dropListDeadLine" runat="server">
            <asp:ListItem Value="12:00:00">12:00</asp:ListItem>
            <asp:ListItem Value="18:00:00">18:00</asp:ListItem>
            <asp:ListItem Value="22:00:00">22:00</asp:ListItem>
        </asp:DropDownList>
        <asp:Button ID="btnDeadLine" runat="server" Text="今日订单" OnClick="DeadLine_Click" />
        <asp:Button ID="btnReadyPrint" runat="server" Text="待打印订单" OnClick="btnReadyPrint_Click" />
        <asp:Repeater ID="OrdersRepeater" runat="server" OnItemDataBound="OrdersRepeater_ItemDataBound">
            <ItemTemplate><uc:OrderDisplay ID="OrderDisplay" runat="server" /></ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="PreviousButton" runat="server" Text="上一页" OnClick="PreviousButton_Click" />
        第 <asp:Label ID="CurrentPage" runat="server" Text="1" /> 页，共 <asp:Label ID="PageCount" runat="server" /> 页
        <asp:Button ID="NextButton" runat="server" Text="下一页" OnClick="NextButton_Click" />
    </form>
</body>
</html>
