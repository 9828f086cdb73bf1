/*
 * Lists the items of the current user's shop in pages of ten, optionally filtered by an item type.
 * The types come from those belonging to the shop's shop type. Initial fills the type drop-down on
 * the first request and binds all items. ItemsBind does every later bind: it remembers in
 * ViewState whether the full list or the selected type is shown, and reads the page number from
 * the CurrentPage text box. Item commands change an item's status or hot flag and then rebind with
 * the remembered mode, and the paging buttons move CurrentPage by one before rebinding.
 */
namespace TuanStu.Web
{
    using System;
    using System.Collections.Generic;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    using TuanStu.Model;

    public partial class CommonInterface_ItemManage : System.Web.UI.Page
    {
        /// <summary>
        /// Created fresh on each request and refilled by ItemsBind every time.
        /// </summary>
        PagedDataSource pd = new PagedDataSource();
        TuanStu.BLL.Shop shop = new TuanStu.BLL.Shop();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {

                // An edit page sets this cookie to "true" before redirecting here. Resetting it to
                // "false" makes the success alert appear only once.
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
            TuanStu.BLL.ItemType itemType = new TuanStu.BLL.ItemType();

            //首先判断用户是否有店铺
            ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
            if (shopInfo == null)
            {
                WebUtility.ReDirectToErrorOperate(Context);
                return;
            }


            //获得店铺的类型
            TuanStu.BLL.ShopType shopType=new TuanStu.BLL.ShopType();

            ShopTypeInfo shopTypeInfo = shopType.GetShopType(shopInfo.ShopTypeId);

            // Item types are grouped by the shop type's FlagName, so the drop-down offers only
            // types meant for this kind of shop.
            IList<ItemTypeInfo> itemTypes = itemType.GetTypesByBelongs(shopTypeInfo.FlagName);

            TypesDropDownList.DataSource = itemTypes;

            TypesDropDownList.DataTextField = "Name";
            TypesDropDownList.DataValueField = "TypeId";
            TypesDropDownList.DataBind();


            // When the shop type has no item types, the list is not bound at all on first load.
            if (TypesDropDownList.Items.Count > 0)
            {
                TypesDropDownList.SelectedIndex = 0;
                // Passing true shows all items at first, even though the first type is selected.
                ItemsBind(true);
            }


        }

        private void ItemsBind(bool getAll)
        {
            if (shop == null)
            {
                shop = new TuanStu.BLL.Shop();
            }

            TuanStu.BLL.Item item = new TuanStu.BLL.Item();

            //首先判断用户是否有店铺
            ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
            if (shopInfo == null)
            {
                Response.Redirect("~/CommonInterface");
            }

            int ShopId = shopInfo.ShopId;
            int typeId = 0;
            IList<ItemInfo> itemsInfo = null;
            //记住是否显示全部商品，翻页和操作后不变
            ViewState["getAll"] = getAll;

            // The type filter applies only when getAll is false and the selected value parses as
            // an int. For example, SelectedValue "3" with getAll false loads the type-3 items,
            // while an empty selection falls back to all items.
            if (Int32.TryParse(TypesDropDownList.SelectedValue, out typeId) && !getAll)
            {
                itemsInfo = item.GetItemsByShopIdAndTypeId(ShopId, typeId);
            }
            else
            {
                itemsInfo = item.GetItemsByShop(ShopId);
            }



            pd.DataSource = itemsInfo;
            pd.AllowPaging = true;
            pd.PageSize = 10;
            // CurrentPage holds a 1-based page number, but PagedDataSource counts from 0. For
            // example, "2" becomes index 1, which shows items 11 to 20. Text that is not a number
            // throws here.
            pd.CurrentPageIndex = Int32.Parse(CurrentPage.Text.Trim()) - 1;

            ItemsRepeater.DataSource = pd;
            ItemsRepeater.DataBind();

            PageCount.Text = pd.PageCount.ToString();

            // Hides Previous on the first page.
            if (pd.CurrentPageIndex <= 0)
            {
                PreviousButton.Visible = false;
            }
            else
            {
                PreviousButton.Visible = true;
            }

            // Hides Next on the last page. For example, 25 items give 3 pages; on page 3 the index
            // is 2, and 2 + 1 >= 3 hides the button.
            if (pd.CurrentPageIndex + 1 >= pd.PageCount)
            {
                NextButton.Visible = false;
            }
            else
            {
                NextButton.Visible = true;
            }

        }

        protected void shop_search_button_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns to page 1 because the filtered list may have fewer pages, and switches off
        /// show-all mode.
        /// </summary>
        protected void TypesDropDownList_SelectedIndexChanged(object sender, EventArgs e)
        {
            CurrentPage.Text = "1";
            ItemsBind(false);
        }

        /// <summary>
        /// CommandArgument carries the item id as text, and int.Parse throws if it is not numeric.
        /// </summary>
        protected void Item_Command(object sender, CommandEventArgs e)
        {
            TuanStu.BLL.Item item = new TuanStu.BLL.Item();

            string command = e.CommandName;
            int itemId = int.Parse(e.CommandArgument.ToString());

            switch (command)
            {
                case "Edit":
                    // Response.Redirect ends the request by default, so the rebind at the end of
                    // the method is not reached for Edit.
                    Response.Redirect("~/CommonInterface/ItemEdit.aspx?id=" + itemId);
                    break;
                // Off and On set the item's Status to false and true. Hot flips its Hot flag. Each
                // case saves through ChangeItem, and a return of 0 goes to the error page.
                case "Off":
                    ItemInfo itemInfo = item.GetItem(itemId);

                    if (itemInfo == null)
                    {
                        WebUtility.ReDirectToErrorOperate(Context);
                        return;
                    }

                    itemInfo.Status = false;
                    if (item.ChangeItem(itemInfo) == 0)
                    {
                        WebUtility.ReDirectToErrorOperate(Context);
                    }
                    break;
                case "On":
                    ItemInfo itemInfo_2 = item.GetItem(itemId);

                    if (itemInfo_2 == null)
                    {
                        WebUtility.ReDirectToErrorOperate(Context);
                        return;
                    }

                    itemInfo_2.Status = true;
                    if (item.ChangeItem(itemInfo_2) == 0)
                    {
                        WebUtility.ReDirectToErrorOperate(Context);
                    }
                    break;
                case "Hot":
                    ItemInfo itemInfo_3 = item.GetItem(itemId);

                    itemInfo_3.Hot = !itemInfo_3.Hot;
                    if (item.ChangeItem(itemInfo_3) == 0)
                    {
                        WebUtility.ReDirectToErrorOperate(Context);
                    }
                    break;
                default :
                    break;
            }

            // Equals(object, true) is false when the ViewState entry is missing, so a missing flag
            // rebinds the type-filtered view.
            ItemsBind(Equals(ViewState["getAll"], true));
        }

        /// <summary>
        /// Queries the business layer on each call. Unknown ids return a fixed fallback label
        /// instead of null.
        /// </summary>
        public string GetTypeName(int typeId)
        {
            TuanStu.BLL.ItemType itemType = new TuanStu.BLL.ItemType();

            ItemTypeInfo itemTypeInfo = itemType.GetItemType(typeId);

            if (itemTypeInfo != null)
            {
                return itemTypeInfo.Name;
            }

            return "未分类";
        }

        /// <summary>
        /// ItemsBind hides the buttons at either end of the range, which keeps the page number from
        /// leaving it.
        /// </summary>
        protected void PreviousButton_Click(object sender, EventArgs e)
        {
            CurrentPage.Text = (Int32.Parse(CurrentPage.Text.Trim()) - 1).ToString();
            ItemsBind(Equals(ViewState["getAll"], true));
        }

        protected void NextButton_Click(object sender, EventArgs e)
        {
            CurrentPage.Text = (Int32.Parse(CurrentPage.Text.Trim()) + 1).ToString();
            ItemsBind(Equals(ViewState["getAll"], true));
        }
    }
}
