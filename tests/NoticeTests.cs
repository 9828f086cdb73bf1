/*
 * Checks sign-in and the shop notice editor. Each test makes its own Browser from the shared Site,
 * so it can fail a login first or sign in as another owner.
 */
using System.Threading.Tasks;
using Xunit;

namespace TuanStu.Tests
{
    [Collection("site")]
    public class NoticeTests
    {
        readonly Site site;

        public NoticeTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public async Task WrongPasswordIsRefusedAndOwnerReachesDefault()
        {
            // A new Browser has no cookies, so the wrong password is tried with no session.
            Browser browser = new Browser(site);
            await browser.SignIn("zhang", "wrong");
            Assert.Contains("用户名或密码错误", browser.Html);
            await browser.Get("CommonInterface/Default.aspx");
            // HttpClient follows redirects, so Url shows the login page that the protected page
            // sent it to.
            Assert.Contains("Login.aspx", browser.Url.ToString());

            await browser.SignIn("zhang", "zhang123");
            Assert.EndsWith("/CommonInterface/Default.aspx", browser.Url.ToString());
            Assert.Contains("NoticeEdit.aspx", browser.Html);
        }

        [Fact]
        public async Task NoticeIsSavedEmptiedAndCut()
        {
            Browser browser = new Browser(site);
            await browser.SignIn("li", "li123");
            await browser.Get("CommonInterface/NoticeEdit.aspx");
            Assert.Contains("新店开张", browser.Html);

            await browser.PostBack("publish_Button", ("NoticeEditTextBox", "今晚八点打烊"));
            Assert.Contains("发布、修改成功", browser.Html);
            Assert.Contains("今晚八点打烊", await browser.Get("CommonInterface/NoticeEdit.aspx"));

            // Whitespace-only text is shown as the placeholder 暂无公告.
            await browser.PostBack("publish_Button", ("NoticeEditTextBox", "  "));
            Assert.Matches(">\\s*暂无公告</textarea>", browser.Html);

            await browser.PostBack("publish_Button", ("NoticeEditTextBox", new string('长', 300)));
            // 300 characters come back as the first 250.
            Assert.Matches(">\\s*长{250}</textarea>", browser.Html);
        }
    }
}
