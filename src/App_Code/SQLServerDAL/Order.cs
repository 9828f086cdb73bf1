/*
 * Reads orders into OrderInfo objects and changes an order's status, all through SqlHelper.
 * GetOrdersByShopId and GetOrdersBySQL share one Read, which looks up every column by name.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using TuanStu.Model;

    public class Order
    {
        /// <summary>
        /// 店铺的订单，新的在前，最多 count 条
        /// </summary>
        public IList<OrderInfo> GetOrdersByShopId(int shopId, int count)
        {
            // count goes to SqlHelper as a row cap applied while reading, since the query has no
            // TOP. A negative count returns every order of the shop, and 0 returns an empty list.
            return SqlHelper.ExecuteList("SELECT [OrderId], [UserId], [ShopId], [OrderTime], [ReceiverName], [ShipAddr1], [ShipAddr2], [TotalPrice], [AuthorizationNumber], [Status], [Phone], [LongCode] FROM [Orders] WHERE [ShopId] = @p0 ORDER BY [OrderTime] DESC",
                count, Read, shopId);
        }

        /// <summary>
        /// 执行页面给出的查询，查询须选出 Orders 的各列
        /// </summary>
        public IList<OrderInfo> GetOrdersBySQL(string sql)
        {
            // The text runs as given, with no parameters and no row cap. Read fails if any of its
            // twelve columns is missing from the result.
            return SqlHelper.ExecuteList(sql, -1, Read);
        }

        /// <summary>
        /// status is the integer of an EnumOrderStatus, for example 1 for Printed, since the
        /// members count up from 0. Returns the rows changed, which is 0 for an unknown order.
        /// </summary>
        public int ChangeOrderStatus(int orderId, int status)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE [Orders] SET [Status] = @p0 WHERE [OrderId] = @p1", status, orderId);
        }

        private static OrderInfo Read(DbDataReader reader)
        {
            // Status is cast from the stored integer, so 3 becomes Delivery.
            return new OrderInfo
            {
                OrderId = Convert.ToInt32(reader["OrderId"]),
                UserId = Convert.ToInt32(reader["UserId"]),
                ShopId = Convert.ToInt32(reader["ShopId"]),
                OrderTime = Convert.ToDateTime(reader["OrderTime"]),
                ReceiverName = reader["ReceiverName"].ToString(),
                ShipAddr1 = reader["ShipAddr1"].ToString(),
                ShipAddr2 = reader["ShipAddr2"].ToString(),
                TotalPrice = Convert.ToDecimal(reader["TotalPrice"]),
                AuthorizationNumber = Convert.ToInt32(reader["AuthorizationNumber"]),
                Status = (EnumOrderStatus)Convert.ToInt32(reader["Status"]),
                Phone = reader["Phone"].ToString(),
                LongCode = reader["LongCode"].ToString()
            };
        }
    }
}
