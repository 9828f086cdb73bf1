<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AdEdit.aspx.cs" Inherits="TuanStu.Web.CommonInterface_AdEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑广告</title></head>
<body>
    <form id="form1" runat="server">
        店铺：<asp:Label ID="ShopName" runat="server" /><br />
        <asp:Image ID="AdvertisementImage" runat="server" Width="120" /><br />
        更换图片：<asp:FileUpload ID="ImgUpload" runat="server" /><br />
        广告内容：<br /><asp:TextBox ID="Detail_Box" runat="server" TextMode="MultiLine" Rows="4" Columns="60" /><br />
        截止日期：<asp:Calendar ID="CalendarEndDate" runat="server" />
        <asp:Button ID="publish_Button" runat="server" Text="保存" OnClick="publish_Button_Click" />
        <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="btnBack_Click" />
    </form>
</body>
</html>
