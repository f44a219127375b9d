using System.Drawing.Imaging;
using System.IO;
using System.Web;
using ZXing;

/// <summary>
/// A PNG image of the Code 128 barcode of the value query value.
/// </summary>
public class BarcodeHandler : IHttpHandler
{
    public bool IsReusable
    {
        get { return true; }
    }

    public void ProcessRequest(HttpContext context)
    {
        var writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128 };
        writer.Options.Height = 50;

        using (var bitmap = writer.Write(context.Request.QueryString["value"]))
        using (var png = new MemoryStream())
        {
            bitmap.Save(png, ImageFormat.Png);
            context.Response.ContentType = "image/png";
            png.WriteTo(context.Response.OutputStream);
        }
    }
}
