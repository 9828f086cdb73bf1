/*
 * Lists the current user's shop orders that are in the ReadyPrint status. The query text is built
 * from the shop id and the enum's numeric value, and the result is bound to a repeater on every
 * request. The delivered button moves each listed order to the Delivery status through the data
 * layer, and back returns to Orders.aspx.
 */
namespace TuanStu.Web
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using TuanStu.Model;

    public partial class CommonInterface_ReadyPrint : System.Web.UI.Page
    {
        SQLServerDAL.Order order = new TuanStu.SQLServerDAL.Order();
        SQLServerDAL.Shop shop = new TuanStu.SQLServerDAL.Shop();

        string sql;

        protected void Page_Load(object sender, EventArgs e)
        {
            ShopInfo shopInfo = shop.GetShopByBossId(Profile.UserId);
            if (shopInfo == null)
            {
                WebUtility.ReDirectToErrorOperate(Context);
                return;
            }
            // Status is compared with the integer value of EnumOrderStatus.ReadyPrint, the status
            // that TodayOrders assigns when its deadline-over button is clicked.
            sql = "SELECT [Orders].[OrderId] as [OrderId] ,[UserId] ,[ShopId] ,[OrderTime] ,[ReceiverName] ,[ShipAddr1] ,[ShipAddr2] ,[TotalPrice] ,[AuthorizationNumber] ,[Status] ,[Phone] ,[LongCode] FROM [Orders] WHERE ShopId = " + shopInfo.ShopId + " and  [Status] = " + (int)EnumOrderStatus.ReadyPrint;
            // Binding in Page_Load on every request, postbacks included, means DataSource already
            // holds the freshly loaded list when a click handler runs later in the same request.
            OrderDataBind(sql);
        }

        protected void btnPrint_Click(object sender, EventArgs e)
        {
            IList<OrderInfo> orders = OrdersRepeater.DataSource as IList<OrderInfo>;

            foreach (OrderInfo orderInfo in orders)
            {
            }

        }
        protected void OrdersRepeater_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The control is found by the id OrderPrintDisplay but uses the same
                // Controls_OrderDisplay type as the other order pages.
                Controls_OrderDisplay orderPrintDisplay = e.Item.FindControl("OrderPrintDisplay") as Controls_OrderDisplay;

                orderPrintDisplay.ShowUserNav = true;

                OrderInfo order = (TuanStu.Model.OrderInfo)e.Item.DataItem;
                orderPrintDisplay.Order = order;
            }
        }

        /// <summary>
        /// Left-pads str with padding until it reaches size characters. For example, Format("42",
        /// 5) gives "00042". A string already that long returns unchanged, because the loop runs
        /// zero times.
        /// </summary>
        private string Format(string str, int size, string padding = "0")
        {
            string result = str;
            int offsetSize = size - result.Length;

            for (int i = 0; i < offsetSize; i++)
            {
                result = padding + result;
            }

            return result;
        }

        private void OrderDataBind(string sql)
        {
            OrdersRepeater.DataSource = order.GetOrdersBySQL(sql);

            OrdersRepeater.DataBind();
        }

        protected void Back_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/CommonInterface/Orders.aspx");
        }

        protected void btnDelivered_Click(object sender, EventArgs e)
        {

            // Reads back the list bound in Page_Load during this same request, since Page_Load
            // runs before click handlers.
            IList<OrderInfo> orders = OrdersRepeater.DataSource as IList<OrderInfo>;

            foreach (OrderInfo orderInfo in orders)
            {
                order.ChangeOrderStatus(orderInfo.OrderId, (int)EnumOrderStatus.Delivery);
            }
        }
    }
}
