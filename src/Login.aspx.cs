using System.Web;
using System.Web.Security;
using System.Data.SqlClient;

public partial class Root_Login : System.Web.UI.Page
{ }
