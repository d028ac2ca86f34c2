/*
 * Shared row shape for ROS, PMH and disease reads; pmh holds the text whichever table supplied it.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class patRosPmhDisease
    {
        public int id { get; set; }
        public string pmh { get; set; }
    }
}
