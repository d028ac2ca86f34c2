/*
 * Serves patient history, visits, patient records, searches, chart and gender information and
 * doctor-profile edits over Web API, forwarding each action to a HistoryDataRepository built per
 * controller instance. Three static properties read and write SessionManager under the keys
 * "visitData", "patInfo" and "searchObj". The constructor stores fresh empty objects under all
 * three keys, and the save, update and redirectToNewVisit actions then replace them with the
 * posted body. UpdatePatientHistory makes three repository calls in a fixed order on that single
 * repository. Results go back as untyped objects straight from the repository.
 */
using System;
using System.Web;
using System.Web.Http;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.MainApp.Helpers;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.UI.Common;

namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers
{
    public class HistoryDataController : BaseDataController
    {
        #region Properties
        private readonly HistoryDataRepository _HistoryRepository;
        /// <summary>
        /// Although static, the value is held wherever SessionManager keeps "visitData", not in
        /// this class; SaveVisitFormData and UpdateVisit write it.
        /// </summary>
        public static VisitPageData visitData { get { return SessionManager.Get<VisitPageData>("visitData"); } set { SessionManager.Set("visitData", value); } }
        /// <summary>
        /// Written by SavePatient and UpdatePatient with the posted AddPatientInfo.
        /// </summary>
        public static AddPatientInfo patInfo { get { return SessionManager.Get<AddPatientInfo>("patInfo"); } set { SessionManager.Set("patInfo", value); } }
        /// <summary>
        /// Written by redirectToNewVisit, which also fills in its lastfu.
        /// </summary>
        public static SearchObj searchObj { get { return SessionManager.Get<SearchObj>("searchObj"); } set { SessionManager.Set("searchObj", value); } }
        /// <summary>
        /// Plain static field, not session-backed, so one value is shared by every request in the
        /// process; UpdatePatientHistory sets it to true and nothing in this class sets it back.
        /// </summary>
        public static bool update;
        #endregion

        /// <summary>
        /// Web API creates a controller per request, so every request starts by overwriting the
        /// three session values with empty objects before its action runs.
        /// </summary>
        public HistoryDataController()
        {
            _HistoryRepository = new HistoryDataRepository();
            visitData = new VisitPageData();
            patInfo = new AddPatientInfo();
            searchObj = new SearchObj();
        }

        #region Methods
        private HistoryDataRepository historyRepository
        {
            get { return _HistoryRepository; }
        }

        [HttpGet]
        public Object getAllHistoryFormFileds()
        {
            return historyRepository.getAllFormDataList();
        }

        [HttpPost]
        public Object SaveVisitFormData(VisitPageData obj)
        {
            // The posted object is stored in session before the save call, so the assignment has
            // already happened even if saveVisitFormData throws.
            visitData = obj;
            return historyRepository.saveVisitFormData(obj);
        }

        [HttpPost]
        public Object SavePatient(AddPatientInfo api)
        {
            patInfo = api;
            return historyRepository.SavePatient(api);
        }

        [HttpGet]
        public Object SearchSamplePatients(string pFirstName, string pLastName, string pVisitDate, string pMobile, string pArea)
        {
            return historyRepository.SearchSamplePatients(pFirstName,pLastName,pVisitDate,pMobile,pArea);
        }
        [HttpGet]
        public Object SearchTopPatients(string pFirstName, string pLastName, string pVisitDate, string pMobile, string pArea)
        {
            // Only the first-name filter survives: the other four are forced to null before the
            // same SearchSamplePatients call. For example, pFirstName "ab" with pArea "x" searches
            // by "ab" alone.
            pLastName = null;
            pVisitDate = null;
            pMobile = null;
            pArea = null;
            return historyRepository.SearchSamplePatients(pFirstName, pLastName, pVisitDate, pMobile, pArea);
        }
        [HttpPost]
        public Object redirectToNewVisit(SearchObj obj)
        {
            searchObj = obj;
            // The lastfu assignment reads searchObj back through its getter, so the value is set
            // on whatever object SessionManager returns for "searchObj", using the posted id.
            searchObj.lastfu = historyRepository.getLastFu(searchObj.id);
            // The response body is always null; the action's only effects are the session value
            // and its lastfu.
            return null;
        }
        [HttpGet]
        public Object DetailPatientHistory(string id, string date, string fName, string lName)
        {
            // The lookup uses only id and date.
            return historyRepository.getDetailHistory(id, date);
        }
        [HttpPost]
        public Object UpdatePatientHistory(SearchObj obj)
        {
            update = true;
            // The return value of this detail lookup is discarded. getDetailHistory,
            // updatePatientVariableHis and UpdatePatientHistory run in this order on the same
            // repository instance, and only the last result is returned.
            historyRepository.getDetailHistory(obj.id,obj.vDate);
            historyRepository.updatePatientVariableHis();
            return historyRepository.UpdatePatientHistory(obj);
        }
        [HttpPost]
        public Object UpdatePatient(AddPatientInfo api)
        {
            patInfo = api;
            return historyRepository.updatePatient(api);
        }
        [HttpPost]
        public Object UpdateVisit(VisitPageData obj)
        {
            visitData = obj;
            return historyRepository.updateVisit(obj);
        }
        [HttpGet]
        public Object getPatientGenInfo()
        {
            return historyRepository.getChartInfo();
        }
        [HttpGet]
        public Object getGenderCountInfo()
        {
            return historyRepository.getGenderBaseInfo();
        }
        [HttpGet]
        public Object getMaleCountInfo()
        {
            return historyRepository.getMaleBaseInfo();
        }

        #region Doctor Profile

        [HttpPost]
        public Object getDocProfileRecord(editProfileObj obj)
        {
            // Only userName from the posted object is used for the lookup.
            return historyRepository.getDocRecord(obj.userName);
        }
        [HttpPost]
        public object updateProfile(editProfileObj obj)
        {
            return historyRepository.updateProfileData(obj);
        }

        [HttpPost]
        public object addDesig(desigObj obj)
        {
            // The designation and qualification add, remove and update actions each pass the
            // posted object to the repository unchanged.
            return historyRepository.addDesignation(obj);
        }
        [HttpPost]
        public object removeDesig(desigObj obj)
        {
            return historyRepository.removeDesignation(obj);
        }
        [HttpPost]
        public object addQua(quaObj obj)
        {
            return historyRepository.addQualification(obj);
        }
        [HttpPost]
        public object removeQua(quaObj obj)
        {
            return historyRepository.removeQualification(obj);
        }
        [HttpPost]
        public object updateDesig(desigObj obj)
        {
            return historyRepository.updateDesignation(obj);
        }
        [HttpPost]
        public object updateQua(quaObj obj)
        {
            return historyRepository.updateQualification(obj);
        }
        #endregion

        #endregion
    }
}
