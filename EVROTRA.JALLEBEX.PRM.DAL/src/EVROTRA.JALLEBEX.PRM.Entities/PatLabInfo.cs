/*
 * Maps dbo.patlabinfo. getDetailsLabData returns a visit's rows in id order, keeping only labName,
 * labData and labResult as PatLab.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patlabinfo", Schema = "dbo")]
    public class PatLabInfo
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string labName { get; set; }
        public string labData { get; set; }
        public string labResult { get; set; }
    }
}
