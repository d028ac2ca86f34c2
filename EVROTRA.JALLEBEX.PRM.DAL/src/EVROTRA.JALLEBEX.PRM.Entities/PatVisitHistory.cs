/*
 * Maps dbo.patvisithistory. Its row is optional for getUniqueVisitHistory, which leaves
 * problemList null when the visit has none.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patvisithistory", Schema = "dbo")]
    public class PatVisitHistory
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string problemList { get; set; }
    }
}
