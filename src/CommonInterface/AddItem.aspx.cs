/*
 * Adds a new item to the shop of the logged-in user. On the first request Initial fills the status
 * list and shows the shop name. It also fills the type list with the item types that belong to the
 * shop type's FlagName, and keeps that FlagName in HiddenShopType for the postback. The publish
 * handler validates and parses the form, uploads an optional image and saves through the item
 * layer. On success it sets the post_result cookie and redirects to the item list; a later
 * first-request load of this page shows a one-time alert and resets that cookie.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using TuanStu.Model;
using TuanStu.Web;
using TuanStu.BLL;
using System.Configuration;

public partial class CommonInterface_AddItem : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {

            string info = WebUtility.GetCookies(this.Context, "post_result");
            if (!string.IsNullOrEmpty(info) && info.Equals("true"))
            {
                WebUtility.SetCookies(this.Context, "post_result", "false", 1);
                ClientScript.RegisterClientScriptBlock(this.GetType(), "", "alert(\"修改成功\");", true);
            }
            Initial();
        }
    }

    private void Initial()
    {
        //初始化状态列表
        Dictionary<string, bool> dict_status = new Dictionary<string, bool>();
        // The values bind as the strings "True" and "False", which bool.Parse turns back into the
        // status on publish.
        dict_status.Add("营业中", true);
        dict_status.Add("没有库存", false);

        StatusDropDownList.DataSource = dict_status;
        StatusDropDownList.DataTextField = "Key";
        StatusDropDownList.DataValueField = "Value";
        StatusDropDownList.DataBind();

        //初始化商铺信息
        ShopInfo shop = new TuanStu.BLL.Shop().GetShopByBossId(this.Profile.UserId);        
        // Without a shop for the user the page redirects to the error page and leaves the type
        // list unbound.
        if (shop == null)
        {
            WebUtility.ReDirectToErrorOperate(this.Context);
            return;
        }
        this.ShopName.Text = shop.Name;       
        ShopType bll_st = new TuanStu.BLL.ShopType();
        ShopTypeInfo shopType = bll_st.GetShopType(shop.ShopTypeId);
        // Kept in a hidden field so the publish postback can pass the shop type along with the
        // item without loading the shop type again.
        this.HiddenShopType.Value = shopType.FlagName;
        //动态获取商铺类别
        ItemType bll_it = new TuanStu.BLL.ItemType();
        IList<ItemTypeInfo> ityplist = bll_it.GetTypesByBelongs(shopType.FlagName);
        this.TypesDropDownList.DataSource =ityplist;
        this.TypesDropDownList.DataValueField = "TypeId";
        this.TypesDropDownList.DataTextField = "Name";
        this.TypesDropDownList.DataBind();
    }

    protected void publish_Button_Click(object sender, EventArgs e)
    {
        // Runs the page's validators first; the empty-field check below then covers the name, shop
        // name and both prices.
        Validate();
        if (!IsValid)
        {
            Result_tip.Text = "你填写的信息格式错误，请检查后重新提交";
            return;
        }
        if (string.IsNullOrEmpty(ItemName.Text) || string.IsNullOrEmpty(ShopName.Text) || String.IsNullOrEmpty(ListPrice.Text) || String.IsNullOrEmpty(UnitPrice.Text))
        {            
            Result_tip.Text = "请填写完整的商品信息和详细描述";
            return;
        }
        
        int itemID=int.MinValue;//不需要上传
        // The shop is looked up again from the user id on publish rather than kept from the first
        // request.
        int shopId = new TuanStu.BLL.Shop().GetShopByBossId(this.Profile.UserId).ShopId;
        decimal listPrice =Decimal.Parse(this.ListPrice.Text.Trim());
        decimal unitPrice = Decimal.Parse(this.UnitPrice.Text.Trim());
        int supplier = int.Parse(this.Sequence.Text.Trim());
        bool status=bool.Parse(this.StatusDropDownList.SelectedValue);
        int typeid = int.Parse(this.TypesDropDownList.SelectedValue);
        string name = WebUtility.InputText(this.ItemName.Text.Trim(),80);
        string descn =WebUtility.InputText(this.DescTextBox.Text,int.MaxValue);
        bool hot = CheckHot.Checked;
        //用户没有上传或上传出错        
        string pathName = ConfigurationManager.AppSettings["ItemImgUrl"].ToString();
        string imagePath="";
        // With no file imagePath stays empty; a failed upload shows its message and the item is
        // not saved.
        if (ImgUpload.HasFile)
        {
            string result = "";
            if (!WebUtility.UploadFile(ref ImgUpload, pathName, ref imagePath, ref result))
            {
                Result_tip.Text = result;
                return;
            }
        }
        ItemInfo item = new ItemInfo(itemID, shopId,listPrice, unitPrice, supplier,status, name, typeid, imagePath, descn, new List<ItemImageInfo>(), HiddenShopType.Value, hot);
        TuanStu.BLL.Item bll_item = new TuanStu.BLL.Item();
        // A zero result from AddItem is treated as failure.
        if(bll_item.AddItem(item) ==0)
        {
            Result_tip.Text = "添加失败";
            return;
        }
        WebUtility.SetCookies(this.Context, "post_result", "true", 1);
        Response.Redirect("ItemManage.aspx");        
    }
    protected void btnBack_Click(object sender, EventArgs e)
    {
        ClientScript.RegisterClientScriptBlock(this.GetType(), "tag", "<script language=javascript>history.go(-2);</script>");
    }
}
