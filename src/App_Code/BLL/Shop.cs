/*
 * Forwards lookup of a shop by its owner's id, and shop updates, to the data-access Shop class;
 * the lookup gives null when the owner has no shop.
 */
namespace TuanStu.BLL
{
    using TuanStu.Model;

    public class Shop
    {
        private TuanStu.SQLServerDAL.Shop dal = new TuanStu.SQLServerDAL.Shop();

        public ShopInfo GetShopByBossId(int bossId)
        {
            return dal.GetShopByBossId(bossId);
        }

        public int ChangeShop(ShopInfo shop)
        {
            return dal.ChangeShop(shop);
        }
    }
}
