/*
 * Lets a shop owner list, page through, publish, edit, disable and restore the advertisements of
 * the shop tied to their user id. Page_Load binds the list on the first request. AdDataBind looks
 * up the shop and pages its ads ten at a time, using the one-based number held in CurrentPage, and
 * the Previous and Next handlers step that number and rebind. After a successful publish the
 * handler sets the post_result cookie and redirects. The next first-request load then shows one
 * alert and resets the cookie, so refreshing the page does not post the form again.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TuanStu.Model;
using TuanStu.BLL;
using System.Configuration;
using TuanStu.Web;

public partial class CommonInterface_AdManage : System.Web.UI.Page
{
    /// <summary>
    /// Pager used by AdDataBind; it is built anew with each page instance, so nothing in it carries
    /// over between requests.
    /// </summary>
    PagedDataSource pd = new PagedDataSource();
    TuanStu.BLL.Advertisement advertisement = new TuanStu.BLL.Advertisement();
    TuanStu.BLL.Shop shop = new TuanStu.BLL.Shop();
    TuanStu.BLL.Address address = new TuanStu.BLL.Address();
    protected void Page_Load(object sender, EventArgs e)
    {
        // This also runs on postbacks, so the success text stays as long as the query string
        // carries succeed.
        if (Request.QueryString["succeed"] != null)
        {
            Result_tip.Text = "添加成功";
        }
        if (!IsPostBack)
        {
            string info = WebUtility.GetCookies(this.Context, "post_result");
            if (!string.IsNullOrEmpty(info) && info.Equals("true"))
            {
                WebUtility.SetCookies(this.Context, "post_result", "false", 1);
                ClientScript.RegisterClientScriptBlock(this.GetType(), "", "alert(\"发布、修改成功\");", true);
            }
            // On first load the end-date calendar shows the current month with today preselected
            // as the default end date.
            CalendarEndDate.VisibleDate = System.DateTime.Now;
            CalendarEndDate.SelectedDate = DateTime.Today;            
            AdDataBind();
        }
    }


    private void AdDataBind()
    {
        //获取商户的店铺广告
        //获取店铺ID号
        ShopInfo shopitem = shop.GetShopByBossId(this.Profile.UserId);
        // Without a shop for this user the page goes to the error page and binds nothing.
        if (shopitem == null)
        {
            WebUtility.ReDirectToErrorOperate(Context);
            return;
        }
        this.pd.DataSource = advertisement.GetAdvertisementsByShop(shopitem.ShopId, -1, true);
        this.pd.AllowPaging = true;
        this.pd.PageSize = 10;        
        // CurrentPage holds a one-based number: "3" gives index 2, so with ten per page rows 21 to
        // 30 are shown.
        pd.CurrentPageIndex  = int.Parse(CurrentPage.Text.Trim()) - 1;
        this.Ad_list_repeater.DataSource = pd;        
        this.Ad_list_repeater.DataBind();
        this.PageCount.Text = pd.PageCount.ToString();
        if (pd.CurrentPageIndex <= 0)
        {
            this.PreviousButton.Visible = false;
        }
        else
        {
            this.PreviousButton.Visible = true;
        }
        // Example: 25 ads make 3 pages, and on index 2 the test 2 + 1 >= 3 hides Next.
        if (pd.CurrentPageIndex + 1 >= pd.PageCount)
        {
            this.NextButton.Visible = false;
        }
        else {
            this.NextButton.Visible = true;
        }
        this.ShopName.Text = shopitem.Name;
    }

    protected void publish_Button_Click(object sender, EventArgs e)
    {
        if (shop == null)
        {
            shop = new TuanStu.BLL.Shop();
        }
        if (!string.IsNullOrEmpty(this.Detail_Box.Text))
        {   
            ShopInfo shopitem =shop.GetShopByBossId(this.Profile.UserId);
            //获取编辑人信息
            int shopId = shopitem.ShopId;
            string shopName = shopitem.Name;
            string detail = WebUtility.InputText(this.Detail_Box.Text,200);            
            //获取图片地址
            string imgUrlFile = "";
            // The image is optional: with no file the ad keeps an empty image path, and a failed
            // upload shows the upload's message and stops.
            if (ImgUpload.HasFile)
            {
                string ImgPathName = ConfigurationManager.AppSettings["AdImgUrl"].ToString();              
                string result = "";                
                if (!WebUtility.UploadFile(ref ImgUpload, ImgPathName, ref imgUrlFile, ref result))
                {
                    Result_tip.Text = result;
                    return;
                }
            }
         
            int shopTypeId = shopitem.ShopTypeId;
            // New ads get priority 1, which the list labels as a shop ad; only priorities of 5 and
            // up have their delete button hidden.
            int priority = 1;
            DateTime endDate = CalendarEndDate.SelectedDate;
            AdvertisementInfo item = new AdvertisementInfo(short.MinValue, shopId, shopName, shopTypeId, detail, imgUrlFile, priority, System.DateTime.Now, endDate, true);

            if (advertisement == null)
            {
                advertisement = new TuanStu.BLL.Advertisement();
            }
            // A zero result leaves the page unchanged and shows no message; any other result
            // counts as success.
            if (advertisement.InsertAdvertisement(item) != 0)
            {
                WebUtility.SetCookies(this.Context, "post_result", "true", 1);
                Response.Redirect(Request.Url.ToString());
            }
        }
        else {
            Result_tip.Text = "添加失败，请确认填写内容正确！";
        }
       
    }

    /// <summary>
    /// Edit goes to the edit page with the ad id, while Delete and Recover set or clear the
    /// disabled flag. The final redirect reloads this page with a fresh GET, so the list is read
    /// again.
    /// </summary>
    protected void Ad_Command(object sender, CommandEventArgs e)
    {
        if (advertisement == null)
        {
            advertisement = new TuanStu.BLL.Advertisement();
        }
        string commandName = e.CommandName;
        int id = int.Parse(e.CommandArgument.ToString());
        switch (commandName)
        {
            case "Edit":
                Response.Redirect("~/CommonInterface/AdEdit.aspx?id=" + id);
                break;
            case "Delete":
                advertisement.DisabledAdvertisement(id, true);
                break;
            case "Recover":
                advertisement.DisabledAdvertisement(id, false);
                break;
            default:
                break;
        }
        Response.Redirect("~/CommonInterface/AdManage.aspx");
    }
    protected void PreviousButton_Click(object sender, EventArgs e)
    {
        // Steps the one-based page number back by one and rebinds; AdDataBind hides this button on
        // the first page.
        CurrentPage.Text = (int.Parse(CurrentPage.Text.Trim()) - 1).ToString();
        AdDataBind();
    }
    protected void NextButton_Click(object sender, EventArgs e)
    {
        CurrentPage.Text = (int.Parse(CurrentPage.Text.Trim()) + 1).ToString();
        AdDataBind();
    }
    protected void Ad_list_repeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
    {
        // Header, footer and separator rows carry no data item, so only item rows are labelled.
        if (e.Item.ItemType.Equals(ListItemType.AlternatingItem) || e.Item.ItemType.Equals(ListItemType.Item))
        {
            Button btn_del = e.Item.FindControl("DeleteButton") as Button;
            Label lb_type = e.Item.FindControl("lbPriority") as Label;
            AdvertisementInfo al = e.Item.DataItem as AdvertisementInfo;
            // Priority 10 shows as a top ad, and 5 to 9 or anything above 10 shows as a home page
            // ad; both of these hide and disable the delete button. Anything below 5 is a shop ad.
            if (al.Priority >= 5)
            {
                if (al.Priority == 10)
                {
                    lb_type.Text = "顶级广告";
                }
                else {
                    lb_type.Text = "首页广告";
                }
                btn_del.Visible = false;
                btn_del.Enabled = false;
            }
            else
            {
                lb_type.Text = "店铺广告";
            }
        }
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // The postback adds its own history entry, so going back two steps returns to the page
        // before this one.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "tag", "<script language=javascript>history.go(-2);</script>");
    }
}
