/*
 * Exercises the login page for customers, who sign in by account GUID, and for operators, who sign
 * in by username. It also covers failed sign-ins, logout, the footer built from Web.config and the
 * redirect of a handheld user agent. Each test uses a fresh Site, so cookies never carry over from
 * one test to another.
 */
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;
using Xunit;

public class SignInTests
{
    [Fact]
    public async Task CustomerSignsInUnderAccountGuid_AndGoesBackToTheSendingPage()
    {
        var site = new Site();

        var response = await site.SignIn(Site.HarbourGuid, "harbour-pass", "/Invoice/1/1");
        // 302 Found is visible because the client does not follow redirects.
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.Equal("/Invoice/1/1", response.Headers.Location.OriginalString);

        response = await site.SignIn(Site.HarbourGuid, "harbour-pass");
        // Without a ReturnUrl the browser is sent back to the login page, which then shows the
        // signed-in customer's name.
        Assert.Equal("/login.aspx", response.Headers.Location.OriginalString);
        Assert.Contains("Harbour Hotel &amp; Spa", await site.Get("/login.aspx"));
    }

    [Fact]
    public async Task OperatorSignsInUnderUsername()
    {
        var site = await Site.SignedIn("operator1", "operator-pass");

        Assert.Matches("class=\"signed_in\">\\s*operator1\\s*</div>", await site.Get("/login.aspx"));
    }

    [Fact]
    public async Task WrongPasswordOrName_SignsNoOneIn()
    {
        // Both kinds of name get the same wrong password, and neither may sign in.
        foreach (var name in new[] { "operator1", Site.HarbourGuid })
        {
            var site = new Site();
            var response = await site.SignIn(name, "harbour-pass-wrong");

            // A failed sign-in answers the form with 200 and a message instead of redirecting.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Equal("The name or password is wrong.", Site.Text(await response.Content.ReadAsStringAsync(), "ctl00_body_Message"));
            Assert.Matches("class=\"signed_in\">\\s*</div>", await site.Get("/login.aspx"));
        }
    }

    [Fact]
    public async Task LogoutEndsTheSignIn_AndRedirectsToLogin()
    {
        var site = await Site.SignedIn(Site.HarbourGuid, "harbour-pass");

        var response = await site.Client.GetAsync("/Logout.aspx");
        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.Equal("/login.aspx", response.Headers.Location.OriginalString);
        Assert.DoesNotContain("Harbour Hotel", await site.Get("/login.aspx"));
        // After logout the invoice page no longer shows the customer's data.
        Assert.Equal("", Site.Text(await site.Get("/Invoice/1/1"), "CustomerName"));
    }

    [Fact]
    public async Task FooterCarriesTheCompanySettings()
    {
        // The path climbs from the test's output folder to the site's Web.config, so the test
        // depends on that folder layout.
        var settings = XDocument.Load("../../../../src/Web.config").Descendants("appSettings").Elements("add")
            .ToDictionary(e => (string)e.Attribute("key"), e => (string)e.Attribute("value"));

        var page = await new Site().Get("/login.aspx");

        // {4} appears twice because the email is both the link target and the link text.
        Assert.Contains(string.Format("{0}, VAT# {1}, {2}. Tel: {3}, <a href='{4}'>{4}</a>", settings["CompanyName"],
            settings["CompanyVatNumber"], settings["CompanyAddress"], settings["CompanyPhone"], settings["CompanyEmail"]), page);
    }

    [Fact]
    public async Task BlackBerryIsSentToMobile()
    {
        var site = new Site();
        // With this user agent the login page redirects to /Mobile/ instead of rendering.
        site.Client.DefaultRequestHeaders.UserAgent.ParseAdd("BlackBerry9700/5.0.0.351");

        var response = await site.Client.GetAsync("/login.aspx");

        Assert.Equal(HttpStatusCode.Found, response.StatusCode);
        Assert.Equal("/Mobile/", response.Headers.Location.OriginalString);
    }
}
