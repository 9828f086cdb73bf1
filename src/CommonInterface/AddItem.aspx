<%@ Page Language="C#" AutoEventWireup="true" CodeFile="AddItem.aspx.cs" Inherits="CommonInterface_AddItem" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加商品</title></head>
<body>
    <form id="form1" runat="server">
        店铺：<asp:Label ID="ShopName" runat="server" /><asp:HiddenField ID="HiddenShopType" runat="server" /><br />
        名称：<asp:TextBox ID="ItemName" runat="server" /><br />
        原价：<asp:TextBox ID="ListPrice" runat="server" />
        <asp:CompareValidator runat="server" ControlToValidate="ListPrice" Operator="DataTypeCheck" Type="Double" Text="须为数字" /><br />
        现价：<asp:TextBox ID="UnitPrice" runat="server" />
        <asp:CompareValidator runat="server" ControlToValidate="UnitPrice" Operator="DataTypeCheck" Type="Double" Text="须为数字" /><br />
        序号：<asp:TextBox ID="Sequence" runat="server" />
        <asp:RequiredFieldValidator runat="server" ControlToValidate="Sequence" Text="必填" />
        <asp:CompareValidator runat="server" ControlToValidate="Sequence" Operator="DataTypeCheck" Type="Integer" Text="须为整数" /><br />
        状态：<asp:DropDownList ID="StatusDropDownList" runat="server" />
        类别：<asp:DropDownList ID="TypesDropDownList" runat="server" />
        <asp:CheckBox ID="CheckHot" runat="server" Text="热卖" /><br />
        图片：<asp:FileUpload ID="ImgUpload" runat="server" /><br />
        描述：<br /><asp:TextBox ID="DescTextBox" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /><br />
        <asp:Button ID="publish_Button" runat="server" Text="发布" OnClick="publish_Button_Click" />
        <asp:Button ID="btnBack" runat="server" Text="返回" OnClick="btnBack_Click" CausesValidation="false" />
        <asp:Label ID="Result_tip" runat="server" />
    </form>
</body>
</html>
