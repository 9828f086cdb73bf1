/*
 * Forwards item-type lookups unchanged to the data-access ItemType class: by shop-type flag name,
 * giving a list, or by id, giving null when absent.
 */
namespace TuanStu.BLL
{
    using System.Collections.Generic;
    using TuanStu.Model;

    public class ItemType
    {
        private TuanStu.SQLServerDAL.ItemType dal = new TuanStu.SQLServerDAL.ItemType();

        public IList<ItemTypeInfo> GetTypesByBelongs(string flagName)
        {
            return dal.GetTypesByBelongs(flagName);
        }

        public ItemTypeInfo GetItemType(int typeId)
        {
            return dal.GetItemType(typeId);
        }
    }
}
