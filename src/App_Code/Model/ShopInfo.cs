/*
 * Serializable shop row from Shops; the data-access Shop class looks it up by BossId and updates
 * it by ShopId.
 */
namespace TuanStu.Model
{
    using System;

    [Serializable]
    public class ShopInfo
    {
        public int ShopId { get; set; }
        //店主的 UserId
        public int BossId { get; set; }
        public string Name { get; set; }
        public int ShopTypeId { get; set; }
        public string Notice { get; set; }
    }
}
