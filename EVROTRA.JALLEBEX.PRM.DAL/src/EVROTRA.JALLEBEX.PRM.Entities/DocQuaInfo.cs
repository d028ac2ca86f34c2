/*
 * Maps dbo.docquainfo: one qualification string per row for a user name, keyed by an int Id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("docquainfo", Schema = "dbo")]
    public class DocQuaInfo
    {
        [Key]
        public int Id { get; set; }
        public string userName { get; set; }
        public string qualification { get; set; }
    }
}
