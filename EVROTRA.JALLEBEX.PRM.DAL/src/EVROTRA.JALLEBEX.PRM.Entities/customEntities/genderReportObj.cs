/*
 * A city and a gender string with two integer counters; no logic.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class genderReportObj
    {
        public string city { get; set; }
        public string gender { get; set; }
        public int fCount { get; set; }
        public int mCount { get; set; }
    }
}
