namespace TuanStu.Web
{
    using System;
    using System.Text.RegularExpressions;
    using System.Web;

    public static class WebUtility
    {
        /// <summary>
        /// 读取 Cookie 的值，没有时为 null
        /// </summary>
        public static string GetCookies(HttpContext context, string name)
        {
            HttpCookie cookie = context.Request.Cookies[name];
            return cookie == null ? null : cookie.Value;
        }

        public static void SetCookies(HttpContext context, string name, string value, int days)
        {
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Expires = DateTime.Now.AddDays(days);
            context.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 转到操作错误页
        /// </summary>
        public static void ReDirectToErrorOperate(HttpContext context)
        {
            context.Response.Redirect("~/Error.htm");
        }

        /// <summary>
        /// 去掉 HTML 标记，并截取前 maxLength 个字符
        /// </summary>
        public static string InputText(string text, int maxLength)
        {
            text = Regex.Replace(text ?? "", "<[^>]*>", "").Trim();
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }
    }
}
