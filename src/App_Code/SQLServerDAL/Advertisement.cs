/*
 * Reads and writes rows of the Advertisements table through SqlHelper. Values are passed in the
 * same order as the @p0, @p1 … placeholders in each statement. Every query starts from
 * SQL_SELECT_AD, and Read turns each returned row into an AdvertisementInfo. The write methods
 * return what SqlHelper.ExecuteNonQuery returns. Deleting only clears Enabled, so deleted rows can
 * still be fetched and restored.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Linq;
    using TuanStu.Model;

    public class Advertisement
    {
        /// <summary>
        /// Read looks columns up by these names, so a column added here has no effect until Read
        /// uses it too.
        /// </summary>
        private const string SQL_SELECT_AD = "SELECT [AdId], [ShopId], [ShopName], [ShopTypeId], [Detail], [Image], [Priority], [StartDatetime], [EndDatetime], [Enabled] FROM [Advertisements]";

        /// <summary>
        /// 店铺的广告，新的在前，最多 count 条（小于 0 时全部）；withDisabled 为 true 时包括已删除的
        /// </summary>
        public IList<AdvertisementInfo> GetAdvertisementsByShop(int shopId, int count, bool withDisabled)
        {
            // The Enabled filter is appended only when withDisabled is false. For example, shopId
            // 3, count 5 and withDisabled false give "... WHERE [ShopId] = @p0 AND [Enabled] = 1
            // ORDER BY [AdId] DESC" with 5 passed as the count.
            return SqlHelper.ExecuteList(SQL_SELECT_AD + " WHERE [ShopId] = @p0" + (withDisabled ? "" : " AND [Enabled] = 1") + " ORDER BY [AdId] DESC", count, Read, shopId);
        }

        /// <summary>
        /// 广告，没有时为 null
        /// </summary>
        public AdvertisementInfo GetAdvertisement(int adId)
        {
            // Asks for at most one row and does not filter on Enabled, so deleted ads are returned
            // as well. FirstOrDefault gives null when the list is empty.
            return SqlHelper.ExecuteList(SQL_SELECT_AD + " WHERE [AdId] = @p0", 1, Read, adId).FirstOrDefault();
        }

        /// <summary>
        /// 添加广告，AdId 由数据库生成；返回写入的行数
        /// </summary>
        public int InsertAdvertisement(AdvertisementInfo ad)
        {
            return SqlHelper.ExecuteNonQuery("INSERT INTO [Advertisements] ([ShopId], [ShopName], [ShopTypeId], [Detail], [Image], [Priority], [StartDatetime], [EndDatetime], [Enabled]) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                ad.ShopId, ad.ShopName, ad.ShopTypeId, ad.Detail, ad.Image, ad.Priority, ad.StartDatetime, ad.EndDatetime, ad.Enabled);
        }

        /// <summary>
        /// Overwrites every column except AdId, which only selects the row. Any field the caller
        /// leaves at its default is written as that default.
        /// </summary>
        public int ChangeAdvertisement(AdvertisementInfo ad)
        {
            return SqlHelper.ExecuteNonQuery("UPDATE [Advertisements] SET [ShopId] = @p0, [ShopName] = @p1, [ShopTypeId] = @p2, [Detail] = @p3, [Image] = @p4, [Priority] = @p5, [StartDatetime] = @p6, [EndDatetime] = @p7, [Enabled] = @p8 WHERE [AdId] = @p9",
                ad.ShopId, ad.ShopName, ad.ShopTypeId, ad.Detail, ad.Image, ad.Priority, ad.StartDatetime, ad.EndDatetime, ad.Enabled, ad.AdId);
        }

        /// <summary>
        /// disabled 为 true 时删除广告，为 false 时恢复
        /// </summary>
        public int DisabledAdvertisement(int adId, bool disabled)
        {
            // The flag is negated before it is stored. disabled true writes Enabled = false, so
            // the ad drops out of GetAdvertisementsByShop unless withDisabled is true.
            return SqlHelper.ExecuteNonQuery("UPDATE [Advertisements] SET [Enabled] = @p0 WHERE [AdId] = @p1", !disabled, adId);
        }

        /// <summary>
        /// Convert accepts whatever numeric or date type the provider returns. A NULL text column
        /// becomes an empty string through ToString, while a NULL number, date or flag makes
        /// Convert throw.
        /// </summary>
        private static AdvertisementInfo Read(DbDataReader reader)
        {
            return new AdvertisementInfo(Convert.ToInt32(reader["AdId"]), Convert.ToInt32(reader["ShopId"]), reader["ShopName"].ToString(), Convert.ToInt32(reader["ShopTypeId"]),
                reader["Detail"].ToString(), reader["Image"].ToString(), Convert.ToInt32(reader["Priority"]), Convert.ToDateTime(reader["StartDatetime"]),
                Convert.ToDateTime(reader["EndDatetime"]), Convert.ToBoolean(reader["Enabled"]));
        }
    }
}
