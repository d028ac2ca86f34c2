/*
 * Carries a user's names, credentials and category as strings, with designations and
 * qualifications as plain string lists, and no logic.
 */
using System.Collections.Generic;

namespace EVROTRA.JALLEBEX.PRM.Entities.customEntities
{
    public class DocInfoData
    {
        public string Fname { get; set; }
        public string Lname { get; set; }
        public string Uname { get; set; }
        public string Pass { get; set; }
        public string Cat { get; set; }
        public List<string> Des { get; set; }
        public List<string> Qua { get; set; }
    }
}
