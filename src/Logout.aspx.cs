/*
 * Ends the forms-authentication session, then redirects to the login page and ends the response.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Security;

public partial class Root_Logout : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        FormsAuthentication.SignOut();
        Response.Redirect("/login.aspx", true);
    }
}
