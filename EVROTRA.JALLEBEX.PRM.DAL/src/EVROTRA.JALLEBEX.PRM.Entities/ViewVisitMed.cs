/*
 * Maps dbo.viewvisitmed: medicine name and Flag, keyed by an int id, like the other med views.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("viewvisitmed", Schema = "dbo")]
    public class ViewVisitMed
    {
        [Key]
        public int id { get; set; }
        public string medName { get; set; }
        public string Flag { get; set; }
    }
}
