public partial class Root_BagLabelsPrint
{
    protected global::System.Web.UI.WebControls.Label NameLabel0;
    protected global::System.Web.UI.WebControls.Label NameLabel;
    protected global::System.Web.UI.WebControls.Label DateLabel;
    protected global::System.Web.UI.WebControls.Label BagLabel;
    protected global::System.Web.UI.WebControls.Image BarcodeLabel;
}
