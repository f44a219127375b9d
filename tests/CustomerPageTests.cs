/*
 * Runs the customer pages against the seeded database, each client with its own cookies, so that
 * sign-in decides whether an invoice, a delivery note or a bag label shows. The invoice test also
 * checks the money totals and the item rows. An empty label text means the page rendered without
 * its data, while null from Site.Text means the element is missing altogether.
 */
using System.Threading.Tasks;
using Xunit;

/// <summary>
/// Seed.sql: Harbour Hotel & Spa (customer 1) owns workloads 1 and 2, invoices and dispatches 1
/// and 2 and bags 1 and 2; Mountain Lodge (customer 2) owns workload, invoice, dispatch and bag 3.
/// </summary>
public class CustomerPageTests
{
    [Fact]
    public async Task InvoiceShowsToItsOwnerOnly()
    {
        var owner = await Site.SignedIn(Site.HarbourGuid, "harbour-pass");
        var other = await Site.SignedIn(Site.LodgeGuid, "lodge-pass");

        Assert.Equal("Harbour Hotel &amp; Spa", Site.Text(await owner.Get("/Invoice/1/1"), "CustomerName"));
        // Customer 2 asking for customer 1's invoice gets the page with empty labels.
        Assert.Equal("", Site.Text(await other.Get("/Invoice/1/1"), "CustomerName"));
        // Putting its own id in the customerid segment does not help, because invoice 1 still
        // belongs to customer 1.
        Assert.Equal("", Site.Text(await other.Get("/Invoice/2/1"), "TotalLabel"));
        // A client that never signed in sees nothing either.
        Assert.Equal("", Site.Text(await new Site().Get("/Invoice/1/1"), "CustomerName"));
    }

    [Fact]
    public async Task InvoiceTotals_LeaveOutItemsWithoutCost_AndShowCondemnedRow()
    {
        var site = await Site.SignedIn(Site.HarbourGuid, "harbour-pass");

        var page = await site.Get("/Invoice/1/1");

        // 10 x 12.50 + 4 x 5.00 laundry, 3 x 20.00 linen; the napkins have no cost.
        Assert.Equal("R 205.00", Site.Text(page, "SubTotalLabel"));
        // VAT is 14% of the subtotal: 205.00 × 0.14 = 28.70, and 205.00 + 28.70 = 233.70.
        Assert.Equal("R 28.70", Site.Text(page, "VATLabel"));
        Assert.Equal("R 233.70", Site.Text(page, "TotalLabel"));
        // Category totals include VAT: laundry is (125.00 + 20.00) × 1.14 = 165.30 and linen is
        // 60.00 × 1.14 = 68.40.
        Assert.Equal("R 165.30", Site.Text(page, "LaundryTotalLabel"));
        Assert.Equal("R 68.40", Site.Text(page, "LinenTotalLabel"));
        // Null rather than empty: the page has no element at all for a category with no costed
        // items.
        Assert.Null(Site.Text(page, "FNBTotalLabel"));
        // The napkins have no cost, so their row is left out entirely rather than shown at zero.
        Assert.DoesNotContain("Napkin", page);
        // The rows sit inside the page's own tables.
        Assert.Matches("<table width=\"100%\" cellpadding=\"0\" border=\"1\">\\s*<tr>\\s*<td colspan=\"2\">\\s*<p align=\"right\">DISPATCH ID:\\s*<span id=\"DispatchIdLabel\"", page);
        Assert.Matches("<table width=\"100%\" class=\"listings_table\">\\s*<tr", page);
        // A condemned count above zero shows as a visible red row.
        Assert.Matches("<tr >\\s*<td class=\"invoice_item\" style=\"color: red\">\\s*2\\s*&nbsp;x&nbsp;Large&nbsp;condemned", page);
        // A zero count still renders the row, hidden with display: none.
        Assert.Matches("<tr style='display: none';>\\s*<td class=\"invoice_item\" style=\"color: red\">\\s*0\\s*&nbsp;x&nbsp;Small", page);
    }

    [Fact]
    public async Task DeliveryNoteShowsToItsOwnerOnly()
    {
        var owner = await Site.SignedIn(Site.HarbourGuid, "harbour-pass");
        var other = await Site.SignedIn(Site.LodgeGuid, "lodge-pass");

        var page = await owner.Get("/Dispatch/1/1");
        Assert.Equal("Harbour Hotel &amp; Spa", Site.Text(page, "CustomerName"));
        // Workload 1 has a reference, so the prelist shows that reference.
        Assert.Equal("PL-1001", Site.Text(page, "PrelistLabel"));
        Assert.Matches("<td>SEAL-A</td>\\s*<td>Laundry, Linen</td>", page);
        // Two bag-seal rows for dispatch 1 give a count of 2.
        Assert.Equal("2", Site.Text(page, "NumberOfBagsLabel"));
        // Workload 2 has no reference, so its id stands in.
        Assert.Equal("2", Site.Text(await owner.Get("/Dispatch/1/2"), "PrelistLabel"));

        Assert.Equal("", Site.Text(await other.Get("/Dispatch/1/1"), "CustomerName"));
        // Customer 2 in the segment still cannot reach dispatch 1, which belongs to customer 1.
        Assert.Equal("", Site.Text(await other.Get("/Dispatch/2/1"), "CustomerName"));
        Assert.Equal("", Site.Text(await new Site().Get("/Dispatch/1/1"), "CustomerName"));
    }

    [Fact]
    public async Task PrintActionAddsThePrintScript()
    {
        var site = await Site.SignedIn(Site.HarbourGuid, "harbour-pass");

        // Only the print action adds the script that calls print after a two-second delay.
        Assert.Contains("window.setTimeout('this.print();', 2000);", await site.Get("/Dispatch/1/1/print"));
        Assert.DoesNotContain("this.print()", await site.Get("/Dispatch/1/1"));
    }

    [Fact]
    public async Task BagLabelShowsToItsOwnerOnly()
    {
        var owner = await Site.SignedIn(Site.HarbourGuid, "harbour-pass");
        var other = await Site.SignedIn(Site.LodgeGuid, "lodge-pass");

        var page = await owner.Get("/Label/1");
        Assert.Equal("Harbour Hotel &amp; Spa", Site.Text(page, "NameLabel"));
        Assert.Equal("BAG-0001", Site.Text(page, "BagLabel"));

        // Bag 1 belongs to customer 1, so customer 2 and an anonymous client both get an empty bag
        // label.
        Assert.Equal("", Site.Text(await other.Get("/Label/1"), "BagLabel"));
        Assert.Equal("", Site.Text(await new Site().Get("/Label/1"), "BagLabel"));
    }
}
