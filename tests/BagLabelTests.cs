/*
 * Checks that the bag label page copies its query values into its labels HTML-encoded, and keeps a
 * label's markup text when its key is absent.
 */
using System.Threading.Tasks;
using Xunit;

public class BagLabelTests
{
    [Fact]
    public async Task LabelShowsQueryValuesEncoded_AndMissingKeysKeepMarkupText()
    {
        var site = new Site();

        // The plus becomes a space and %26 an ampersand before the page encodes the value, which
        // gives the &#39; and &amp; expected below.
        var page = await site.Get("/BagLabelsPrint.aspx?PICKUPNAME=Anna&DATE=13/12/2026&CLIENT=O'Neil+%26+Sons&BAG=B-12");
        Assert.Equal("Anna", Site.Text(page, "NameLabel0"));
        Assert.Equal("13/12/2026", Site.Text(page, "DateLabel"));
        Assert.Equal("O&#39;Neil &amp; Sons", Site.Text(page, "NameLabel"));
        Assert.Equal("B-12", Site.Text(page, "BagLabel"));

        page = await site.Get("/BagLabelsPrint.aspx?PICKUPNAME=Anna");
        // With only PICKUPNAME given, each other label shows its markup text, which here equals
        // the control id.
        Assert.Equal("DateLabel", Site.Text(page, "DateLabel"));
        Assert.Equal("NameLabel", Site.Text(page, "NameLabel"));
        Assert.Equal("BagLabel", Site.Text(page, "BagLabel"));
    }
}
