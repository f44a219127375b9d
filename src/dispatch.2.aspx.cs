using Common;
using System.Web.UI;

public partial class Root_Dispatch : Page
{
}
