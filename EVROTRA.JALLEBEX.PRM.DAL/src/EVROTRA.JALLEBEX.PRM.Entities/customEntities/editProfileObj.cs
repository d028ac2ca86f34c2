/*
 * Profile edit data. desig and qua start as empty lists rather than null, so entries can be added
 * at once; assigning null over them removes that.
 */
using System.Collections.Generic;
using EVROTRA.JALLEBEX.PRM.Entities;

namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class editProfileObj
    {
        public string userName { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string pass { get; set; }
        public string cat { get; set; }
        public List<DocDesiInfo> desig { get; set; } = new List<DocDesiInfo>();
        public List<DocQuaInfo> qua { get; set; } = new List<DocQuaInfo>();
    }
}
