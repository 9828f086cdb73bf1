<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ReadyPrint.aspx.cs" Inherits="TuanStu.Web.CommonInterface_ReadyPrint" %>
<%@ Register Src="~/Controls/OrderDisplay.ascx" TagPrefix="uc" TagName="OrderDisplay" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>待打印订单</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Repeater ID="OrdersRepeater" runat="server" OnItemDataBound="OrdersRepeater_ItemDataBound">
            <ItemTemplate><uc:OrderDisplay ID="OrderPrintDisplay" runat="server" /></ItemTemplate>
        </asp:Repeater>
        <asp:Button ID="btnPrint" runat="server" Text="打印" OnClientClick="window.print();" OnClick="btnPrint_Click" />
        <asp:Button ID="btnDelivered" runat="server" Text="已送达" OnClick="btnDelivered_Click" />
        <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="Back_Click" />
    </form>
</body>
</html>
