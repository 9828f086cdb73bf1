<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Default.aspx.cs" Inherits="CommonInterface_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商户管理</title></head>
<body>
    <ul>
        <li><a href="ItemManage.aspx">商品管理</a></li>
        <li><a href="AddItem.aspx">添加商品</a></li>
        <li><a href="AdManage.aspx">广告管理</a></li>
        <li><a href="NoticeEdit.aspx">店铺公告</a></li>
        <li><a href="Orders.aspx">订单</a></li>
    </ul>
</body>
</html>
