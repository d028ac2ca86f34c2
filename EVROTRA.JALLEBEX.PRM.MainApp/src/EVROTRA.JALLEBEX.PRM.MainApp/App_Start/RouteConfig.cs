/*
 * Registers routes. Requests for .axd resources are ignored, paths under api go to Web API
 * controllers through a handler with session state, and all other paths go to MVC controllers,
 * defaulting to Login/Index. SessionRouteHandler builds a SessionControllerHandler for each API
 * request.
 */
using System.Web;
using System.Web.Http;
using System.Web.Http.WebHost;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.SessionState;

namespace EVROTRA.JALLEBEX.PRM.MainApp
{
    public class RouteConfig
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // Registered before the MVC route because a path such as api/x/y also fits
            // {controller}/{action}/{id}, and the first matching route wins.
            routes.MapHttpRoute(
                name: "DefaultApi",
                routeTemplate: "api/{controller}/{action}/{id}",
                defaults: new { id = RouteParameter.Optional }
            ).RouteHandler = new SessionRouteHandler();

            routes.MapRoute(
                name: "Default",
                url: "{controller}/{action}/{id}",
                defaults: new { controller = "Login", action = "Index", id = UrlParameter.Optional }
            );
        }
    }

    /// <summary>
    /// Hands Web API requests to a handler that has the session, so API calls see the logged-in user.
    /// </summary>
    public class SessionRouteHandler : IRouteHandler
    {
        /// <summary>
        /// Each API request gets a new handler built from its own route data.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return new SessionControllerHandler(requestContext.RouteData);
        }
    }

    /// <summary>
    /// IRequiresSessionState is only a marker interface; it makes ASP.NET load the session for the
    /// request before the controller runs.
    /// </summary>
    public class SessionControllerHandler : HttpControllerHandler, IRequiresSessionState
    {
        public SessionControllerHandler(RouteData routeData)
            : base(routeData)
        {
        }
    }
}
