/*
 * A user profile's note text about a provider, with an optional id.
 */
namespace Velteno.Models
{
    public class ProviderNotesModel
    {
        public int? id { get; set; }
        public int userProfileId { get; set; }
        public int providerId { get; set; }
        public string note { get; set; }
    }
}
