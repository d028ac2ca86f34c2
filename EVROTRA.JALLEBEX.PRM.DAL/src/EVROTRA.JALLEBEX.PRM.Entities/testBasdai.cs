/*
 * Maps dbo.testbasdai. calculateBasdaiTest averages five items: the first four doubles plus the
 * mean of the two morning-stiffness values. All six at 6 give (24 + 6) / 5 = 6, rated Active since
 * it is 4 or more.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("testbasdai", Schema = "dbo")]
    public class testBasdai
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public double fatigue { get; set; }
        public double spinalpain { get; set; }
        public double peripheralarthritis { get; set; }
        public double enthesitis { get; set; }
        public double intensityOfMorningStiffness { get; set; }
        public double durationOfMorningStiffness { get; set; }
    }
}
