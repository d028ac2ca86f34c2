/*
 * Saves clinical test inputs through PRMDataService and computes a score and a severity label for
 * each test. Each public test method makes its save calls, then calculates the score from the same
 * inputs. answer wraps both into an anonymous object with success, message and data, and it
 * returns the score even when a save fails. score rounds the value to two places, but the label is
 * chosen from the unrounded value.
 */
using System;
using System.Collections.Generic;
using EVROTRA.JALLEBEX.PRM.DAL;
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;

namespace EVROTRA.JALLEBEX.PRM.MainApp.Models
{
    public class TestDataRepository
    {
        private PRMDataService _dataService;

        /// <summary>
        /// Creates the data service on first use and keeps it for the life of this repository.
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

        #region Tests called by the pages

        /// <summary>
        /// Returns the visit's uac value under the name pga. With no joint row, success is false
        /// and no data is sent.
        /// </summary>
        public object getPGA(string pId, DateTime visitDate)
        {
            patJointInfo joint = DataService.getPGA(pId, visitDate);
            if (joint == null)
            {
                return new { success = false, message = "No joint record for this visit" };
            }
            return new { data = new { pga = joint.uac }, success = true, message = "" };
        }

        public object asdasTest(TestAsdas a, TestExtraEntities x, TestSdai s)
        {
            // Math.Min evaluates both arguments, so both saves always run. The combined result
            // counts as saved only if each save returned at least 1.
            int result = Math.Min(DataService.saveAsdasTest(a), DataService.saveSdaiTest(s));
            return answer(result, calculateAsdas(a.spinalPain, a.stiff, x.pga, a.pheripheralArthritis, s.crp));
        }

        public object cdaiTest(patJointInfo p)
        {
            return answer(DataService.UpdateJoints(p), calculateCdaiTest(p));
        }

        public object das28Test(patJointInfo p)
        {
            return answer(DataService.UpdateJoints(p), calculateDas28Test(p));
        }

        public object dapsaTest(patJointInfo p, TestDapsa d)
        {
            int result = Math.Min(DataService.UpdateJoints(p), DataService.saveDapsaTest(d));
            return answer(result, calculateDapsaTest(p, d));
        }

        public object sdaiTest(patJointInfo p, TestSdai s)
        {
            int result = Math.Min(DataService.UpdateJoints(p), DataService.saveSdaiTest(s));
            return answer(result, calculateSdaiTest(p, s));
        }

        public object sleTest(TestExtraEntities x, DummySle sle)
        {
            // The four u strings are copied as given. Each item with a sleWeight above zero has
            // the same-named TestSle property set to YES by reflection, so unknown names are
            // skipped.
            TestSle test = new TestSle { patientId = x.pId, visitDate = x.visitDate, Urinary = sle.u1, HemetUria = sle.u2, ProteinUria = sle.u3, PYUrea = sle.u4 };
            foreach (string item in sle.items ?? new List<string>())
            {
                if (sleWeight(item) > 0)
                {
                    typeof(TestSle).GetProperty(item).SetValue(test, "YES");
                }
            }
            return answer(DataService.saveSleTest(test), calculateSleTest(x, sle));
        }

        public object saveBasdai(testBasdai b)
        {
            return answer(DataService.saveBasdai(b), calculateBasdaiTest(b));
        }

        private object answer(int result, TestExtraEntities score)
        {
            // Any save result below 1 means failure, but the score still goes back in data.
            if (result < 1)
            {
                return new { data = score, success = false, message = "The test could not be saved" };
            }
            return new { data = score, success = true, message = "" };
        }

        #endregion

        #region Scores

        public TestExtraEntities calculateCdaiTest(patJointInfo j)
        {
            // Example: tjc 4, sjc 3, uac 5 and ega 6 sum to 18, which is above 10 and at most 22,
            // so Moderate.
            double value = j.tjc + j.sjc + j.uac + j.ega;
            return score(value, value <= 2.8 ? "Remission" : value <= 10 ? "Low" : value <= 22 ? "Moderate" : "High");
        }

        public TestExtraEntities calculateSdaiTest(patJointInfo j, TestSdai s)
        {
            // The CDAI sum plus crp: the example above with crp 10 gives 28, which is over 26, so
            // High.
            double value = j.tjc + j.sjc + j.uac + j.ega + s.crp;
            return score(value, value <= 3.3 ? "Remission" : value <= 11 ? "Low" : value <= 26 ? "Moderate" : "High");
        }

        public TestExtraEntities calculateDas28Test(patJointInfo j)
        {
            // Example: tjc 4, sjc 9, ega 1 and uac 50 give 1.12 + 0.84 + 0 + 0.70 = 2.66, which is
            // Low. An ega of 0 makes Math.Log return negative infinity, which is caught below as
            // Not Performed with value 0.
            double value = 0.56 * Math.Sqrt(j.tjc) + 0.28 * Math.Sqrt(j.sjc) + 0.70 * Math.Log(j.ega) + 0.014 * j.uac;
            if (Double.IsInfinity(value))
            {
                return score(0.0, "Not Performed");
            }
            return score(value, value < 2.6 ? "Remission" : value <= 3.2 ? "Low" : value <= 5.1 ? "Moderate" : "High");
        }

        public TestExtraEntities calculateDapsaTest(patJointInfo j, TestDapsa d)
        {
            // Unlike CDAI, this sums pja and pp instead of uac. tjc 2, sjc 1, pja 3, pp 4 and ega
            // 2 give 12, which is Low.
            double value = j.tjc + j.sjc + d.pja + d.pp + j.ega;
            return score(value, value <= 4 ? "Remission" : value <= 14 ? "Low" : value <= 28 ? "Moderate" : "High");
        }

        public TestExtraEntities calculateAsdas(int spinalPain, int stiff, int pga, int peripheral, int crp)
        {
            // Adding 1 keeps the log finite at crp 0. With all four ints at 5 and crp 0, 0.6 + 0.3
            // + 0.55 + 0.35 = 1.8, which is Low.
            double value = 0.12 * spinalPain + 0.06 * stiff + 0.11 * pga + 0.07 * peripheral + 0.58 * Math.Log(crp + 1);
            return score(value, value < 1.3 ? "Inactive" : value < 2.1 ? "Low" : value <= 3.5 ? "High" : "Very High");
        }

        public TestExtraEntities calculateBasdaiTest(testBasdai b)
        {
            double value = (b.fatigue + b.spinalpain + b.peripheralarthritis + b.enthesitis + (b.intensityOfMorningStiffness + b.durationOfMorningStiffness) / 2) / 5;
            return score(value, value >= 4 ? "Active" : "Inactive");
        }

        public TestExtraEntities calculateSleTest(TestExtraEntities x, DummySle sle)
        {
            double value = 0;
            // Each non-blank u string adds 4, and each item adds its sleWeight, with duplicates
            // counted every time. u1 set plus Seizure and Fever give 4 + 8 + 1 = 13, which is
            // High.
            foreach (string u in new[] { sle.u1, sle.u2, sle.u3, sle.u4 })
            {
                if (!string.IsNullOrWhiteSpace(u))
                {
                    value += 4;
                }
            }
            foreach (string item in sle.items ?? new List<string>())
            {
                value += sleWeight(item);
            }
            return score(value, value == 0 ? "None" : value <= 5 ? "Mild" : value <= 10 ? "Moderate" : value <= 19 ? "High" : "Very High");
        }

        private int sleWeight(string item)
        {
            // Unlisted names weigh 0, which also tells sleTest not to set a property for them.
            switch (item)
            {
                case "Seizure":
                case "PhyChosis":
                case "OrganicBrainSyndrome":
                case "VisualDisturbance":
                case "ClinicalNerveDisorder":
                case "LupusHeadache":
                case "CVA":
                case "Vasculitis":
                    return 8;
                case "Arthiritis":
                case "Myositis":
                    return 4;
                case "NewRash":
                case "Alopia":
                case "Pericarditis":
                case "Lowc3_c4":
                case "IncreasedDNABinding":
                    return 2;
                case "Fever":
                case "ThrombOcytopanic":
                case "Leuhpenia":
                    return 1;
                default:
                    return 0;
            }
        }

        private TestExtraEntities score(double value, string indicator)
        {
            // Math.Round rounds midpoints to even by default. A DAS28 value of 2.599 shows as 2.6
            // yet is labelled Remission, because the label was picked before rounding.
            return new TestExtraEntities { resValue = Math.Round(value, 2), resIndicator = indicator };
        }

        #endregion
    }
}
