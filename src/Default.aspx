<%@ Page Language="C#" %>
<%-- 站点首页。Mono 的 RedirectFromLoginPage 在没有 ReturnUrl 时转到这里，而不读 defaultUrl --%>
<% Response.Redirect("~/CommonInterface/Default.aspx"); %>
