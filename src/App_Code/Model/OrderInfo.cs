/*
 * Serializable order row from the Orders table, filled property by property by the data-access
 * Order reader.
 */
namespace TuanStu.Model
{
    using System;

    [Serializable]
    public class OrderInfo
    {
        public int OrderId { get; set; }
        //下单的用户
        public int UserId { get; set; }
        public int ShopId { get; set; }
        public DateTime OrderTime { get; set; }
        public string ReceiverName { get; set; }
        public string ShipAddr1 { get; set; }
        public string ShipAddr2 { get; set; }
        public decimal TotalPrice { get; set; }
        public int AuthorizationNumber { get; set; }
        /// <summary>
        /// Read back by casting the stored integer, so a number outside the four members still
        /// loads as an unnamed EnumOrderStatus value.
        /// </summary>
        public EnumOrderStatus Status { get; set; }
        public string Phone { get; set; }
        public string LongCode { get; set; }
    }
}
