/*
 * Checks that the barcode handler answers with a PNG, and that both printed pages point their
 * barcode image at it with the right query.
 */
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class BarcodeTests
{
    [Fact]
    public async Task HandlerAnswersAPng()
    {
        var response = await new Site().Client.GetAsync("/Handlers/BarcodeHandler.ashx?type=Dispatch&value=12345");

        Assert.Equal("image/png", response.Content.Headers.ContentType.MediaType);
        // Every PNG file starts with the byte 0x89 followed by the letters P, N and G.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, (await response.Content.ReadAsByteArrayAsync()).Take(4));
    }

    [Fact]
    public async Task PrintedPagesPointTheirImageAtTheHandler()
    {
        var site = new Site();

        Assert.Contains("src=\"Handlers/BarcodeHandler.ashx?value=B-12\"", await site.Get("/BagLabelsPrint.aspx?BARCODE=B-12"));
        // The bag label uses a relative src built from BARCODE, and the delivery note a rooted one
        // with type=Dispatch; &amp; is the ampersand as HTML writes it inside an attribute.
        Assert.Contains("src=\"/Handlers/BarcodeHandler.ashx?type=Dispatch&amp;value=3\"", await site.Get("/DeliveryNote.aspx?DispatchId=3"));
    }
}
