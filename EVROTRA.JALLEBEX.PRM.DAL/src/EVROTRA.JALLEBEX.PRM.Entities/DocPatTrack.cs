/*
 * Maps dbo.docpattrack, pairing a user name with a patient id in rows keyed by an int id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("docpattrack", Schema = "dbo")]
    public class DocPatTrack
    {
        [Key]
        public int id { get; set; }
        public string userName { get; set; }
        public string patientId { get; set; }
    }
}
