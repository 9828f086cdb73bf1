namespace TuanStu.Web
{
    using System.Web.Profile;

    /// <summary>
    /// 页面的 Profile：UserId 是登录用户在 Users 表中的编号
    /// </summary>
    public class UserProfile : ProfileBase
    {
        public int UserId
        {
            get { return new TuanStu.SQLServerDAL.User().GetUserId(UserName); }
        }
    }
}
