/*
 * Lets a shop owner edit one advertisement, chosen by the "id" query-string value. On the first
 * request it loads the record, checks that the record belongs to the current user's shop, and
 * fills the form. On postbacks the record is restored from view state. Publishing can upload a new
 * image, copies the edited detail and end date onto the record, and saves it. On success it sets
 * the post_result cookie and redirects to the management page.
 */
namespace TuanStu.Web
{
    using System;
    using System.Configuration;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using TuanStu.Model;

    public partial class CommonInterface_AdEdit : System.Web.UI.Page
    {
        /// <summary>
        /// Holds the record being edited. It is loaded from the business layer only on the first
        /// request and read back from ViewState afterwards, so AdvertisementInfo has to be
        /// serializable for view state.
        /// </summary>
        public AdvertisementInfo advertisementInfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no id there is nothing to edit, so the user is sent back to the list.
            if (Request.QueryString["id"] == null)
            {
                Response.Redirect("~/CommonInterface/AdManage.aspx");
                return;
            }

            if (!IsPostBack)
            {
                try
                {
                    // A non-numeric id throws here, and the catch below routes the request to the
                    // error page.
                    int id = Int32.Parse(Request.QueryString["id"]);

                    TuanStu.BLL.Advertisement ad = new TuanStu.BLL.Advertisement();

                    advertisementInfo = ad.GetAdvertisement(id);

                    TuanStu.BLL.Shop shop = new TuanStu.BLL.Shop();
                    // Ownership check: the advertisement's ShopId must equal the ShopId of the
                    // shop whose boss is the current profile user.
                    TuanStu.Model.ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
                    if (shopInfo.ShopId != advertisementInfo.ShopId)
                    {
                        WebUtility.ReDirectToErrorOperate(Context);
                    }

                    if (advertisementInfo == null)
                    {
                        Response.Write("<script type='text/javascript'>alert('没有找到指定记录');</script>");
                        return;
                    }
                }
                catch
                {
                    WebUtility.ReDirectToErrorOperate(Context);
                }

                // Fills the controls only on the first request. On postbacks the controls keep
                // their posted values instead of being overwritten.
                Initialize(); 
            }



            // A page instance lives for one request, so the field is empty on each postback. The
            // first request stores the loaded record, and later requests restore it so
            // publish_Button_Click has a record to update.
            if (ViewState["advertisementInfo"] == null)
            {
                ViewState["advertisementInfo"] = advertisementInfo;
            }
            else
            {
                advertisementInfo = (AdvertisementInfo)ViewState["advertisementInfo"];
            }
        }

        /// <summary>
        /// Sets both SelectedDate and VisibleDate so the calendar opens on the month of the stored
        /// end date, not the current month.
        /// </summary>
        public void Initialize()
        {
            ShopName.Text = advertisementInfo.ShopName.Trim();
            AdvertisementImage.ImageUrl = advertisementInfo.Image;
            Detail_Box.Text = advertisementInfo.Detail.Trim();
            CalendarEndDate.SelectedDate = advertisementInfo.EndDatetime;
            CalendarEndDate.VisibleDate = advertisementInfo.EndDatetime;
        }

        protected void publish_Button_Click(object sender, EventArgs e)
        {
            //上传文件
            if (ImgUpload.HasFile)
            {
                string finalFileName = "";
                string msg = "";

                // The target folder comes from the AdImgUrl app setting. UploadFile returns the
                // stored file name in finalFileName and an error text in msg.
                string saveDir = ConfigurationManager.AppSettings["AdImgUrl"].ToString();
                bool uploaded = WebUtility.UploadFile(ref ImgUpload, saveDir,
                                                      ref finalFileName, ref msg);

                if (!uploaded)
                {
                    ClientScript.RegisterClientScriptBlock(GetType(), "发生错误", "<script>alert('" + msg + "');</script>");
                    return;
                }

                // When no file is chosen this line is skipped, and the existing Image path is
                // saved unchanged.
                advertisementInfo.Image = finalFileName;
            }

            TuanStu.BLL.Advertisement ad = new TuanStu.BLL.Advertisement();

            advertisementInfo.Detail = Detail_Box.Text.Trim();
            advertisementInfo.EndDatetime = CalendarEndDate.SelectedDate;

            // A result of 0 counts as failure. Any other value counts as success.
            int result = ad.ChangeAdvertisement(advertisementInfo);


            if (result==0)
            {
                ClientScript.RegisterClientScriptBlock(GetType(), "发生错误", "<script>alert('修改失败');</script>");
                return;
            }

            // Flags success to the page redirected to, the same post_result cookie that ItemManage
            // and NoticeEdit read once and then reset to "false".
            WebUtility.SetCookies(Context, "post_result", "true", 1);
            Response.Redirect("AdManage.aspx");
            
        }

        protected void btnBack_Click(object sender, EventArgs e)
        {
            // Registers a client script that steps two entries back in browser history once the
            // response renders. Nothing is changed on the server.
            ClientScript.RegisterClientScriptBlock(GetType(), "tag", "<script language=javascript>history.go(-2);</script>");
        }
    }
}
