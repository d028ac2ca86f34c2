/*
 * Maps dbo.viewros: an ROS name with a Flag string, keyed by an int id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("viewros", Schema = "dbo")]
    public class ViewRos
    {
        [Key]
        public int id { get; set; }
        public string rosName { get; set; }
        public string Flag { get; set; }
    }
}
