/*
 * Passes item reads and writes straight through to the data-access Item class, adding no checks or
 * caching. Each BLL Item creates its own data-access instance when it is constructed.
 */
namespace TuanStu.BLL
{
    using System.Collections.Generic;
    using TuanStu.Model;

    public class Item
    {
        private TuanStu.SQLServerDAL.Item dal = new TuanStu.SQLServerDAL.Item();

        public ItemInfo GetItem(int itemId)
        {
            return dal.GetItem(itemId);
        }

        public IList<ItemInfo> GetItemsByShop(int shopId)
        {
            return dal.GetItemsByShop(shopId);
        }

        public IList<ItemInfo> GetItemsByShopIdAndTypeId(int shopId, int typeId)
        {
            return dal.GetItemsByShopIdAndTypeId(shopId, typeId);
        }

        /// <summary>
        /// Returns the number of rows the INSERT wrote, not the new ItemId.
        /// </summary>
        public int AddItem(ItemInfo item)
        {
            return dal.AddItem(item);
        }

        /// <summary>
        /// Returns 0 when no row has the item's ItemId.
        /// </summary>
        public int ChangeItem(ItemInfo item)
        {
            return dal.ChangeItem(item);
        }
    }
}
