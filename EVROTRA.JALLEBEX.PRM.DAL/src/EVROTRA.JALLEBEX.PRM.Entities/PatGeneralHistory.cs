/*
 * Maps dbo.patgeneralhistory: vitals, plan and age for one patient visit. getDetailHistory
 * requires a row for the exact visit date, and the search returns one hit per row here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patgeneralhistory", Schema = "dbo")]
    public class PatGeneralHistory
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public int systolicBp { get; set; }
        public int diastolicBp { get; set; }
        public string weight { get; set; }
        public string treatmentPlan { get; set; }
        public string systemic { get; set; }
        public string general { get; set; }
        public int age { get; set; }
    }
}
