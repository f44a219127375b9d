/*
 * Renders a printable dispatch note from the route values customerid, id and action. Page_Load
 * returns early without a numeric id or on postback, and can queue a delayed browser print. It
 * then resolves the signed-in user's customer login and carries on only when that customer matches
 * the route's customer id. LoadFromDispatch fills company details, reference, customer name and
 * address, date and time, a repeater of seal rows, the bag count and a barcode image URL.
 * LoadFromInvoice fills the same controls from an invoice.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;

public partial class RootDispatch : System.Web.UI.Page
{
    /// <summary>
    /// Parses the route value "customerid" as an int. A missing or non-numeric value gives 0, so
    /// "42" gives 42 and "abc" gives 0.
    /// </summary>
    private int CustomerId
    {
        get
        {
            var idVal = 0;
            return Page.RouteData.Values["customerid"] != null && int.TryParse(Page.RouteData.Values["customerid"].ToString(), out idVal) ? idVal : 0;
        }
    }

    /// <summary>
    /// Parses the route value "id" in the same way. A result of 0 makes Page_Load fill nothing.
    /// </summary>
    private int Id
    {
        get
        {
            var idVal = 0;
            return Page.RouteData.Values["id"] != null && int.TryParse(Page.RouteData.Values["id"].ToString(), out idVal) ? idVal : 0;
        }
    }

    /// <summary>
    /// Returns an empty string when the route has no action, so the ToLower call in Page_Load never
    /// sees null.
    /// </summary>
    private string Action
    {
        get
        {
            return Page.RouteData.Values["action"] == null ? string.Empty : Page.RouteData.Values["action"].ToString();
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Returns before any lookup when the id is 0 or the request is a postback.
        if (Id == 0 || Page.IsPostBack) return;

        // Matches "print" in any letter case. The browser opens its print dialog 2 seconds after
        // the page loads. The script is registered even if the lookups below later find nothing.
        if (Action.ToLower() == "print") ScriptManager.RegisterStartupScript(this, typeof(Page), "PrintPage", "window.setTimeout('this.print();', 2000);", true);

        using (var model = new DataModel())
        {
            // Looks up the login by the authenticated identity name. When no login is found, every
            // label stays unfilled.
            var customerLogin = model.GetCustomerLoginFromGuid(HttpContext.Current.User.Identity.Name).FirstOrDefault();
            if (customerLogin == null) return;

            // A customer is found only when the login's customer id equals the route's customerid,
            // so a route naming another customer leaves the page empty.
            var customer = model.Customers.FirstOrDefault(f => f.CustomerId == customerLogin.CustomerId && f.CustomerId == CustomerId);
            if (customer == null) return;

            LoadFromDispatch();
        }
    }

    private void LoadFromInvoice()
    {
        using (var model = new DataModel())
        {
            // Requires both the invoice id and the route's customer to match.
            var invoice = model.Invoices.FirstOrDefault(f => f.InvoiceId == Id && f.CustomerId == CustomerId);
            if (invoice == null) return;

            CompanyAddressLabel.Text = string.Format("{0} / {1}", Settings.CompanyAddress, Settings.CompanyPhone);
            CompanyEmailLabel.Text = string.Format("Email: {0}", Settings.CompanyEmail);
            CompanyVATNumberLabel.Text = string.Format("VAT Number: {0}", Settings.CompanyVatNumber);

            // Pads to at least four digits: 7 becomes "0007", while 12345 is unchanged.
            DispatchIdLabel.Text = invoice.InvoiceId.ToString().PadLeft(4, '0');

            CustomerName.Text = Server.HtmlEncode(invoice.Customer.Name);

            // Appends after the label's existing markup text rather than replacing it.
            DateLabel.Text += "&nbsp;&nbsp;&nbsp;" + invoice.Workload.DateCreated.ToShortDateString();
            TimeLabel.Text += "&nbsp;&nbsp;&nbsp;" + invoice.Workload.DateCreated.ToShortTimeString();

            CustomerAddressLine1.Text = Server.HtmlEncode(invoice.Customer.AddressLine1);
            CustomerAddressLine2.Text = Server.HtmlEncode(invoice.Customer.AddressLine2);
            CustomerAddressCity.Text = Server.HtmlEncode(invoice.Customer.AddressCity);
            CustomerAddressPostCode.Text = Server.HtmlEncode(invoice.Customer.AddressPostCode);

            var invoiceItems = model.vwDeliveryNoteCategoriesByBagSeals.Where(b => b.InvoiceId == Id).ToList();
            // With no rows, the repeater, bag count and barcode are left unset.
            if (invoiceItems.Count == 0) return;

            SealsRepeater.DataSource = invoiceItems;
            SealsRepeater.DataBind();

            // The bag count is the number of rows the view returned for this invoice.
            NumberOfBagsLabel.Text = invoiceItems.Count.ToString();

            BarcodeLabel.ImageUrl = string.Format("/Handlers/BarcodeHandler.ashx?type=Invoice&value={0}", Id);
        }
    }

    private void LoadFromDispatch()
    {
        using (var model = new DataModel())
        {
            // Finds the dispatch by DeliveryId and checks the customer through its invoice.
            var dispatch = model.Dispatches.FirstOrDefault(f => f.DeliveryId == Id && f.Invoice.CustomerId == CustomerId);
            if (dispatch == null) return;

            CompanyAddressLabel.Text = string.Format("{0} / {1}", Settings.CompanyAddress, Settings.CompanyPhone);
            CompanyEmailLabel.Text = string.Format("Email: {0}", Settings.CompanyEmail);
            CompanyVATNumberLabel.Text = string.Format("VAT Number: {0}", Settings.CompanyVatNumber);

            // Falls back to the workload id when the reference is null or empty; for example, an
            // empty reference with WorkloadId 15 shows "15".
            PrelistLabel.Text = string.IsNullOrEmpty(dispatch.Invoice.Workload.Reference)
                                    ? dispatch.Invoice.Workload.WorkloadId.ToString()
                                    : dispatch.Invoice.Workload.Reference;

            // Shows the raw id, not padded as in LoadFromInvoice.
            DispatchIdLabel.Text = Id.ToString();

            CustomerName.Text = Server.HtmlEncode(dispatch.Invoice.Customer.Name);

            DateLabel.Text += "&nbsp;&nbsp;&nbsp;" + dispatch.Invoice.Workload.DateCreated.ToShortDateString();
            // The date is the workload's creation date, but the time is the server's current time
            // at render.
            TimeLabel.Text += "&nbsp;&nbsp;&nbsp;" + DateTime.Now.ToShortTimeString();

            CustomerAddressLine1.Text = Server.HtmlEncode(dispatch.Invoice.Customer.AddressLine1);
            CustomerAddressLine2.Text = Server.HtmlEncode(dispatch.Invoice.Customer.AddressLine2);
            CustomerAddressCity.Text = Server.HtmlEncode(dispatch.Invoice.Customer.AddressCity);
            CustomerAddressPostCode.Text = Server.HtmlEncode(dispatch.Invoice.Customer.AddressPostCode);

            // Filters the seal rows by delivery id rather than invoice id.
            var invoiceItems = model.vwDeliveryNoteCategoriesByBagSeal2.Where(b => b.DeliveryId == Id).ToList();
            if (invoiceItems.Count == 0) return;

            SealsRepeater.DataSource = invoiceItems;
            SealsRepeater.DataBind();

            NumberOfBagsLabel.Text = invoiceItems.Count.ToString();

            BarcodeLabel.ImageUrl = string.Format("/Handlers/BarcodeHandler.ashx?type=Dispatch&value={0}", Id);
        }
    }
}
