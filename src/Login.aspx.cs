/*
 * Logs a user in. The button handler checks the trimmed name and the untrimmed password against
 * Users. On success it issues a non-persistent forms ticket and redirects back; otherwise it shows
 * an error message.
 */
namespace TuanStu.Web
{
    using System;
    using System.Web.Security;

    public partial class Login : System.Web.UI.Page
    {
        protected void LoginButton_Click(object sender, EventArgs e)
        {
            if (new TuanStu.SQLServerDAL.User().ValidateUser(UserName.Text.Trim(), Password.Text))
            {
                FormsAuthentication.RedirectFromLoginPage(UserName.Text.Trim(), false);
                // The return keeps the error text from being set once the redirect is issued.
                return;
            }
            Message.Text = "用户名或密码错误";
        }
    }
}
