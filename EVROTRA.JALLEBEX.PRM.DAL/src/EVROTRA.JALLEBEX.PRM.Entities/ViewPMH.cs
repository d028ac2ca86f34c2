/*
 * Maps dbo.viewpmh: a PMH name with a Flag string, keyed by an int id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("viewpmh", Schema = "dbo")]
    public class ViewPMH
    {
        [Key]
        public int id { get; set; }
        public string pmhName { get; set; }
        public string Flag { get; set; }
    }
}
