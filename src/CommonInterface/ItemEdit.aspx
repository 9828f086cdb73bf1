<%@ Page Language="C#" AutoEventWireup="true" CodeFile="ItemEdit.aspx.cs" Inherits="CommonInterface_ItemEdit" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>编辑商品</title></head>
<body>
    <form id="form1" runat="server">
        店铺：<asp:Label ID="ShopName" runat="server" /><br />
        名称：<asp:TextBox ID="ItemName" runat="server" /><br />
        原价：<asp:TextBox ID="ListPrice" runat="server" /><br />
        现价：<asp:TextBox ID="UnitPrice" runat="server" /><br />
        序号：<asp:TextBox ID="Sequence" runat="server" /><br />
        状态：<asp:DropDownList ID="StatusDropDownList" runat="server" />
        类别：<asp:DropDownList ID="TypesDropDownList" runat="server" />
        <asp:CheckBox ID="CheckHot" runat="server" Text="热卖" /><br />
        <asp:Image ID="ItemImage" runat="server" Width="120" /><br />
        更换图片：<asp:FileUpload ID="ImgUpload" runat="server" /><br />
        描述：<br /><asp:TextBox ID="DescTextBox" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />
        <asp:Button ID="publish_Button" runat="server" Text="保存" OnClick="publish_Button_Click" />
        <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="btnBack_Click" />
        <asp:Label ID="Result_tip" runat="server" />
    </form>
</body>
</html>
