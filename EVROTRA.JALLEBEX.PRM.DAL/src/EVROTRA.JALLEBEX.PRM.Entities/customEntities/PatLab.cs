/*
 * Lab row as getDetailsLabData returns it, without id, patient or date.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class PatLab
    {
        public string labName { get; set; }
        public string labData { get; set; }
        public string labResult { get; set; }
    }
}
