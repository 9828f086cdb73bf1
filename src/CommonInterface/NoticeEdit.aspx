<%@ Page Language="C#" AutoEventWireup="true" CodeFile="NoticeEdit.aspx.cs" Inherits="TuanStu.Web.CommonInterface_NoticeEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>店铺公告</title></head>
<body>
    <form id="form1" runat="server">
        店铺：<asp:Label ID="ShopName" runat="server" /><br />
        公告（250 字以内）：<br />
        <asp:TextBox ID="NoticeEditTextBox" runat="server" TextMode="MultiLine" Rows="6" Columns="60" /><br />
        <asp:Button ID="publish_Button" runat="server" Text="保存" OnClick="publish_Button_Click" />
        <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="btnBack_Click" />
    </form>
</body>
</html>
