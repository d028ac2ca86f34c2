/*
 * Removes the XML formatter, so Web API responses are written by the remaining formatters, JSON by
 * default.
 */
using System.Web.Http;

namespace EVROTRA.JALLEBEX.PRM.MainApp
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Formatters.Remove(config.Formatters.XmlFormatter);
        }
    }
}
