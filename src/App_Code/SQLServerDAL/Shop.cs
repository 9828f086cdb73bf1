/*
 * Reads and updates the Shops table through SqlHelper, returning ShopInfo objects built by Read.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Data.Common;
    using System.Linq;
    using TuanStu.Model;

    public class Shop
    {
        private const string SQL_SELECT_SHOP = "SELECT [ShopId], [BossId], [Name], [ShopTypeId], [Notice] FROM [Shops]";

        /// <summary>
        /// 店主的店铺，没有店铺时为 null
        /// </summary>
        public ShopInfo GetShopByBossId(int bossId)
        {
            // If several shops share a BossId, only the first row read is returned. Which row
            // comes first is not fixed, because the query has no ORDER BY.
            return SqlHelper.ExecuteList(SQL_SELECT_SHOP + " WHERE [BossId] = @p0", 1, Read, bossId).FirstOrDefault();
        }

        public int ChangeShop(ShopInfo shop)
        {
            // Only Name, ShopTypeId and Notice change; BossId stays as stored. The result is the
            // number of rows updated, which is 0 when no row has that ShopId.
            return SqlHelper.ExecuteNonQuery("UPDATE [Shops] SET [Name] = @p0, [ShopTypeId] = @p1, [Notice] = @p2 WHERE [ShopId] = @p3",
                shop.Name, shop.ShopTypeId, shop.Notice, shop.ShopId);
        }

        private static ShopInfo Read(DbDataReader reader)
        {
            // A DBNull Notice or Name becomes an empty string; a DBNull id throws.
            return new ShopInfo
            {
                ShopId = Convert.ToInt32(reader["ShopId"]),
                BossId = Convert.ToInt32(reader["BossId"]),
                Name = reader["Name"].ToString(),
                ShopTypeId = Convert.ToInt32(reader["ShopTypeId"]),
                Notice = reader["Notice"].ToString()
            };
        }
    }
}
