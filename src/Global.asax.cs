using System.Web.Mvc;
using System.Web.Routing;

namespace Norvator
{
    public class MvcApplication : System.Web.HttpApplication
    {
        protected void Application_Start()
        {
            RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}",
                new { controller = "hecho", action = "Index", id = UrlParameter.Optional });
        }
    }
}
