/*
 * sleTest copies u1 to u4 into TestSle's first four columns. items lists TestSle property names to
 * mark YES.
 */
using System.Collections.Generic;

namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class DummySle
    {
        public string u1 { get; set; }
        public string u2 { get; set; }
        public string u3 { get; set; }
        public string u4 { get; set; }
        public List<string> items { get; set; }
    }
}
