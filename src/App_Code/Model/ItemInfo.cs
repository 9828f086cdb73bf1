/*
 * Serializable record for one shop item, read from and written to the Items table by the
 * data-access Item class. All thirteen fields are set through the constructor and stay settable
 * afterwards.
 */
namespace TuanStu.Model
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class ItemInfo
    {
        /// <summary>
        /// Images has no column in Items. The data-access reader passes a new empty list, so items
        /// loaded there have an Images list that is empty but not null.
        /// </summary>
        public ItemInfo(int itemId, int shopId, decimal listPrice, decimal unitPrice, int supplier, bool status, string name, int typeId, string image, string descn, IList<ItemImageInfo> images, string belongs, bool hot)
        {
            ItemId = itemId;
            ShopId = shopId;
            ListPrice = listPrice;
            UnitPrice = unitPrice;
            Supplier = supplier;
            Status = status;
            Name = name;
            TypeId = typeId;
            Image = image;
            Descn = descn;
            Images = images;
            Belongs = belongs;
            Hot = hot;
        }

        public int ItemId { get; set; }
        public int ShopId { get; set; }
        //原价
        public decimal ListPrice { get; set; }
        //现价
        public decimal UnitPrice { get; set; }
        public int Supplier { get; set; }
        //true：营业中，false：没有库存（下架）
        public bool Status { get; set; }
        public string Name { get; set; }
        public int TypeId { get; set; }
        public string Image { get; set; }
        public string Descn { get; set; }
        public IList<ItemImageInfo> Images { get; set; }
        //所属店铺类型的 FlagName
        public string Belongs { get; set; }
        public bool Hot { get; set; }
    }
}
