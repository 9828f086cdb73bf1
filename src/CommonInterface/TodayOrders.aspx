<%@ Page Language="C#" AutoEventWireup="true" CodeFile="TodayOrders.aspx.cs" Inherits="TuanStu.Web.CommonInterface_TodayOrders" %>
<%@ Register Src="~/Controls/OrderDisplay.ascx" TagPrefix="uc" TagName="OrderDisplay" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>今日订单</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="OrdersRepeater" runat="server" OnItemDataBound="OrdersRepeater_ItemDataBound">
            <ItemTemplate><uc:OrderDisplay ID="OrderDisplay" runat="server" /></ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="btnDeadLineOver" runat="server" Text="截止，准备打印" OnClick="DeadLineOver_Click" />
        <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="Back_Click" />
    </form>
</body>
</html>
