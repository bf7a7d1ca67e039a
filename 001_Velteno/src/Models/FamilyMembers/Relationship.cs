/*
 * Relationship type record that pairs an id with its relationshipTypeValue text.
 */
namespace Velteno.Models.FamilyMembers
{
    public class Relationship
    {
        public int id { get; set; }
        public string relationshipTypeValue { get; set; }
    }
}
