/*
 * Data shapes for a provider record: a number and enumeration type, basic personal details, and
 * lists of addresses and taxonomy descriptions.
 */
using System.Collections.Generic;
using Velteno.Resx;

namespace Velteno.Models.Providers
{
    public class Provider
    {
        public int number { get; set; }
        public string enumeration_type { get; set; }
        public Basic basic { get; set; }
        public List<Address> addresses { get; set; }
        public List<Taxonomy> taxonomies { get; set; }
    }

    public class Basic
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string credential { get; set; }
        public string gender { get; set; }
        /// <summary>
        /// "F" gives the localized Female text and "M" the Male text; any other value, null
        /// included, gives an empty string.
        /// </summary>
        public string GenderString => gender == "F" ? AppResources.Female : gender == "M" ? AppResources.Male : "";
    }

    public class Address
    {
        public string address_1 { get; set; }
        public string address_2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string postal_code { get; set; }
        public string telephone_number { get; set; }
        public string fax_number { get; set; }
        public string address_purpose { get; set; }
    }

    public class Taxonomy
    {
        public string desc { get; set; }
    }
}
