/*
 * Serializable item category, read from the ItemTypes table and grouped by shop type through
 * Belongs.
 */
namespace TuanStu.Model
{
    using System;

    [Serializable]
    public class ItemTypeInfo
    {
        public int TypeId { get; set; }
        public string Name { get; set; }
        //所属店铺类型的 FlagName
        public string Belongs { get; set; }
    }
}
