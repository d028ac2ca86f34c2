/*
 * Maps the dbo.docdesiinfo table: one designation string per row, linked to a user name and keyed
 * by an int id.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("docdesiinfo", Schema = "dbo")]
    public class DocDesiInfo
    {
        [Key]
        public int id { get; set; }
        public string userName { get; set; }
        public string designation { get; set; }
    }
}
