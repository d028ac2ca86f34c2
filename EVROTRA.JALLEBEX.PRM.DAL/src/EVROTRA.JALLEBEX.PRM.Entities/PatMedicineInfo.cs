/*
 * Maps dbo.patmedicineinfo. getDetailsMedsData returns a visit's rows in id order as patMed,
 * keeping only name, type and dose.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patmedicineinfo", Schema = "dbo")]
    public class PatMedicineInfo
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string medName { get; set; }
        public string medDose { get; set; }
        public string medType { get; set; }
    }
}
