using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using Common;

public partial class Root_Login : System.Web.UI.Page
{
    protected TextBox UserName;
    protected TextBox Password;
    protected Label Message;

    /// <summary>
    /// An operator signs in under the username, a customer under the account GUID; both with the
    /// password of that login.
    /// </summary>
    protected void LoginButton_Click(object sender, EventArgs e)
    {
        using (var model = new DataModel())
        {
            var operatorLogin = model.OperatorLogins.FirstOrDefault(f => f.Username == UserName.Text && f.Password == Password.Text);
            if (operatorLogin != null)
            {
                SignIn(operatorLogin.Username);
                return;
            }

            var customerLogin = model.GetCustomerLoginFromGuid(UserName.Text).FirstOrDefault(f => f.Password == Password.Text);
            if (customerLogin != null)
            {
                SignIn(customerLogin.AccountGuid.ToString());
                return;
            }

            Message.Text = "The name or password is wrong.";
        }
    }

    /// <summary>
    /// Back to the page that sent the visitor here, else to the default page of Web.config; Mono's
    /// RedirectFromLoginPage would send them to an index page instead.
    /// </summary>
    private void SignIn(string name)
    {
        FormsAuthentication.SetAuthCookie(name, false);
        Response.Redirect(Request.QueryString["ReturnUrl"] ?? FormsAuthentication.DefaultUrl, false);
    }
}
