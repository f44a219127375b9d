/*
 * Fills a printable bag label from query-string values: pickup name, date, client and bag number
 * are HTML-encoded into text labels, and a barcode value becomes an image served by a handler URL.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Root_BagLabelsPrint : System.Web.UI.Page
{
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Each key is optional; when it is absent, the matching label keeps whatever text the page
        // markup gave it.
        if (Request.QueryString["PICKUPNAME"] != null)
        {
            NameLabel0.Text = Server.HtmlEncode(Request.QueryString["PICKUPNAME"]);
        }

        if (Request.QueryString["DATE"] != null)
        {
            DateLabel.Text = Server.HtmlEncode(Request.QueryString["DATE"]);
        }

        if (Request.QueryString["CLIENT"] != null)
        {
            NameLabel.Text = Server.HtmlEncode(Request.QueryString["CLIENT"]);
        }

        if (Request.QueryString["BAG"] != null)
        {
            BagLabel.Text = Server.HtmlEncode(Request.QueryString["BAG"]);
        }

        if (Request.QueryString["BARCODE"] != null)
        {
            BarcodeLabel.ImageUrl = "~/Handlers/BarcodeHandler.ashx?value=" + Request.QueryString["BARCODE"];
            BarcodeLabel.Height = 50;
            BarcodeLabel.Width = 60;
            // Visibility is switched on only here, when a barcode value is supplied.
            BarcodeLabel.Visible = true;
        }
    }
}
