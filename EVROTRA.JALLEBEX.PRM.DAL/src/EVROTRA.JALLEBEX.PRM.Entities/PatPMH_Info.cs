/*
 * Maps dbo.patpmh_info. getDetailsPMHData returns a visit's rows in id order, with the id and pmh
 * text in patRosPmhDisease.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patpmh_info", Schema = "dbo")]
    public class PatPMH_Info
    {
        [Key]
        public int id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string pmh { get; set; }
    }
}
