using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;

namespace EVROTRA.JALLEBEX.PRM.MainApp
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
