/*
 * Code-behind holding only two settable properties, the order to display and the ShowUserNav
 * switch, with no logic of its own.
 */
using System;
using System.Web.UI;
using TuanStu.Model;

//显示一个订单；ShowUserNav 为 true 时也显示收货人、电话和地址
public partial class Controls_OrderDisplay : System.Web.UI.UserControl
{
    public OrderInfo Order { get; set; }
    public bool ShowUserNav { get; set; }
}
