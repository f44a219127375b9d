using System.Web.UI;

public partial class Root_Logout : Page
{
}
