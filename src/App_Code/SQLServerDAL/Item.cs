/*
 * Maps the Items table to ItemInfo objects through SqlHelper. The read methods append a WHERE
 * clause to one shared SELECT, and every row passes through Read. The write methods pass the
 * item's fields as positional parameters @p0, @p1 and so on, so the order of values in each call
 * must match the placeholders in the SQL text. Both writes return the affected row count rather
 * than an id.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using TuanStu.Model;

    public class Item
    {
        /// <summary>
        /// Read looks these columns up by name, so a column added here also needs a matching change
        /// in Read and in ItemInfo.
        /// </summary>
        private const string SQL_SELECT_ITEM = "SELECT [ItemId], [ShopId], [ListPrice], [UnitPrice], [Supplier], [Status], [Name], [TypeId], [Image], [Descn], [Belongs], [Hot] FROM [Items]";

        /// <summary>
        /// 商品，没有时为 null
        /// </summary>
        public ItemInfo GetItem(int itemId)
        {
            // A row cap of 1 stops reading after the first match, and FirstOrDefault turns an
            // empty list into null.
            return SqlHelper.ExecuteList(SQL_SELECT_ITEM + " WHERE [ItemId] = @p0", 1, Read, itemId).FirstOrDefault();
        }

        public IList<ItemInfo> GetItemsByShop(int shopId)
        {
            // A cap of -1 reads every row; the result is an empty list, not null, for a shop with
            // no items.
            return SqlHelper.ExecuteList(SQL_SELECT_ITEM + " WHERE [ShopId] = @p0 ORDER BY [ItemId]", -1, Read, shopId);
        }

        public IList<ItemInfo> GetItemsByShopIdAndTypeId(int shopId, int typeId)
        {
            return SqlHelper.ExecuteList(SQL_SELECT_ITEM + " WHERE [ShopId] = @p0 AND [TypeId] = @p1 ORDER BY [ItemId]", -1, Read, shopId, typeId);
        }

        /// <summary>
        /// 添加商品，ItemId 由数据库生成；返回写入的行数
        /// </summary>
        public int AddItem(ItemInfo item)
        {
            // Eleven values fill @p0 to @p10 in order. ItemId is left out, and the new id is not
            // returned to the caller.
            return SqlHelper.ExecuteNonQuery("INSERT INTO [Items] ([ShopId], [ListPrice], [UnitPrice], [Supplier], [Status], [Name], [TypeId], [Image], [Descn], [Belongs], [Hot]) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10)",
                item.ShopId, item.ListPrice, item.UnitPrice, item.Supplier, item.Status, item.Name, item.TypeId, item.Image, item.Descn, item.Belongs, item.Hot);
        }

        public int ChangeItem(ItemInfo item)
        {
            // ItemId goes last as @p11 for the WHERE clause. Every other column, ShopId and
            // Belongs included, is overwritten, so the caller must send the full current item.
            return SqlHelper.ExecuteNonQuery("UPDATE [Items] SET [ShopId] = @p0, [ListPrice] = @p1, [UnitPrice] = @p2, [Supplier] = @p3, [Status] = @p4, [Name] = @p5, [TypeId] = @p6, [Image] = @p7, [Descn] = @p8, [Belongs] = @p9, [Hot] = @p10 WHERE [ItemId] = @p11",
                item.ShopId, item.ListPrice, item.UnitPrice, item.Supplier, item.Status, item.Name, item.TypeId, item.Image, item.Descn, item.Belongs, item.Hot, item.ItemId);
        }

        private static ItemInfo Read(DbDataReader reader)
        {
            // For a DBNull column, Convert.ToInt32, ToDecimal and ToBoolean throw
            // InvalidCastException, while ToString gives an empty string.
            return new ItemInfo(Convert.ToInt32(reader["ItemId"]), Convert.ToInt32(reader["ShopId"]), Convert.ToDecimal(reader["ListPrice"]), Convert.ToDecimal(reader["UnitPrice"]),
                Convert.ToInt32(reader["Supplier"]), Convert.ToBoolean(reader["Status"]), reader["Name"].ToString(), Convert.ToInt32(reader["TypeId"]), reader["Image"].ToString(),
                reader["Descn"].ToString(), new List<ItemImageInfo>(), reader["Belongs"].ToString(), Convert.ToBoolean(reader["Hot"]));
        }
    }
}
