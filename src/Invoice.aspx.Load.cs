/*
 * Fills a printable delivery document for one customer, using the customerid and id route values.
 * On a first request (not a postback), Page_Load finds the login for the signed-in identity,
 * requires that login's customer to equal the route's customer, and then calls LoadDispatch.
 * LoadDispatch and LoadInvoice follow one pattern against the same controls: header labels from
 * settings and customer data, three category repeaters (Laundry, Linen, Food and Bev) bound to
 * costed rows, then a subtotal, 14% VAT and VAT-inclusive totals per category. ItemType is page
 * state that ShowHeader reads and updates while rows bind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;

public partial class Root_Invoice : System.Web.UI.Page
{
    // Public Field
    public string ItemType = string.Empty;

    // Private Properties
    private int CustomerId
    {
        // Parses the customerid route value; a missing or non-integer value yields 0, so "42"
        // gives 42 and "abc" gives 0. The value is re-parsed on every read.
        get
        {
            int result;
            return Page.RouteData.Values["customerid"] != null && int.TryParse(Page.RouteData.Values["customerid"].ToString(), out result)
                ? result
                : 0;
        }
    }

    private int Id
    {
        // Parses the id route value the same way. A result of 0 makes Page_Load return without
        // filling anything.
        get
        {
            int result;
            return Page.RouteData.Values["id"] != null && int.TryParse(Page.RouteData.Values["id"].ToString(), out result)
                ? result
                : 0;
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Skips postbacks and any request whose id is absent, zero or unparsable, leaving the
        // markup defaults on screen.
        if (Id == 0 || Page.IsPostBack)
            return;

        using (var dataModel = new DataModel())
        {
            Customer customer;

            // Looks up the login record by the signed-in identity's name; only the first match is
            // used, and with no match the page stays unfilled.
            var customerLogin =
            dataModel.GetCustomerLoginFromGuid(System.Web.HttpContext.Current.User.Identity.Name).
                FirstOrDefault();

            if (customerLogin == null)
                return;

            // Both conditions must hold. If the customerid in the route names a customer other
            // than the login's own, no row is found and nothing is rendered.
            customer = dataModel.Customers.FirstOrDefault(
            f =>
                f.CustomerId == customerLogin.CustomerId && f.CustomerId == CustomerId);

            if (customer == null)
                return;

            // LoadDispatch opens its own DataModel, so two contexts are open while it runs; this
            // one is disposed after it returns.
            LoadDispatch();
        }
    }

    /// <summary>
    /// Fills the page from the dispatch view rows for this customer and delivery id. With no rows
    /// it returns before changing any control.
    /// </summary>
    private void LoadDispatch()
    {
        using (var dataModel = new DataModel())
        {
            List<vwDispatchesReadyToPrint> dispatch =
                dataModel.vwDispatchesReadyToPrints.Where(d => d.CustomerId == CustomerId && d.DeliveryId == Id)
                    .ToList();

            Customer customer = dataModel.Customers.FirstOrDefault(w => w.CustomerId == CustomerId);

            if (dispatch == null || dispatch.Count == 0)
                return;

            // The printed date and time both come from the first row's DateCreated.
            DateTime deliveryDate = dispatch[0].DateCreated;

            CompanyAddressLabel.Text = string.Format("{0} / {1}", Settings.CompanyAddress, Settings.CompanyPhone);
            CompanyEmailLabel.Text = string.Format("Email: {0}", Settings.CompanyEmail);
            CompanyVATNumberLabel.Text = string.Format("VAT Number: {0}", Settings.CompanyVatNumber);
            DispatchIdLabel.Text = Id.ToString();
            // A Label writes its Text without encoding, so customer fields are HTML-encoded before
            // display.
            CustomerName.Text = Server.HtmlEncode(customer.Name);
            BarcodeLabel.ImageUrl = string.Format("/Handlers/BarcodeHandler.ashx?type=Dispatch&value={0}", Id);

            // Appends to the caption already in the markup, after three non-breaking spaces.
            DateLabel.Text += string.Format("&nbsp;&nbsp;&nbsp;{0}", deliveryDate.ToShortDateString());
            TimeLabel.Text += string.Format("&nbsp;&nbsp;&nbsp;{0}", deliveryDate.ToShortTimeString());
            CustomerAddressLine1.Text = Server.HtmlEncode(customer.AddressLine1);
            CustomerAddressLine2.Text = Server.HtmlEncode(customer.AddressLine2);
            CustomerAddressCity.Text = Server.HtmlEncode(customer.AddressCity);
            CustomerAddressPostCode.Text = Server.HtmlEncode(customer.AddressPostCode);

            // Laundry & Linen Repeaters
            List<GetWorkloadInventoryForDispatches_Result> workloadItems = dataModel.GetWorkloadInventoryForDispatches(Id).ToList();

            // Only rows with a cost and an exact category match reach a repeater; rows in any
            // other category are listed nowhere. The subtotal below still sums every costed row,
            // whatever its category.
            List<GetWorkloadInventoryForDispatches_Result> workloadLaundryItems = workloadItems.Where(i => i.Category == "Laundry" && i.Cost.HasValue).ToList();
            List<GetWorkloadInventoryForDispatches_Result> workloadLinenItems = workloadItems.Where(i => i.Category == "Linen" && i.Cost.HasValue).ToList();
            List<GetWorkloadInventoryForDispatches_Result> workloadFNBItems = workloadItems.Where(i => i.Category == "Food and Bev" && i.Cost.HasValue).ToList();

            LaundryRepeater.DataSource = workloadLaundryItems;
            LaundryRepeater.DataBind();

            LinenRepeater.DataSource = workloadLinenItems;
            LinenRepeater.DataBind();

            FNBRepeater.DataSource = workloadFNBItems;
            FNBRepeater.DataBind();

            // Totals
            double subTotal =
                workloadItems.
                    Where(w => w.Cost.HasValue).
                        Sum(result => result.ItemCount*result.Cost/100.0).Value;

            // The subtotal above adds ItemCount × Cost / 100 for each costed row (4 items at 250
            // add 10.00) and is 0 when there are no costed rows. VAT is 14% of it, so a subtotal
            // of 100.00 gives VAT 14.00 and a total of 114.00.
            const double vat = 0.14;

            double vatTotal = subTotal*vat;

            double total = subTotal + vatTotal;

            // "F" uses the current culture's decimal separator and number of decimal digits.
            SubTotalLabel.Text = string.Format("R {0}", subTotal.ToString("F"));
            VATLabel.Text = string.Format("R {0}", vatTotal.ToString("F"));
            TotalLabel.Text = string.Format("R {0}", total.ToString("F"));

            // All category headings and totals start hidden; a pair is shown only when its
            // category has at least one costed row.
            LaundryLabel.Visible = fnbLabel.Visible = LinenLabel.Visible =
            laundryTotal.Visible = fnbTotal.Visible = linenTotal.Visible = false;

            // Category totals include VAT, unlike the subtotal: laundry rows summing to 50.00
            // print R 57.00.
            if (workloadLaundryItems.Count > 0)
            {
                double itemTotal = workloadLaundryItems.Sum(result => result.ItemCount * result.Cost / 100.0).Value;
                double itemTotalTax = itemTotal + (itemTotal * vat);

                LaundryTotalLabel.Text = string.Format("R {0}", itemTotalTax.ToString("F"));

                LaundryLabel.Visible = laundryTotal.Visible = true;
            }

            if (workloadLinenItems.Count > 0)
            {
                double itemTotal = workloadLinenItems.Sum(result => result.ItemCount * result.Cost / 100.0).Value;
                double itemTotalTax = itemTotal + (itemTotal * vat);

                LinenTotalLabel.Text = string.Format("R {0}", itemTotalTax.ToString("F"));

                LinenLabel.Visible = linenTotal.Visible = true;
            }

            if (workloadFNBItems.Count > 0)
            {
                double itemTotal = workloadFNBItems.Sum(result => result.ItemCount * result.Cost / 100.0).Value;
                double itemTotalTax = itemTotal + (itemTotal * vat);

                FNBTotalLabel.Text = string.Format("R {0}", itemTotalTax.ToString("F"));

                fnbLabel.Visible = fnbTotal.Visible = true;
            }
        }
    }

    /// <summary>
    /// Fills the same controls from invoice data. The invoice row for this id and customer is
    /// required; the print-view row is optional and, when present, supplies the displayed number
    /// and date.
    /// </summary>
    private void LoadInvoice()
    {
        using (var dataModel = new DataModel())
        {
            vwInvoicesReadyToPrint vinvoice =
                dataModel.vwInvoicesReadyToPrints.FirstOrDefault(
                    f =>
                        f.Id == Id && f.CustomerId == CustomerId);

            Invoice invoice = dataModel.Invoices.FirstOrDefault(
                f =>
                    f.InvoiceId == Id && f.CustomerId == CustomerId);

            if (invoice == null)
                return;

            // Without a view row, the invoice's own id and its workload's creation date are used.
            // The barcode below always encodes invoice.InvoiceId.
            int invoiceId = vinvoice == null ? invoice.InvoiceId : vinvoice.InvoiceId;
            DateTime deliveryDate = vinvoice == null ? invoice.Workload.DateCreated : vinvoice.DateCreated;

            CompanyAddressLabel.Text = string.Format("{0} / {1}", Settings.CompanyAddress, Settings.CompanyPhone);
            CompanyEmailLabel.Text = string.Format("Email: {0}", Settings.CompanyEmail);
            CompanyVATNumberLabel.Text = string.Format("VAT Number: {0}", Settings.CompanyVatNumber);
            DispatchIdLabel.Text = invoiceId.ToString();
            CustomerName.Text = Server.HtmlEncode(invoice.Customer.Name);
            BarcodeLabel.ImageUrl = string.Format("/Handlers/BarcodeHandler.ashx?type=Invoice&value={0}", invoice.InvoiceId);

            DateLabel.Text += string.Format("&nbsp;&nbsp;&nbsp;{0}", deliveryDate.ToShortDateString());
            TimeLabel.Text += string.Format("&nbsp;&nbsp;&nbsp;{0}", deliveryDate.ToShortTimeString());
            CustomerAddressLine1.Text = Server.HtmlEncode(invoice.Customer.AddressLine1);
            CustomerAddressLine2.Text = Server.HtmlEncode(invoice.Customer.AddressLine2);
            CustomerAddressCity.Text = Server.HtmlEncode(invoice.Customer.AddressCity);
            CustomerAddressPostCode.Text = Server.HtmlEncode(invoice.Customer.AddressPostCode);

            // Laundry & Linen Repeaters
            List<WorkloadInventory_Result> workloadItems = dataModel.GetWorkloadInventoryForInvoice(Id).ToList();

            // These rows are WorkloadInventory_Result, the type that LineTotal and ShowHeader
            // recognise, so their binding expressions can read them.
            List<WorkloadInventory_Result> workloadLaundryItems = workloadItems.Where(i => i.Category == "Laundry" && i.Cost.HasValue).ToList();
            List<WorkloadInventory_Result> workloadLinenItems = workloadItems.Where(i => i.Category == "Linen" && i.Cost.HasValue).ToList();
            List<WorkloadInventory_Result> workloadFNBItems = workloadItems.Where(i => i.Category == "Food and Bev" && i.Cost.HasValue).ToList();

            LaundryRepeater.DataSource = workloadLaundryItems;
            LaundryRepeater.DataBind();

            LinenRepeater.DataSource = workloadLinenItems;
            LinenRepeater.DataBind();

            FNBRepeater.DataSource = workloadFNBItems;
            FNBRepeater.DataBind();

            // Totals
            double subTotal =
                workloadItems.
                    Where(w => w.Cost.HasValue).
                        Sum(result => result.ItemCount*result.Cost.Value/100.0);

            // Cost.Value is safe here because only rows with a cost are summed; with no such rows
            // the subtotal is 0.
            const double vat = 0.14;

            double vatTotal = subTotal*vat;

            double total = subTotal + vatTotal;

            SubTotalLabel.Text = string.Format("R {0}", subTotal.ToString("F"));
            VATLabel.Text = string.Format("R {0}", vatTotal.ToString("F"));
            TotalLabel.Text = string.Format("R {0}", total.ToString("F"));

            // Same visibility rule as the dispatch path: each heading and total pair stays hidden
            // unless its category has a costed row.
            LaundryLabel.Visible = fnbLabel.Visible = LinenLabel.Visible =
            laundryTotal.Visible = fnbTotal.Visible = linenTotal.Visible = false;

            if (workloadLaundryItems.Count > 0)
            {
                double itemTotal = workloadLaundryItems.Sum(result => result.ItemCount * result.Cost.Value / 100.0);
                double itemTotalTax = itemTotal + (itemTotal * vat);

                LaundryTotalLabel.Text = string.Format("R {0}", itemTotalTax.ToString("F"));

                LaundryLabel.Visible = laundryTotal.Visible = true;
            }

            if (workloadLinenItems.Count > 0)
            {
                double itemTotal = workloadLinenItems.Sum(result => result.ItemCount * result.Cost.Value / 100.0);
                double itemTotalTax = itemTotal + (itemTotal * vat);

                LinenTotalLabel.Text = string.Format("R {0}", itemTotalTax.ToString("F"));

                LinenLabel.Visible = linenTotal.Visible = true;
            }

            if (workloadFNBItems.Count > 0)
            {
                double itemTotal = workloadFNBItems.Sum(result => result.ItemCount * result.Cost.Value / 100.0);
                double itemTotalTax = itemTotal + (itemTotal * vat);

                FNBTotalLabel.Text = string.Format("R {0}", itemTotalTax.ToString("F"));

                fnbLabel.Visible = fnbTotal.Visible = true;
            }
        }
    }
}
