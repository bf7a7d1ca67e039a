/*
 * Describes one healthcare provider as it is listed and bound in the UI, built either from plain
 * fields or from a Provider record. Assigning npiInfo fills the display properties FirstName,
 * LastName, Taxonomies and Address through populateValues. Without a record, the lower-case fields
 * and a "no address" placeholder are used instead. Two instances count as equal when their npi
 * strings match. Only isPrimaryBool raises PropertyChanged.
 */
using System;
using System.ComponentModel;
using Newtonsoft.Json;
using Velteno.Resx;

namespace Velteno.Models.Providers
{
    public class GetProvidersModel : INotifyPropertyChanged, IEquatable<GetProvidersModel>
    {
        public int id { get; set; }
        public string certification { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string organization { get; set; }
        public string providerType { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zip { get; set; }
        public string taxonomies { get; set; }
        public string phone { get; set; }
        public string fax { get; set; }
        public string npi { get; set; }
        public bool? isInsuranceProvider { get; set; }

        /// <summary>
        /// Reads a missing value as false, so callers never need to handle null; JsonIgnore keeps
        /// it out of serialized output.
        /// </summary>
        [JsonIgnore]
        public bool IsInsuranceProvider => isInsuranceProvider.HasValue ? isInsuranceProvider.Value : false;

        /// <summary>
        /// Private backing property for npiInfo. Writing it directly would skip populateValues and
        /// leave the display fields stale.
        /// </summary>
        private Provider _npiInfo { get; set; }
        public Provider npiInfo
        {
            get
            {
                return _npiInfo;
            }
            set
            {
                _npiInfo = value;
                populateValues();
            }
        }
        public bool? isPrimary { get; set; }
        public bool isPrimaryBool
        {
            get
            {
                // Null and false both give false; only an explicit true gives true.
                return isPrimary == null || isPrimary == false ? false : true;
            }
            set
            {
                // Stores a definite true or false, so once this setter has run the nullable
                // isPrimary is no longer null.
                isPrimary = value;
                OnPropertyChanged("isPrimaryBool");
            }
        }
        /// <summary>
        /// Display values filled by populateValues and not by the lower-case fields. Each
        /// assignment to npiInfo overwrites them.
        /// </summary>
        public String FirstName { get; set; }
        public String LastName { get; set; }
        public String Taxonomies { get; set; }
        public string Address { get; set; }

        /// <summary>
        /// With a record, it takes the first address and the first taxonomy, so it expects basic to
        /// be set and each list to hold at least one entry. The address is joined as "street, city,
        /// state". Without a record it copies the lower-case fields and shows the localized
        /// no-address text on a new line, in angle brackets.
        /// </summary>
        private void populateValues()
        {
            if (npiInfo != null)
            {
                Address address = npiInfo.addresses[0];
                this.FirstName = npiInfo.basic.first_name;
                this.LastName = npiInfo.basic.last_name;
                this.Taxonomies = npiInfo.taxonomies[0].desc;
                this.Address = address.address_1 + ", " + address.city + ", " + address.state;
            }
            else
            {
                this.FirstName = firstName;
                this.LastName = lastName;
                this.Taxonomies = taxonomies;
                this.Address = "\n<" + AppResources.NoAddressInfoAvailable + ">";
            }
        }

        public ProviderNotesModel providerNotesModel { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this,
                new PropertyChangedEventArgs(propertyName));
        }

        public GetProvidersModel()
        {
        }

        public GetProvidersModel(Provider provider)
        {
            // -1 sets apart models built from a search record from those loaded with an id.
            id = -1;
            npi = provider.number.ToString();
            firstName = provider.basic.first_name;
            lastName = provider.basic.last_name;
            // Assigned last, because its setter runs populateValues, which reads the name fields
            // only when the record is null.
            npiInfo = provider;
        }
        
        public static bool operator ==(GetProvidersModel p1, GetProvidersModel p2)
        {
            // Uses ReferenceEquals and not == to test for null, since == here would call this
            // operator again and recurse.
            if (ReferenceEquals(p1, null) && ReferenceEquals(p2, null)) return true;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null)) return false;
            // Identity is the npi string only, so two entries with different names but the same
            // npi are equal, and two entries that both have a null npi are also equal.
            return p1.npi == p2.npi;
        }

        public static bool operator !=(GetProvidersModel p1, GetProvidersModel p2)
        {
            if (ReferenceEquals(p1, null) && ReferenceEquals(p2, null)) return false;
            if (ReferenceEquals(p1, null) || ReferenceEquals(p2, null)) return true;
            return p1.npi != p2.npi;
        }

        public bool Equals(GetProvidersModel other)
        {
            // Delegates to the operator, so Equals and == always agree.
            return this == other;
        }

        public override bool Equals(object other)
        {
            if (other == null) return false;
            return other is GetProvidersModel && Equals((GetProvidersModel)other);
        }

        [JsonIgnore]
        public string FullAddress
        {
            get
            {
                // Unlike populateValues, this checks for a missing or empty address list and
                // returns an empty string instead of a placeholder.
                if (npiInfo != null && npiInfo.addresses != null && npiInfo.addresses.Count > 0)
                {
                    return npiInfo.addresses[0].address_1 + ", " + npiInfo.addresses[0].city + ", " + npiInfo.addresses[0].state;
                }
                else
                {
                    return "";
                }
            }
        }
    }
}
