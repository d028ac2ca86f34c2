/*
 * Serves four admin pages. Each action copies the current session user's login into
 * ViewBag.username and returns View() with no model, so MVC renders the view named after the
 * action.
 */
using System;
using System.Web;
using System.Web.Mvc;
using EVROTRA.JALLEBEX.PRM.UI.Common;

namespace arthritisCare.Controllers
{
    public class AdminController : Controller
    {
        // GET: /Admin/

        public ActionResult Index()
        {
            // The login is read from SessionManager on each request, so the page shows whoever is
            // current in the session.
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult addDoctor()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult viewAllDoctor()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult updateDoctor()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
    }
}
