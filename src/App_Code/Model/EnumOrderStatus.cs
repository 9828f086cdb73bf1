namespace TuanStu.Model
{
    /// <summary>
    /// 订单状态，Orders.Status 中保存其数值
    /// </summary>
    public enum EnumOrderStatus
    {
        OrderReceived,
        Printed,
        ReadyPrint,
        Delivery
    }
}
