/*
 * Maps dbo.testsle, keyed by id with a patient id and visit date. sleTest fills the first four
 * columns from the DummySle strings and writes YES into each listed item column; unlisted columns
 * stay null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("testsle", Schema = "dbo")]
    public class TestSle
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string Urinary { get; set; }
        public string HemetUria { get; set; }
        public string ProteinUria { get; set; }
        public string PYUrea { get; set; }
        /// <summary>
        /// These property names must keep matching the strings in sleWeight exactly, spelling
        /// included. GetProperty returns null for a renamed one, and SetValue then throws.
        /// </summary>
        public string Seizure { get; set; }
        public string PhyChosis { get; set; }
        public string OrganicBrainSyndrome { get; set; }
        public string VisualDisturbance { get; set; }
        public string ClinicalNerveDisorder { get; set; }
        public string LupusHeadache { get; set; }
        public string CVA { get; set; }
        public string Vasculitis { get; set; }
        public string Arthiritis { get; set; }
        public string Myositis { get; set; }
        public string NewRash { get; set; }
        public string Alopia { get; set; }
        public string Pericarditis { get; set; }
        public string Lowc3_c4 { get; set; }
        public string IncreasedDNABinding { get; set; }
        public string Fever { get; set; }
        public string ThrombOcytopanic { get; set; }
        public string Leuhpenia { get; set; }
    }
}
