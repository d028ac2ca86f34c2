/*
 * Serves seven test pages that share one pattern. Each action puts the current session user's
 * login into ViewBag.username and returns View() with no model or input, so MVC looks for a view
 * named after the method.
 */
using System.Web;
using System.Web.Mvc;
using EVROTRA.JALLEBEX.PRM.UI.Common;

namespace arthritisCare.Controllers
{
    public class DiseaseTestController : Controller
    {
        public ActionResult asdas()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult cdai()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult dapsa()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult das28()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult sdai()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult sle()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult basdai()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            // To add another test page, add a method like this one and a view whose name matches
            // the method name.
            return View();
        }
    }
}
