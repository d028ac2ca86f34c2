/*
 * Maps dbo.patgeninfo, keyed by patientId. That key lets getDetailHistory fetch a patient with
 * Find, and the search joins general history on it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patgeninfo", Schema = "dbo")]
    public class PatGenInfo
    {
        [Key]
        public string patientId { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string gender { get; set; }
        public string phoneNumber { get; set; }
        public string city { get; set; }
    }
}
