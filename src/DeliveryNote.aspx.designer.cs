using Common;
using System.Web.UI;

public partial class Root_Dispatch : Page
{
    protected global::System.Web.UI.WebControls.Label DispatchIdLabel;
    protected global::System.Web.UI.WebControls.Label PrelistLabel;
    protected global::System.Web.UI.WebControls.Label CompanyAddressLabel;
    protected global::System.Web.UI.WebControls.Label CompanyEmailLabel;
    protected global::System.Web.UI.WebControls.Label CompanyVATNumberLabel;
    protected global::System.Web.UI.WebControls.Label DateLabel;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.Label TimeLabel;
    protected global::System.Web.UI.WebControls.Label CustomerName;
    protected global::System.Web.UI.WebControls.Label CustomerAddressLine1;
    protected global::System.Web.UI.WebControls.Label CustomerAddressLine2;
    protected global::System.Web.UI.WebControls.Label CustomerAddressCity;
    protected global::System.Web.UI.WebControls.Label CustomerAddressPostCode;
    protected global::System.Web.UI.WebControls.Repeater SealsRepeater;
    protected global::System.Web.UI.WebControls.Label NumberOfBagsLabel;
    protected global::System.Web.UI.WebControls.Image BarcodeLabel;
}
