/*
 * An MVC controller that renders the application's pages, and every action first puts the current
 * user's login into ViewBag.username. Most page actions take no input. Several of them pass a
 * static field of HistoryDataController or HistoryDataRepository as the model. Because those
 * fields are static, a page shows whatever value was last stored there, and that value is shared
 * across requests. The confirmation actions under Modify Forms each look up one record by id in a
 * new MyDBContext and dispose it. They return 404 when the record is missing, and otherwise pass
 * its name, id and, for labs, its type through ViewBag.
 */
using System;
using System.Web;
using System.Web.Mvc;
using EVROTRA.JALLEBEX.PRM.UI.Common;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.MainApp.APIControllers;

namespace arthritisCare.Controllers
{
    public class HomeController : Controller
    {
        // GET: /Home/

        public ActionResult Index()
        {
            // Each action in this controller sets this same ViewBag entry before rendering, so a
            // view can read the login whichever action served it.
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult addNewPatient()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult addNewVisit()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            // The model is the static searchObj field of HistoryDataController, read when the page
            // is requested, so it holds whatever was last assigned to it.
            return View(HistoryDataController.searchObj);
        }
        public ActionResult UpdateNewPatient() {
            ViewBag.username = SessionManager.CurrentUser.Login;
            // UpdateNewPatient and updatePatientVisit both render HistoryDataRepository.his2, so
            // the two forms start from the same stored object.
            return View(HistoryDataRepository.his2);
        }

        public ActionResult updatePatientVisit()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View(HistoryDataRepository.his2);
        }
        public ActionResult areaGenderReport()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult GenderReport()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult search()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult topSearch() {

            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult ModifyJoints() {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult ModifyLabs() {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult ModifyMedication() {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult ModifyPMH() {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult ModifyRos() {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult prescription()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult testListView()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }
        public ActionResult Help()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            return View();
        }

        public ActionResult profile()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            // The profile page takes its model from the static copyObj field, not from a lookup
            // keyed by the request.
            return View(HistoryDataRepository.copyObj);
        }

        public ActionResult PrintVisit()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            // The printable visit is built from HistoryDataController.visitData as it stands at
            // request time.
            return View(HistoryDataController.visitData);
        }
        public ActionResult PrintHistory()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            // The printable history uses HistoryDataController.patInfo, a different field from the
            // his object behind patientHistory.
            return View(HistoryDataController.patInfo);
        }

        public ActionResult patientHistory()
        {
            ViewBag.username = SessionManager.CurrentUser.Login;
            // patientHistory renders HistoryDataRepository.his, while the update pages above use
            // his2.
            return View(HistoryDataRepository.his);
        }

        #region Modify Forms

        /// <summary>
        /// The id is bound from the route or query string, and because it is a non-nullable int, a
        /// request without one fails in model binding before this body runs.
        /// </summary>
        [HttpGet]
        public ActionResult rosUpdateConfirmation(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            // Each lookup uses its own short-lived context, so Find always goes to the database
            // rather than to entities tracked earlier.
            MyDBContext db = new MyDBContext();
            ViewRos ros = db.viewRos.Find(id);
            // The context is disposed immediately after Find. Only simple properties of the
            // returned entity are read after this point.
            db.Dispose();
            // Find returns null when no row has this key, for example id 9999, and the action then
            // answers 404 instead of rendering the page.
            if (ros == null)
            {
                return HttpNotFound();
            }
            // Name and Id travel in ViewBag, and View() is called without a model.
            ViewBag.Name = ros.rosName;
            ViewBag.Id = ros.id;
            return View();
        }
        [HttpGet]
        public ActionResult pmhUpdateConfirmation(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            MyDBContext db = new MyDBContext();
            ViewPMH pmh = db.viewPMH.Find(id);
            db.Dispose();
            if (pmh == null)
            {
                return HttpNotFound();
            }
            ViewBag.Name = pmh.pmhName;
            ViewBag.Id = pmh.id;
            return View();
        }
        [HttpGet]
        public ActionResult vMedUpdateConfirm(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            MyDBContext db = new MyDBContext();
            // vMed, hMed and cMed are identical apart from the set they query: viewVisitMed,
            // viewHistoryMed or viewCommonMed.
            ViewVisitMed med = db.viewVisitMed.Find(id);
            db.Dispose();
            if (med == null)
            {
                return HttpNotFound();
            }
            ViewBag.Name = med.medName;
            ViewBag.Id = med.id;
            return View();
        }
        [HttpGet]
        public ActionResult hMedUpdateConfirm(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            MyDBContext db = new MyDBContext();
            ViewHistoryMed med = db.viewHistoryMed.Find(id);
            db.Dispose();
            if (med == null)
            {
                return HttpNotFound();
            }
            ViewBag.Name = med.medName;
            ViewBag.Id = med.id;
            return View();
        }
        [HttpGet]
        public ActionResult cMedUpdateConfirm(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            MyDBContext db = new MyDBContext();
            ViewCommonMed med = db.viewCommonMed.Find(id);
            db.Dispose();
            if (med == null)
            {
                return HttpNotFound();
            }
            ViewBag.Name = med.medName;
            ViewBag.Id = med.id;
            return View();
        }

        [HttpGet]
        public ActionResult vLabUpdateConfirm(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            MyDBContext db = new MyDBContext();
            ViewVisitLab lab = db.viewVisitLab.Find(id);
            db.Dispose();
            if (lab == null)
            {
                return HttpNotFound();
            }
            ViewBag.Name = lab.labName;
            // The lab confirmations also pass labType, which the medication, PMH and ROS variants
            // do not.
            ViewBag.Type = lab.labType;
            ViewBag.Id = lab.id;
            return View();
        }
        [HttpGet]
        public ActionResult hLabUpdateConfirm(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            MyDBContext db = new MyDBContext();
            ViewHistoryLab lab = db.viewHistoryLab.Find(id);
            db.Dispose();
            if (lab == null)
            {
                return HttpNotFound();
            }
            ViewBag.Name = lab.labName;
            ViewBag.Type = lab.labType;
            ViewBag.Id = lab.id;
            return View();
        }
        [HttpGet]
        public ActionResult cLabUpdateConfirm(int id)
        {
            ViewBag.username = SessionManager.CurrentUser.Login;

            MyDBContext db = new MyDBContext();
            // Like the visit and history lab actions, this queries only its own set,
            // viewCommonLab, so an id is resolved against that set alone.
            ViewCommonLab lab = db.viewCommonLab.Find(id);
            db.Dispose();
            if (lab == null)
            {
                return HttpNotFound();
            }
            ViewBag.Name = lab.labName;
            ViewBag.Type = lab.labType;
            ViewBag.Id = lab.id;
            return View();
        }
        #endregion

    }
}
