/*
 * Turns patient, visit and profile requests from the web layer into calls on PRMDataService, and
 * wraps each outcome in an anonymous object with success and message fields. The save and update
 * paths split an incoming VisitPageData or AddPatientInfo into per-category row lists: labs,
 * medicines, diseases, ROS, PMH and joint scores. Each list is built from parallel input lists
 * that share one index, and the integer counts the data service returns are then checked.
 * getDetailHistory loads one visit into the session-held PatAllHistory "his" and then calls
 * getTestDetails, which adds disease-activity scores computed by TestDataRepository. State shared
 * across requests lives in the session slots his, his2 and copyObj, and constructing a repository
 * resets his and copyObj. The object-returning methods run their data-service calls inside a
 * catch-all and report any exception as success false with a generic message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Web;
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.UI.Common;

using System.Web.Mvc;
using System.Globalization;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Models
{
    public class HistoryDataRepository
    {
        /// <summary>
        /// Backing field for DataService; it stays null until the property first creates it.
        /// </summary>
        private PRMDataService _dataService;
        /// <summary>
        /// Session-backed: each get and set goes through SessionManager under the key "his", so the
        /// value outlives this repository instance and is shared by later requests in the same
        /// session.
        /// </summary>
        public static PatAllHistory his { get { return SessionManager.Get<PatAllHistory>("his"); } set { SessionManager.Set("his", value); } }
        /// <summary>
        /// Second session slot, "his2"; it is written only by updatePatientVariableHis.
        /// </summary>
        public static PatAllHistory his2 { get { return SessionManager.Get<PatAllHistory>("his2"); } set { SessionManager.Set("his2", value); } }
        /// <summary>
        /// Session slot holding the profile fields that getDocRecord copies in.
        /// </summary>
        public static editProfileObj copyObj { get { return SessionManager.Get<editProfileObj>("copyObj"); } set { SessionManager.Set("copyObj", value); } }

        /// <summary>
        /// Every construction replaces the session's "his" and "copyObj" with empty objects, so any
        /// repository created during a request discards the detail history loaded earlier.
        /// </summary>
        public HistoryDataRepository()
        {
            his = new PatAllHistory();
            copyObj = new editProfileObj();
        }

        /// <summary>
        /// Creates the PRMDataService lazily on first use and reuses it for the rest of this
        /// repository instance.
        /// </summary>
        private PRMDataService DataService
        {
            get
            {
                if (_dataService == null)
                {
                    _dataService = new PRMDataService();
                    
                }
                return _dataService;
            }
        }
       
        /// <summary>
        /// Gathers every lookup list the forms need in one response under listItems. If any single
        /// fetch throws, the whole call returns the failure object, with no partial lists.
        /// </summary>
        public object getAllFormDataList()
        {
            try
            {
                return
                    new
                    {
                        listItems = new
                        {
                            rosList = DataService.getAllRos(),
                            pmhList = DataService.getAllPMH(),
                            commonLabList = DataService.getAllCommonLabs(),
                            historyLabList = DataService.getAllHistoryLab(),
                            commonMedList = DataService.getAllCommonMed(),
                            historyMedList = DataService.getAllHistoryMed(),
                            diseaseList = DataService.getAlldisease(),
                            visitMedList = DataService.getAllvisitMed(),
                            visitLabList = DataService.getAllVisitLab()

                        },
                        success = true,
                        message = ""
                    };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        /// <summary>
        /// Saves a follow-up visit in steps: general history, then the unique-visit record (chief
        /// complaint taken from ProblemList), then the optional lab, medicine and disease rows,
        /// then the joint scores.
        /// </summary>
        public object saveVisitFormData(VisitPageData obj)
        {
            try
            {
                var result1 = savePatGeneralHistory(obj);
                var visitHis = new AddPatientInfo { cc = obj.ProblemList, patientId = obj.PatientId, visitDate = obj.date };
                var reslut2 = DataService.SavePatUnqHis(visitHis);
                // Starts at 0, and each Math.Min keeps it at 0 unless a save returns a negative
                // count. For example, saves returning 3, 2 and 1 leave 0, while a -1 from any of
                // them leaves -1 and fails the check below.
                var result3 = 0;
                if (obj.LabName != null)
                {
                    result3 = Math.Min(result3, saveLabInfo(obj));
                }
                if (obj.MedName != null)
                {
                    result3 = Math.Min(result3, saveMedicineInfo(obj));
                }
                if (obj.DiseaseList != null)
                {
                    result3 = Math.Min(result3, saveDiseaseInfo(obj));
                }
                
                // Joint scores are saved on every visit, even when no lab, medicine or disease
                // lists were sent.
                result3 = Math.Min(result3, saveJointInfo(obj));
                // Success needs at least one general-history row, at least one unique-history row
                // and no negative result from the list saves.
                if (result1 >= 1 && reslut2 >= 1 && result3 >= 0)
                {
                    return new { data = new { data = 1 }, success = true, message = "" };
                }
                else
                {
                    return new { data = new { data = -1 }, success = "", message = "Error Occurred!" };
                }
            }
            catch (Exception)
            {
                
                return new { success = false, message = "Some Error has occurred" };
            }
            
        }

        /// <summary>
        /// Registers a new patient: general info, general history and unique history first, then
        /// each optional list that is not null, then joint data. Only the first three results
        /// decide success; the list and joint results are not checked.
        /// </summary>
        public object SavePatient(AddPatientInfo api)
        {
            try
            {
                var result = DataService.SavePatGenInfo(api);

                var result2p=DataService.SavePatGenHis(api);
                var result2 = DataService.SavePatUnqHis(api);
                if (api.Ros != null)
                    saveRosInfo(api);
                if (api.pmh != null)
                    savepmhInfo(api);
                if (api.DiseaseList != null)
                    saveDiseaseInfo(api);
                if (api.MedName != null)
                    saveMedsInfo(api);
                if (api.LabName != null)
                    saveLabsInfo(api);


                // Called unconditionally, like saveJointInfo on the visit path.
                DataService.SavePatJointInfo(api);

                if (result >= 1 && result2 >= 1 && result2p>=1)
                {
                    return new { data = new { data = 1 }, success = true, message = "" };
                }
                else
                {
                    return new { data = new { data = -1 }, success = "", message = "Error Occurred!" };
                }
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
           
        }
        
        /// <summary>
        /// Passes the id and visit date from the search object to checkVisitDateForUpdate and
        /// returns its result unchanged as data.
        /// </summary>
        public object UpdatePatientHistory(SearchObj obj)
        {
            try
            {
                var result = DataService.checkVisitDateForUpdate(obj.id, obj.vDate);
                return new { data = result, success = true, message = "" };
            }
            catch (Exception)
            {    
                return new { success = false, message = "Some Error has occurred" };
            }
           
        }
        /// <summary>
        /// Maps the vitals and exam fields of a visit onto one PatGeneralHistory row and returns
        /// the data service's integer result.
        /// </summary>
        public  int savePatGeneralHistory(VisitPageData obj)
        {
            var generalHis = new PatGeneralHistory
            {
                diastolicBp = obj.DiastolicBp,
                systolicBp = obj.SystolicBp,
                treatmentPlan = obj.TreatmentPlan,
                patientId =obj.PatientId,
                weight = obj.Weight,
                visitDate = obj.date,
                systemic = obj.Systemic,
                general = obj.General,
                age = obj.Age
            };
            return DataService.savePatGeneralHistory(generalHis);
        }
        /// <summary>
        /// Builds a visit-history row with the problem list as its text. It is not called from the
        /// save or update paths in this class.
        /// </summary>
        public int savePatientVisitInfo(VisitPageData obj)
        {
            var visitHis = new PatVisitHistory
            {
                patientId = obj.PatientId,
                problemList = obj.ProblemList,
                visitDate = obj.date
            };
            return DataService.savePatVisitHistory(visitHis);
        }
        /// <summary>
        /// Pairs LabName[i] with LabVal[i], so LabVal must have at least as many entries as
        /// LabName. Every row gets the same patient id and visit date.
        /// </summary>
        public int saveLabInfo(VisitPageData obj)
        {
            var tempList = new List<PatLabInfo>();
            
            for(int i=0;i<obj.LabName.Count;i++)
            {
                var temp = new PatLabInfo { labName = obj.LabName[i], labData = obj.LabVal[i], patientId = obj.PatientId, visitDate = obj.date };
                tempList.Add(temp);
            }
            return DataService.savePatLabHistory(tempList);
        }
        /// <summary>
        /// MedName, MedType and MedVal are read at the same index and must line up one-to-one. For
        /// example, three names need three types and three doses.
        /// </summary>
        public int saveMedicineInfo(VisitPageData obj)
        {
            var tempList = new List<PatMedicineInfo>();
            for (int i = 0; i < obj.MedName.Count; i++)
            {
                var temp = new PatMedicineInfo { medName = obj.MedName[i],medType = obj.MedType[i], medDose = obj.MedVal[i], patientId = obj.PatientId, visitDate = obj.date };
                tempList.Add(temp);
            }
            return DataService.savePatMedicineInfo(tempList);
        }
        /// <summary>
        /// Visit-page overload: one PatDiseaseInfo row per disease name, stamped with the visit's
        /// patient and date.
        /// </summary>
        public int saveDiseaseInfo(VisitPageData obj)
        {
            var tempList = new List<PatDiseaseInfo>();
            for (int i = 0; i < obj.DiseaseList.Count; i++)
            {
                var temp = new PatDiseaseInfo { disease = obj.DiseaseList[i],  patientId = obj.PatientId, visitDate = obj.date };
                tempList.Add(temp);
            }
            return DataService.savePatdiseaseInfo(tempList);
        }
        /// <summary>
        /// The visual-analogue value from the visit page (Vas) is stored in the row's uac field.
        /// </summary>
        public int saveJointInfo(VisitPageData obj)
        {
            var temp = new patJointInfo
            {
                das28 = obj.Das28,
                tjc = obj.Tjc,
                sjc = obj.Sjc,
                visitDate = obj.date,
                patientId = obj.PatientId,
                uac = obj.Vas
            };
            return DataService.saveJointInfo(temp);
        }
        /// <summary>
        /// AddPatientInfo overload used when registering a patient. It reads patientId and
        /// visitDate instead of the visit page's PatientId and date.
        /// </summary>
        public int saveDiseaseInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatDiseaseInfo>();
            for (int i = 0; i < obj.DiseaseList.Count; i++)
            {
                var temp = new PatDiseaseInfo { disease = obj.DiseaseList[i], patientId = obj.patientId, visitDate = obj.visitDate };
                tempList.Add(temp);
            }
            return DataService.savePatdiseaseInfo(tempList);
        }
        /// <summary>
        /// Every ROS row is given the same id, copied from obj.id, in contrast to UpdateRosInfo,
        /// which takes one id per row from rosId.
        /// </summary>
        public int saveRosInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatRosInfo>();
            for (int i = 0; i < obj.Ros.Count; i++)
            {
                var temp = new PatRosInfo { patientId = obj.patientId, ros = obj.Ros[i],id = obj.id, visitDate = obj.visitDate};
                tempList.Add(temp);
            }
            return DataService.savePatRosInfo(tempList);
        }
        /// <summary>
        /// One PMH row per entry in obj.pmh, with no id set.
        /// </summary>
        public int savepmhInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatPMH_Info>();
            for (int i = 0; i < obj.pmh.Count; i++)
            {
                var temp = new PatPMH_Info { pmh = obj.pmh[i], patientId = obj.patientId, visitDate = obj.visitDate };
                tempList.Add(temp);
            }
            return DataService.savePatPMHInfo(tempList);
        }
        /// <summary>
        /// Like saveMedicineInfo but for new patients: each row also carries obj.id, and the three
        /// medicine lists must be equally long.
        /// </summary>
        public int saveMedsInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatMedicineInfo>();
            for (int i = 0; i < obj.MedName.Count; i++)
            {
                var temp = new PatMedicineInfo { id=obj.id,patientId = obj.patientId, visitDate = obj.visitDate,medName = obj.MedName[i], medDose = obj.MedVal[i],medType=obj.MedType[i] };
                tempList.Add(temp);
            }
            return DataService.savePatMedicineInfo(tempList);
        }
        /// <summary>
        /// Needs LabVal and LabResult at least as long as LabName, because all three are read at
        /// index i.
        /// </summary>
        public int saveLabsInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatLabInfo>();
            for (int i = 0; i < obj.LabName.Count; i++)
            {
                var temp = new PatLabInfo { labName = obj.LabName[i],labData = obj.LabVal[i],labResult = obj.LabResult[i],patientId = obj.patientId, visitDate = obj.visitDate, id = obj.id };
                tempList.Add(temp);
            }
            return DataService.savePatLabHistory(tempList);
        }
        
        /// <summary>
        /// Forwards the five search filters unchanged. The pmh field in the reply is "yes" on
        /// success and "no" on failure, alongside the success flag.
        /// </summary>
        public object SearchSamplePatients(string pFirstName, string pLastName, string pVisitDate, string pMobile, string pArea)
        { 
            try
            {
                return new { rows = new { list = DataService.SearchSamplePatients(pFirstName, pLastName, pVisitDate, pMobile, pArea) ,pmh="yes"}, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" ,pmh="no"};
            }
           
        }

        /// <summary>
        /// Loads one visit into the session object his instead of returning it; the reply only
        /// signals success with data "yes". Callers read the details from the session afterwards.
        /// </summary>
        public object getDetailHistory(string id, string date)
        {
            try
            {
                // Leading blanks are trimmed, but the rest must match year-month-day exactly. Any
                // other layout throws, and the catch turns that into the failure reply with code
                // "no".
                var fDate = DateTime.ParseExact(date.TrimStart(), "yyyy-MM-dd", CultureInfo.InvariantCulture);
                his.temp = DataService.getDetailHistory(id, fDate); 
                // Splits the stored weight text into unit and number: "72.5kg" gives weightUnit
                // "kg" and weight "72.5". A null weight makes the LINQ call throw, which ends in
                // the failure reply.
                his.temp.weightUnit = new string(his.temp.weight.Where(char.IsLetter).ToArray());
                his.temp.weight = new string(his.temp.weight.Where(c => char.IsDigit(c) || c == '.').ToArray());
                // The unique-visit record supplies the history text fields and the problem list
                // that overwrite the values in the detail row.
                var uetemp = DataService.getUniqueVisitHistory(id, fDate);
                his.temp.ph = uetemp.ph;
                his.temp.fh = uetemp.fh;
                his.temp.cc = uetemp.cc;
                his.temp.lastfu = DataService.getlastFu(id);
                his.temp.problemList = uetemp.problemList;
                // The age from the unique-visit record wins only when it is non-zero; otherwise
                // the age from the detail row is kept.
                if (uetemp.age != 0)
                    his.temp.age = uetemp.age;
                his.patPmhInfo = DataService.getDetailsPMHData(id, fDate);
                his.patLabInfo = DataService.getDetailsLabData(id, fDate);
                his.patMedInfo = DataService.getDetailsMedsData(id, fDate);
                his.patDiseaseInfo = DataService.getDetailsDiseaseData(id, fDate);
                his.patJointInfo = DataService.getDetailsjointsData(id, fDate);
                his.patRosInfo = DataService.getDetailsRosData(id, fDate);
                // Runs last, because it fills the test slots of the same session object after the
                // history lists are in place.
                getTestDetails(id, fDate);
                return new { data = new { data = "yes" }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred",code="no" };
            }
        }
        /// <summary>
        /// Fetches every score input for the visit, resets all seven test results to "Not
        /// Performed" and then replaces each one whose required inputs are present.
        /// </summary>
        public void getTestDetails(string id, DateTime vDate)
        {
            TestDataRepository tdr = new TestDataRepository();
            var s = DataService.getSdaiTestDetails(id, vDate);
            var d = DataService.getDapsaTestDetails(id, vDate);
            var a = DataService.getAsdasTestDetails(id, vDate);
            var b = DataService.getBasdaiTestDetails(id, vDate);
            var sle = DataService.getSleTestDetails(id, vDate);
            var j = DataService.getDetailsjointsData(id, vDate);
            // One shared placeholder object with value 0.0. All seven slots start out referring to
            // this same instance.
            TestExtraEntities temp = new TestExtraEntities
            {
                resValue = 0.0,
                resIndicator = "Not Performed"
            };
            his.testAsdas = temp;
            his.testBasdai = temp;
            his.testCdai = temp;
            his.testDapsa = temp;
            his.testdas28 = temp;
            his.testSdai = temp;
            his.testSle = temp;
            // Copies only the five joint measures the calculators use; visit date and patient id
            // stay unset.
            patJointInfo tj = new patJointInfo();
            if (j != null)
            {
                tj.das28 = j.das28;
                tj.ega = j.ega;
                tj.sjc = j.sjc;
                tj.tjc = j.tjc;
                tj.uac = j.uac;
            }
            // CDAI is computed only when joint data exists and ega is non-zero.
            if (j != null && j.ega != 0)
            {
                his.testCdai = tdr.calculateCdaiTest(tj);
            }
            // SDAI and DAS28 both wait for the SDAI inputs (s) and joint data, so DAS28 stays "Not
            // Performed" whenever s is missing.
            if (s != null && j != null)
            {
                his.testSdai = tdr.calculateSdaiTest(tj, s);
                // An infinite SDAI value is replaced with the placeholder, so the reply never
                // carries infinity.
                if (Double.IsInfinity(his.testSdai.resValue))
                {
                    his.testSdai = temp;
                }
                his.testdas28 = tdr.calculateDas28Test(tj);
            }
            if (d != null && j != null)
            {
                his.testDapsa = tdr.calculateDapsaTest(tj, d);


            }
            // The SLE score is computed from the flags that getDummySle collects, with the
            // placeholder object passed as the first argument.
            if (sle != null && j != null)
            {
                DummySle dsle = getDummySle(sle);
                his.testSle = tdr.calculateSleTest(temp, dsle);

            }
            if (b != null)
            {
                his.testBasdai = tdr.calculateBasdaiTest(b);
            }
            // ASDAS combines the ASDAS answers with the joint uac value and the crp from the SDAI
            // inputs, so all three sources must be present.
            if (a != null && j != null && s != null)
            {
                his.testAsdas = tdr.calculateAsdas(a.spinalPain, a.stiff, tj.uac, a.pheripheralArthritis, s.crp);
            }
        }

        /// <summary>
        /// Turns a TestSle into a DummySle: the four urinary fields are copied, and each symptom
        /// field holding non-blank text adds its name to items. For example, Fever "yes" with
        /// Seizure "" gives items ["Fever"]. Names are added in the fixed order checked below.
        /// </summary>
        public DummySle getDummySle(TestSle sle)
        {
            var tempSle = new DummySle();
            tempSle.u1 = sle.Urinary;
            tempSle.u2 = sle.HemetUria;
            tempSle.u3 = sle.ProteinUria;
            tempSle.u4 = sle.PYUrea;

            var templ = new List<string>();
            if (!string.IsNullOrWhiteSpace(sle.Alopia))
                templ.Add("Alopia");

            if (!string.IsNullOrWhiteSpace(sle.Arthiritis))
                templ.Add("Arthiritis");

            if (!string.IsNullOrWhiteSpace(sle.ClinicalNerveDisorder))
                templ.Add("ClinicalNerveDisorder");

            if (!string.IsNullOrWhiteSpace(sle.CVA))
                templ.Add("CVA");

            if (!string.IsNullOrWhiteSpace(sle.Fever))
                templ.Add("Fever");

            if (!string.IsNullOrWhiteSpace(sle.LupusHeadache))
                templ.Add("LupusHeadache");

            if (!string.IsNullOrWhiteSpace(sle.IncreasedDNABinding))
                templ.Add("IncreasedDNABinding");

            if (!string.IsNullOrWhiteSpace(sle.Leuhpenia))
                templ.Add("Leuhpenia");

            if (!string.IsNullOrWhiteSpace(sle.Lowc3_c4))
                templ.Add("Lowc3_c4");

            if (!string.IsNullOrWhiteSpace(sle.Myositis))
                templ.Add("Myositis");

            if (!string.IsNullOrWhiteSpace(sle.NewRash))
                templ.Add("NewRash");

            if (!string.IsNullOrWhiteSpace(sle.OrganicBrainSyndrome))
                templ.Add("OrganicBrainSyndrome");

            if (!string.IsNullOrWhiteSpace(sle.Pericarditis))
                templ.Add("Pericarditis");

            if (!string.IsNullOrWhiteSpace(sle.PhyChosis))
                templ.Add("PhyChosis");

            if (!string.IsNullOrWhiteSpace(sle.Seizure))
                templ.Add("Seizure");

            if (!string.IsNullOrWhiteSpace(sle.ThrombOcytopanic))
                templ.Add("ThrombOcytopanic");

            if (!string.IsNullOrWhiteSpace(sle.Vasculitis))
                templ.Add("Vasculitis");

            if (!string.IsNullOrWhiteSpace(sle.VisualDisturbance))
                templ.Add("VisualDisturbance");
            tempSle.items = templ;
            return tempSle;
        }
        /// <summary>
        /// Puts the current value of "his" into the "his2" session slot.
        /// </summary>
        public void updatePatientVariableHis()
        {
            his2 = his;
        }
        
        /// <summary>
        /// Full edit of an existing patient. Every step runs even after an earlier failure, and
        /// success requires each of the nine results to equal exactly 1.
        /// </summary>
        public object updatePatient(AddPatientInfo api)
        {
            try
            {
                var result = DataService.UpdatePatGenInfo(api);
                var result2i = UpdatePatGeneralHistory(api);
                var result2 = DataService.UpdatePatUnqHis(api);
                // These list updates run without null checks, so a null Ros, pmh, DiseaseList,
                // MedName or LabName list throws here and the caller gets the catch-all failure
                // reply.
                var result3 = UpdateRosInfo(api);
                var result4 = UpdatepmhInfo(api);
                var result5 = UpdateDiseaseInfo(api);
                var result6 = UpdateMedicineInfo(api);
                var result7 = UpdateLabInfo(api);
                var result8 = UpdateJointInfo(api);
                if (result == 1&& result2==1 && result2i==1 && result8==1&&result5==1 && result3==1 && result4==1 && result6==1 && result7==1)
                {
                    return new { data = new { data = result }, success = true, message = "" };
                }
                else
                {
                    result = -1;
                    return new { data = new { data = result }, success = "", message = "Error Occurred!" };
                }
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }

        /// <summary>
        /// Maps the visit page onto AddPatientInfo so it can reuse the patient update helpers, with
        /// ProblemList becoming cc and Vas becoming uac.
        /// </summary>
        public object updateVisit(VisitPageData obj)
        {
            // Built outside the try, so a null obj throws to the caller instead of producing the
            // failure object.
            var api = new AddPatientInfo
            {
                age = obj.Age,
                cc = obj.ProblemList,
                das28 = obj.Das28,
                diastolicBp = obj.DiastolicBp,
                DiseaseList = obj.DiseaseList,
                disId = obj.disId,
                general = obj.General,
                patientId = obj.PatientId,
                LabName = obj.LabName,
                LabVal = obj.LabVal,
                LabResult = obj.labResult,
                MedName = obj.MedName,
                MedType = obj.MedType,
                MedVal = obj.MedVal,
                sjc = obj.Sjc,
                systemic = obj.Systemic,
                systolicBp = obj.SystolicBp,
                tjc = obj.Tjc,
                treatmentPlan = obj.TreatmentPlan,
                uac = obj.Vas,
                visitDate = obj.date,
                weight = obj.Weight,
                weightUnit = obj.WeightUnit
            };
            try
            {
                var result2i = UpdatePatGeneralHistory(api);
                var result2 = DataService.UpdatePatUnqHis(api);
                // Unlike updatePatient, the list updates here are skipped when a list is null, and
                // their results do not affect the reply.
                if (api.DiseaseList != null)
                    UpdateDiseaseInfo(api);
                if (api.MedName != null)
                    UpdateMedicineInfo(api);
                if (api.LabName != null)
                    UpdateLabInfo(api);
                UpdateJointInfo(api);
                // Only the general-history and unique-history updates decide success; both must
                // return exactly 1.
                if (result2 == 1 && result2i == 1)
                {
                    return new { data = new { data = result2 }, success = true, message = "" };
                }
                else
                {
                    result2 = -1;
                    return new { data = new { data = result2 }, success = "", message = "Error Occurred!" };
                }
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        
        /// <summary>
        /// Update counterpart of savePatGeneralHistory, built from the AddPatientInfo field names.
        /// </summary>
        public int UpdatePatGeneralHistory(AddPatientInfo obj)
        {
            var generalHis = new PatGeneralHistory
            {
                diastolicBp = obj.diastolicBp,
                systolicBp = obj.systolicBp,
                treatmentPlan = obj.treatmentPlan,
                patientId = obj.patientId,
                weight = obj.weight,
                visitDate = obj.visitDate,
                systemic = obj.systemic,
                general = obj.general,
                age=obj.age
            };
            return DataService.UpdatePatGeneralHistory(generalHis);
        }
        /// <summary>
        /// An empty LabName list still sends one row, with a null labName and id 0, so the data
        /// service always receives at least one row carrying the patient and visit date.
        /// </summary>
        public int UpdateLabInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatLabInfo>(); 
            if (obj.LabName.Count==0)
            {
                var temp0 = new PatLabInfo { patientId = obj.patientId, labName = null, id =0, visitDate = obj.visitDate };
                tempList.Add(temp0);
            }
            for (int i = 0; i < obj.LabName.Count; i++)
            {
                var temp = new PatLabInfo { labName = obj.LabName[i], labData = obj.LabVal[i],labResult=obj.LabResult[i], patientId = obj.patientId, visitDate = obj.visitDate };
                tempList.Add(temp);
            }
            return DataService.UpdateLabInfo(tempList);
        }
        public int UpdateMedicineInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatMedicineInfo>();
            if (obj.MedName.Count == 0)
            {
                var temp0 = new PatMedicineInfo { patientId = obj.patientId, medName = null, id = 0, visitDate = obj.visitDate };
                tempList.Add(temp0);
            }
            for (int i = 0; i < obj.MedName.Count; i++)
            {
                var temp = new PatMedicineInfo { medName = obj.MedName[i],medType = obj.MedType[i], medDose = obj.MedVal[i], patientId = obj.patientId, visitDate = obj.visitDate };
                tempList.Add(temp);
            }
            return DataService.UpdateMedicineInfo(tempList);
        }
        /// <summary>
        /// Same empty-list rule as the lab update. For a non-empty list, disId[i] supplies each
        /// row's Id, so disId must be at least as long as DiseaseList.
        /// </summary>
        public int UpdateDiseaseInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatDiseaseInfo>();
            if (obj.DiseaseList.Count == 0)
            {
                var temp0 = new PatDiseaseInfo { patientId = obj.patientId, disease = null, visitDate = obj.visitDate };
                tempList.Add(temp0);
            }
            for (int i = 0; i < obj.DiseaseList.Count; i++)
            {
                var temp = new PatDiseaseInfo { disease = obj.DiseaseList[i], patientId = obj.patientId, visitDate = obj.visitDate, Id = obj.disId[i] };
                tempList.Add(temp);
            }
            return DataService.UpdatePatdiseaseInfo(tempList);
        }
        public int UpdateJointInfo(AddPatientInfo obj)
        {
            var temp = new patJointInfo
            {
                das28 = obj.das28,
                tjc = obj.tjc,
                sjc = obj.sjc,
                visitDate = obj.visitDate,
                patientId = obj.patientId,
                uac = obj.uac
            };
            return DataService.UpdateJointInfo(temp);
        }
        /// <summary>
        /// An empty Ros list sends one row with null ros and id 0. Otherwise rosId[i] pairs each
        /// entry with its stored id.
        /// </summary>
        public int UpdateRosInfo(AddPatientInfo obj)
        {
           
         var tempList = new List<PatRosInfo>();
         if (obj.Ros.Count == 0)
            {
                var temp02 = new PatRosInfo { patientId = obj.patientId, ros = null, id = 0, visitDate = obj.visitDate };
                tempList.Add(temp02);
            }
            for (int i = 0; i < obj.Ros.Count; i++)
            {
                var temp = new PatRosInfo { patientId = obj.patientId, ros = obj.Ros[i], visitDate = obj.visitDate, id = obj.rosId[i] };
                tempList.Add(temp);
            }
            return DataService.UpdateRosInfo(tempList);
        }
        /// <summary>
        /// Same pattern as the ROS update, with pmhId supplying the id for each PMH entry.
        /// </summary>
        public int UpdatepmhInfo(AddPatientInfo obj)
        {
            var tempList = new List<PatPMH_Info>();
            if (obj.pmh.Count == 0)
            {
                var temp0 = new PatPMH_Info { patientId = obj.patientId, pmh = null, id = 0, visitDate = obj.visitDate };
                tempList.Add(temp0);
            }
            for (int i = 0; i < obj.pmh.Count; i++)
            {
                var temp = new PatPMH_Info { pmh = obj.pmh[i], patientId = obj.patientId, visitDate = obj.visitDate, id = obj.pmhId[i] };
                tempList.Add(temp);
            }
            return DataService.UpdatePMHInfo(tempList);
        }
        /// <summary>
        /// Updates the visit-history row, using cc as the problem-list text.
        /// </summary>
        public int UpdatePatVisitHis(AddPatientInfo obj)
        {
            var visitHis = new PatVisitHistory
            {
                patientId = obj.patientId,
                problemList = obj.cc,
                visitDate = obj.visitDate
            };
            return DataService.UpdatePatientVisitInfo(visitHis);
        }
        /// <summary>
        /// Returns the data service's last follow-up value for the patient without a catch, so
        /// exceptions reach the caller.
        /// </summary>
        public string getLastFu(string id)
        {
           return DataService.getlastFu(id);
        }
        /// <summary>
        /// The three chart methods below only wrap one data-service list in rows.list.
        /// </summary>
        public object getChartInfo()
        {
            try
            {
                return new { rows = new { list = DataService.getChartInfo() }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object getGenderBaseInfo()
        {
            try
            {
                return new { rows = new { list = DataService.getGenderBaseInfo() }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object getMaleBaseInfo()
        {
            try
            {
                return new { rows = new { list = DataService.getMaleBaseInfo() }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        /// <summary>
        /// Returns the profile and also copies six of its fields into the session object copyObj. A
        /// null profile makes the first copy throw, which ends in the failure reply.
        /// </summary>
        public object getDocRecord(string user)
        {
            try
            {
                var temp = DataService.getProfileInfo(user);
                copyObj.firstName = temp.firstName;
                copyObj.lastName= temp.lastName;
                copyObj.pass = temp.pass;
                copyObj.cat = temp.cat;
                copyObj.desig = temp.desig;
                copyObj.qua = temp.qua;
                return new { profile = new { profileData = temp }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        /// <summary>
        /// The designation and qualification methods below forward the object to the matching
        /// data-service call and return its result under result.data.
        /// </summary>
        public object updateProfileData(editProfileObj obj)
        {
            try
            {
                return new { result = new { data = DataService.updateProfileData(obj) }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object addDesignation(desigObj obj)
        {
            try
            {
                return new { result = new { data = DataService.addNewDesignation(obj)}, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object removeDesignation(desigObj obj)
        {
            try
            {
                return new { result = new { data = DataService.removeDesignation(obj) }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object addQualification(quaObj obj)
        {
            try
            {
                return new { result = new { data = DataService.addNewQualification(obj) }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object removeQualification(quaObj obj)
        {
            try
            {
                return new { result = new { data = DataService.removeQualification(obj) }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object updateDesignation(desigObj obj)
        {
            try
            {
                return new { result = new { data = DataService.updateDesignation(obj) }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
        public object updateQualification(quaObj obj)
        {
            try
            {
                return new { result = new { data = DataService.updateQualification(obj) }, success = true, message = "" };
            }
            catch (Exception)
            {
                return new { success = false, message = "Some Error has occurred" };
            }
        }
    }
}
