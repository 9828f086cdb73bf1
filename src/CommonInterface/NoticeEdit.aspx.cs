/*
 * Lets the current user edit the notice of their own shop. The first request shows the shop name
 * and the current notice. Publishing passes the text through WebUtility.InputText with a limit of
 * 250 and substitutes default text when the result is empty. It then saves the shop, and on
 * success reloads the same URL with the post_result cookie set, so the reload shows a success
 * alert once.
 */
namespace TuanStu.Web
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using TuanStu.Model;
    using TuanStu.BLL;
    using TuanStu.Web;

    public partial class CommonInterface_NoticeEdit : System.Web.UI.Page
    {
        Shop shop = new Shop();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // Reading the cookie and resetting it to "false" makes the alert appear only on
                // the reload right after a save.
                string cookies=WebUtility.GetCookies(Context, "post_result");

                if (!string.IsNullOrEmpty(cookies) && cookies.Equals("true"))
                {

                    WebUtility.SetCookies(Context, "post_result", "false", 1);
                    ClientScript.RegisterClientScriptBlock(GetType(), "", "alert(\"发布、修改成功\");", true);  
                }


                Initial();
            }
            
        }

        private void Initial()
        {
            ItemType itemType = new ItemType();

            //首先判断用户是否有店铺
            ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
            if (shopInfo == null)
            {
                WebUtility.ReDirectToErrorOperate(Context);
                return;
            }

            ShopName.Text = shopInfo.Name;
            NoticeEditTextBox.Text = shopInfo.Notice.Trim();
        }

        protected void publish_Button_Click(object sender, EventArgs e)
        {
            TuanStu.BLL.Shop shop = new TuanStu.BLL.Shop();
            TuanStu.Model.ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
            shopInfo.Notice = TuanStu.Web.WebUtility.InputText(NoticeEditTextBox.Text.Trim(), 250);

            // For example, text of only spaces trims to empty and is replaced by fixed default
            // text, so the stored notice is never empty.
            if (string.IsNullOrEmpty(shopInfo.Notice))
            {
                shopInfo.Notice = "暂无公告";
            }

            // Only a return of exactly 1 counts as success. Any other value leaves the page as it
            // is, with no message.
            if (shop.ChangeShop(shopInfo) == 1)
            {
                TuanStu.Web.WebUtility.SetCookies(Context, "post_result", "true", 1);
                // Redirecting to its own URL turns the POST into a GET, so the reload runs the
                // !IsPostBack branch that shows the alert.
                Response.Redirect(Request.Url.ToString());

            }
        }
        protected void btnBack_Click(object sender, EventArgs e)
        {
            ClientScript.RegisterClientScriptBlock(GetType(), "tag", "<script language=javascript>history.go(-2);</script>");
        }
    }
}
