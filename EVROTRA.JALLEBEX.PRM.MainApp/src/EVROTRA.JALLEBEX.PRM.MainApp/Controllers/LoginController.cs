/*
 * MVC controller that only renders login-related views. Index builds the page title by prefixing
 * GlobalDataManager.PageTitlePrefix to "Login". ForgotPassword and LoginPanel return partial
 * views, and AdminLogin and test return full views named explicitly.
 */
using System;
using System.Web;
using System.Web.Mvc;
using EVROTRA.JALLEBEX.PRM.MainApp.Helpers;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.UI.Common;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Controllers
{
    public class LoginController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Title = GlobalDataManager.PageTitlePrefix + "Login";
            return View();
        }

        public ActionResult ForgotPassword()
        {
            return PartialView("ForgotPassword");
        }

        public ActionResult LoginPanel()
        {
            return PartialView("LoginPanel");
        }

        public ActionResult AdminLogin()
        {
            return View("AdminLogin");
        }

        public ActionResult test()
        {
            return View("test");
        }


    }
}
