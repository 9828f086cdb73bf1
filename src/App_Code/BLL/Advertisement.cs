/*
 * Passes each advertisement request unchanged to a SQLServerDAL.Advertisement instance that is
 * created along with this object. It returns that layer's lists, single records and write results
 * as they are, without adding any checks.
 */
namespace TuanStu.BLL
{
    using System.Collections.Generic;
    using TuanStu.Model;

    public class Advertisement
    {
        private TuanStu.SQLServerDAL.Advertisement dal = new TuanStu.SQLServerDAL.Advertisement();

        public IList<AdvertisementInfo> GetAdvertisementsByShop(int shopId, int count, bool withDisabled)
        {
            return dal.GetAdvertisementsByShop(shopId, count, withDisabled);
        }

        public AdvertisementInfo GetAdvertisement(int adId)
        {
            return dal.GetAdvertisement(adId);
        }

        public int InsertAdvertisement(AdvertisementInfo ad)
        {
            return dal.InsertAdvertisement(ad);
        }

        public int ChangeAdvertisement(AdvertisementInfo ad)
        {
            return dal.ChangeAdvertisement(ad);
        }

        /// <summary>
        /// disabled is passed on as given. The data layer stores its negation in Enabled, so true
        /// hides the ad and false brings it back.
        /// </summary>
        public int DisabledAdvertisement(int adId, bool disabled)
        {
            return dal.DisabledAdvertisement(adId, disabled);
        }
    }
}
