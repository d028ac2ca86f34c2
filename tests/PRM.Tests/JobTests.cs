/*
 * Runs the program's controllers and data service against a real database, with patients, doctors
 * and list items built under fresh ten-character ids so rows left by other tests or earlier runs
 * do not match. Parallel runs are turned off for the whole assembly because HttpContext.Current
 * and the repositories' static fields are shared by every test. xUnit makes a new instance per
 * test, whose constructor gives it a new in-process session; one test swaps sessions to check that
 * a history loaded in one does not show in another. Answers are turned into JObject by J and read
 * by field name, and stored rows are checked through the data service or the database context
 * directly.
 */
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.MainApp.APIControllers;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.UI.Common;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.SessionState;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PRM.Tests
{
    /// <summary>
    /// Each job of the program through its controllers and repositories, on the database that ./prm.sh test makes from the schema and seed files.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Visit dates used by the saved patient and the follow-up; the string dates passed to the
        /// controllers and compared with results are these in year-month-day form.
        /// </summary>
        private static readonly DateTime FirstVisit = new DateTime(2026, 1, 10);
        private static readonly DateTime FollowUp = new DateTime(2026, 3, 5);
        /// <summary>
        /// Reads stored rows straight from the data layer, so tests can check what the controllers
        /// saved.
        /// </summary>
        private readonly PRMDataService service = new PRMDataService();

        /// <summary>
        /// Runs once, before the first instance and so before the first NewSession.
        /// </summary>
        static JobTests()
        {
            // The database's provider is loaded from the test folder's config before any HttpContext is set: Mono does not find it once one is.
            new PRMDataService().getAlldisease();
        }

        /// <summary>
        /// xUnit builds a new instance for every test, so this runs before each one.
        /// </summary>
        public JobTests()
        {
            // Each test is one user's session: what the pages show of a patient is kept there.
            NewSession();
        }

        /// <summary>
        /// Serializes an anonymous answer object so its fields can be read by name and cast, as in
        /// J(answer)["success"].
        /// </summary>
        private static JObject J(object answer)
        {
            return JObject.FromObject(answer);
        }

        /// <summary>
        /// A GUID's 32 hex digits without dashes, cut to the first 10; used in ids, names, phone
        /// numbers and list items to keep each test's rows apart.
        /// </summary>
        private static string NewId()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>
        /// Short list builder; L() gives the empty list the update tests use to clear entries.
        /// </summary>
        private static List<string> L(params string[] items)
        {
            return items.ToList();
        }

        /// <summary>
        /// Saves a first-visit patient with every history section filled, through the controller
        /// and in the current session, and fails the test at once if the save is refused. First
        /// name and phone number carry fresh ids so searches find this patient alone; city and
        /// gender vary only for the report test.
        /// </summary>
        private static AddPatientInfo SavedPatient(string city = "Lahore", string gender = "Female")
        {
            var p = new AddPatientInfo
            {
                patientId = NewId(), firstName = "Ayesha" + NewId(), lastName = "Khan", gender = gender, phoneNumber = "0300" + NewId(), city = city,
                visitDate = FirstVisit, age = 40, cc = "knee pain", ph = "none", fh = "RA in mother",
                systolicBp = 120, diastolicBp = 80, weight = "70.5kg", treatmentPlan = "MTX", systemic = "normal", general = "well",
                Ros = L("Fever", "Skin Rash"), pmh = L("Diabetes"), DiseaseList = L("Rheumatoid Arthritis"),
                MedName = L("NSAIDs"), MedType = L("tablet"), MedVal = L("400mg"),
                LabName = L("RA Factor"), LabVal = L("45"), LabResult = L("positive"),
                tjc = 4, sjc = 3, uac = 6, das28 = 4.2
            };
            Assert.True((bool)J(new HistoryDataController().SavePatient(p))["success"]);
            return p;
        }

        /// <summary>
        /// Builds, without saving, a follow-up visit whose values differ from the first visit's
        /// (disease Gout, dose 15mg, Vas 3), so a test can tell which visit a stored row belongs
        /// to.
        /// </summary>
        private static VisitPageData FollowUpVisit(string patientId)
        {
            return new VisitPageData
            {
                PatientId = patientId, date = FollowUp, Age = 40, ProblemList = "less pain", SystolicBp = 118, DiastolicBp = 78, Weight = "69kg",
                TreatmentPlan = "continue", General = "well", Systemic = "normal", DiseaseList = L("Gout"),
                MedName = L("Methotrexate"), MedType = L("tablet"), MedVal = L("15mg"), LabName = L("ESR"), LabVal = L("20"), labResult = L("high"),
                Tjc = 2, Sjc = 1, Vas = 3, Das28 = 3.1
            };
        }

        /// <summary>
        /// Replaces HttpContext.Current with a new context and an empty session, dropping any user
        /// or patient the previous one held.
        /// </summary>
        private static void NewSession()
        {
            // Mono reads the configuration through HttpContext.Current once one is set: its web root is this folder, whose Web.config is the App.config.
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            // A new session id and item collection each time; the other arguments set a 20-minute
            // timeout, cookie mode and in-process state, and mark the session new and writable.
            SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer(NewId(), new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
        }

        /// <summary>
        /// The wrong password is refused with the fixed InvalidLogin text and stores nothing; the
        /// seeded admin account then logs in, and GetValue reads Login back from the session.
        /// </summary>
        [Fact]
        public void Login_keeps_the_user_in_the_session_and_refuses_a_wrong_password()
        {
            var api = new UserInfoDataController();
            var refused = J(api.ValidateUser(new UserInfoDataController.Login { UserName = "admin", Password = "wrong" }));
            Assert.False((bool)refused["success"]);
            Assert.Equal("Invalid user name or password", (string)refused["message"]);
            // CurrentUser never gives null, so a null Login is how these checks see that no user
            // is stored.
            Assert.Null(SessionManager.CurrentUser.Login);

            var answer = J(api.ValidateUser(new UserInfoDataController.Login { UserName = "admin", Password = "admin123" }));
            Assert.True((bool)answer["success"]);
            Assert.Equal("Admin", (string)answer["data"]["Category"]);
            Assert.Equal("admin", (string)J(api.GetValue("Login"))["data"]);

            // Sign-out removes the user and abandons the session, so the empty user comes back.
            api.signOut();
            Assert.Null(SessionManager.CurrentUser.Login);
        }

        /// <summary>
        /// Sends a real request through an in-memory HttpServer while no one is logged in and
        /// expects the 401 answer.
        /// </summary>
        [Fact]
        public void An_api_call_without_a_login_is_refused()
        {
            var config = new HttpConfiguration();
            // The template maps the path's two segments to controller and action, so the URL below
            // reaches getAllHistoryFormFileds on HistoryData.
            config.Routes.MapHttpRoute("api", "api/{controller}/{action}/{id}", new { id = RouteParameter.Optional });
            using (var client = new HttpClient(new HttpServer(config)))
            {
                var response = client.GetAsync("http://127.0.0.1/api/HistoryData/getAllHistoryFormFileds").Result;
                Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            }
        }

        /// <summary>
        /// Each list of the history form comes back under its own key in listItems and holds an
        /// item from the seed files.
        /// </summary>
        [Fact]
        public void The_form_lists_hold_the_seeded_items()
        {
            var lists = J(new HistoryDataController().getAllHistoryFormFileds())["listItems"];
            Assert.Contains(lists["rosList"], i => (string)i["rosName"] == "Fever");
            Assert.Contains(lists["pmhList"], i => (string)i["pmhName"] == "Diabetes");
            Assert.Contains(lists["diseaseList"], i => (string)i["diseaseName"] == "Gout");
            Assert.Contains(lists["historyMedList"], i => (string)i["medName"] == "NSAIDs");
            Assert.Contains(lists["visitLabList"], i => (string)i["labName"] == "ESR");
            Assert.Contains(lists["commonLabList"], i => (string)i["labType"] == "Serology");
        }

        /// <summary>
        /// Full search matches here with only a part of the city name, and finds nothing when the
        /// last name differs; quick search finds the patient by first name alone though every other
        /// argument matches nothing.
        /// </summary>
        [Fact]
        public void A_new_patient_is_found_by_search_and_by_quick_search()
        {
            var p = SavedPatient();
            // The phone number carries a fresh id, so exactly one row is expected.
            var rows = J(new HistoryDataController().SearchSamplePatients(null, "Khan", "2026-01-10", p.phoneNumber, "ahor"))["rows"]["list"];
            var row = Assert.Single(rows);
            Assert.Equal(p.patientId, (string)row["patientId"]);
            Assert.Equal(FirstVisit, (DateTime)row["visitDate"]);

            var top = J(new HistoryDataController().SearchTopPatients(p.firstName, "Nobody", "2000-01-01", "1", "Nowhere"))["rows"]["list"];
            Assert.Equal(p.patientId, (string)Assert.Single(top)["patientId"]);
            Assert.Empty(J(new HistoryDataController().SearchSamplePatients(p.firstName, "Other", "", "", ""))["rows"]["list"]);
        }

        /// <summary>
        /// Opening a new visit fills the static searchObj with the last visit date; saving the
        /// follow-up makes its date the last one and stores its meds, disease and joint values
        /// under the follow-up date.
        /// </summary>
        [Fact]
        public void A_follow_up_visit_starts_from_the_last_one_and_is_stored()
        {
            var p = SavedPatient();
            var api = new HistoryDataController();
            api.redirectToNewVisit(new SearchObj { id = p.patientId });
            Assert.Equal("2026-01-10", HistoryDataController.searchObj.lastfu);

            Assert.True((bool)J(api.SaveVisitFormData(FollowUpVisit(p.patientId)))["success"]);
            Assert.Equal("2026-03-05", service.getlastFu(p.patientId));
            Assert.Equal("15mg", service.getDetailsMedsData(p.patientId, FollowUp).Single().medDose);
            Assert.Equal("Gout", service.getDetailsDiseaseData(p.patientId, FollowUp).Single().pmh);
            // Uac reads back as 3, the visit's Vas value.
            Assert.Equal(3, service.getDetailsjointsData(p.patientId, FollowUp).uac);
        }

        /// <summary>
        /// Scores run after the patient is saved appear in the loaded history. A second session
        /// then saves and loads another patient; after switching back, HistoryDataRepository.his
        /// must still give the first patient's history. Deleting the joint rows at the end shows
        /// that the ASDAS result depends on them.
        /// </summary>
        [Fact]
        public void A_visits_history_carries_what_was_saved_and_its_scores()
        {
            var p = SavedPatient();
            var tests = new TestController();
            // Run after the save and before the history is loaded; their results are checked
            // below.
            tests.cdaiTest(6, 4, 3, 2);
            tests.testSle(new DummySle { u1 = "YES", items = L("Fever") });
            tests.testBasdai(new DummyBasdai { t1 = 5, t2 = 4, t3 = 3, t4 = 2, t5 = 6, t6 = 4 });

            Assert.True((bool)J(new HistoryDataController().DetailPatientHistory(p.patientId, "2026-01-10", p.firstName, p.lastName))["success"]);
            // Kept so this test's context can be put back after the other session's work.
            var mine = HttpContext.Current;
            NewSession();
            var other = SavedPatient();
            new HistoryDataController().DetailPatientHistory(other.patientId, "2026-01-10", other.firstName, other.lastName);
            HttpContext.Current = mine;
            var his = HistoryDataRepository.his;
            Assert.Equal(p.firstName, his.temp.firstName);
            // The saved weight 70.5kg comes back split into number and unit.
            Assert.Equal("70.5", his.temp.weight);
            Assert.Equal("kg", his.temp.weightUnit);
            Assert.Equal("RA in mother", his.temp.fh);
            Assert.Equal("2026-01-10", his.temp.lastfu);
            Assert.Equal(L("Fever", "Skin Rash"), his.patRosInfo.Select(r => r.pmh).ToList());
            Assert.Equal("Diabetes", his.patPmhInfo.Single().pmh);
            Assert.Equal("Rheumatoid Arthritis", his.patDiseaseInfo.Single().pmh);
            Assert.Equal("400mg", his.patMedInfo.Single().medDose);
            Assert.Equal("positive", his.patLabInfo.Single().labResult);
            Assert.Equal(4, his.patJointInfo.tjc);
            // 15, the value the CDAI call returns for these inputs.
            Assert.Equal(4 + 3 + 6 + 2, his.testCdai.resValue);
            Assert.Equal(4 + 1, his.testSle.resValue);
            // BASDAI averages the first four answers with the mean of the last two:
            // (5+4+3+2+(6+4)/2)/5 = 3.8.
            Assert.Equal(3.8, his.testBasdai.resValue);
            // SDAI was never run for this patient.
            Assert.Equal("Not Performed", his.testSdai.resIndicator);

            // ASDAS is run now, then the patient's joint rows are deleted straight from the
            // database before the history is loaded again.
            tests.asdasTest(6, 5, 3, 4, 8);
            using (var db = new MyDBContext())
            {
                db.patJointInfo.RemoveRange(db.patJointInfo.Where(j => j.patientId == p.patientId));
                db.SaveChanges();
            }
            new HistoryDataController().DetailPatientHistory(p.patientId, "2026-01-10", p.firstName, p.lastName);
            // Without the joint rows the reloaded history reports ASDAS as Not Performed.
            Assert.Equal("Not Performed", HistoryDataRepository.his.testAsdas.resIndicator);
        }

        /// <summary>
        /// UpdatePatientHistory answers no for the follow-up's date and yes for the first visit's.
        /// The first visit is then edited through UpdatePatient, each id list pairing with its
        /// names, and the later visit through UpdateVisit, where a null list and an empty one are
        /// treated differently.
        /// </summary>
        [Fact]
        public void Editing_changes_the_first_visit_or_a_later_one()
        {
            var p = SavedPatient();
            new HistoryDataController().SaveVisitFormData(FollowUpVisit(p.patientId));
            Assert.Equal("no", (string)J(new HistoryDataController().UpdatePatientHistory(new SearchObj { id = p.patientId, vDate = "2026-03-05" }))["data"]);
            Assert.Equal("yes", (string)J(new HistoryDataController().UpdatePatientHistory(new SearchObj { id = p.patientId, vDate = "2026-01-10" }))["data"]);

            // his2 holds what UpdatePatientHistory loaded for the first visit; its temp is edited
            // in place and sent back.
            var stored = HistoryDataRepository.his2;
            var edit = stored.temp;
            edit.city = "Multan";
            edit.weight = "72kg";
            edit.Ros = L("Fever", "Dry Eyes");
            // Fever keeps its stored row id; Dry Eyes gets 0 and is stored as a new entry.
            edit.rosId = L(stored.patRosInfo.First().id.ToString(), "0").Select(int.Parse).ToList();
            // Empty names and ids remove every PMH row, as the empty lab lists remove the labs.
            edit.pmh = L();
            edit.pmhId = new List<int>();
            edit.DiseaseList = L("Rheumatoid Arthritis");
            edit.disId = stored.patDiseaseInfo.Select(d => d.id).ToList();
            edit.MedName = L("NSAIDs", "Steroids");
            edit.MedType = L("tablet", "tablet");
            edit.MedVal = L("200mg", "5mg");
            edit.LabName = L();
            edit.LabVal = L();
            edit.LabResult = L();
            Assert.True((bool)J(new HistoryDataController().UpdatePatient(edit))["success"]);
            Assert.Equal("Multan", service.getDetailHistory(p.patientId, FirstVisit).city);
            Assert.Equal(L("Fever", "Dry Eyes"), service.getDetailsRosData(p.patientId, FirstVisit).Select(r => r.pmh).ToList());
            Assert.Empty(service.getDetailsPMHData(p.patientId, FirstVisit));
            Assert.Single(service.getDetailsDiseaseData(p.patientId, FirstVisit));
            Assert.Equal(L("200mg", "5mg"), service.getDetailsMedsData(p.patientId, FirstVisit).Select(m => m.medDose).ToList());
            Assert.Empty(service.getDetailsLabData(p.patientId, FirstVisit));

            var visit = FollowUpVisit(p.patientId);
            visit.ProblemList = "no pain";
            visit.DiseaseList = L("Osteoarthritis");
            // Id 0 with a new name replaces Gout by Osteoarthritis for this visit.
            visit.disId = new List<int> { 0 };
            visit.LabVal = L("35");
            Assert.True((bool)J(new HistoryDataController().UpdateVisit(visit))["success"]);
            Assert.Equal("no pain", service.getUniqueVisitHistory(p.patientId, FollowUp).cc);
            Assert.Equal("Osteoarthritis", service.getDetailsDiseaseData(p.patientId, FollowUp).Single().pmh);
            Assert.Equal("35", service.getDetailsLabData(p.patientId, FollowUp).Single().labData);

            // A null disease list leaves the stored disease as it is, while empty med and lab
            // lists delete those rows.
            visit.DiseaseList = null;
            visit.MedName = visit.MedType = visit.MedVal = L();
            visit.LabName = visit.LabVal = visit.labResult = L();
            Assert.True((bool)J(new HistoryDataController().UpdateVisit(visit))["success"]);
            Assert.Single(service.getDetailsDiseaseData(p.patientId, FollowUp));
            Assert.Empty(service.getDetailsMedsData(p.patientId, FollowUp));
            Assert.Empty(service.getDetailsLabData(p.patientId, FollowUp));
        }

        /// <summary>
        /// Cities made from fresh ids keep other rows out of the counts: the first city gets one
        /// woman and one man, the other one woman.
        /// </summary>
        [Fact]
        public void Reports_count_patients_per_city_and_gender()
        {
            string city = "City" + NewId(), other = "City" + NewId();
            SavedPatient(city, "Female");
            SavedPatient(city, "Male");
            SavedPatient(other, "Female");
            var api = new HistoryDataController();
            Assert.Equal(2, (int)J(api.getPatientGenInfo())["rows"]["list"].Single(r => (string)r["city"] == city)["countOfPatients"]);
            Assert.Equal(1, (int)J(api.getGenderCountInfo())["rows"]["list"].Single(r => (string)r["city"] == other)["fCount"]);
            var men = J(api.getMaleCountInfo())["rows"]["list"];
            Assert.Equal(1, (int)men.Single(r => (string)r["city"] == city)["mCount"]);
            // A city with no male patient is absent from the male report.
            Assert.DoesNotContain(men, r => (string)r["city"] == other);
        }

        /// <summary>
        /// A doctor saved through the data service is read, renamed and given a new password
        /// through the controller, then gets designations and qualifications added, renamed and
        /// removed by id.
        /// </summary>
        [Fact]
        public void A_doctor_keeps_the_profile_designations_and_qualifications()
        {
            string user = "doc" + NewId();
            service.saveDocGenInfo(new DocGenInfo { username = user, password = "pw", firstName = "Sara", lastName = "Ali", category = "Doctor" });
            var api = new HistoryDataController();
            var record = J(api.getDocProfileRecord(new editProfileObj { userName = user }))["profile"]["profileData"];
            Assert.Equal("Sara", (string)record["firstName"]);
            // The profile record carries no password.
            Assert.Null((string)record["pass"]);
            // updateProfile answers 1 in result.data; afterwards the new password is accepted, the
            // old one refused, and the stored column does not hold the plain text.
            Assert.Equal(1, (int)J(api.updateProfile(new editProfileObj { userName = user, lastName = "Aziz", pass = "new" }))["result"]["data"]);
            Assert.True(service.validateUser(user, "new"));
            Assert.False(service.validateUser(user, "pw"));
            using (var db = new MyDBContext())
            {
                Assert.NotEqual("new", db.docGenInfo.Find(user).password);
            }
            // The full name joins the kept first name and the updated last name with a space.
            Assert.Equal("Sara Aziz", service.getUserFullName(user));

            api.addDesig(new desigObj { userName = user, desig = "Consultant" });
            api.addQua(new quaObj { userName = user, qua = "MBBS" });
            var profile = service.getProfileInfo(user);
            // Designations are keyed by id, qualifications by Id.
            api.updateDesig(new desigObj { id = profile.desig.Single().id, desig = "Professor" });
            api.updateQua(new quaObj { id = profile.qua.Single().Id, qua = "FCPS" });
            profile = service.getProfileInfo(user);
            Assert.Equal("Professor", profile.desig.Single().designation);
            Assert.Equal("FCPS", profile.qua.Single().qualification);

            api.removeDesig(new desigObj { id = profile.desig.Single().id });
            api.removeQua(new quaObj { id = profile.qua.Single().Id });
            profile = service.getProfileInfo(user);
            Assert.Empty(profile.desig);
            Assert.Empty(profile.qua);
        }

        /// <summary>
        /// Runs once per kind of pick list, choosing that kind's add, list, rename and remove
        /// calls; lab kinds also take a lab type and rename through toUpdateLab. Each step answers
        /// PK 1, and once removed the item is gone from the list.
        /// </summary>
        [Theory]
        [InlineData("ros")]
        [InlineData("pmh")]
        [InlineData("visitMed")]
        [InlineData("historyMed")]
        [InlineData("commonMed")]
        [InlineData("visitLab")]
        [InlineData("historyLab")]
        [InlineData("commonLab")]
        public void A_pick_list_item_is_added_renamed_removed_and_restored(string kind)
        {
            var api = new ModifyFormController();
            Func<string, object> add;
            Func<object> list;
            Func<int, string, object> rename;
            Func<int, object> remove;
            switch (kind)
            {
                case "ros":
                    add = n => api.addNewRos(new FieldObj { Name = n }); list = api.getRosList;
                    rename = (i, n) => api.updateRos(new toUpdate { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removeROS(new toUpdate { ToBeUpdated = i });
                    break;
                case "pmh":
                    add = n => api.addNewPMH(new FieldObj { Name = n }); list = api.getPMHList;
                    rename = (i, n) => api.updatePMH(new toUpdate { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removePMH(new toUpdate { ToBeUpdated = i });
                    break;
                case "visitMed":
                    add = n => api.addNewVisitMeds(new FieldObj { Name = n }); list = api.getVMedsList;
                    rename = (i, n) => api.updateVMed(new toUpdate { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removeVMed(new toUpdate { ToBeUpdated = i });
                    break;
                case "historyMed":
                    add = n => api.addNewHisMeds(new FieldObj { Name = n }); list = api.getHMedsList;
                    rename = (i, n) => api.updateHMed(new toUpdate { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removeHMed(new toUpdate { ToBeUpdated = i });
                    break;
                case "commonMed":
                    add = n => api.addNewCommonMed(new FieldObj { Name = n }); list = api.getCMedsList;
                    rename = (i, n) => api.updateCMed(new toUpdate { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removeCMed(new toUpdate { ToBeUpdated = i });
                    break;
                case "visitLab":
                    add = n => api.addNewVLab(new labDataObj { Name = n, Type = "Blood" }); list = api.getVLabList;
                    rename = (i, n) => api.updateVLab(new toUpdateLab { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removeVLab(new toUpdate { ToBeUpdated = i });
                    break;
                case "historyLab":
                    add = n => api.addNewHisLab(new labDataObj { Name = n, Type = "Blood" }); list = api.getHLabList;
                    rename = (i, n) => api.updateHLab(new toUpdateLab { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removeHLab(new toUpdate { ToBeUpdated = i });
                    break;
                // Covers commonLab, the last inline case.
                default:
                    add = n => api.addNewCLab(new labDataObj { Name = n, Type = "Blood" }); list = api.getCLabList;
                    rename = (i, n) => api.updateCLab(new toUpdateLab { ToBeUpdated = i, UpdatedName = n }); remove = i => api.removecLab(new toUpdate { ToBeUpdated = i });
                    break;
            }
            // The list answer's data has one property whose value is an array; find takes the
            // first item with any string field equal to the name, or null.
            Func<string, JToken> find = n => ((JObject)J(list())["data"]).Properties().Single().Value
                .FirstOrDefault(i => i.Children<JProperty>().Any(f => f.Value.Type == JTokenType.String && (string)f.Value == n));
            // A fresh name, so no earlier item matches it.
            string name = "Item" + NewId(), renamed = name + "b";

            Assert.Equal(1, (int)J(add(name))["data"]["PK"]);
            int id = (int)find(name)["id"];
            Assert.Equal(1, (int)J(rename(id, renamed))["data"]["PK"]);
            Assert.Null(find(name));
            Assert.Equal(1, (int)J(remove(id))["data"]["PK"]);
            Assert.Null(find(renamed));
            add(renamed);
            // Adding the removed name again brings back the same row id.
            Assert.Equal(id, (int)find(renamed)["id"]);
        }

        /// <summary>
        /// Each score call on the newly saved patient answers its result and stores its inputs
        /// against the first visit, read back through the data service.
        /// </summary>
        [Fact]
        public void The_disease_tests_store_their_input_and_answer_the_score()
        {
            var p = SavedPatient();
            var tests = new TestController();
            Assert.Equal(6, (int)J(tests.getPga())["data"]["pga"]);

            // CDAI is the sum 6+4+3+2 = 15; its last argument is stored as ega.
            Assert.Equal(6 + 4 + 3 + 2, (double)J(tests.cdaiTest(6, 4, 3, 2))["data"]["resValue"]);
            Assert.Equal(2, service.getPGA(p.patientId, FirstVisit).ega);
            // SDAI adds the fourth argument to the same kind of sum, 25, and stores it as crp.
            Assert.Equal(6 + 4 + 3 + 10 + 2, (double)J(tests.sdaiTest(6, 4, 3, 10, 2))["data"]["resValue"]);
            Assert.Equal(10, service.getSdaiTestDetails(p.patientId, FirstVisit).crp);
            // DAS28 with a last argument of 0 gives Not Performed, with 20 Moderate, and that 20
            // replaces the ega of 2.
            Assert.Equal("Not Performed", (string)J(tests.das28Test(6, 4, 3, 0))["data"]["resIndicator"]);
            Assert.Equal("Moderate", (string)J(tests.das28Test(6, 4, 3, 20))["data"]["resIndicator"]);
            Assert.Equal(20, service.getPGA(p.patientId, FirstVisit).ega);
            // DAPSA sums its five arguments to 26; the last is stored as pp.
            Assert.Equal(5 + 4 + 3 + 8 + 6, (double)J(tests.dapsaTest(5, 4, 3, 8, 6))["data"]["resValue"]);
            Assert.Equal(6, service.getDapsaTestDetails(p.patientId, FirstVisit).pp);
            // ASDAS answers 2.98 for these inputs; the second argument is stored as spinal pain.
            Assert.Equal(2.98, (double)J(tests.asdasTest(6, 5, 3, 4, 8))["data"]["resValue"]);
            Assert.Equal(5, service.getAsdasTestDetails(p.patientId, FirstVisit).spinalPain);
            // Item names that are not SLE criteria sit beside Seizure; the score is 12 and Seizure
            // is stored as YES.
            Assert.Equal(12, (double)J(tests.testSle(new DummySle { u1 = "YES", items = L("Seizure", "patientId", "Nothing") }))["data"]["resValue"]);
            Assert.Equal("YES", service.getSleTestDetails(p.patientId, FirstVisit).Seizure);
            // (6+4+3+2+(6+4)/2)/5 = 4.0, reported as Active; the first answer is stored as
            // fatigue.
            Assert.Equal("Active", (string)J(tests.testBasdai(new DummyBasdai { t1 = 6, t2 = 4, t3 = 3, t4 = 2, t5 = 6, t6 = 4 }))["data"]["resIndicator"]);
            Assert.Equal(6, service.getBasdaiTestDetails(p.patientId, FirstVisit).fatigue);
        }

        /// <summary>
        /// CheckeUserName answers empty text in Successful for the taken admin name and true for a
        /// fresh one; saving the same doctor a second time also gets the empty text.
        /// </summary>
        [Fact]
        public void An_admin_adds_a_doctor_under_a_free_user_name()
        {
            var api = new DocInfoController();
            Assert.Equal("", (string)J(api.CheckeUserName(new DocInfoData { Uname = "admin" }))["Successful"]);
            string user = "doc" + NewId();
            Assert.True((bool)J(api.CheckeUserName(new DocInfoData { Uname = user }))["Successful"]);

            var doc = new DocInfoData { Fname = "Omar", Lname = "Raza", Uname = user, Pass = "pw", Cat = "Doctor", Des = L("Consultant"), Qua = L("MBBS", "FCPS") };
            Assert.True((bool)J(api.SaveDocInfo(doc))["Successful"]);
            Assert.Contains(J(api.getAllDoc())["Data"]["docs"], d => (string)d["username"] == user);
            // Both qualifications are stored for the new doctor.
            Assert.Equal(2, service.getProfileInfo(user).qua.Count);
            Assert.Equal("", (string)J(api.SaveDocInfo(doc))["Successful"]);
        }

        /// <summary>
        /// removeAllRecord answers -1 and deletes nothing when a statement follows the table name,
        /// and answers 1 with the rows gone for the plain name. A row is added first so the
        /// emptying can be seen.
        /// </summary>
        [Fact]
        public void RemoveAllRecord_empties_a_table_and_refuses_other_characters()
        {
            using (var db = new MyDBContext())
            {
                db.docPatTrack.Add(new DocPatTrack { userName = "admin", patientId = NewId() });
                db.SaveChanges();
            }
            Assert.Equal(-1, service.removeAllRecord("dbo.docpattrack; DROP TABLE dbo.docgeninfo"));
            using (var db = new MyDBContext())
            {
                Assert.NotEmpty(db.docPatTrack.ToList());
            }
            Assert.Equal(1, service.removeAllRecord("dbo.docpattrack"));
            using (var db = new MyDBContext())
            {
                Assert.Empty(db.docPatTrack.ToList());
            }
        }
    }
}
