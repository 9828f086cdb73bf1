/*
 * Exercises the order pages as zhang: the ten-a-page order list, today's orders up to a chosen
 * deadline, the ready-to-print list, delivery, and the error page for a user with no shop.
 * Receivers collects the names after 收货人： on the current page, so each step can compare whole
 * lists in order.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace TuanStu.Tests
{
    [Collection("site")]
    public class OrderTests
    {
        readonly Browser browser;

        public OrderTests(Site site)
        {
            browser = new Browser(site);
            browser.SignIn("zhang", "zhang123").Wait();
        }

        string[] Receivers()
        {
            // Each match captures the run of non-space characters after the label, in page order.
            return Regex.Matches(browser.Html, "收货人：(\\S+)").Select(m => m.Groups[1].Value).ToArray();
        }

        [Fact]
        public async Task OrdersListsThisShopsOrdersTenAPage()
        {
            await browser.Get("CommonInterface/Orders.aspx");
            // The first page shows 10 orders, and 王八, which is expected to belong to another shop,
            // is absent.
            Assert.Equal(10, Receivers().Length);
            Assert.Equal("王小丽", Receivers()[0]);
            Assert.DoesNotContain("王八", browser.Html);
            await browser.PostBack("NextButton");
            // The second page holds the remaining two, so the sample data gives this shop twelve
            // orders.
            Assert.Equal(new[] { "王五", "王七" }, Receivers());
        }

        [Fact]
        public async Task TodaysOrdersUpToTheDeadlineAreReadyToPrintThenDelivered()
        {
            // A deadline that cannot be read sends the page back to Orders.aspx.
            await browser.Get("CommonInterface/TodayOrders.aspx?deadline=abc");
            Assert.EndsWith("/CommonInterface/Orders.aspx", browser.Url.ToString());

            // With 12:00:00, two orders are listed, and reloading shows both with status Printed,
            // the enum name as it is rendered.
            await browser.PostBack("btnDeadLine", ("dropListDeadLine", "12:00:00"));
            Assert.Equal(new[] { "王小明", "王小红" }, Receivers());
            Assert.Equal(2, Regex.Matches(await browser.Get(browser.Url.ToString()), "状态：Printed").Count);

            // Confirming the deadline moves on to ReadyPrint.aspx, which lists three orders,
            // including 王小华 from outside the deadline list.
            await browser.PostBack("btnDeadLineOver");
            Assert.EndsWith("/CommonInterface/ReadyPrint.aspx", browser.Url.ToString());
            Assert.Equal(new[] { "王小明", "王小红", "王小华" }, Receivers());
            await browser.Get("CommonInterface/Orders.aspx");
            // btnReadyPrint on the order list leads to the same three orders.
            await browser.PostBack("btnReadyPrint");
            Assert.Equal(new[] { "王小明", "王小红", "王小华" }, Receivers());

            await browser.Get("CommonInterface/ReadyPrint.aspx");
            // After delivery, a fresh load of ReadyPrint.aspx lists no orders.
            await browser.PostBack("btnDelivered");
            await browser.Get("CommonInterface/ReadyPrint.aspx");
            Assert.Empty(Receivers());
        }

        [Fact]
        public async Task AUserWithoutAShopGetsTheErrorPage()
        {
            // SignIn replaces zhang's session in the same Browser. The test expects wang to have
            // no shop, so every listed page ends at Error.htm.
            await browser.SignIn("wang", "wang123");
            foreach (string page in new[] { "Orders.aspx", "TodayOrders.aspx?deadline=12:00", "ReadyPrint.aspx", "AddItem.aspx" })
            {
                await browser.Get("CommonInterface/" + page);
                Assert.EndsWith("/Error.htm", browser.Url.ToString());
            }
        }
    }
}
