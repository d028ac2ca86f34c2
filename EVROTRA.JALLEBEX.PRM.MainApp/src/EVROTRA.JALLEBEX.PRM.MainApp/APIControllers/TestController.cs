/*
 * Web API test endpoints that take scores or answers as request parameters and pass them, with a
 * patient id and visit date, to TestDataRepository for each calculation or save. Every action
 * first calls getIdAndDate, which reads HistoryDataController's static patInfo or visitData. The
 * results therefore depend on whatever patient and visit those shared fields hold when the call
 * arrives, not on anything in the request.
 */
using System.Web;
using System.Web.Http;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using EVROTRA.JALLEBEX.PRM.MainApp.Models;
using EVROTRA.JALLEBEX.PRM.MainApp.Util;

namespace EVROTRA.JALLEBEX.PRM.MainApp.APIControllers
{
    public class TestController : BaseDataController 
    {
        /// <summary>
        /// Created once in the constructor and shared by every action of this controller instance;
        /// TestRepository only exposes it.
        /// </summary>
        readonly TestDataRepository _testRepository;

        public TestController() {
            _testRepository = new TestDataRepository();
        }

        private TestDataRepository TestRepository {
            get { return _testRepository; }
        }

        /// <summary>
        /// patInfo takes precedence: its patientId is used whenever it is non-null, and visitData
        /// is consulted only otherwise. If neither holds an id, the returned object keeps its
        /// default pId and visitDate, and callers pass those defaults on as they are.
        /// </summary>
        public TestExtraEntities getIdAndDate() {
            TestExtraEntities x = new TestExtraEntities();
            if (HistoryDataController.patInfo.patientId != null) {
                x.pId = HistoryDataController.patInfo.patientId;
                x.visitDate = HistoryDataController.patInfo.visitDate;
            } else if (HistoryDataController.visitData.PatientId != null) {
                x.pId = HistoryDataController.visitData.PatientId;
                x.visitDate = HistoryDataController.visitData.date;
            }
            return x;
        }

        [HttpGet]
        public dynamic getPga() {
            TestExtraEntities x = getIdAndDate();
            return TestRepository.getPGA(x.pId, x.visitDate);
        }

        /*test for Asdas*/
        [HttpGet]
        public dynamic asdasTest(int pga, int spinal, int peripheral, int shh, int esr) {
            // Three objects go to the repository. The TestAsdas holds the symptom scores, the
            // TestExtraEntities carries pga, and a TestSdai carries the last argument in its crp
            // field, all keyed to the same patient and visit.
            TestExtraEntities x = getIdAndDate();
            TestAsdas a = new TestAsdas();
            TestSdai s = new TestSdai();
            a.patientId = x.pId;
            a.visitDate = x.visitDate;
            a.pheripheralArthritis = peripheral;
            a.spinalPain = spinal;
            a.stiff = shh;
            x.pga = pga;
            s.crp = esr;
            s.patientId = a.patientId;
            s.visitDate = a.visitDate;
            return TestRepository.asdasTest(a, x, s);
        }

        /*test for Cdai*/
        [HttpGet]
        public dynamic cdaiTest(int pga,int tjc, int sjc, int ega) {
            TestExtraEntities x = getIdAndDate();
            // The pga argument travels in the uac field of patJointInfo, alongside the joint
            // counts and ega.
            patJointInfo p = new patJointInfo();
            p.patientId = x.pId;
            p.visitDate = x.visitDate;
            p.uac = pga;
            p.sjc = sjc;
            p.tjc = tjc;
            p.ega = ega;
            return TestRepository.cdaiTest(p);
        }
        /*test for Das28*/
        [HttpGet]
        public dynamic das28Test(int pga, int tjc, int sjc, int esr) {
            TestExtraEntities x = getIdAndDate();
            patJointInfo p = new patJointInfo();
            p.patientId = x.pId;
            p.visitDate = x.visitDate;
            p.uac = pga;
            p.sjc = sjc;
            p.tjc = tjc;
            p.ega = esr;
            return TestRepository.das28Test(p);
        }
        /*test for Dapsa*/
        [HttpGet]
        public dynamic dapsaTest(int pja, int tjc, int sjc,int crp, int pp) {
            TestExtraEntities x = getIdAndDate();
            // Joint counts and the crp argument go on patJointInfo, while pja and pp go on a
            // separate TestDapsa; both carry the same patient id and visit date.
            patJointInfo p = new patJointInfo();
            TestDapsa d = new TestDapsa();
            p.patientId = x.pId;
            p.visitDate = x.visitDate;
            p.sjc = sjc;
            p.tjc = tjc;
            p.ega = crp;
            d.pja = pja;
            d.pp = pp;
            d.patientId = x.pId;
            d.visitDate = x.visitDate;
            return TestRepository.dapsaTest(p,d);
        }
        /*test for Sdai*/
        [HttpGet]
        public dynamic sdaiTest(int pga, int tjc, int sjc, int esr, int ega) {
            TestExtraEntities x = getIdAndDate();
            patJointInfo p = new patJointInfo();
            TestSdai d = new TestSdai();
            p.patientId = x.pId;
            p.visitDate = x.visitDate;
            p.uac = pga;
            p.sjc = sjc;
            p.tjc = tjc;
            p.ega = ega;
            d.crp = esr;
            d.patientId = x.pId;
            d.visitDate = x.visitDate;
            return TestRepository.sdaiTest(p, d);
        }
        /*test for sle*/
        [HttpPost]
        public dynamic testSle(DummySle sle) {
            // The posted DummySle is passed through unchanged, together with the patient id and
            // visit date.
            TestExtraEntities x = getIdAndDate();
            return TestRepository.sleTest(x, sle);
        }
        /*test for basdai*/
        [HttpPost]
        public dynamic testBasdai(DummyBasdai bas) {
            TestExtraEntities x = getIdAndDate();
            // Answers t1 to t6 map in order to fatigue, spinal pain, peripheral arthritis,
            // enthesitis, morning stiffness intensity and morning stiffness duration; reordering
            // these assignments would store scores under the wrong items.
            testBasdai a = new testBasdai();
            a.patientId = x.pId;
            a.visitDate = x.visitDate;
            a.fatigue = bas.t1;
            a.spinalpain = bas.t2;
            a.peripheralarthritis = bas.t3;
            a.enthesitis = bas.t4;
            a.intensityOfMorningStiffness = bas.t5;
            a.durationOfMorningStiffness = bas.t6;
            return _testRepository.saveBasdai(a);
        }

    }
}
