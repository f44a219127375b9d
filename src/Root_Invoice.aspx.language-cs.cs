using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Data.SqlClient;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Web.Caching;
using System.Web.SessionState;
using System.Web.Compilation;
using Common;
using ASP;

public partial class Root_Invoice : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Fields for the server controls in the markup; names must match control ids there.
    /// </summary>
    protected System.Web.UI.WebControls.Label DispatchIdLabel;
    protected System.Web.UI.WebControls.Label CompanyAddressLabel;
    protected System.Web.UI.WebControls.Label CompanyEmailLabel;
    protected System.Web.UI.WebControls.Label CompanyVATNumberLabel;
    protected System.Web.UI.WebControls.Label DateLabel;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Label TimeLabel;
    protected System.Web.UI.WebControls.Label CustomerName;
    protected System.Web.UI.WebControls.Label CustomerAddressLine1;
    protected System.Web.UI.WebControls.Label CustomerAddressLine2;
    protected System.Web.UI.WebControls.Label CustomerAddressCity;
    protected System.Web.UI.WebControls.Label CustomerAddressPostCode;
    protected System.Web.UI.HtmlControls.HtmlTableRow LaundryLabel;
    protected System.Web.UI.WebControls.Repeater LaundryRepeater;
    protected System.Web.UI.HtmlControls.HtmlTableRow LinenLabel;
    protected System.Web.UI.WebControls.Repeater LinenRepeater;
    protected System.Web.UI.HtmlControls.HtmlTableRow fnbLabel;
    protected System.Web.UI.WebControls.Repeater FNBRepeater;
    protected System.Web.UI.WebControls.Label SubTotalLabel;
    protected System.Web.UI.WebControls.Label VATLabel;
    protected System.Web.UI.WebControls.Label TotalLabel;
    protected System.Web.UI.WebControls.Label LaundryTotalLabel;
    protected System.Web.UI.HtmlControls.HtmlTableRow laundryTotal;
    protected System.Web.UI.WebControls.Label LinenTotalLabel;
    protected System.Web.UI.HtmlControls.HtmlTableRow linenTotal;
    protected System.Web.UI.WebControls.Label FNBTotalLabel;
    protected System.Web.UI.HtmlControls.HtmlTableRow fnbTotal;
    protected System.Web.UI.WebControls.Image BarcodeLabel;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Typed access to the request's profile; the cast assumes the profile type generated for this
    /// site.
    /// </summary>
    protected DefaultProfile Profile {
        get {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Typed access to the application instance, assuming it is the site's global_asax class.
    /// </summary>
    protected global_asax ApplicationInstance {
        get {
            return ((global_asax)(this.Context.ApplicationInstance));
        }
    }
}
