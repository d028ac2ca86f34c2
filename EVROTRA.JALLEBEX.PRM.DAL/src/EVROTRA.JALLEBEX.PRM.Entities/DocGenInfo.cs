/*
 * Maps dbo.docgeninfo, keyed by the username string, so each user name has at most one row of
 * names, password and category.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("docgeninfo", Schema = "dbo")]
    public class DocGenInfo
    {
        [Key]
        public string username { get; set; }
        public string password { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string category { get; set; }
    }
}
