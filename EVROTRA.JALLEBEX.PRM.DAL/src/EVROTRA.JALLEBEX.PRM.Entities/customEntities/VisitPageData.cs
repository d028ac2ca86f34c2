/*
 * Visit fields with no logic or mapping attributes, close to AddPatientInfo but with different
 * casing, such as SystolicBp and labResult. It has Vas where AddPatientInfo has uac, so any
 * copying between the two must pair those names by hand.
 */
using System;
using System.Collections.Generic;

namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class VisitPageData
    {
        public string PatientId { get; set; }
        /// <summary>
        /// A full DateTime; the detail queries match visit dates by exact equality, time part
        /// included.
        /// </summary>
        public DateTime date { get; set; }
        public int Age { get; set; }
        public string ProblemList { get; set; }
        public int SystolicBp { get; set; }
        public int DiastolicBp { get; set; }
        public string Weight { get; set; }
        public string WeightUnit { get; set; }
        public string TreatmentPlan { get; set; }
        public string Systemic { get; set; }
        public string General { get; set; }
        public List<string> DiseaseList { get; set; }
        public List<int> disId { get; set; }
        public List<string> MedName { get; set; }
        public List<string> MedType { get; set; }
        public List<string> MedVal { get; set; }
        public List<string> LabName { get; set; }
        public List<string> LabVal { get; set; }
        public List<string> labResult { get; set; }
        public int Tjc { get; set; }
        public int Sjc { get; set; }
        public int Vas { get; set; }
        public double Das28 { get; set; }
    }
}
