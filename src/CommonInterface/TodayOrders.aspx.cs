/*
 * Shows the current user's shop orders placed before a deadline given in the "deadline" request
 * value, limited to orders in the OrderReceived or Printed status. Every bind also marks each
 * listed order as Printed, so viewing the page changes stored data. The deadline-over button sets
 * the listed orders to ReadyPrint and redirects to ReadyPrint.aspx.
 */
namespace TuanStu.Web
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using TuanStu.Model;

    public partial class CommonInterface_TodayOrders : System.Web.UI.Page
    {
        TuanStu.SQLServerDAL.Order order = new TuanStu.SQLServerDAL.Order();
        TuanStu.SQLServerDAL.Shop shop=new TuanStu.SQLServerDAL.Shop();

        string sql;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The indexer searches the query string, form, cookies and server variables.
            // Orders.aspx passes the value in the query string.
            string deadLine = Context.Request["deadline"];

            if (string.IsNullOrEmpty(deadLine))
            {
                // Response.Redirect ends the request by default, so an empty value never reaches
                // the parse below.
                BackToOrderPage();
            }

            DateTime deadLineTime;
            if (!DateTime.TryParse(deadLine, out deadLineTime))
            {
                BackToOrderPage();
                return;
            }

            TuanStu.Model.ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
            if (shopInfo == null)
            {
                WebUtility.ReDirectToErrorOperate(Context);
                return;
            }
            // The deadline is written back in invariant "yyyy-MM-dd HH:mm:ss" form.
            // DATEDIFF(second, OrderTime, deadline) > 0 keeps orders placed strictly before the
            // deadline. For example, an order at 17:59:59 against 18:00 gives 1 and is kept, while
            // one at 18:00:00 gives 0 and is dropped.
            sql = "SELECT  [Orders].[OrderId] as [OrderId] ,[UserId] ,[ShopId] ,[OrderTime] ,[ReceiverName] ,[ShipAddr1] ,[ShipAddr2] ,[TotalPrice] ,[AuthorizationNumber] ,[Status] ,[Phone] ,[LongCode]  FROM [Orders]  WHERE ShopId = " + shopInfo.ShopId + " and ([Status] = " + (int)EnumOrderStatus.OrderReceived + " or [Status] = "+(int)EnumOrderStatus.Printed+") and (DATEDIFF(second, [OrderTime], '" + deadLineTime.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "') > 0)";
            OrderDataBind(sql);
        }

        private void OrderDataBind(string sql)
        {
            OrdersRepeater.DataSource = order.GetOrdersBySQL(sql);

            OrdersRepeater.DataBind();
            // Both OrderReceived and Printed match the query, so orders marked Printed here still
            // appear on later loads.
            SetOrderStatus(EnumOrderStatus.Printed);
        }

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

        /// <summary>
        /// 将截至订单的订单设置为准备打印状态
        /// </summary>
        protected void DeadLineOver_Click(object sender, EventArgs e)
        {
            // Page_Load has already bound the list and marked it Printed by the time this handler
            // runs, so the same orders now move on to ReadyPrint.
            SetOrderStatus(EnumOrderStatus.ReadyPrint);
        }

        /// <summary>
        /// Works on the repeater's current DataSource, so it must follow OrderDataBind in the same
        /// request. Only the ReadyPrint status also redirects.
        /// </summary>
        private void SetOrderStatus(EnumOrderStatus enumOrderStatus)
        {
            IList<OrderInfo> orders = OrdersRepeater.DataSource as IList<OrderInfo>;

            foreach (OrderInfo orderInfo in orders)
            {
                order.ChangeOrderStatus(orderInfo.OrderId, (int)enumOrderStatus);
            }

            if (enumOrderStatus == EnumOrderStatus.ReadyPrint)
            {
                Response.Redirect("~/CommonInterface/ReadyPrint.aspx");
            }
        }

        protected void Back_Click(object sender, EventArgs e)
        {
            BackToOrderPage();
        }

        private void BackToOrderPage()
        {
            Response.Redirect("~/CommonInterface/Orders.aspx");
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {

        }
    }
}
