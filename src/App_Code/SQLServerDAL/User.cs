/*
 * Checks credentials and finds user ids in the Users table through SqlHelper.
 */
namespace TuanStu.SQLServerDAL
{
    using System;
    using System.Linq;

    public class User
    {
        /// <summary>
        /// 用户名和密码相符时为真
        /// </summary>
        public bool ValidateUser(string userName, string password)
        {
            // The match is decided in SQL; with a row cap of 1, Count is either 0 or 1, and the
            // UserId read through r[0] is only counted.
            return SqlHelper.ExecuteList("SELECT [UserId] FROM [Users] WHERE [UserName] = @p0 AND [Password] = @p1", 1, r => r[0], userName, password).Count > 0;
        }

        /// <summary>
        /// 用户的 UserId，没有该用户时为 0
        /// </summary>
        public int GetUserId(string userName)
        {
            // FirstOrDefault on an int list gives 0 when no user matches, and UserProfile.UserId
            // then returns that 0.
            return SqlHelper.ExecuteList("SELECT [UserId] FROM [Users] WHERE [UserName] = @p0", 1, r => Convert.ToInt32(r[0]), userName).FirstOrDefault();
        }
    }
}
