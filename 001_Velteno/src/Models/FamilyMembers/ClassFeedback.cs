/*
 * Holds one text feedback entry linking a class id to a user profile id; FromClass declares no
 * members.
 */
namespace Velteno.Models.FamilyMembers {
    public class ClassFeedback {
        public int id { get; set; }
        public int classId { get; set; }
        public int userProfileId { get; set; }
        public string feedback { get; set; }
        public FromClass fromClass { get; set; }
    }

    public class FromClass { }
}
