/*
 * Fills a delivery note page for one dispatch: the DispatchId query string value is passed to
 * DeliveryNoteInfo, whose text fields are HTML-encoded into labels, whose items feed the seals
 * repeater, and whose ID builds a barcode image URL.
 */
using System;
using System.Web.UI.WebControls;

public partial class Root_Dispatch : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // This is null when the query string has no DispatchId; it is passed on unchanged.
        string DispatchId = Request.QueryString["DispatchId"];

        DeliveryNoteInfo deliveryNoteInfo = new DeliveryNoteInfo(DispatchId);

        DispatchIdLabel.Text = Server.HtmlEncode(deliveryNoteInfo.DispatchId);
        PrelistLabel.Text = Server.HtmlEncode(deliveryNoteInfo.Prelist);
        CompanyAddressLabel.Text = Server.HtmlEncode(deliveryNoteInfo.CompanyAddress);
        CompanyEmailLabel.Text = Server.HtmlEncode(deliveryNoteInfo.CompanyEmailAddress);
        CompanyVATNumberLabel.Text = Server.HtmlEncode(deliveryNoteInfo.CompanyVATnumber);

        // ToShortDateString formats the date using the server's current culture.
        DateLabel.Text = "Date: " + deliveryNoteInfo.DispatchDate.ToShortDateString();
        Label1.Text = "&nbsp";
        TimeLabel.Text = "Time: " + deliveryNoteInfo.DispatchTime.ToString();

        CustomerName.Text = Server.HtmlEncode(deliveryNoteInfo.CustomerName);
        CustomerAddressLine1.Text = Server.HtmlEncode(deliveryNoteInfo.CustomerAddressLine1);
        CustomerAddressLine2.Text = Server.HtmlEncode(deliveryNoteInfo.CustomerAddressLine2);
        CustomerAddressCity.Text = Server.HtmlEncode(deliveryNoteInfo.CustomerAddressCity);
        CustomerAddressPostCode.Text = Server.HtmlEncode(deliveryNoteInfo.CustomerAddressPostCode);

        SealsRepeater.DataSource = deliveryNoteInfo.DeliveryNoteItem;
        // Page-level DataBind binds every child control, so the repeater's DataSource must be set
        // before this call.
        DataBind();

        NumberOfBagsLabel.Text = deliveryNoteInfo.NumberOfBagsInDispatch.ToString();
        // The ID is URL-encoded so characters like '&' or spaces stay inside the value parameter of
        // the barcode handler.
        BarcodeLabel.ImageUrl = "/Handlers/BarcodeHandler.ashx?type=Dispatch&value=" + Server.UrlEncode(DispatchId);

    }
}
