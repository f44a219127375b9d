/*
 * Registers the site's friendly URLs at startup, mapping the dispatch, invoice and label paths
 * onto their pages, with the path segments as route values.
 */
using System;
using System.Web;
using System.Web.Routing;

namespace ASP
{
    /// <summary>
    /// The site's application class; Global.asax inherits it.
    /// </summary>
    public class global_asax : HttpApplication
    {
        protected void Application_Start(object sender, EventArgs e)
        {
            // The action segment defaults to empty, so "/Dispatch/1/1" matches as well as
            // "/Dispatch/1/1/print"; false turns off the physical-file access check for the route.
            RouteTable.Routes.MapPageRoute("Dispatch", "Dispatch/{customerid}/{id}/{action}", "~/Dispatch.aspx",
                false, new RouteValueDictionary { { "action", string.Empty } });
            RouteTable.Routes.MapPageRoute("Invoice", "Invoice/{customerid}/{id}", "~/Invoice.aspx");
            RouteTable.Routes.MapPageRoute("Label", "Label/{id}", "~/Label.aspx");
        }
    }
}
