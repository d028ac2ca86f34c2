/*
 * Maps dbo.patjointinfo. getDetailsjointsData returns a visit's row or null, and the CDAI, SDAI
 * and DAPSA scores sum its counts. getPGA reports uac under the name pga.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patjointinfo", Schema = "dbo")]
    public class patJointInfo
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public int tjc { get; set; }
        public int sjc { get; set; }
        public int uac { get; set; }
        public int ega { get; set; }
        public double das28 { get; set; }
    }
}
