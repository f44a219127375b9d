using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using Common;

/// <summary>
/// Master page for the Website.
/// </summary>
public partial class PersonalMaster : MasterPage
{
    /// <summary>
    /// The types of people the password can be used for.
    /// </summary>
    public enum LoginTypeEnum
    {
        /// <summary>
        /// Dummy value to detect captures where the page load didn't run.
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Operator login.
        /// </summary>
        Operator = 1,
        /// <summary>
        /// Customer Login.
        /// </summary>
        Customer = 2
    }

    /// <summary>
    /// Style sheet link used for IE9.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlLink ie9style;

    /// <summary>
    /// Placeholder for page specific head content.
    /// </summary>
    protected System.Web.UI.WebControls.ContentPlaceHolder head;

    /// <summary>
    /// Shows the name of the logged in user.
    /// </summary>
    protected System.Web.UI.WebControls.Literal CustomerName;

    /// <summary>
    /// Placeholder for page specific body content.
    /// </summary>
    protected System.Web.UI.WebControls.ContentPlaceHolder body;

    /// <summary>
    /// The main form.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Footer holding the company details.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlGenericControl FooterDetails;

    /// <summary>
    /// Stays Unknown when the user is not authenticated, matches neither an operator nor a
    /// customer, or Page_Load has not run yet.
    /// </summary>
    private LoginTypeEnum loginType = LoginTypeEnum.Unknown;
    
    /// <summary>
    /// Gets a reference to the default Profile object for the current user.
    /// </summary>
    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }

    /// <summary>
    /// Gets a typed reference to the ApplicationInstance (Global.asax) that handles 
    /// events common to all application instances.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Gets or sets a value indicating what kind of login has been detected.
    /// </summary>
    public LoginTypeEnum LoginType
    {
        get { return loginType; }
        private set { loginType = value; }
    }

    /// <summary>
    /// Page load handler.
    /// </summary>
    /// <param name="sender">Not used.</param>
    /// <param name="e">Event arguments.</param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // The redirect only happens on the first request, so postbacks from a BlackBerry stay on
        // this site.
        if (!Page.IsPostBack && !string.IsNullOrEmpty(Page.Request.UserAgent) && 
            Page.Request.UserAgent.ToLower().Contains("blackberry"))
            Response.Redirect("/Mobile/");

        // The company email is inserted without encoding, both as the link target and as the link
        // text.
        FooterDetails.InnerHtml = string.Format("{0}, VAT# {1}, {2}. Tel: {3}, <a href='{4}'>{4}</a>", 
            Settings.CompanyName, Settings.CompanyVatNumber, Settings.CompanyAddress, Settings.CompanyPhone, Settings.CompanyEmail);
        using (DataModel context = new DataModel())
        {
            // The footer is set before this check so anonymous visitors still see the company
            // details.
            if (!Page.Request.IsAuthenticated) return;

            // Operators are checked first, so a username that matches an operator login is never
            // treated as a customer.
            OperatorLogin logon = context.OperatorLogins.FirstOrDefault(f => f.Username == HttpContext.Current.User.Identity.Name);
            if (logon != null)
            {
                LoginType = LoginTypeEnum.Operator;
                CustomerName.Text = logon.Username;
                return;
            }

            Guid accountNumber;
            // Customer logins use the account GUID as the identity name; any non-GUID name that is
            // not an operator leaves the login type Unknown.
            if (! Guid.TryParse(HttpContext.Current.User.Identity.Name, out accountNumber)) return;

            // Check if user is logged in.
            var customerLogin = context.GetCustomerLoginFromGuid(HttpContext.Current.User.Identity.Name).FirstOrDefault();
            // A GUID with no matching customer login is left Unknown rather than failing.
            if (customerLogin == null) return;

            var customer = context.Customers.FirstOrDefault(f => f.CustomerId == customerLogin.CustomerId);
            // Name is only shown once both the login and its customer record exist.
            if (customer == null) return;

            LoginType = LoginTypeEnum.Customer;
            CustomerName.Text = Server.HtmlEncode(customer.Name);
        }
    }
}
