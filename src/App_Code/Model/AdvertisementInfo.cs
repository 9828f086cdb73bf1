/*
 * Serializable data holder for one advertisement, filled entirely through its constructor. Every
 * property keeps a public setter, so values can still change after construction.
 */
namespace TuanStu.Model
{
    using System;

    [Serializable]
    public class AdvertisementInfo
    {
        /// <summary>
        /// Arguments map one-to-one by position. Several neighbouring parameters share a type (the
        /// ints, and the two DateTimes), so swapping two of them still compiles.
        /// </summary>
        public AdvertisementInfo(int adId, int shopId, string shopName, int shopTypeId, string detail, string image, int priority, DateTime startDatetime, DateTime endDatetime, bool enabled)
        {
            AdId = adId;
            ShopId = shopId;
            ShopName = shopName;
            ShopTypeId = shopTypeId;
            Detail = detail;
            Image = image;
            Priority = priority;
            StartDatetime = startDatetime;
            EndDatetime = endDatetime;
            Enabled = enabled;
        }

        public int AdId { get; set; }
        public int ShopId { get; set; }
        public string ShopName { get; set; }
        public int ShopTypeId { get; set; }
        public string Detail { get; set; }
        public string Image { get; set; }
        //1：店铺广告，5 以上：首页广告，10：顶级广告
        public int Priority { get; set; }
        public DateTime StartDatetime { get; set; }
        public DateTime EndDatetime { get; set; }
        //false：已删除
        public bool Enabled { get; set; }
    }
}
