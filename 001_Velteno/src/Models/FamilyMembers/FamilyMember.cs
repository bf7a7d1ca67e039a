/*
 * Holds a family member link between profiles, with name parts, a relationship and an access flag.
 * The second constructor fills these fields from a FamilyMemberResponse.
 */
namespace Velteno.Models.FamilyMembers {
    public class FamilyMember {
        public int? id { get; set; }
        public int? memberProfileId { get; set; }
        public int? toUserProfileId { get; set; }

        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string suffix { get; set; }
        public string relationshipType { get; set; }
        public bool? allowAccess { get; set; }

        public FamilyMember() { }
        /// <summary>
        /// Copies response.id into toUserProfileId, title into suffix and relationship into
        /// relationshipType, and leaves id, memberProfileId and allowAccess null. A null response
        /// throws NullReferenceException.
        /// </summary>
        public FamilyMember(FamilyMemberResponse response) {
            toUserProfileId = response.id;
            firstName = response.firstName;
            middleName = response.middleName;
            lastName = response.lastName;
            suffix = response.title;
            relationshipType = response.relationship;
        }
    }
}
