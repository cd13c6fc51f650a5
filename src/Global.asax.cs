using System.Web.Mvc;
using System.Web.Routing;

namespace Norvator
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            System.Web.WebPages.Razor.WebPageRazorHost.AddGlobalImport("System.Web.Mvc.Html");
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "hecho", action = "Index", id = UrlParameter.Optional });
        }
    }
}
