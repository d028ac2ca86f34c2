/*
 * Maps dbo.viewhistorymed: a medicine name plus a Flag string, the same shape as the other med
 * views.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("viewhistorymed", Schema = "dbo")]
    public class ViewHistoryMed
    {
        [Key]
        public int id { get; set; }
        public string medName { get; set; }
        public string Flag { get; set; }
    }
}
