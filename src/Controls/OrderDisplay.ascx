<%@ Control Language="C#" AutoEventWireup="true" CodeFile="OrderDisplay.ascx.cs" Inherits="Controls_OrderDisplay" %>
<p>
    订单号：<%: Order.OrderId %>　下单时间：<%: Order.OrderTime.ToString("yyyy-MM-dd HH:mm") %>　总价：<%: Order.TotalPrice %>　状态：<%: Order.Status %>
    <% if (ShowUserNav) { %>
    <br />收货人：<%: Order.ReceiverName %>　电话：<%: Order.Phone %>　地址：<%: Order.ShipAddr1 %> <%: Order.ShipAddr2 %>
    <% } %>
</p>
