public partial class Root_Invoice
{
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;

    protected global::System.Web.UI.WebControls.Label DispatchIdLabel;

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

    protected global::System.Web.UI.HtmlControls.HtmlTableRow LaundryLabel;

    protected global::System.Web.UI.WebControls.Repeater LaundryRepeater;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow LinenLabel;

    protected global::System.Web.UI.WebControls.Repeater LinenRepeater;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow fnbLabel;

    protected global::System.Web.UI.WebControls.Repeater FNBRepeater;

    protected global::System.Web.UI.WebControls.Label SubTotalLabel;

    protected global::System.Web.UI.WebControls.Label VATLabel;

    protected global::System.Web.UI.WebControls.Label TotalLabel;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow laundryTotal;

    protected global::System.Web.UI.WebControls.Label LaundryTotalLabel;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow linenTotal;

    protected global::System.Web.UI.WebControls.Label LinenTotalLabel;

    protected global::System.Web.UI.HtmlControls.HtmlTableRow fnbTotal;

    protected global::System.Web.UI.WebControls.Label FNBTotalLabel;

    protected global::System.Web.UI.WebControls.Image BarcodeLabel;
}
