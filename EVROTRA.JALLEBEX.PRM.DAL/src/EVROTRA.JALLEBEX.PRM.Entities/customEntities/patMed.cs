/*
 * Medicine row as getDetailsMedsData returns it: name, type and dose.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class patMed
    {
        public string medName { get; set; }
        public string medType { get; set; }
        public string medDose { get; set; }
    }
}
