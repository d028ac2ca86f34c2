/*
 * Reads one patient visit back from the database piece by piece, searches patients by visit, and
 * builds and checks salted password hashes. Each read method opens its own MyDBContext and filters
 * one table by patient id and visitDate. It materialises the result with ToList, First,
 * FirstOrDefault or Find before the context is disposed, so callers get plain objects and no open
 * connection. Visit dates are compared by full DateTime equality, so the value passed in must
 * equal the stored one, time part included. The public hashPassword makes a fresh salt and hands
 * it to the private overload, and checkPassword calls that same overload with the stored salt.
 */
using EVROTRA.JALLEBEX.PRM.Entities;
using EVROTRA.JALLEBEX.PRM.Entities.customEntities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;

namespace EVROTRA.JALLEBEX.PRM.DAL
{
    public partial class PRMDataService
    {
        #region Visit details

        /// <summary>
        /// Returns the visit's lab rows in ascending id order, without id, patient or date. No
        /// match gives an empty list, not null.
        /// </summary>
        public List<PatLab> getDetailsLabData(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                // ToList runs the query while the context is still open; returning the IQueryable
                // instead would fail once the using block disposes the context.
                return db.patLabInfo.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).OrderBy(p => p.id)
                    .Select(p => new PatLab { labName = p.labName, labData = p.labData, labResult = p.labResult }).ToList();
            }
        }

        public List<patMed> getDetailsMedsData(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.patMedicineInfo.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).OrderBy(p => p.id)
                    .Select(p => new patMed { medName = p.medName, medType = p.medType, medDose = p.medDose }).ToList();
            }
        }

        /// <summary>
        /// Disease, ROS and PMH reads all return patRosPmhDisease with the text in pmh, whichever
        /// table it came from. Callers can tell them apart only by which method they called.
        /// </summary>
        public List<patRosPmhDisease> getDetailsDiseaseData(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.patDiseaseInfo.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).OrderBy(p => p.Id)
                    .Select(p => new patRosPmhDisease { id = p.Id, pmh = p.disease }).ToList();
            }
        }

        public List<patRosPmhDisease> getDetailsRosData(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.patRosInfo.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).OrderBy(p => p.id)
                    .Select(p => new patRosPmhDisease { id = p.id, pmh = p.ros }).ToList();
            }
        }

        public List<patRosPmhDisease> getDetailsPMHData(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.patPMH_Info.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).OrderBy(p => p.id)
                    .Select(p => new patRosPmhDisease { id = p.id, pmh = p.pmh }).ToList();
            }
        }

        /// <summary>
        /// Returns null when the visit has no joint row. With no OrderBy, which of several matching
        /// rows comes back is not fixed.
        /// </summary>
        public patJointInfo getDetailsjointsData(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                return db.patJointInfo.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).FirstOrDefault();
            }
        }

        /// <summary>
        /// Merges the patient's fixed details, fetched by primary key, with the visit's general
        /// history. Find gives null for an unknown patient, and the reads of gen below then throw
        /// NullReferenceException. First throws InvalidOperationException when the visit has no
        /// general-history row, so both rows must exist.
        /// </summary>
        public AddPatientInfo getDetailHistory(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                PatGenInfo gen = db.patGenInfo.Find(id);
                PatGeneralHistory his = db.patGeneralHistory.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).First();
                return new AddPatientInfo
                {
                    patientId = gen.patientId,
                    firstName = gen.firstName,
                    lastName = gen.lastName,
                    gender = gen.gender,
                    phoneNumber = gen.phoneNumber,
                    city = gen.city,
                    visitDate = his.visitDate,
                    systolicBp = his.systolicBp,
                    diastolicBp = his.diastolicBp,
                    weight = his.weight,
                    treatmentPlan = his.treatmentPlan,
                    systemic = his.systemic,
                    general = his.general,
                    age = his.age
                };
            }
        }

        /// <summary>
        /// Only cc, ph, fh and problemList are set, and every other field keeps its default. The
        /// unique-history row is required, since First throws without it. The visit-history row is
        /// optional, and a missing one leaves problemList null.
        /// </summary>
        public AddPatientInfo getUniqueVisitHistory(string id, DateTime date)
        {
            using (MyDBContext db = new MyDBContext())
            {
                PatUniqueHistory unq = db.patUniqueHistory.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).First();
                PatVisitHistory visit = db.patVisitHistory.Where(p => p.patientId.Equals(id) && p.visitDate.Equals(date)).FirstOrDefault();
                return new AddPatientInfo
                {
                    cc = unq.cc,
                    ph = unq.ph,
                    fh = unq.fh,
                    problemList = visit != null ? visit.problemList : null
                };
            }
        }

        #endregion

        #region Search

        /// <summary>
        /// Each hit is one patient joined to one general-history row, so a patient with three
        /// visits appears three times. Null or empty filters are skipped, and every remaining
        /// filter must match as a substring.
        /// </summary>
        public List<AddPatientInfo> SearchSamplePatients(string pFirstName, string pLastName, string pVisitDate, string pMobile, string pArea)
        {
            using (MyDBContext db = new MyDBContext())
            {
                var rows = db.patGenInfo.Join(db.patGeneralHistory, g => g.patientId, h => h.patientId,
                    (g, h) => new AddPatientInfo { patientId = g.patientId, firstName = g.firstName, lastName = g.lastName, phoneNumber = g.phoneNumber, city = g.city, visitDate = h.visitDate });
                if (!string.IsNullOrEmpty(pFirstName))
                {
                    rows = rows.Where(p => p.firstName.Contains(pFirstName));
                }
                if (!string.IsNullOrEmpty(pLastName))
                {
                    rows = rows.Where(p => p.lastName.Contains(pLastName));
                }
                if (!string.IsNullOrEmpty(pMobile))
                {
                    rows = rows.Where(p => p.phoneNumber.Contains(pMobile));
                }
                if (!string.IsNullOrEmpty(pArea))
                {
                    rows = rows.Where(p => p.city.Contains(pArea));
                }
                if (!string.IsNullOrEmpty(pVisitDate))
                {
                    // pVisitDate must be exactly yyyy-MM-dd, or ParseExact throws FormatException.
                    // The parsed value is midnight, so only visits stored with no time part match.
                    DateTime date = DateTime.ParseExact(pVisitDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                    rows = rows.Where(p => p.visitDate.Equals(date));
                }
                return rows.OrderBy(p => p.patientId).ThenBy(p => p.visitDate).ToList();
            }
        }

        #endregion

        #region Passwords

        /// <summary>
        /// A password as it is stored: its random salt and its PBKDF2 (HMAC-SHA256) hash, "salt:hash" in base64.
        /// </summary>
        public static string hashPassword(string password)
        {
            // Sixteen bytes of new salt on every call, so hashing the same password twice gives
            // two different strings.
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return hashPassword(password, salt);
        }

        /// <summary>
        /// PBKDF2 with 10000 iterations of HMAC-SHA256 yields 32 bytes. Base64 makes the 16-byte
        /// salt 24 characters and the hash 44, and neither can contain a colon, so the result
        /// always splits into exactly two parts.
        /// </summary>
        private static string hashPassword(string password, byte[] salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000, HashAlgorithmName.SHA256))
            {
                return Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }

        /// <summary>
        /// Re-derives the hash with the salt read from the stored text and compares the whole
        /// salt:hash string. A null password, or a value without exactly one colon, gives false
        /// before any hashing. A null stored value throws at Split, and a salt part that is not
        /// valid base64 throws FormatException.
        /// </summary>
        private static bool checkPassword(string password, string stored)
        {
            string[] parts = stored.Split(':');
            return password != null && parts.Length == 2 && hashPassword(password, Convert.FromBase64String(parts[0])).Equals(stored);
        }

        #endregion
    }
}
