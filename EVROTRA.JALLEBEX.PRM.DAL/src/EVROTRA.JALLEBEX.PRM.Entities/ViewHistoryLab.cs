/*
 * Maps dbo.viewhistorylab. It has the same columns as the common and visit lab views: name, type
 * and Flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("viewhistorylab", Schema = "dbo")]
    public class ViewHistoryLab
    {
        [Key]
        public int id { get; set; }
        public string labName { get; set; }
        public string labType { get; set; }
        public string Flag { get; set; }
    }
}
