/*
 * Maps dbo.patdiseaseinfo. getDetailsDiseaseData reads a visit's rows ordered by the capitalised
 * Id key and returns them as patRosPmhDisease.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EVROTRA.JALLEBEX.PRM.Entities
{
    [Table("patdiseaseinfo", Schema = "dbo")]
    public class PatDiseaseInfo
    {
        [Key]
        public int Id { get; set; }
        public string patientId { get; set; }
        public DateTime visitDate { get; set; }
        public string disease { get; set; }
    }
}
