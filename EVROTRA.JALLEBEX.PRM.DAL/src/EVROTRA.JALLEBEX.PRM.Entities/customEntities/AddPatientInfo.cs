/*
 * A flat carrier for patient and visit fields, with no mapping attributes, filled piecemeal.
 * getDetailHistory sets identity, contact, vitals, plan and age. getUniqueVisitHistory sets only
 * cc, ph, fh and problemList, and SearchSamplePatients sets patientId, names, phone, city and
 * visitDate. Fields a method does not set keep their defaults, so a zero or null may mean not
 * loaded rather than stored as such.
 */
using System;
using System.Collections.Generic;

namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class AddPatientInfo
    {
        public int id { get; set; }
        public string patientId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string gender { get; set; }
        public string phoneNumber { get; set; }
        public string city { get; set; }
        /// <summary>
        /// A full DateTime; the detail queries match it by exact equality, so any time part must
        /// match too.
        /// </summary>
        public DateTime visitDate { get; set; }
        public string lastfu { get; set; }
        public int age { get; set; }
        public string cc { get; set; }
        public string ph { get; set; }
        public string fh { get; set; }
        public string problemList { get; set; }
        public int systolicBp { get; set; }
        public int diastolicBp { get; set; }
        public string weight { get; set; }
        public string weightUnit { get; set; }
        public string treatmentPlan { get; set; }
        public string systemic { get; set; }
        public string general { get; set; }
        public List<string> Ros { get; set; }
        public List<int> rosId { get; set; }
        public List<string> pmh { get; set; }
        public List<int> pmhId { get; set; }
        public List<string> DiseaseList { get; set; }
        public List<int> disId { get; set; }
        public List<string> MedName { get; set; }
        public List<string> MedType { get; set; }
        public List<string> MedVal { get; set; }
        public List<string> LabName { get; set; }
        public List<string> LabVal { get; set; }
        public List<string> LabResult { get; set; }
        public int tjc { get; set; }
        public int sjc { get; set; }
        public int uac { get; set; }
        public double das28 { get; set; }
    }
}
