/*
 * Pairs a city name with an integer patient count; no logic.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class ReportObj
    {
        public string city { get; set; }
        public int countOfPatients { get; set; }
    }
}
