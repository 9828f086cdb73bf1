/*
 * Edits an existing item that belongs to the logged-in user's shop. The first request reads the
 * item id from the query string, loads the item, compares its shop with the user's shop and fills
 * the form through Initial. The loaded item is then stored in ViewState and restored from there on
 * every postback, so publish_Button_Click works on that same object. Publishing overwrites the
 * item's fields from the form and replaces the image only when a new file is uploaded. After
 * saving, it uses the post_result cookie and a redirect to show a one-time alert.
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

public partial class CommonInterface_ItemEdit : System.Web.UI.Page
{
    /// <summary>
    /// Set from the database on the first request and from ViewState on postbacks;
    /// publish_Button_Click relies on Page_Load having set it first.
    /// </summary>
    ItemInfo itemInfo;
    TuanStu.BLL.Shop shop = new TuanStu.BLL.Shop(); 
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string info=WebUtility.GetCookies(this.Context,"post_result");
            if (!string.IsNullOrEmpty(info) && info.Equals("true"))
            {
                WebUtility.SetCookies(this.Context, "post_result", "false", 1);
                ClientScript.RegisterClientScriptBlock(this.GetType(), "", "alert(\"修改成功\");", true);
            }
            
            // A missing or non-numeric id, or a null item or shop, throws here and lands in the
            // catch, which sends the user to the error page.
            try
            {
                int itemId = int.Parse(Request.QueryString["id"].Trim());
                itemInfo = new TuanStu.BLL.Item().GetItem(itemId);
                int shopId = shop.GetShopByBossId(this.Profile.UserId).ShopId;
                //检查是否是该店铺的商品
                if (itemInfo.ShopId != shopId)
                {
                    WebUtility.ReDirectToErrorOperate(this.Context);
                }                              
            }
            catch 
            {                
                WebUtility.ReDirectToErrorOperate(this.Context);                
                return;
            }
            Initial();
        }
        // ViewState keeps the object between requests, which needs ItemInfo to be serializable. On
        // postbacks the field starts out null and is restored here.
        if (ViewState["itemInfo"] == null)
        {
            ViewState["itemInfo"] = itemInfo;
        }
        else
        {
            itemInfo = (ItemInfo)ViewState["itemInfo"];
        }

    }

    public void Initial()
    {
        //初始化类别列表
        ItemType bll_itypes=new TuanStu.BLL.ItemType();
        ShopInfo shopInfo = shop.GetShopByBossId(this.Profile.UserId);
        ShopTypeInfo shopTypeInfo = new TuanStu.BLL.ShopType().GetShopType(shopInfo.ShopTypeId);
        IList<ItemTypeInfo> typeList = bll_itypes.GetTypesByBelongs(shopTypeInfo.FlagName);
        this.TypesDropDownList.DataSource = typeList;
        this.TypesDropDownList.DataTextField = "Name";        
        this.TypesDropDownList.DataValueField = "TypeId";
        this.TypesDropDownList.DataBind();
        if (TypesDropDownList.Items.Count > 0)
        {
            // Index 0 is only a default; the item's own TypeId overwrites it further down.
            this.TypesDropDownList.SelectedIndex = 0;
        }
        //初始化状态列表
        Dictionary<string, bool> dict_status = new Dictionary<string, bool>();
        dict_status.Add("营业中", true);
        dict_status.Add("没有库存", false);
        
        this.StatusDropDownList.DataSource = dict_status;
        this.StatusDropDownList.DataTextField = "Key";        
        this.StatusDropDownList.DataValueField = "Value";
        this.StatusDropDownList.DataBind();

        //初始化表单内容
        this.CheckHot.Checked=itemInfo.Hot;
        this.ItemName.Text = itemInfo.Name;
        this.ShopName.Text = new TuanStu.BLL.Shop().GetShopByBossId(this.Profile.UserId).Name;
        this.ListPrice.Text = itemInfo.ListPrice.ToString().Trim();
        this.UnitPrice.Text = itemInfo.UnitPrice.ToString().Trim();
        // bool.ToString gives "True" or "False", matching the values the status list was bound
        // with.
        this.StatusDropDownList.SelectedValue = itemInfo.Status.ToString();
        this.TypesDropDownList.SelectedValue = itemInfo.TypeId.ToString();
        this.ItemImage.ImageUrl = itemInfo.Image.Trim();
        this.Sequence.Text = itemInfo.Supplier.ToString().Trim();       
        this.DescTextBox.Text = itemInfo.Descn;
    }
    protected void publish_Button_Click(object sender, EventArgs e)
    {
        //更改商品内容     
        itemInfo.Name = WebUtility.InputText(ItemName.Text.Trim(),80);
        // An empty Sequence keeps the stored supplier value; a non-numeric one ends the publish
        // without any message.
        if (!string.IsNullOrEmpty(this.Sequence.Text))
        {
            try
            {
                itemInfo.Supplier = int.Parse(this.Sequence.Text.Trim());
            }
            catch { return;}
        }
        try
        {
            itemInfo.ListPrice = Decimal.Parse(ListPrice.Text.Trim());
        }
        catch
        {
            Result_tip.Text = "你输入的原价不符合规范";
            return;
        }
        try
        {
            itemInfo.UnitPrice = Decimal.Parse(UnitPrice.Text.Trim());
        }
        catch
        {
            Result_tip.Text = "你输入的现价不符合规范，请重新输入";
            return;
        }
        
        itemInfo.Status = bool.Parse(StatusDropDownList.SelectedValue);
        itemInfo.Hot = CheckHot.Checked;
        itemInfo.TypeId = int.Parse(TypesDropDownList.SelectedValue.Trim());
        //确认是否修改图片
        if (ImgUpload.HasFile)
        {
            string ImgPathName = ConfigurationManager.AppSettings["ItemImgUrl"].ToString();            
            string new_image = "";            
            string result = "";
            if (!WebUtility.UploadFile(ref ImgUpload, ImgPathName, ref new_image, ref result))
            {
                Result_tip.Text = result;
                return;
            }
            itemInfo.Image = new_image;
        }
       
        //添加描述
        itemInfo.Descn = WebUtility.InputText(DescTextBox.Text.Trim(),int.MaxValue);
        TuanStu.BLL.Item bll_item=new TuanStu.BLL.Item();
        // Zero from ChangeItem means the change was not saved.
        if(bll_item.ChangeItem(itemInfo) == 0)
        {
            Result_tip.Text="修改失败";
            return;
        }        
        WebUtility.SetCookies(this.Context, "post_result", "true", 1);
        Response.Redirect("~/CommonInterface/ItemManage.aspx");        
    }

    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Going back two history entries skips the entry added by this postback.
        ClientScript.RegisterClientScriptBlock(this.GetType(), "tag", "<script language=javascript>history.go(-2);</script>");
    }
}
