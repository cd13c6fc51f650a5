/*
 * Registers, at application start, the MVC HTML helper namespace as an import for every Razor
 * view, and the one URL route.
 */
using System.Web.Mvc;

namespace Norvator
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            System.Web.WebPages.Razor.WebPageRazorHost.AddGlobalImport("System.Web.Mvc.Html");
            // An empty path resolves to hecho/Index, and the id segment may be omitted.
            System.Web.Routing.RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "hecho", action = "Index", id = UrlParameter.Optional });
        }
    }
}
