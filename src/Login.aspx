<%@ Page Language="C#" AutoEventWireup="true" CodeFile="Login.aspx.cs" Inherits="TuanStu.Web.Login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>商户登录</title></head>
<body>
    <form id="form1" runat="server">
        用户名：<asp:TextBox ID="UserName" runat="server" /><br />
        密码：<asp:TextBox ID="Password" runat="server" TextMode="Password" /><br />
        <asp:Button ID="LoginButton" runat="server" Text="登录" OnClick="LoginButton_Click" />
        <asp:Label ID="Message" runat="server" />
    </form>
</body>
</html>
