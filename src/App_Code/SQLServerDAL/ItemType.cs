/*
 * Reads the ItemTypes table into ItemTypeInfo objects through SqlHelper. Each lookup appends a
 * WHERE clause to one shared SELECT; there are no write methods.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using TuanStu.Model;

    public class ItemType
    {
        private const string SQL_SELECT_TYPE = "SELECT [TypeId], [Name], [Belongs] FROM [ItemTypes]";

        /// <summary>
        /// 属于该店铺类型（FlagName）的商品类别
        /// </summary>
        public IList<ItemTypeInfo> GetTypesByBelongs(string flagName)
        {
            // Lists types in TypeId order; the list is empty rather than null when no type carries
            // that flag name.
            return SqlHelper.ExecuteList(SQL_SELECT_TYPE + " WHERE [Belongs] = @p0 ORDER BY [TypeId]", -1, Read, flagName);
        }

        /// <summary>
        /// 商品类别，没有时为 null
        /// </summary>
        public ItemTypeInfo GetItemType(int typeId)
        {
            // A row cap of 1 plus FirstOrDefault gives null for an unknown id.
            return SqlHelper.ExecuteList(SQL_SELECT_TYPE + " WHERE [TypeId] = @p0", 1, Read, typeId).FirstOrDefault();
        }

        private static ItemTypeInfo Read(DbDataReader reader)
        {
            // A DBNull TypeId throws on conversion, while a DBNull Name or Belongs becomes an
            // empty string.
            return new ItemTypeInfo
            {
                TypeId = Convert.ToInt32(reader["TypeId"]),
                Name = reader["Name"].ToString(),
                Belongs = reader["Belongs"].ToString()
            };
        }
    }
}
