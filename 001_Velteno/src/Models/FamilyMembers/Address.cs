/*
 * Holds a postal address with an id and two flags. It defines value equality over the id and the
 * seven address text fields, and a blank check over five of those fields.
 */
namespace Velteno.Models.FamilyMembers {
    public class Address {
        public int? id { get; set; }
        public string address1 { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string city { get; set; }
        public string countryCode { get; set; }
        public string postalCode { get; set; }
        public string stateCode { get; set; }
        public string isNew { get; set; }
        public bool? ignoreNulls { get; set; }

        /// <summary>
        /// Equality ignores isNew and ignoreNulls; strings compare by value and two null ids count
        /// as equal. The direct cast makes an argument of another type throw InvalidCastException,
        /// while a null argument casts to null and returns false.
        /// </summary>
        public override bool Equals(object obj) {
            Address c = (Address)obj;

            if (c == null) {
                return false;
            }

            return (id == c.id) && (address1 == c.address1) && (address2 == c.address2) && (address3 == c.address3) && (city == c.city) && (countryCode == c.countryCode) && (stateCode == c.stateCode) && (postalCode == c.postalCode);
        }

        /// <summary>
        /// Only address1, address2, city, stateCode and postalCode are checked, so an address
        /// holding just address3 and countryCode still counts as blank.
        /// </summary>
        public bool IsBlank() {
            if (string.IsNullOrEmpty(address1) && string.IsNullOrEmpty(address2) && string.IsNullOrEmpty(city) && string.IsNullOrEmpty(stateCode) && string.IsNullOrEmpty(postalCode)) {
                return true;
            }
            return false;
        }
    }
}
