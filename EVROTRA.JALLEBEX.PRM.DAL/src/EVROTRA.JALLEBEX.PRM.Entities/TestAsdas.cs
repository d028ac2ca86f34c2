/*
 * Maps dbo.testasdas. calculateAsdas weighs spinalPain by 0.12, stiff by 0.06 and
 * pheripheralArthritis by 0.07, and takes pga and crp from other objects.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("testasdas", Schema = "dbo")]
    public class TestAsdas
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public int spinalPain { get; set; }
        public int stiff { get; set; }
        public int pheripheralArthritis { get; set; }
    }
}
