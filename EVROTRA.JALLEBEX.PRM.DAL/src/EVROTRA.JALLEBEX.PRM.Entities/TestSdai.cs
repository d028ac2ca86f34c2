/*
 * Maps dbo.testsdai. crp is added to the joint sum for SDAI and enters ASDAS as 0.58 times ln(crp
 * + 1).
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("testsdai", Schema = "dbo")]
    public class TestSdai
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public int crp { get; set; }
    }
}
