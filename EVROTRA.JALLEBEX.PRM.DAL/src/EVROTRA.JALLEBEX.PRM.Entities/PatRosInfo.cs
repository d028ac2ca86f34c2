/*
 * Maps dbo.patrosinfo. getDetailsRosData puts the ros text into the pmh field of patRosPmhDisease
 * and keeps the row id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patrosinfo", Schema = "dbo")]
    public class PatRosInfo
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string ros { get; set; }
    }
}
