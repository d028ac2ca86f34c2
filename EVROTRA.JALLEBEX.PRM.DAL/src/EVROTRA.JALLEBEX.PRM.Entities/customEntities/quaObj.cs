/*
 * A qualification string with a user name and an int id; no logic.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class quaObj
    {
        public int id { get; set; }
        public string userName { get; set; }
        public string qua { get; set; }
    }
}
