using Common;

public partial class Root_BagLabelPrint: System.Web.UI.Page
{ }
