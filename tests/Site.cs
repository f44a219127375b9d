using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

/// <summary>
/// The running site on loopback (bash run.sh test starts it with Seed.sql), as a browser uses it.
/// </summary>
public class Site
{
    public const string HarbourGuid = "11111111-1111-1111-1111-111111111111";
    public const string LodgeGuid = "22222222-2222-2222-2222-222222222222";

    public readonly HttpClient Client;

    public Site()
    {
        var handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() };
        Client = new HttpClient(handler) { BaseAddress = new System.Uri("http://127.0.0.1:8080") };
    }

    public Task<string> Get(string url)
    {
        return Client.GetStringAsync(url);
    }

    /// <summary>
    /// Fills in the login page's name and password and presses its button.
    /// </summary>
    public async Task<HttpResponseMessage> SignIn(string name, string password, string returnUrl = null)
    {
        var url = "/login.aspx" + (returnUrl == null ? "" : "?ReturnUrl=" + WebUtility.UrlEncode(returnUrl));
        var form = new Dictionary<string, string>
        {
            { "ctl00$body$UserName", name },
            { "ctl00$body$Password", password },
            { "ctl00$body$LoginButton", "Sign in" }
        };
        foreach (Match hidden in Regex.Matches(await Get(url), "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\""))
            form[hidden.Groups[1].Value] = WebUtility.HtmlDecode(hidden.Groups[2].Value);
        return await Client.PostAsync(url, new FormUrlEncodedContent(form));
    }

    public static async Task<Site> SignedIn(string name, string password)
    {
        var site = new Site();
        await site.SignIn(name, password);
        return site;
    }

    /// <summary>
    /// The text of the element with this id, or null where the page has none.
    /// </summary>
    public static string Text(string page, string id)
    {
        var match = Regex.Match(page, "id=\"" + id + "\"[^>]*>([^<]*)<");
        return match.Success ? match.Groups[1].Value.Trim() : null;
    }
}
