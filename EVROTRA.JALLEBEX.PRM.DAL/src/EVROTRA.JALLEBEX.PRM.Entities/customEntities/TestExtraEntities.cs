/*
 * Carries test inputs and results. score fills only resValue and resIndicator, while sleTest reads
 * pId and visitDate and asdasTest reads pga.
 */
using System;

namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class TestExtraEntities
    {
        public string pId { get; set; }
        public DateTime visitDate { get; set; }
        public int pga { get; set; }
        public double resValue { get; set; }
        public string resIndicator { get; set; }
    }
}
