/*
 * Gives the page typed access to the current request's profile and application instance by casting
 * them to DefaultProfile and global_asax, and implements IRequiresSessionState so the page gets
 * read-write session state.
 */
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
    protected DefaultProfile Profile {
        get {
            // If the configured profile is not a DefaultProfile, this cast throws.
            return ((DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global_asax ApplicationInstance {
        get {
            return ((global_asax)(this.Context.ApplicationInstance));
        }
    }
}
