/*
 * Maps dbo.testdapsa. calculateDapsaTest adds pja and pp to the joint row's tjc, sjc and ega.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("testdapsa", Schema = "dbo")]
    public class TestDapsa
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public int pja { get; set; }
        public int pp { get; set; }
    }
}
