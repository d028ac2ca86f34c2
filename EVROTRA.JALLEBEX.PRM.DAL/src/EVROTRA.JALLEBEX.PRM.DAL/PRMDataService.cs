/*
 * Reads and writes patient records, lookup lists and user profiles through Entity Framework 6,
 * opening short-lived MyDBContext instances in using blocks so that no entity stays tracked
 * between calls and the database is the only shared state. Most write methods report through an
 * int: the SaveChanges count or 1 on success, and -1 when an exception is caught, after printing a
 * fixed console message. Lookup lists are soft-deleted through a Flag column holding "YES" or
 * "NO": the getAll* readers show only "YES" rows, delete* sets "NO", and addNew* either
 * reactivates a "NO" row with the same name or inserts a new one. Visit data is keyed by patient
 * id plus visit date. Each Update*Info list method first calls its Remove*AtUpdateTime helper,
 * which deletes stored rows missing from the incoming list, and then adds or updates the remaining
 * entries.
 */
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace EVROTRA.JALLEBEX.PRM.DAL
{
    public partial class PRMDataService
    {

        /// <summary>
        /// Stored procedure names kept as constants; the deactivate name is bracket-quoted by
        /// schema and object while the other two are not, and SQL Server accepts either form.
        /// </summary>
        const string SP_DBO_SAVESTUDENT = "dbo.SaveStudent";
        const string SP_DBO_DEACTIVATESTUDENT = "[dbo].[DeactivateStudent]";
        const string SP_DBO_SEARCHSTUDENTS = "dbo.SearchStudents";

        /// <summary>
        /// Sets the Entity Framework initializer for MyDBContext to null, so a context neither
        /// creates nor checks the schema and works against the existing database. The setting is
        /// static for the context type, so every new PRMDataService applies it again with the same
        /// effect.
        /// </summary>
        public PRMDataService()
        {
            Database.SetInitializer<MyDBContext>(null);
        }

        /// <summary>
        /// Returns only active past-history entries; rows that deletePMH marked "NO" stay in the
        /// table but are filtered out here, which is what lets addNewPMH bring them back by name.
        /// </summary>
        public List<ViewPMH> getAllPMH()
        {
            using (MyDBContext db = new MyDBContext())
            {
                // ToList runs the query before the using block disposes the context; returning the
                // bare query instead would fail when it was enumerated after disposal.
                return db.viewPMH.Where(p => p.Flag.Equals("YES")).ToList();
            }
        }


        /// <summary>
        /// Active review-of-systems entries; deleteRos hides a row by setting its Flag to "NO", and
        /// addNewRos shows it again.
        /// </summary>
        public List<ViewRos> getAllRos()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewRos.Where(p=>p.Flag.Equals("YES")).ToList();
            }
        }


        /// <summary>
        /// Active entries of the common medicine list, toggled by deleteCMeds and addNewCMeds.
        /// </summary>
        public List<ViewCommonMed> getAllCommonMed()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewCommonMed.Where(p=>p.Flag.Equals("YES")).ToList();
            }
        }


        /// <summary>
        /// Active entries of the common lab list, toggled by deleteCLab and addNewCLab; each row
        /// carries a labType as well as a name.
        /// </summary>
        public List<ViewCommonLab> getAllCommonLabs()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewCommonLab.Where(p => p.Flag.Equals("YES")).ToList();
            }
        }


        /// <summary>
        /// Active history medicines, toggled by deleteHMed and addNewHisMeds.
        /// </summary>
        public List<ViewHistoryMed> getAllHistoryMed()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewHistoryMed.Where(p => p.Flag.Equals("YES")).ToList();
            }
        }


        /// <summary>
        /// Active history labs, toggled by deleteHLab and addNewHisLab.
        /// </summary>
        public List<ViewHistoryLab> getAllHistoryLab()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewHistoryLab.Where(p=>p.Flag.Equals("YES")).ToList();
            }
        }


        /// <summary>
        /// Active visit medicines, toggled by deleteVMed and addNewVisitMeds.
        /// </summary>
        public List<ViewVisitMed> getAllvisitMed()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewVisitMed.Where(p => p.Flag.Equals("YES")).ToList();
            }
        }


        /// <summary>
        /// Active visit labs, toggled by deleteVLab and addNewVLab.
        /// </summary>
        public List<ViewVisitLab> getAllVisitLab()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewVisitLab.Where(p=>p.Flag.Equals("YES")).ToList();
            }
        }

        /// <summary>
        /// Unlike the other lookup readers, the disease view has no Flag filter, so every row is
        /// returned.
        /// </summary>
        public List<viewDisease> getAlldisease()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.viewDisease.ToList();
            }
        }

        /// <summary>
        /// Looks the user up with Find, so username must be the primary key of docGenInfo; Find
        /// checks entities already tracked by the context and then queries the database. A missing
        /// user and a wrong password both give false, so the caller cannot tell them apart. The
        /// stored password, which saveDocGenInfo and updateProfileData write through hashPassword,
        /// is checked with checkPassword. Database errors are not caught here and reach the caller.
        /// </summary>
        public bool validateUser(string username, string password)
        {
            using (MyDBContext db = new MyDBContext())
            {
               DocGenInfo doc= db.docGenInfo.Find(username);
               // The null test must come first: && short-circuits, so checkPassword is never
               // reached for a missing user.
               if (doc != null && checkPassword(password, doc.password))
               {
                   return true;
               }
                
                return false;
            }
        }



        /// <summary>
        /// Builds the display name as first name, a space, then last name. String concatenation
        /// treats a null part as empty, so firstName "A" with a null lastName gives "A ". There is
        /// no try block: an unknown username leaves doc null, and reading its properties throws to
        /// the caller.
        /// </summary>
        public string getUserFullName(string username)
        {
            using (MyDBContext db = new MyDBContext())
            {
                DocGenInfo doc = db.docGenInfo.Find(username);
                return doc.firstName + " " + doc.lastName;
            }
        }




        /// <summary>
        /// Returns the stored category string as is. As in getUserFullName, an unknown username
        /// leaves doc null and the property read throws, since nothing here catches it.
        /// </summary>
        public string getUsercategory(string username)
        {
            using (MyDBContext db = new MyDBContext())
            {
                DocGenInfo doc = db.docGenInfo.Find(username);
                return doc.category;
            }
        }




        /// <summary>
        /// Inserts the caller's entity unchanged and returns the number of entries SaveChanges
        /// wrote. Any exception, whether validation, key conflict or connection, is swallowed,
        /// reported only as the fixed console text, and returned as -1.
        /// </summary>
        public int savePatGeneralHistory(PatGeneralHistory pHistory)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {

                    db.patGeneralHistory.Add(pHistory);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Plain insert of a visit row. UpdatePatientVisitInfo is the variant that first looks for
        /// a row with the same patient and date and updates problemList there.
        /// </summary>
        public int savePatVisitHistory(PatVisitHistory pVisit)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {

                    db.patVisitHistory.Add(pVisit);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }

        

        /// <summary>
        /// All lab rows are added to one context and written by a single SaveChanges, which Entity
        /// Framework runs in one transaction: if any row fails, none is stored and -1 is returned.
        /// An empty list writes nothing and returns 0; a null list throws inside the try and also
        /// gives -1.
        /// </summary>
        public int savePatLabHistory(List<PatLabInfo> pLab)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    foreach (PatLabInfo lab in pLab)
                    {
                        db.patLabInfo.Add(lab);
                    }
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Same batch pattern as savePatLabHistory: one SaveChanges for the whole list, so three
        /// medicines with nothing else attached return 3, and one bad row rolls back the other two.
        /// </summary>
        public int savePatMedicineInfo(List<PatMedicineInfo> pMed)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    foreach (PatMedicineInfo med in pMed)
                    {
                        db.patMedicineInfo.Add(med);
                    }
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Batch insert of disease rows in one transaction; UpdatePatdiseaseInfo is the path that
        /// later replaces this set for a visit.
        /// </summary>
        public int savePatdiseaseInfo(List<PatDiseaseInfo> pdis)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    foreach (PatDiseaseInfo dis in pdis)
                    {
                        db.patDiseaseInfo.Add(dis);
                    }
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Inserts a joint record the caller has already built; SavePatJointInfo builds the same
        /// entity from an AddPatientInfo request instead.
        /// </summary>
        public int saveJointInfo(patJointInfo pJoint)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    db.patJointInfo.Add(pJoint);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Copies only the demographic fields of AddPatientInfo into a new PatGenInfo. The
        /// request's other fields are stored by SavePatUnqHis, SavePatGenHis and SavePatJointInfo,
        /// each writing its own table in its own context and transaction, so a failure in one of
        /// them does not undo the others.
        /// </summary>
        public int SavePatGenInfo(AddPatientInfo ppgi)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    PatGenInfo patGen = new PatGenInfo();
                    patGen.patientId = ppgi.patientId;
                    patGen.firstName = ppgi.firstName;
                    patGen.lastName = ppgi.lastName;
                    patGen.gender = ppgi.gender;
                    patGen.phoneNumber = ppgi.phoneNumber;
                    patGen.city = ppgi.city;
                    db.patGenInfo.Add(patGen);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Stores cc, ph and fh for one patient and visit date; UpdatePatUnqHis later finds the row
        /// again by that same patient and date pair and rewrites those three fields.
        /// </summary>
        public int SavePatUnqHis(AddPatientInfo ppuh)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    PatUniqueHistory unqhis = new PatUniqueHistory();
                    unqhis.visitDate = ppuh.visitDate;
                    unqhis.patientId = ppuh.patientId;
                    unqhis.cc = ppuh.cc;
                    unqhis.ph = ppuh.ph;
                    unqhis.fh = ppuh.fh;
                    db.patUniqueHistory.Add(unqhis);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Builds a general-history row with vitals, examination text, plan and age.
        /// checkVisitDateForUpdate and getlastFu read visitDate from this table to find a patient's
        /// first and latest visits, so rows written here decide what those methods return.
        /// </summary>
        public int SavePatGenHis(AddPatientInfo ppgh)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    PatGeneralHistory generalInfo = new PatGeneralHistory();
                    generalInfo.patientId = ppgh.patientId;
                    generalInfo.visitDate = ppgh.visitDate;
                    generalInfo.systolicBp = ppgh.systolicBp;
                    generalInfo.diastolicBp = ppgh.diastolicBp;
                    generalInfo.weight = ppgh.weight;
                    generalInfo.treatmentPlan = ppgh.treatmentPlan;
                    generalInfo.systemic = ppgh.systemic;
                    generalInfo.general = ppgh.general;
                    generalInfo.age = ppgh.age;
                    db.patGeneralHistory.Add(generalInfo);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Unlike the other builders, this one also copies id from the request, so the key value
        /// comes from the caller. ega is not set here; UpdateJoints writes it later on the same
        /// row.
        /// </summary>
        public int SavePatJointInfo(AddPatientInfo ppji)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    patJointInfo jointInfo = new patJointInfo();
                    jointInfo.patientId = ppji.patientId;
                    jointInfo.visitDate = ppji.visitDate;
                    jointInfo.tjc = ppji.tjc;
                    jointInfo.sjc = ppji.sjc;
                    jointInfo.uac = ppji.uac;
                    jointInfo.das28 = ppji.das28;
                    jointInfo.id = ppji.id;
                    db.patJointInfo.Add(jointInfo);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Batch insert of review-of-systems rows in one SaveChanges; 0 for an empty list, -1 if
        /// any row fails.
        /// </summary>
        public int savePatRosInfo(List<PatRosInfo> pdis)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    foreach (PatRosInfo ros in pdis)
                    {
                        db.patRosInfo.Add(ros);
                    }
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Batch insert of past-history rows, written together or not at all.
        /// </summary>
        public int savePatPMHInfo(List<PatPMH_Info> pdis)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    foreach (PatPMH_Info pmh in pdis)
                    {
                        db.patPMH_Info.Add(pmh);
                    }
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Upsert keyed by patient id and visit date: with no matching row the passed entity itself
        /// is added; otherwise only stiff, spinalPain and pheripheralArthritis are copied onto the
        /// stored row, and every other field of t is ignored. It returns 1 on success rather than
        /// the SaveChanges count, and -1 on any exception.
        /// </summary>
        public int saveAsdasTest(TestAsdas t)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    // FirstOrDefault yields null instead of throwing when nothing matches, and
                    // that null is what selects the insert branch; if several rows share the pair,
                    // the first one the database returns is updated.
                    TestAsdas test = db.testAsdas.Where(p => p.patientId.Equals(t.patientId) && p.visitDate.Equals(t.visitDate)).FirstOrDefault();
                    if (test == null)
                    {
                        db.testAsdas.Add(t);
                    }
                    else
                    {
                        test.stiff = t.stiff;
                        test.spinalPain = t.spinalPain;
                        test.pheripheralArthritis = t.pheripheralArthritis;
                        // Setting the state to Modified marks every property as changed, so the
                        // UPDATE writes all columns of the row, not only the three assigned above.
                        db.Entry(test).State = EntityState.Modified;
                    }
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Same upsert as saveAsdasTest, but an existing row receives only crp; on first save the
        /// whole entity t is inserted.
        /// </summary>
        public int saveSdaiTest(TestSdai t)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    TestSdai test = db.testSdai.Where(p => p.patientId.Equals(t.patientId) && p.visitDate.Equals(t.visitDate)).FirstOrDefault();
                    if (test == null)
                    {
                        db.testSdai.Add(t);
                    }
                    else
                    {                        
                        test.crp = t.crp;
                        db.Entry(test).State = EntityState.Modified;
                    }
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Same upsert again; an existing row receives only pja and pp.
        /// </summary>
        public int saveDapsaTest(TestDapsa t)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    TestDapsa test = db.testDapsa.Where(p => p.patientId.Equals(t.patientId) && p.visitDate.Equals(t.visitDate)).FirstOrDefault();
                    if (test == null)
                    {
                        db.testDapsa.Add(t);
                    }
                    else
                    {
                        test.pja = t.pja;
                        test.pp = t.pp;
                        db.Entry(test).State = EntityState.Modified;
                    }
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Returns the joint record of one visit, the row whose ega UpdateJoints changes. First
        /// throws when no row matches; the catch turns that, and any database error, into null, so
        /// null means either no such visit or a failure.
        /// </summary>
        public patJointInfo getPGA(string pId, DateTime date)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.patJointInfo.Where(p => p.patientId.Equals(pId) && p.visitDate.Equals(date)).First();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Changes only ega on the existing joint row of the visit. With no such row, First throws
        /// and the method returns -1 instead of inserting one. The tender, swollen and other joint
        /// scores are changed by UpdateJointInfo instead.
        /// </summary>
        public int UpdateJoints(patJointInfo info)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    patJointInfo model = db.patJointInfo.Where(p => p.patientId.Equals(info.patientId) && p.visitDate.Equals(info.visitDate)).First();
                    model.ega = info.ega;
                    db.Entry(model).State = EntityState.Modified;
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




        /// <summary>
        /// Runs the same query as getSdaiTestDetails; both return the testSdai row for the visit,
        /// or null when there is none or the query fails.
        /// </summary>
        public TestSdai getSdaiTest(string pId, DateTime date)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.testSdai.Where(p => p.patientId.Equals(pId) && p.visitDate.Equals(date)).First();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Reads the row saveAsdasTest writes for the visit; null when none exists or on any error.
        /// </summary>
        public TestAsdas getAsdasTestDetails(string id, DateTime date)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.testAsdas.Where(test => test.patientId.Equals(id) && test.visitDate.Equals(date)).First();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Reads the testBasdai row that saveBasdai inserts or updates; null when the visit has
        /// none.
        /// </summary>
        public testBasdai getBasdaiTestDetails(string id, DateTime date)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.testBasdai.Where(test => test.patientId.Equals(id) && test.visitDate.Equals(date)).First();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Reads the row saveDapsaTest writes; First throws on no match and the catch maps it to
        /// null.
        /// </summary>
        public TestDapsa getDapsaTestDetails(string id, DateTime date)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.testDapsa.Where(test => test.patientId.Equals(id) && test.visitDate.Equals(date)).First();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Returns the testSdai row for the patient and date, or null when none exists or the query
        /// fails.
        /// </summary>
        public TestSdai getSdaiTestDetails(string id, DateTime date)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.testSdai.Where(test => test.patientId.Equals(id) && test.visitDate.Equals(date)).First();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Pairs with saveSleTest, which only adds rows; if more than one row exists for the pair,
        /// First returns whichever the database yields first.
        /// </summary>
        public TestSle getSleTestDetails(string id, DateTime date)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.testSle.Where(test => test.patientId.Equals(id) && test.visitDate.Equals(date)).First();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Inserts without first looking for a row with the same patient and date, unlike
        /// saveSdaiTest and the other test savers, and returns the SaveChanges count.
        /// </summary>
        public int saveSleTest(TestSle sle)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    db.testSle.Add(sle);                   
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Answers "yes" when the given date is the patient's earliest general-history visit and
        /// "no" for any later or unknown date. For a patient whose visits fall on two different
        /// days, passing the earlier day gives "yes" and the later day gives "no". Null is returned
        /// when the patient has no visits or the query fails.
        /// </summary>
        public string checkVisitDateForUpdate(string id, String date)
        {
            // ParseExact sits outside the try, so a date not in yyyy-MM-dd form, or a null date,
            // throws to the caller instead of producing null.
            DateTime checkDate = DateTime.ParseExact(date, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    // The earliest visit date is formatted back to yyyy-MM-dd and compared as
                    // text, so the time of day on the stored value is dropped and a visit stored
                    // mid-morning still matches its day. With no rows for the patient, First
                    // throws and the catch returns null.
                    if (db.patGeneralHistory.Where(p => p.patientId.Equals(id)).OrderBy(p => p.visitDate).Select(p => p.visitDate).First().ToString("yyyy-MM-dd").Equals(date))
                    {
                        return "yes";
                    }
                    return "no";
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Rewrites weight, plan, blood pressures, systemic and general text and age on the row for
        /// the patient and visit date; patientId and visitDate themselves are only used to find it.
        /// With no such row, First throws and -1 is returned.
        /// </summary>
        public int UpdatePatGeneralHistory(PatGeneralHistory info)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    PatGeneralHistory model = db.patGeneralHistory.Where(p => p.patientId.Equals(info.patientId) && p.visitDate.Equals(info.visitDate)).First();
                    model.weight = info.weight;
                    model.treatmentPlan = info.treatmentPlan;
                    model.systolicBp = info.systolicBp;
                    model.systemic = info.systemic;
                    model.general = info.general;
                    model.diastolicBp = info.diastolicBp;
                    model.age = info.age;
                    db.Entry(model).State = EntityState.Modified;
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




        /// <summary>
        /// Upsert for visit rows: an existing row for the patient and date gets only problemList,
        /// otherwise the whole entity is inserted. Returns 1 on success, -1 on any exception.
        /// </summary>
        public int UpdatePatientVisitInfo(PatVisitHistory info)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    PatVisitHistory model = db.patVisitHistory.Where(p => p.patientId.Equals(info.patientId) && p.visitDate.Equals(info.visitDate)).FirstOrDefault();
                    if (model != null)
                    {
                        model.problemList = info.problemList;
                        db.Entry(model).State = EntityState.Modified;
                    }
                    else
                    {
                        db.patVisitHistory.Add(info);
                    }
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




        /// <summary>
        /// Replaces the labs of one visit with the incoming list in two steps:
        /// RemoveLabAtUpdateTime deletes stored labs whose names are absent from the list, then
        /// each entry updates the stored row with the same patient, date and labName, or is
        /// inserted when there is none. Returns 1 when the loop finishes and -1 when it throws.
        /// </summary>
        public int UpdateLabInfo(List<PatLabInfo> info)
        {
            // Runs before the try, so an exception from the removal step, including the one an
            // empty list causes, reaches the caller instead of becoming -1.
            RemoveLabAtUpdateTime(info);
            using (MyDBContext db = new MyDBContext())
            {
                try
                {
                    foreach (PatLabInfo lab in info)
                    {
                        // A match needs patient, date and lab name all equal; only labData and
                        // labResult are then rewritten on the stored row.
                        PatLabInfo model = db.patLabInfo.Where(p => p.patientId.Equals(lab.patientId) && p.visitDate.Equals(lab.visitDate) && p.labName.Equals(lab.labName)).FirstOrDefault();
                        if (model != null)
                        {
                            model.labData = lab.labData;
                            model.labResult = lab.labResult;
                            db.Entry(model).State = EntityState.Modified;
                        }
                        else if (lab.labName != null)
                        {
                            db.patLabInfo.Add(lab);
                        }
                        // SaveChanges runs once per item, so items before a failing one stay
                        // written while the method still returns -1.
                        db.SaveChanges();
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    return -1;
                }
            }
        }




        /// <summary>
        /// Deletes each stored lab of the visit whose name does not appear in the incoming list.
        /// The visit is taken from the first entry, so every entry is expected to share its patient
        /// and date. For example, with labs A, B and C stored and entries A and C incoming, only
        /// B's row is deleted; UpdateLabInfo then handles A and C.
        /// </summary>
        public void RemoveLabAtUpdateTime(List<PatLabInfo> info)
        {

            // FirstOrDefault on an empty list returns null, and reading patientId from it throws,
            // so an empty list cannot be used to clear a visit's labs.
            String id = info.FirstOrDefault().patientId;
            DateTime date = info.FirstOrDefault().visitDate;
            List<PatLab> lab_list = getDetailsLabData(id, date);
            // flag records whether the current stored lab was found by name in the incoming list.
            bool flag = false;
            foreach (PatLab item in lab_list)
            {
                PatLab innerP = item;
                foreach (PatLabInfo p in info)
                {
                    if (p.labName != null && p.labName.Equals(innerP.labName))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    try
                    {
                        using (MyDBContext db = new MyDBContext())
                        {
                            // Each deletion opens its own context and saves at once, so deletions
                            // already made stay if a later one fails. First throws if the row has
                            // vanished since getDetailsLabData listed it; the message is printed
                            // and the exception rethrown.
                            PatLabInfo model = db.patLabInfo.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date) && p.labName.Equals(innerP.labName)).First();
                            db.patLabInfo.Remove(model);
                            db.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        throw;
                    }
                }
                // Reset at the end of each outer pass, so a match for one stored lab does not
                // carry over and protect the next one.
                flag = false;
            }
        }




        /// <summary>
        /// Same remove-then-upsert pattern as UpdateLabInfo, matching medicines by name; an
        /// existing row gets only medDose and medType, and an entry with a null medName is neither
        /// inserted nor counted as present.
        /// </summary>
        public int UpdateMedicineInfo(List<PatMedicineInfo> info)
        {
            // Called outside the try, so an empty list or a failed deletion throws to the caller
            // rather than returning -1.
            RemoveMedAtUpdateTime(info);
            using (MyDBContext db = new MyDBContext())
            {
                try
                {
                    foreach (PatMedicineInfo med in info)
                    {
                        PatMedicineInfo model = db.patMedicineInfo.Where(p => p.patientId.Equals(med.patientId) && p.visitDate.Equals(med.visitDate) && p.medName.Equals(med.medName)).FirstOrDefault();
                        if (model != null)
                        {
                            model.medDose = med.medDose;
                            model.medType = med.medType;
                            db.Entry(model).State = EntityState.Modified;
                        }
                        else if (med.medName != null)
                        {
                            db.patMedicineInfo.Add(med);
                        }
                        // One SaveChanges per item: a failure midway leaves earlier medicines
                        // saved and the method returns -1.
                        db.SaveChanges();
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    return -1;
                }
            }
        }




        /// <summary>
        /// Deletes stored medicines of the visit that are missing by name from the incoming list,
        /// one context and SaveChanges per deletion. With medicines M1 and M2 stored and only M2
        /// incoming, M1's row is found by patient, date and name and removed.
        /// </summary>
        public void RemoveMedAtUpdateTime(List<PatMedicineInfo> info)
        {

            // The first entry fixes the patient and date for the whole list; an empty list throws
            // here.
            String id = info.FirstOrDefault().patientId;
            DateTime date = info.FirstOrDefault().visitDate;
            List<patMed> med_list = getDetailsMedsData(id, date);
            bool flag = false;
            foreach (patMed item in med_list)
            {
                patMed innerP = item;
                foreach (PatMedicineInfo p in info)
                {
                    if (p.medName != null && p.medName.Equals(innerP.medName))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    try
                    {
                        using (MyDBContext db = new MyDBContext())
                        {
                            // First throws when the stored row can no longer be found; the
                            // exception is printed and rethrown to UpdateMedicineInfo's caller.
                            PatMedicineInfo model = db.patMedicineInfo.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date) && p.medName.Equals(innerP.medName)).First();
                            db.patMedicineInfo.Remove(model);
                            db.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine(ex.Message);
                        throw;
                    }
                }
                // Cleared for each stored medicine so every one is matched afresh against the
                // incoming list.
                flag = false;
            }
        }




        /// <summary>
        /// Only adds: after the removal step, each incoming disease whose patient, date and Id
        /// match no stored row is inserted, and matching rows are left as they are. Each item uses
        /// its own context and SaveChanges, so earlier inserts stay if a later one fails and -1 is
        /// returned.
        /// </summary>
        public int UpdatePatdiseaseInfo(List<PatDiseaseInfo> info)
        {
            // Removal runs first and outside the try, so its exceptions reach the caller directly.
            RemoveDiseaseAtUpdateTime(info);
            try
            {

                foreach (PatDiseaseInfo dis in info)
                {

                    using (MyDBContext db = new MyDBContext())
                    {
                        PatDiseaseInfo model = db.patDiseaseInfo.Where(p => p.patientId.Equals(dis.patientId) && p.visitDate.Equals(dis.visitDate) && p.Id.Equals(dis.Id)).FirstOrDefault();
                        // An entry with a null disease is skipped here, just as the removal step
                        // ignores null names.
                        if (model == null && dis.disease != null)
                        {
                            db.patDiseaseInfo.Add(dis);
                            db.SaveChanges();
                        }
                      
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




        /// <summary>
        /// Stored entries come from getDetailsDiseaseData as patRosPmhDisease items, whose pmh
        /// field carries the name compared against p.disease and whose id is the key handed to
        /// Find. With diseases X and Y stored and only X incoming, Y's row is found by id and
        /// removed.
        /// </summary>
        public void RemoveDiseaseAtUpdateTime(List<PatDiseaseInfo> info)
        {

            // Patient and date come from the first entry; an empty list throws before any
            // deletion.
            String id = info.FirstOrDefault().patientId;
            DateTime date = info.FirstOrDefault().visitDate;
            List<patRosPmhDisease> dis_list = getDetailsDiseaseData(id, date);
            bool flag = false;
            foreach (patRosPmhDisease item in dis_list)
            {
                foreach (PatDiseaseInfo p in info)
                {
                    if (p.disease != null && p.disease.Equals(item.pmh))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    try
                    {
                        using (MyDBContext db = new MyDBContext())
                        {
                            // If the row is already gone, Find returns null and Remove throws; the
                            // message is printed and the exception rethrown.
                            PatDiseaseInfo model = db.patDiseaseInfo.Find(item.id);
                            db.patDiseaseInfo.Remove(model);
                            db.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine(ex.Message);
                        throw;
                    }
                }
                // Reset per stored item so each is judged only against its own matches.
                flag = false;
            }
           
        }




        /// <summary>
        /// Rewrites das28, uac, sjc and tjc on the visit's joint row while leaving ega, which
        /// UpdateJoints owns, untouched. With no row for the pair, First throws and -1 is returned.
        /// </summary>
        public int UpdateJointInfo(patJointInfo info)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    patJointInfo model = db.patJointInfo.Where(p => p.patientId.Equals(info.patientId) && p.visitDate.Equals(info.visitDate)).First();
                    model.das28 = info.das28;
                    model.uac = info.uac;
                    model.sjc = info.sjc;
                    model.tjc = info.tjc;
                    db.Entry(model).State = EntityState.Modified;
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




        /// <summary>
        /// Same remove-then-add pattern for review-of-systems rows: incoming entries are matched by
        /// patient, date and id, and only those with a non-null ros and no stored match are
        /// inserted. A single context serves the whole loop.
        /// </summary>
        public int UpdateRosInfo(List<PatRosInfo> info)
        {
            // Removal happens before the try, so its exceptions propagate rather than becoming -1.
            RemoveRosAtUpdateTime(info);
            using (MyDBContext db = new MyDBContext())
            {
                try
                {
                    foreach (PatRosInfo med in info)
                    {
                        PatRosInfo model = db.patRosInfo.Where(p => p.patientId.Equals(med.patientId) && p.visitDate.Equals(med.visitDate) && p.id.Equals(med.id)).FirstOrDefault();                        
                        if (med.ros!= null && model == null)
                        {
                            db.patRosInfo.Add(med);
                        }
                     
                        // SaveChanges also runs on passes where nothing was added; it then writes
                        // nothing.
                        db.SaveChanges();
                    }
                    return 1;
                }
                catch (Exception ex)
                {
                    return -1;
                }
            }
        }




        /// <summary>
        /// Deletes stored review-of-systems rows whose name is absent from the incoming list.
        /// getDetailsRosData returns them as patRosPmhDisease items, where pmh holds the name
        /// compared with p.ros and id is the key given to Find.
        /// </summary>
        public void RemoveRosAtUpdateTime(List<PatRosInfo> info)
        {
            // An empty list makes FirstOrDefault return null and this line throw.
            String id = info.FirstOrDefault().patientId;
            DateTime date = info.FirstOrDefault().visitDate;
            List<patRosPmhDisease> ros_list = getDetailsRosData(id, date);
            bool flag = false;
            foreach (patRosPmhDisease item in ros_list)
            {
                foreach (PatRosInfo p in info)
                {
                    if (p.ros != null && p.ros.Equals(item.pmh))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    try
                    {
                        using (MyDBContext db = new MyDBContext())
                        {
                            // Find returns null for a row that has already been removed, and
                            // Remove then throws; the exception is printed and rethrown.
                            PatRosInfo model = db.patRosInfo.Find(item.id);
                            db.patRosInfo.Remove(model);
                            db.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine(ex.Message);
                        throw;
                    }
                }
                flag = false;
            }
        }




        /// <summary>
        /// Remove-then-add for past-history rows. An incoming entry counts as already stored only
        /// when patient, date, pmh name and id all match; otherwise, if its pmh is not null, it is
        /// inserted with its own SaveChanges.
        /// </summary>
        public int UpdatePMHInfo(List<PatPMH_Info> info)
        {
            // Removal runs outside the try, so an empty list or a failed deletion throws to the
            // caller.
            RemovePmhAtUpdateTime(info);
            try
            {

                using (MyDBContext db = new MyDBContext())
                {
                    foreach (PatPMH_Info pmh in info)
                    {
                        PatPMH_Info model = db.patPMH_Info.Where(p => p.patientId.Equals(pmh.patientId) && p.visitDate.Equals(pmh.visitDate) && p.pmh.Equals(pmh.pmh) && p.id.Equals(pmh.id)).FirstOrDefault();
                        if (model == null && pmh.pmh != null)
                        {
                            db.patPMH_Info.Add(pmh);
                            db.SaveChanges();
                        }
                      
                    }
                }
                return 1;
            }
            catch (Exception ex)
            {
                return -1;

            }
        }




        /// <summary>
        /// Deletes stored past-history rows of the visit whose pmh name is missing from the
        /// incoming list, each by id in its own context. With A and B stored and A incoming, B is
        /// removed.
        /// </summary>
        public void RemovePmhAtUpdateTime(List<PatPMH_Info> info)
        {

            // Patient and date are taken from the first entry; all entries are expected to share
            // them.
            String id = info.FirstOrDefault().patientId;
            DateTime date = info.FirstOrDefault().visitDate;
            List<patRosPmhDisease> pmh = getDetailsPMHData(id, date);
            bool flag = false;
            foreach (patRosPmhDisease item in pmh)
            {
                foreach (PatPMH_Info p in info)
                {
                    if (p.pmh != null &&  p.pmh.Equals(item.pmh))
                    {
                        flag = true;
                        break;
                    }
                }
                if (flag == false)
                {
                    try
                    {
                        using (MyDBContext db = new MyDBContext())
                        {
                            // A missing row makes Find return null and Remove throw; the error is
                            // printed and rethrown.
                            PatPMH_Info model = db.patPMH_Info.Find(item.id);
                            db.patPMH_Info.Remove(model);
                            db.SaveChanges();
                        }
                    }
                    catch (Exception ex)
                    {

                        Console.WriteLine(ex.Message);
                        throw;
                    }
                }
                flag = false;
            }
        }




        /// <summary>
        /// Finds the patient by id alone and rewrites names, gender, phone number and city; the id
        /// itself never changes. An unknown id makes First throw and the method return -1.
        /// </summary>
        public int UpdatePatGenInfo(AddPatientInfo ppgi)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    PatGenInfo patGen = db.patGenInfo.Where(p => p.patientId.Equals(ppgi.patientId)).First();
                    patGen.firstName = ppgi.firstName;
                    patGen.lastName = ppgi.lastName;
                    patGen.gender = ppgi.gender;
                    patGen.phoneNumber = ppgi.phoneNumber;
                    patGen.city = ppgi.city;
                    db.Entry(patGen).State = EntityState.Modified;
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




        /// <summary>
        /// Rewrites cc, ph and fh on the row for the patient and visit date; no row is inserted
        /// when none exists, and the method returns -1.
        /// </summary>
        public int UpdatePatUnqHis(AddPatientInfo ppuh)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    PatUniqueHistory unqhis = db.patUniqueHistory.Where(p => p.patientId.Equals(ppuh.patientId) && p.visitDate.Equals(ppuh.visitDate)).First();
                    unqhis.cc = ppuh.cc;
                    unqhis.ph = ppuh.ph;
                    unqhis.fh = ppuh.fh;
                    db.Entry(unqhis).State = EntityState.Modified;
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




      
        /// <summary>
        /// Deletes every row of the named table with a raw DELETE statement and returns 1, whatever
        /// the number of rows removed. Because the name is concatenated into the SQL, it is
        /// screened first: any character other than a letter, digit, underscore, dot or square
        /// bracket returns -1 before a context is opened. "dbo.[PatLabInfo]" passes, while "Pat
        /// Lab" fails on the space.
        /// </summary>
        public int removeAllRecord(string tableName)
        {
            try
            {
                // A null name makes All throw and the catch returns -1. An empty name passes,
                // because All is true for an empty sequence; the resulting "Delete From ;" then
                // fails in the database and also gives -1. char.IsLetterOrDigit accepts letters of
                // any script, not only ASCII.
                if (!tableName.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.' || c == '[' || c == ']'))
                {
                    return -1;
                }
                using (MyDBContext db = new MyDBContext())
                {
                    string query = "Delete From " + tableName+";";                   
                    db.Database.ExecuteSqlCommand(query);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }




        /// <summary>
        /// Returns the latest general-history visit date of the patient as yyyy-MM-dd, or null when
        /// the patient has none or the query fails.
        /// </summary>
        public string getlastFu(string id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DateTime test = db.patGeneralHistory.Where(p => p.patientId.Equals(id)).OrderByDescending(p => p.visitDate).Select(p => p.visitDate).FirstOrDefault();
                   // FirstOrDefault on a projection of a non-nullable DateTime gives
                   // DateTime.MinValue when no rows match, and that value is mapped to null here.
                   return test == DateTime.MinValue ? null : test.ToString("yyyy-MM-dd");

                   
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }




        /// <summary>
        /// Upsert keyed by visit date and patient id: a new visit inserts the whole entity, while
        /// an existing row gets fatigue, spinal pain, peripheral arthritis, morning stiffness
        /// intensity and duration, and enthesitis. Returns 1 or -1.
        /// </summary>
        public int saveBasdai(testBasdai bas)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    testBasdai model = db.testBasdai.Where(b => b.visitDate.Equals(bas.visitDate) && b.patientId.Equals(bas.patientId)).FirstOrDefault();
                    if (model == null)
                    {
                        db.testBasdai.Add(bas);
                    }
                    else
                    {
                        model.fatigue = bas.fatigue;
                        model.spinalpain = bas.spinalpain;
                        model.peripheralarthritis = bas.peripheralarthritis;
                        model.intensityOfMorningStiffness = bas.intensityOfMorningStiffness;
                        model.durationOfMorningStiffness = bas.durationOfMorningStiffness;
                        model.enthesitis = bas.enthesitis;
                        db.Entry(model).State = EntityState.Modified;
                    }
                    db.SaveChanges();
                    return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
        }



        /// <summary>
        /// Replaces the password on the caller's own object with the hashPassword result before
        /// inserting, so after the call that instance holds the hash rather than the plain text,
        /// even if the insert then fails. The full exception is printed along with the fixed
        /// message.
        /// </summary>
        public int saveDocGenInfo(DocGenInfo docInfo)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    docInfo.password = hashPassword(docInfo.password);
                    db.docGenInfo.Add(docInfo);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                Console.Write(ex);
                return -1;
            }
        }



        /// <summary>
        /// Adds every designation row in one SaveChanges, so either all are stored or none are and
        /// -1 is returned.
        /// </summary>
        public int saveDocDesiInfo(List<DocDesiInfo> desiInfo)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    foreach (DocDesiInfo info in desiInfo)
                    {
                        
                    db.docDesiInfo.Add(info);
                    }
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                Console.Write(ex);
                return -1;
            }
        }



        /// <summary>
        /// Same batch insert for qualification rows; the full exception is written to the console
        /// on failure.
        /// </summary>
        public int saveDocQuaInfo(List<DocQuaInfo> quaInfo)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    foreach (DocQuaInfo info in quaInfo)
                    {

                        db.docQuaInfo.Add(info);
                    }
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                Console.Write(ex);
                return -1;
            }
        }



        /// <summary>
        /// Reactivates a hidden entry with the same name by setting its Flag back to "YES", or
        /// inserts a new active entry when no hidden one exists. An entry already active under that
        /// name is not matched by the query, so calling this again adds a second active row with
        /// the same name.
        /// </summary>
        public int addNewRos(String name)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewRos model = db.viewRos.Where(p => p.rosName.Equals(name) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewRos rosModel = new ViewRos();
                        rosModel.rosName = name;
                        rosModel.Flag = "YES";
                        db.viewRos.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Same reactivate-or-insert logic for past-history names; returns the SaveChanges count,
        /// or -1 on failure.
        /// </summary>
        public int addNewPMH(String name)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewPMH model = db.viewPMH.Where(p => p.pmhName.Equals(name) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewPMH rosModel = new ViewPMH();
                        rosModel.pmhName = name;
                        rosModel.Flag = "YES";
                        db.viewPMH.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Reactivate-or-insert for history medicines, matched on medName among rows flagged "NO".
        /// </summary>
        public int addNewHisMeds(String name)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewHistoryMed model = db.viewHistoryMed.Where(p => p.medName.Equals(name) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewHistoryMed rosModel = new ViewHistoryMed();
                        rosModel.medName = name;
                        rosModel.Flag = "YES";
                        db.viewHistoryMed.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Reactivate-or-insert for visit medicines.
        /// </summary>
        public int addNewVisitMeds(String name)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewVisitMed model = db.viewVisitMed.Where(p => p.medName.Equals(name) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewVisitMed rosModel = new ViewVisitMed();
                        rosModel.medName = name;
                        rosModel.Flag = "YES";
                        db.viewVisitMed.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Reactivate-or-insert for common medicines.
        /// </summary>
        public int addNewCMeds(String name)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewCommonMed model = db.viewCommonMed.Where(p => p.medName.Equals(name) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewCommonMed rosModel = new ViewCommonMed();
                        rosModel.medName = name;
                        rosModel.Flag = "YES";
                        db.viewCommonMed.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Reactivation needs both name and type to match: a hidden lab with the same name but
        /// another type is left hidden, and a new active row with the requested type is inserted.
        /// </summary>
        public int addNewVLab(String name, string type)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewVisitLab model = db.viewVisitLab.Where(p => p.labName.Equals(name) && p.labType.Equals(type) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewVisitLab rosModel = new ViewVisitLab();
                        rosModel.labName = name;
                        rosModel.labType = type;
                        rosModel.Flag = "YES";
                        db.viewVisitLab.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Reactivate-or-insert for history labs, matched on name and type together.
        /// </summary>
        public int addNewHisLab(String name, string type)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewHistoryLab model = db.viewHistoryLab.Where(p => p.labName.Equals(name) && p.labType.Equals(type) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewHistoryLab rosModel = new ViewHistoryLab();
                        rosModel.labName = name;
                        rosModel.labType = type;
                        rosModel.Flag = "YES";
                        db.viewHistoryLab.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Reactivate-or-insert for common labs, matched on name and type together.
        /// </summary>
        public int addNewCLab(String name, string type)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewCommonLab model = db.viewCommonLab.Where(p => p.labName.Equals(name) && p.labType.Equals(type) && p.Flag.Equals("NO")).FirstOrDefault();
                    if (model != null)
                    {
                        model.Flag = "YES";
                        db.Entry(model).State = EntityState.Modified;
                        return db.SaveChanges();
                    }
                    else
                    {
                        ViewCommonLab rosModel = new ViewCommonLab();
                        rosModel.labName = name;
                        rosModel.labType = type;
                        rosModel.Flag = "YES";
                        db.viewCommonLab.Add(rosModel);
                        return db.SaveChanges();
                    }

                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }





        /// <summary>
        /// oName is the key passed to Find, and nName becomes the new rosName; the Flag is left as
        /// it was. An unknown key makes Find return null, the assignment throws, and -1 is
        /// returned.
        /// </summary>
        public int updateRos(int oName, String nName)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewRos rosObj = db.viewRos.Find(oName);
                    rosObj.rosName = nName;
                    db.Entry(rosObj).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Soft delete: the row stays in the table with Flag "NO", so getAllRos hides it and
        /// addNewRos can revive it by name. An unknown id gives -1.
        /// </summary>
        public int deleteRos(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewRos rosObj = db.viewRos.Find(id);
                    rosObj.Flag = "NO";
                    db.Entry(rosObj).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Soft delete of a past-history entry; addNewPMH can later reactivate it by name.
        /// </summary>
        public int deletePMH(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewPMH rosObj = db.viewPMH.Find(id);
                    rosObj.Flag = "NO";
                    db.Entry(rosObj).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Hides a history lab by flagging it "NO"; addNewHisLab reactivates it only when both name
        /// and type match.
        /// </summary>
        public int deleteHLab(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewHistoryLab vl = db.viewHistoryLab.Find(id);
                    vl.Flag = "NO";
                    db.Entry(vl).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Hides a visit lab; its name and type remain stored for reactivation.
        /// </summary>
        public int deleteVLab(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewVisitLab vl = db.viewVisitLab.Find(id);
                    vl.Flag = "NO";
                    db.Entry(vl).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Hides a common lab; an id that Find cannot resolve leads to a caught exception and -1.
        /// </summary>
        public int deleteCLab(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewCommonLab vl = db.viewCommonLab.Find(id);
                    vl.Flag = "NO";
                    db.Entry(vl).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Hides a history medicine without deleting its row.
        /// </summary>
        public int deleteHMed(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewHistoryMed vl = db.viewHistoryMed.Find(id);
                    vl.Flag = "NO";
                    db.Entry(vl).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Hides a common medicine without deleting its row.
        /// </summary>
        public int deleteCMeds(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewCommonMed vl = db.viewCommonMed.Find(id);
                    vl.Flag = "NO";
                    db.Entry(vl).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Hides a visit medicine without deleting its row.
        /// </summary>
        public int deleteVMed(int id)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewVisitMed vl = db.viewVisitMed.Find(id);
                    vl.Flag = "NO";
                    db.Entry(vl).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Renames a past-history entry in place by key; an unknown id yields -1.
        /// </summary>
        public int updatePMH(int id, String nName)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewPMH rosObj = db.viewPMH.Find(id);
                    rosObj.pmhName = nName;
                    db.Entry(rosObj).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Renames a visit medicine by key; the Flag is not touched, so a hidden entry stays hidden
        /// under its new name.
        /// </summary>
        public int updateVMed(int id, String nName)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewVisitMed med = db.viewVisitMed.Find(id);
                    med.medName = nName;
                    db.Entry(med).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Renames a common medicine by key; returns the SaveChanges count or -1.
        /// </summary>
        public int updateCMed(int id, String nName)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewCommonMed med = db.viewCommonMed.Find(id);
                    med.medName = nName;
                    db.Entry(med).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Renames a history medicine by key; returns the SaveChanges count or -1.
        /// </summary>
        public int updateHMed(int id, String nName)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewHistoryMed med = db.viewHistoryMed.Find(id);
                    med.medName = nName;
                    db.Entry(med).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// A null or empty nName or nType keeps the current value, so either one can be changed
        /// alone. With both empty the row is still marked Modified and saved, which writes its
        /// unchanged values and returns 1.
        /// </summary>
        public int updateVLab(int id, String nName, String nType)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewVisitLab lab = db.viewVisitLab.Find(id);
                    if (nName != null && nName != "")
                    {
                        lab.labName = nName;
                    }
                    if (nType != null && nType != "")
                    {
                        lab.labType = nType;
                    }
                    db.Entry(lab).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Same partial update for a common lab: only non-empty arguments replace name or type.
        /// </summary>
        public int updateCLab(int id, String nName, String nType)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewCommonLab lab = db.viewCommonLab.Find(id);
                    if (nName != null && nName != "")
                    {
                        lab.labName = nName;
                    }
                    if (nType != null && nType != "")
                    {
                        lab.labType = nType;
                    }
                    db.Entry(lab).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Same partial update for a history lab; an unknown id leads to a caught exception and -1.
        /// </summary>
        public int updateHLab(int id, String nName, String nType)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    ViewHistoryLab lab = db.viewHistoryLab.Find(id);
                    if (nName != null && nName != "")
                    {
                        lab.labName = nName;
                    }
                    if (nType != null && nType != "")
                    {
                        lab.labType = nType;
                    }
                    db.Entry(lab).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {

                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Counts patients per city in one grouped query. With three patients in city A and one in
        /// city B, it returns two ReportObj entries with counts 3 and 1; patients with a null city
        /// form a group of their own.
        /// </summary>
        public List<ReportObj> getChartInfo()
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.patGenInfo.GroupBy(p => new {
                    city = p.city
                }).Select(g => new ReportObj
                {
                    city = g.Key.city,
                    countOfPatients = g.Count()
                }).ToList();
                    
            }
        }




        /// <summary>
        /// Counts female patients per city. Only fCount is filled, and mCount keeps its default;
        /// getMaleBaseInfo supplies the male counts for the same cities in a separate list.
        /// </summary>
        public List<genderReportObj> getGenderBaseInfo()
        {
            using (MyDBContext db = new MyDBContext())
            {
                // The gender test is an exact comparison with "Female", done by the database, so
                // other spellings are counted only if the database's collation treats them as
                // equal.
                IQueryable<PatGenInfo> result = db.patGenInfo.Where(p => p.gender.Equals("Female"));
                return result.GroupBy(p => new
                {
                    city = p.city,
                    gender = p.gender
                }).Select(g => new genderReportObj
                {
                    city = g.Key.city,
                    gender = g.Key.gender,
                    fCount = g.Count()
                }).ToList();

            }
        }




        /// <summary>
        /// Male counterpart of getGenderBaseInfo: filters on "Male" and fills only mCount.
        /// </summary>
        public List<genderReportObj> getMaleBaseInfo()
        {
            using (MyDBContext db = new MyDBContext())
            {
                IQueryable<PatGenInfo> result = db.patGenInfo.Where(p => p.gender.Equals("Male"));
                return result.GroupBy(p => new
                {
                    city = p.city,
                    gender = p.gender
                }).Select(g => new genderReportObj
                {
                    city = g.Key.city,
                    gender = g.Key.gender,
                    mCount = g.Count()
                }).ToList();

            }
        }
        /// <summary>
        /// Returns "yes" when the username is free and "no" when Find already finds it, the reverse
        /// of what a bare existence check would answer; null means the lookup failed.
        /// </summary>
        public string checkUserName(DocInfoData obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocGenInfo model = db.docGenInfo.Find(obj.Uname);
                    if (model != null)
                    {
                        return "no";

                    }
                    return "yes";
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }



        /// <summary>
        /// Collects a user's names, category, designations and qualifications into one
        /// editProfileObj, copying only the id and text of each designation and qualification into
        /// new objects. obj.desig and obj.qua must already be non-null lists. There is no try, so
        /// an unknown user makes doc null and the property reads throw.
        /// </summary>
        public editProfileObj getProfileInfo(String user)
        {
            using (MyDBContext db = new MyDBContext())
            {
                DocGenInfo doc = db.docGenInfo.Find(user);
                List<DocDesiInfo> desi = db.docDesiInfo.Where(p => p.userName.Equals(user)).ToList();
                List<DocQuaInfo> qua = db.docQuaInfo.Where(p => p.userName.Equals(user)).ToList();
                editProfileObj obj = new editProfileObj();
                obj.firstName = doc.firstName;
                obj.lastName = doc.lastName;
                obj.cat = doc.category;
                foreach (DocDesiInfo item in desi)
                {
                    DocDesiInfo model = new DocDesiInfo();
                    model.id = item.id;
                    model.designation = item.designation;
                    obj.desig.Add(model);
                }
                foreach (DocQuaInfo item in qua)
                {
                    DocQuaInfo model = new DocQuaInfo();
                    model.Id = item.Id;
                    model.qualification = item.qualification;
                    obj.qua.Add(model);
                }
                return obj;
            }
        }




        /// <summary>
        /// Only fields that are not null overwrite the stored values, so a partial profile can be
        /// sent; an empty string is not null and does overwrite. A new password is hashed with
        /// hashPassword before it is stored. An unknown userName makes doc null and ends in -1.
        /// </summary>
        public int updateProfileData(editProfileObj obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocGenInfo doc = db.docGenInfo.Find(obj.userName);
                    if (obj.firstName != null)
                    {
                        doc.firstName = obj.firstName;
                    }
                    if (obj.lastName != null)
                    {
                        doc.lastName = obj.lastName;
                    }
                    if (obj.pass != null)
                    {
                        doc.password = hashPassword(obj.pass);
                    }
                    if (obj.cat != null)
                    {
                        doc.category = obj.cat;
                    }
                    db.Entry(doc).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Adds one designation for the given user and returns the SaveChanges count.
        /// </summary>
        public int addNewDesignation(desigObj obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocDesiInfo model = new DocDesiInfo();
                    model.userName = obj.userName;
                    model.designation = obj.desig;
                    db.docDesiInfo.Add(model);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Deletes the designation by key; Find returns null for an unknown id, Remove then throws,
        /// and -1 is returned.
        /// </summary>
        public int removeDesignation(desigObj obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocDesiInfo rem = db.docDesiInfo.Find(obj.id);
                    db.docDesiInfo.Remove(rem);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Adds one qualification for the given user.
        /// </summary>
        public int addNewQualification(quaObj obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocQuaInfo model = new DocQuaInfo();
                    model.userName = obj.userName;
                    model.qualification = obj.qua;
                    db.docQuaInfo.Add(model);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Deletes the qualification by key; an unknown id ends in -1.
        /// </summary>
        public int removeQualification(quaObj obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocQuaInfo rem = db.docQuaInfo.Find(obj.id);
                    db.docQuaInfo.Remove(rem);
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }



        /// <summary>
        /// Replaces the text of one designation found by key.
        /// </summary>
        public int updateDesignation(desigObj obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocDesiInfo model = db.docDesiInfo.Find(obj.id);
                    model.designation = obj.desig;
                    db.Entry(model).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Replaces the text of one qualification found by key.
        /// </summary>
        public int updateQualification(quaObj obj)
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    DocQuaInfo model = db.docQuaInfo.Find(obj.id);
                    model.qualification = obj.qua;
                    db.Entry(model).State = EntityState.Modified;
                    return db.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("add issue");
                return -1;
            }
        }




        /// <summary>
        /// Returns every DocGenInfo row with all its stored columns; an empty list means no users,
        /// while null means the query failed.
        /// </summary>
        public List<DocGenInfo> getAllDoc()
        {
            try
            {
                using (MyDBContext db = new MyDBContext())
                {
                    return db.docGenInfo.ToList();
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

    }
}
