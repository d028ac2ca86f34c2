/*
 * Maps dbo.patuniquehistory. getUniqueVisitHistory copies cc, ph and fh from the first row for a
 * patient and visit, and throws when there is none.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patuniquehistory", Schema = "dbo")]
    public class PatUniqueHistory
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string cc { get; set; }
        public string ph { get; set; }
        public string fh { get; set; }
    }
}
