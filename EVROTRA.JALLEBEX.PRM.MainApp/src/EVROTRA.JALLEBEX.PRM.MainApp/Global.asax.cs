/*
 * Runs once at application start. It turns off Entity Framework's database initializer for
 * MyDBContext so the existing schema is used as is, then applies the Web API configuration and
 * registers routes.
 */
using System.Data.Entity;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using EVROTRA.JALLEBEX.PRM.DAL;

namespace EVROTRA.JALLEBEX.PRM.MainApp
{
    public class MvcApplication : HttpApplication
    {
        protected void Application_Start()
        {
            Database.SetInitializer<MyDBContext>(null);
            GlobalConfiguration.Configure(WebApiConfig.Register);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
        }
    }
}
