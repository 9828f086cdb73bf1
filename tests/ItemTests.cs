/*
 * Tests zhang's item pages. It adds an item with an uploaded file, filters by type, fetches the
 * stored file and changes the price. It also checks the validation messages for bad prices and
 * file types, the error page for another shop's item, the off-sale, on-sale and hot toggles, and
 * paging.
 */
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace TuanStu.Tests
{
    [Collection("site")]
    public class ItemTests
    {
        readonly Browser browser;

        public ItemTests(Site site)
        {
            browser = new Browser(site);
            browser.SignIn("zhang", "zhang123").Wait();
        }

        [Fact]
        public async Task AddedItemWithImageIsListedAndEdited()
        {
            await browser.Get("CommonInterface/AddItem.aspx");
            // Type 2 is the category the later filter selects. The upload bytes are plain text and
            // are later checked to come back unchanged.
            await browser.PostBack("publish_Button", ("ItemName", "酸梅汤"), ("ListPrice", "8"), ("UnitPrice", "6.5"), ("Sequence", "20"),
                ("TypesDropDownList", "2"), ("ImgUpload", ("a.png", Encoding.ASCII.GetBytes("image"))));
            Assert.EndsWith("/CommonInterface/ItemManage.aspx", browser.Url.ToString());

            // Setting __EVENTTARGET with no button fakes the dropdown's own postback. The test
            // assumes 宫保鸡丁饭 is not of type 2.
            await browser.PostBack(null, ("__EVENTTARGET", "TypesDropDownList"), ("TypesDropDownList", "2"));
            Assert.Contains("<td>6.5</td>", browser.Row("酸梅汤"));
            Assert.DoesNotContain("宫保鸡丁饭", browser.Html);

            await browser.PostBack(browser.ButtonAfter("酸梅汤", "编辑"));
            string editUrl = browser.Url.ToString();
            // Group 1 is the image path from the edit page. It is empty when no .png under
            // /Upload/ItemImg/ appears.
            string image = Regex.Match(browser.Html, "src=\"([^\"]*/Upload/ItemImg/[^\"]*\\.png)\"").Groups[1].Value;
            Assert.Equal("image", await browser.Get(image));

            // Reloads the edit form because fetching the image replaced Html and Url, and PostBack
            // posts to Url using fields read from Html.
            await browser.Get(editUrl);
            await browser.PostBack("publish_Button", ("UnitPrice", "5.5"));
            Assert.EndsWith("/CommonInterface/ItemManage.aspx", browser.Url.ToString());
            // Reopening the edit page shows the stored value, so this checks the save and not just
            // the redirect.
            Assert.Contains("value=\"5.5\"", await browser.Get(editUrl));
        }

        [Fact]
        public async Task BadPricesAndFilesGetThePagesMessages()
        {
            await browser.Get("CommonInterface/AddItem.aspx");
            // ListPrice "abc" cannot be read as a price, so the add page shows its format message.
            await browser.PostBack("publish_Button", ("ItemName", "坏价格"), ("ListPrice", "abc"), ("UnitPrice", "1"), ("Sequence", "1"));
            Assert.Contains("你填写的信息格式错误", browser.Html);

            // Reuses the fields the failed page rendered, corrects ListPrice and attaches a .txt
            // file so that only the file check fails.
            await browser.PostBack("publish_Button", ("ListPrice", "2"), ("ImgUpload", ("a.txt", Encoding.ASCII.GetBytes("text"))));
            Assert.Contains("只能上传", browser.Html);

            // The edit page has its own wording for a bad original price.
            await browser.Get("CommonInterface/ItemEdit.aspx?id=1");
            await browser.PostBack("publish_Button", ("ListPrice", "abc"));
            Assert.Contains("你输入的原价不符合规范", browser.Html);
        }

        [Fact]
        public async Task AnotherShopsItemOpensTheErrorPage()
        {
            // The test expects item 13 to belong to a shop other than zhang's.
            await browser.Get("CommonInterface/ItemEdit.aspx?id=13");
            Assert.EndsWith("/Error.htm", browser.Url.ToString());
        }

        [Fact]
        public async Task OffOnHotAndTheSecondPage()
        {
            await browser.Get("CommonInterface/ItemManage.aspx");
            // Each toggle is a button in the item's own row. The assertions read that row as
            // re-rendered after the postback.
            await browser.PostBack(browser.ButtonAfter("鱼香肉丝饭", "下架"));
            Assert.Contains("<td>已下架</td>", browser.Row("鱼香肉丝饭"));
            await browser.PostBack(browser.ButtonAfter("鱼香肉丝饭", "上架"));
            Assert.Contains("<td>在售</td>", browser.Row("鱼香肉丝饭"));
            await browser.PostBack(browser.ButtonAfter("鱼香肉丝饭", "热卖"));
            Assert.Contains("<td>是</td>", browser.Row("鱼香肉丝饭"));

            // The second page should hold the later items and not the first page's 宫保鸡丁饭.
            await browser.PostBack("NextButton");
            Assert.Contains("梅菜扣肉饭", browser.Html);
            Assert.Contains("柠檬茶", browser.Html);
            Assert.DoesNotContain("宫保鸡丁饭", browser.Html);

            // The type filter is applied again while on the later page, and 柠檬茶 still shows.
            await browser.PostBack(null, ("__EVENTTARGET", "TypesDropDownList"), ("TypesDropDownList", "2"));
            Assert.Contains("柠檬茶", browser.Html);
        }
    }
}
