/*
 * Bundles one patient's records. temp holds the AddPatientInfo fields, and the three
 * patRosPmhDisease lists hold ROS, PMH and disease rows in one shape. Each of the seven test
 * properties holds a TestExtraEntities score, and the base Patient class adds no members.
 */
using System.Collections.Generic;
using EVROTRA.JALLEBEX.PRM.Entities;

namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class PatAllHistory : Patient
    {
        public AddPatientInfo temp { get; set; }
        public List<patRosPmhDisease> patRosInfo { get; set; }
        public List<patRosPmhDisease> patPmhInfo { get; set; }
        public List<patRosPmhDisease> patDiseaseInfo { get; set; }
        public List<patMed> patMedInfo { get; set; }
        public List<PatLab> patLabInfo { get; set; }
        public patJointInfo patJointInfo { get; set; }
        public TestExtraEntities testAsdas { get; set; }
        public TestExtraEntities testBasdai { get; set; }
        public TestExtraEntities testCdai { get; set; }
        public TestExtraEntities testDapsa { get; set; }
        public TestExtraEntities testdas28 { get; set; }
        public TestExtraEntities testSdai { get; set; }
        public TestExtraEntities testSle { get; set; }
    }
}
