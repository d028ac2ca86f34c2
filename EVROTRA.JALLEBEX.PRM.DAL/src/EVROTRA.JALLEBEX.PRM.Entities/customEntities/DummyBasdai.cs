/*
 * Six double properties and nothing else: no mapping attributes or logic.
 */
namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class DummyBasdai
    {
        public double t1 { get; set; }
        public double t2 { get; set; }
        public double t3 { get; set; }
        public double t4 { get; set; }
        public double t5 { get; set; }
        public double t6 { get; set; }
    }
}
