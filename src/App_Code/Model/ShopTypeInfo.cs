/*
 * Serializable shop-type row from ShopTypes; its FlagName is the value item types and items store
 * in Belongs.
 */
namespace TuanStu.Model
{
    using System;

    [Serializable]
    public class ShopTypeInfo
    {
        public int ShopTypeId { get; set; }
        public string Name { get; set; }
        //商品类别按此标记归属店铺类型
        public string FlagName { get; set; }
    }
}
