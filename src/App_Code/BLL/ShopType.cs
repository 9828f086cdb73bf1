/*
 * Forwards a shop-type lookup by id to the data-access ShopType class, which gives null for an
 * unknown id.
 */
namespace TuanStu.BLL
{
    using TuanStu.Model;

    public class ShopType
    {
        private TuanStu.SQLServerDAL.ShopType dal = new TuanStu.SQLServerDAL.ShopType();

        public ShopTypeInfo GetShopType(int shopTypeId)
        {
            return dal.GetShopType(shopTypeId);
        }
    }
}
