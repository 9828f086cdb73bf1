/*
 * Looks up one shop type by id in ShopTypes through SqlHelper, returning null when none matches.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Data.Common;
    using System.Linq;
    using TuanStu.Model;

    public class ShopType
    {
        public ShopTypeInfo GetShopType(int shopTypeId)
        {
            // A row cap of 1 stops after the first match, and FirstOrDefault then gives null on an
            // empty list.
            return SqlHelper.ExecuteList("SELECT [ShopTypeId], [Name], [FlagName] FROM [ShopTypes] WHERE [ShopTypeId] = @p0", 1, Read, shopTypeId).FirstOrDefault();
        }

        private static ShopTypeInfo Read(DbDataReader reader)
        {
            // The FlagName read here is the value that item types and items keep in Belongs.
            return new ShopTypeInfo
            {
                ShopTypeId = Convert.ToInt32(reader["ShopTypeId"]),
                Name = reader["Name"].ToString(),
                FlagName = reader["FlagName"].ToString()
            };
        }
    }
}
