/*
 * Static helpers for the pages: reading and writing cookies, redirecting to the error page,
 * cleaning text input and saving uploaded images under a new file name. Each helper works on the
 * HttpContext it is given, except UploadFile, which uses HttpContext.Current for MapPath.
 */
namespace TuanStu.Web
{
    using System;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI.WebControls;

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
            // Expiry is in server local time. A days value of 0 makes the cookie expire at once,
            // and a negative value makes the browser delete it.
            cookie.Expires = DateTime.Now.AddDays(days);
            context.Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 转到操作错误页
        /// </summary>
        public static void ReDirectToErrorOperate(HttpContext context)
        {
            // Response.Redirect with one argument ends the response by throwing
            // ThreadAbortException, so code after the call does not run.
            context.Response.Redirect("~/Error.htm");
        }

        /// <summary>
        /// 去掉 HTML 标记，并截取前 maxLength 个字符
        /// </summary>
        public static string InputText(string text, int maxLength)
        {
            // A null text becomes empty. The pattern removes everything from a < to the next >, so
            // "a<b>c" gives "ac", while a lone < with no closing > stays.
            text = Regex.Replace(text ?? "", "<[^>]*>", "").Trim();
            // The cut comes after trimming, so "<i>hello</i>" with maxLength 3 gives "hel"; a
            // negative maxLength makes Substring throw.
            return text.Length > maxLength ? text.Substring(0, maxLength) : text;
        }

        /// <summary>
        /// 把上传的图片以新文件名存入 folder（虚拟路径），url 为图片地址；不是图片或保存失败时返回 false，message 为原因
        /// </summary>
        public static bool UploadFile(ref FileUpload fileUpload, string folder, ref string url, ref string message)
        {
            // Lower-casing lets ".JPG" pass the list check, and the extension is reused for the
            // saved name. url is set only on success and message only on failure; each is
            // otherwise left as the caller passed it.
            string extension = Path.GetExtension(fileUpload.FileName).ToLowerInvariant();
            if (Array.IndexOf(new string[] { ".jpg", ".jpeg", ".gif", ".png", ".bmp" }, extension) < 0)
            {
                message = "只能上传 jpg、gif、png、bmp 格式的图片";
                return false;
            }
            try
            {
                string path = HttpContext.Current.Server.MapPath(folder);
                // A GUID in N format gives 32 hex digits with no hyphens, so two uploads with the
                // same original name get different files.
                string fileName = Guid.NewGuid().ToString("N") + extension;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(path);
                fileUpload.SaveAs(Path.Combine(path, fileName));
                // url joins folder and file name directly, so folder needs a trailing slash;
                // "~/Images/" gives "~/Images/" followed by the GUID name.
                url = folder + fileName;
                return true;
            }
            catch (Exception ex)
            {
                message = "图片保存失败：" + ex.Message;
                return false;
            }
        }
    }
}
