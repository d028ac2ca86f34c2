/*
 * MVC controller with two actions, each rendering the view named after the action with no model.
 */
using System.Web;
using System.Web.Mvc;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.UI.Common;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Controllers
{
    public class SamplesController : Controller
    {
        public ActionResult SampleStudent()
        {
            return View();
        }

        public ActionResult Dashboard()
        {
            return View();
        }

    }
}
