/*
 * Maps dbo.viewdisease: a disease name keyed by an int id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("viewdisease", Schema = "dbo")]
    public class viewDisease
    {
        [Key]
        public int id { get; set; }
        public string diseaseName { get; set; }
    }
}
