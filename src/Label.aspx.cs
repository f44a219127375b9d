/*
 * Renders a bag label for the numeric route id. It finds the signed-in user's customer login and
 * loads the bag by WorkloadBagId. The bag is shown only if its workload belongs to that customer.
 * It fills the customer name, today's date, the bag reference and a barcode URL.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Common;

public partial class Root_BagLabelPrint : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Page.RouteData.Values["id"] == null) return;

        var bagReferenceId = 0;
        // A non-numeric id ends the request with nothing filled.
        if (!int.TryParse(Page.RouteData.Values["id"].ToString(), out bagReferenceId)) return;


        using (var model = new DataModel())
        {
            var customerLogin = model.GetCustomerLoginFromGuid(HttpContext.Current.User.Identity.Name).FirstOrDefault();
            if (customerLogin == null) return;

            var bag = model.CustomerWorkloadBags.FirstOrDefault(b => b.WorkloadBagId == bagReferenceId);
            if (bag == null) return;
            // Requires the workload to belong to the login's customer, so another customer's bag
            // renders nothing.
            var workload = model.Workloads.FirstOrDefault(c => c.WorkloadId == bag.WorkloadId && c.CustomerId == customerLogin.CustomerId);
            if (bag == null || workload == null) return;

            NameLabel.Text = Server.HtmlEncode(workload.Customer.Name);
            DateLabel.Text = DateTime.Now.ToShortDateString();
            BagLabel.Text = bag.UniqueReference;
            // The barcode encodes the numeric bag id, not the unique reference shown above.
            BarcodeLabel.ImageUrl = string.Format("/Handlers/BarcodeHandler.ashx?type=CustomerBagReference&value={0}", bag.WorkloadBagId);
        }
    }
}
