/*
 * Shows the current user's shop orders in pages of ten. A deadline button opens TodayOrders with
 * today's date plus a chosen time, and a print button transfers to ReadyPrint. OrderDataBind runs
 * on every request, postbacks included. Each run reloads the orders by passing 200 to
 * GetOrdersByShopId and stores the list in Session["Orders"] through PrintOrders.
 */
namespace TuanStu.Web
{
    using System;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Collections.Generic;
    using TuanStu.Model;

    public partial class CommonInterface_Orders : System.Web.UI.Page
    {
        PagedDataSource pd = new PagedDataSource();
        TuanStu.SQLServerDAL.Order order = new TuanStu.SQLServerDAL.Order();
        TuanStu.SQLServerDAL.Shop shop=new TuanStu.SQLServerDAL.Shop();
        /// <summary>
        /// The setter also writes Session["Orders"], so the most recently loaded order list stays
        /// available to later requests in the same session.
        /// </summary>
        public object PrintOrders
        {
            get
            {
                return printorders;
            }
            set
            {
                printorders = value;
                Session["Orders"] = value;
            }
        }

        public List<Int32> OrderIds
        {
            get { return orderids; }
            set { orderids = value; }
        }
        
        private object printorders = new object();
        private List<Int32> orderids = new List<int>();

        public string XML = "";
        public string TestString = "Fuck U";

        protected void Page_Load(object sender, EventArgs e)
        {
            // Binds on every request. On a paging click the list is therefore bound twice: first
            // here with the old page number, then in the click handler with the new one.
            OrderDataBind();

        }

        private void OrderDataBind()
        {
            TuanStu.Model.ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
            if (shopInfo == null)
            {
                WebUtility.ReDirectToErrorOperate(Context);
                return;
            }
            // ToList turns the result into a List, which the paged data source and the session
            // entry both hold.
            List<TuanStu.Model.OrderInfo> orders = order.GetOrdersByShopId(shopInfo.ShopId, 200).ToList<OrderInfo>();

            PrintOrders = orders;

            pd.DataSource = orders;
            pd.AllowPaging = true;
            pd.PageSize = 10;
            // Converts the 1-based number in CurrentPage to the 0-based index PagedDataSource
            // uses. For example, "1" becomes index 0.
            pd.CurrentPageIndex = Int32.Parse(CurrentPage.Text.Trim()) - 1;

            OrdersRepeater.DataSource = pd;
            OrdersRepeater.DataBind();

            PageCount.Text = pd.PageCount.ToString();

            // Previous is hidden on the first page, and Next is hidden once index + 1 reaches
            // PageCount.
            if (pd.CurrentPageIndex <= 0)
            {
                PreviousButton.Visible = false;
            }
            else
            {
                PreviousButton.Visible = true;
            }

            if (pd.CurrentPageIndex + 1 >= pd.PageCount)
            {
                NextButton.Visible = false;
            }
            else
            {
                NextButton.Visible = true;
            }

        }


        #region 页面操作事件

        /// <summary>
        /// Header and footer rows carry no data item, so only item and alternating rows hand their
        /// OrderInfo to the OrderDisplay user control.
        /// </summary>
        protected void OrdersRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                Controls_OrderDisplay orderDisplay = e.Item.FindControl("OrderDisplay") as Controls_OrderDisplay;

                orderDisplay.ShowUserNav = true;

                OrderInfo order = (TuanStu.Model.OrderInfo)e.Item.DataItem;
                orderDisplay.Order = order;
            }

        }

        protected void PreviousButton_Click(object sender, EventArgs e)
        {
            CurrentPage.Text = (Int32.Parse(CurrentPage.Text.Trim()) - 1).ToString();
            OrderDataBind();
        }

        protected void NextButton_Click(object sender, EventArgs e)
        {
            CurrentPage.Text = (Int32.Parse(CurrentPage.Text.Trim()) + 1).ToString();
            OrderDataBind();
        }

        protected void DeadLine_Click(object sender, EventArgs e)
        {
            // The format string ends with a space, so a selected value of "18:00" yields today's
            // date, a space, and "18:00". UrlEncode protects that space in the query string, and
            // TodayOrders parses the result with DateTime.TryParse.
            string deadLine = System.DateTime.Now.ToString("yyyy-MM-dd ") + dropListDeadLine.SelectedValue;
            Response.Redirect("~/CommonInterface/TodayOrders.aspx?deadline=" + Server.UrlEncode(deadLine));
        }

        #endregion

        protected void btnReadyPrint_Click(object sender, EventArgs e)
        {
            // Server.Transfer runs ReadyPrint.aspx within the same request, so the browser's
            // address stays on Orders.aspx.
            Server.Transfer("ReadyPrint.aspx");
        }
    }
}
