/*
 * Drives the owner's advertisement pages as zhang. It publishes an ad with an end date and image,
 * then deletes, restores and edits it. It also checks that empty text is refused, that the
 * higher-priority sample ads offer no delete button, and that AdEdit redirects when the id is
 * missing or not the owner's.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace TuanStu.Tests
{
    [Collection("site")]
    public class AdTests
    {
        readonly Browser browser;

        public AdTests(Site site)
        {
            browser = new Browser(site);
            // Wait blocks here because xUnit constructors cannot be async, so every test starts
            // already signed in.
            browser.SignIn("zhang", "zhang123").Wait();
        }

        [Fact]
        public async Task PublishedAdIsListedDeletedRecoveredAndEdited()
        {
            DateTime endDate = DateTime.Today.AddDays(7);
            await browser.Get("CommonInterface/AdManage.aspx");
            // Fakes a click on the calendar. The event argument is the number of days from the
            // base date in the code, which is how the Calendar control numbers its postbacks. A
            // date seven days after that base gives 7.
            await browser.PostBack(null, ("__EVENTTARGET", "CalendarEndDate"), ("__EVENTARGUMENT", (endDate - new DateTime(2000, 1, 1)).Days));
            // The file is a (name, bytes) tuple, which PostBack sends as a file part. It is posted
            // along with the page's scraped hidden and text fields.
            await browser.PostBack("publish_Button", ("Detail_Box", "新品上市"), ("ImgUpload", ("ad.gif", Encoding.ASCII.GetBytes("gif"))));
            Assert.Contains("发布、修改成功", browser.Html);
            string row = browser.Row("新品上市");
            Assert.Contains("店铺广告", row);
            Assert.Contains(endDate.ToString("yyyy-MM-dd"), row);
            // The stored file gets a lowercase hex name, keeps the .gif extension and sits under
            // /Upload/AdImg/.
            Assert.Matches("/Upload/AdImg/[0-9a-f]+\\.gif", row);

            // ButtonAfter picks the first 删除 button after the ad's text, which is the one in its
            // own row.
            await browser.PostBack(browser.ButtonAfter("新品上市", "删除"));
            Assert.Contains("已删除", browser.Row("新品上市"));
            await browser.PostBack(browser.ButtonAfter("新品上市", "恢复"));
            Assert.Contains("有效", browser.Row("新品上市"));

            await browser.PostBack(browser.ButtonAfter("新品上市", "编辑"));
            Assert.Contains("AdEdit.aspx?id=", browser.Url.ToString());
            await browser.PostBack("publish_Button", ("Detail_Box", "新品八折"));
            Assert.EndsWith("/CommonInterface/AdManage.aspx", browser.Url.ToString());
            Assert.Contains("店铺广告", browser.Row("新品八折"));
        }

        [Fact]
        public async Task EmptyDetailIsRefusedAndPriorityAdsCannotBeDeleted()
        {
            await browser.Get("CommonInterface/AdManage.aspx");
            // Both rows come from the sample data loaded by Site. Neither should offer a delete
            // button.
            string top = browser.Row("开业大酬宾"), home = browser.Row("红烧牛肉饭上首页");
            Assert.Contains("顶级广告", top);
            Assert.DoesNotContain("删除", top);
            Assert.Contains("首页广告", home);
            Assert.DoesNotContain("删除", home);

            // Only Detail_Box is emptied. The other fields come from the page that was just
            // loaded.
            await browser.PostBack("publish_Button", ("Detail_Box", ""));
            Assert.Contains("添加失败，请确认填写内容正确！", browser.Html);
        }

        [Fact]
        public async Task AdEditNeedsAnIdOfTheOwnersAd()
        {
            await browser.Get("CommonInterface/AdEdit.aspx");
            Assert.EndsWith("/CommonInterface/AdManage.aspx", browser.Url.ToString());
            // The test expects ad 4 not to belong to zhang's shop.
            await browser.Get("CommonInterface/AdEdit.aspx?id=4");
            Assert.EndsWith("/Error.htm", browser.Url.ToString());
        }
    }
}
