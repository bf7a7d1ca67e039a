/*
 * Plain property bags for claim-status data. ClaimStatusData joins a payer, a submitter, a list of
 * providers and a patient, and the patient carries a list of claims. The snake_case property names
 * are kept so they match the serialized key names.
 */
using System.Collections.Generic;

namespace Velteno.Models.PokitDok
{
    public class ClaimStatusData
    {
        public string client_id { get; set; }
        public string correlation_id { get; set; }
        public string trading_partner_id { get; set; }
        public Payer payer { get; set; }
        public Submitter submitter { get; set; }
        public List<Provider> providers { get; set; }
        public Patient patient { get; set; }
    }
    public class Submitter
    {
        public string id { get; set; }
        public string organization_name { get; set; }
    }
    public class Provider
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        /// <summary>
        /// A string like every other field here, so any leading zeros in the identifier are kept.
        /// </summary>
        public string npi { get; set; }
    }
    public class Patient
    {
        public List<Claims> claims { get; set; }
    }
}
