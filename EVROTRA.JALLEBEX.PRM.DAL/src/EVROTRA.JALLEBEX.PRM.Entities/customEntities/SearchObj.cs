/*
 * Three string fields with no logic; the visit date here is text, not DateTime.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class SearchObj
    {
        public string id { get; set; }
        public string vDate { get; set; }
        public string lastfu { get; set; }
    }
}
