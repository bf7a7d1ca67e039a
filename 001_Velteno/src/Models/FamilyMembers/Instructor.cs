/*
 * Holds an instructor's name, profile links, document ids, certificate date and list of classes.
 * Class declares no members, so the list entries hold no values.
 */
using System;
using System.Collections.Generic;

namespace Velteno.Models.FamilyMembers {
    public class Instructor {
        public string linkedInUrl { get; set; }
        public string veltenoEmail { get; set; }
        public string resumeId { get; set; }
        public string clientBioId { get; set; }
        public DateTime certificateDate { get; set; }
        public string instructorName { get; set; }
        public List<Class> classes { get; set; }
    }

    public class Class { }
}
