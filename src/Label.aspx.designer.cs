using Common;

public partial class Root_BagLabelPrint: System.Web.UI.Page
{
    protected global::System.Web.UI.WebControls.Label NameLabel;
    protected global::System.Web.UI.WebControls.Label DateLabel;
    protected global::System.Web.UI.WebControls.Label BagLabel;
    protected global::System.Web.UI.WebControls.Image BarcodeLabel;
}
