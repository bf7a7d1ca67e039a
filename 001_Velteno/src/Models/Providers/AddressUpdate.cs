/*
 * Carries one user profile's address and phone number change for one provider, identified by the
 * two ids.
 */
namespace Velteno.Models.Providers
{
    public class AddressUpdate
    {
        public int userProfileId { get; set; }
        public int providerId { get; set; }
        public string address1 { get; set; }
        public string city { get; set; }
        public string stateCode { get; set; }
        public string phoneNumber { get; set; }
    }
}
