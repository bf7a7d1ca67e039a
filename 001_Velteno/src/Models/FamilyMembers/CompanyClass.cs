/*
 * Describes one scheduled class for a company, keyed by instructor, location, class type and
 * company ids. The nested Location and ClassType objects sit next to their ids, so the ids and the
 * nested objects can disagree.
 */
using System;

namespace Velteno.Models.FamilyMembers {
    public class CompanyClass {
        public int id { get; set; }
        public int instructorId { get; set; }
        public int locationId { get; set; }
        public Location location { get; set; }
        public int classTypeId { get; set; }
        public ClassType classType { get; set; }
        public string contactName { get; set; }
        public string contactEmail { get; set; }
        public string contactPhone { get; set; }
        public string directionsInstructions { get; set; }
        public string instructorNotes { get; set; }
        /// <summary>
        /// This field is not nullable, so an unset classDate reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime classDate { get; set; }
        public string classIdentifier { get; set; }
        public int companyId { get; set; }
        public string activationCode { get; set; }
    }

    public class ClassType {
        public int id { get; set; }
        public string classTypeName { get; set; }
    }

    public class Location { }
}
