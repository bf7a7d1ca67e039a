/*
 * Defines plain data shapes for claim status results, eligibility results and the rejected and
 * error forms of those results. Property names are snake_case, and all money amounts and dates are
 * strings, so callers must parse them before doing arithmetic or comparing dates. The top-level
 * response types pair a Meta block with a data payload, and EligibilityData holds the three
 * eligibility outcomes side by side. BenefitLimit is the only type with logic: it derives a used
 * quantity, a network label and an alternating row color.
 */
using System;
using System.Collections.Generic;

namespace Velteno.Models.PokitDok {
    /// <summary>
    /// A claim carries its own dates, check number and totals, and also a list of CStatus entries
    /// that can each repeat those values.
    /// </summary>
    public class Claims {
        public bool applied_to_deductible { get; set; }
        public List<CStatus> statuses { get; set; }
        public string claim_control_number { get; set; }
        public string adjudication_finalized_date { get; set; }
        public string remittance_date { get; set; }
        public string check_number { get; set; }
        public string service_date { get; set; }
        public string service_end_date { get; set; }
        public List<Service> services { get; set; }
        public string tracking_id { get; set; }

        /// <summary>
        /// Each total keeps the amount as a string next to its currency, so adding totals means
        /// parsing both strings and checking that the currencies match.
        /// </summary>
        public Amount total_claim_amount { get; set; }
        public Amount claim_payment_amount { get; set; }
    }

    /// <summary>
    /// Extends Status with claim-level fields, so a single status entry can carry its own finalized
    /// date, remittance date, amounts and check number.
    /// </summary>
    public class CStatus : Status {
        public string secondary_status_category { get; set; }
        public string adjudication_finalized_date { get; set; }
        public string remittance_date { get; set; }
        public Amount total_claim_amount { get; set; }
        public Amount claim_payment_amount { get; set; }
        public string check_number { get; set; }
    }

    /// <summary>
    /// Copayment, BenefitAmount, Limit, Applied and Remaining have the same two-string shape as
    /// Amount. They are distinct types with no common base, so a value of one type can't be
    /// assigned to another without copying its fields.
    /// </summary>
    public class Amount {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    /// <summary>
    /// A service line's statuses use the base Status type, so the claim-level fields of CStatus
    /// aren't available per service.
    /// </summary>
    public class Service {
        public string cpt_code { get; set; }
        public Amount charge_amount { get; set; }
        public Amount payment_amount { get; set; }
        public List<Status> statuses { get; set; }
        public string service_date { get; set; }
        public string service_end_date { get; set; }
        public string quantity { get; set; }
    }

    public class Status {
        public string status_category { get; set; }
        public string status_category_code { get; set; }
        public string status_effective_date { get; set; }
        public string entity_identifier { get; set; }
        public string status_code { get; set; }
        public string status_code_value { get; set; }
    }

    /// <summary>
    /// Keeps data and rejectData as separate properties, so both must be checked to tell a status
    /// result from a rejection; ClaimRejectData is also the payload of ClaimsRejectResponse.
    /// </summary>
    public class ClaimsStatusResponse {
        public Meta meta { get; set; }
        public ClaimStatusData data { get; set; }
        public ClaimRejectData rejectData { get; set; }
    }

    public class ContactMethod {
        public string type { get; set; }
        public string value { get; set; }
    }

    public class ClaimRejectContact {
        public string name { get; set; }
        public List<ContactMethod> contact_methods { get; set; }
    }

    /// <summary>
    /// This type carries a contact, but ClaimRejectData.payer is typed Payer, which holds only id
    /// and name.
    /// </summary>
    public class ClaimRejectPayer {
        public string name { get; set; }
        public string id { get; set; }
        public Contact contact { get; set; }
    }

    public class ClaimRejectProvider {
        public string organization_name { get; set; }
        public List<Status> statuses { get; set; }
        public string npi { get; set; }
        public string trace_number { get; set; }
    }

    public class ClaimRejectData {
        public string client_id { get; set; }
        public string correlation_id { get; set; }
        public string trading_partner_id { get; set; }
        public Payer payer { get; set; }
        public Submitter submitter { get; set; }
        public List<ClaimRejectProvider> providers { get; set; }
    }

    public class ClaimsRejectResponse {
        public Meta meta { get; set; }
        public ClaimRejectData data { get; set; }
    }

    /// <summary>
    /// Request bookkeeping shared by the claim status, claim reject, eligibility and rejected
    /// eligibility responses: timing, credit counts and rate-limit figures as integers, plus an
    /// activity id.
    /// </summary>
    public class Meta {
        public int processing_time { get; set; }
        public string application_mode { get; set; }
        public int credits_billed { get; set; }
        public int credits_remaining { get; set; }
        public int rate_limit_cap { get; set; }
        public int rate_limit_reset { get; set; }
        public int rate_limit_amount { get; set; }
        public string activity_id { get; set; }
    }

    public class Message {
        public string message { get; set; }
    }

    /// <summary>
    /// Street lines come as a list rather than as the fixed address1 to address3 fields that
    /// Address uses.
    /// </summary>
    public class PokitDokAddress {
        public string city { get; set; }
        public string zipcode { get; set; }
        public string state { get; set; }
        public List<string> address_lines { get; set; }
    }

    public class Contact {
        public string contact_type { get; set; }
        public string name { get; set; }
        public PokitDokAddress address { get; set; }
    }

    public class Copayment {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    /// <summary>
    /// One copay rule: the service types it covers, the network, coverage level, time period and
    /// whether authorization is needed, all as strings, with the money in copayment.
    /// </summary>
    public class Copay {
        public List<Message> messages { get; set; }
        public string plan_description { get; set; }
        public List<string> service_types { get; set; }

        public List<string> service_type_codes { get; set; }
        public string in_plan_network { get; set; }
        public string coverage_level { get; set; }
        public string time_period_qualifier { get; set; }
        public string authorization_required { get; set; }
        public string time_period { get; set; }
        public Copayment copayment { get; set; }
    }

    public class BenefitAmount {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    /// <summary>
    /// Uses the same coverage descriptors as Copay, but holds a float quantity and its qualifier
    /// instead of a copayment amount.
    /// </summary>
    public class Limitation {
        public List<Message> messages { get; set; }
        public string time_period_qualifier { get; set; }
        public string plan_description { get; set; }
        public string coverage_level { get; set; }
        public List<string> service_types { get; set; }
        public List<string> service_type_codes { get; set; }
        public string in_plan_network { get; set; }
        public float quantity { get; set; }
        public string quantity_qualifier { get; set; }
    }

    public class BenefitLimit {
        public int index { get; set; }
        public string name { get; set; }

        public string inPlanNetwork { get; set; }
        public int quantityTotal { get; set; }
        public int quantityRemaining { get; set; }
        public string timePeriod { get; set; }
        public string quantityQualifier { get; set; }

        /// <summary>
        /// Computed on each read; for example, a quantityTotal of 10 and a quantityRemaining of 3
        /// give 7, and a remaining value above the total gives a negative result.
        /// </summary>
        public int quantityUsed { get { return quantityTotal - quantityRemaining; } }

        /// <summary>
        /// The test is exact and case-sensitive: only "Yes" gives ParticipatingNetwork, so "yes" or
        /// "Y" gives OutOfNetwork, and a null inPlanNetwork throws NullReferenceException.
        /// </summary>
        public string planNetworkStr { get {
                return (inPlanNetwork.Equals("Yes")) ? Velteno.Resx.AppResources.ParticipatingNetwork : Velteno.Resx.AppResources.OutOfNetwork;
            } }

        /// <summary>
        /// Alternates row backgrounds: indexes 0, 2 and 4 get ProfileEntryColor, and 1, 3 and 5 are
        /// transparent. In C#, -1 % 2 is -1, so a negative odd index is also transparent.
        /// </summary>
        public Xamarin.Forms.Color BGColor { get {
                return ((index % 2) == 0) ? Utils.Colors.ProfileEntryColor : Xamarin.Forms.Color.Transparent; } }
    }

    /// <summary>
    /// Dates are strings here, and coinsurance, out_of_pocket and plans use types with no members,
    /// so entries in those lists hold no values.
    /// </summary>
    public class Coverage {
        public string eligibility_begin_date { get; set; }
        public string plan_begin_date { get; set; }
        public string plan_end_date { get; set; }
        public string service_date { get; set; }
        public string insurance_type { get; set; }
        public string plan_description { get; set; }
        public bool active { get; set; }
        public string plan_number { get; set; }
        public string group_number { get; set; }
        public string group_description { get; set; }
        public List<Coinsurance> coinsurance { get; set; }
        public List<Contact> contacts { get; set; }
        public List<Copay> copay { get; set; }
        public List<Deductible> deductibles { get; set; }
        public List<OutOfPocket> out_of_pocket { get; set; }
        public List<Limitation> limitations { get; set; }
        public List<string> service_types { get; set; }
        public List<string> service_type_codes { get; set; }

        public string level { get; set; }
        public List<Plan> plans { get; set; }
    }

    public class Payer {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Limit {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    public class Applied {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    public class Remaining {
        public string amount { get; set; }
        public string currency { get; set; }
    }

    /// <summary>
    /// Each of limit, applied and remaining is stored as given, not derived from the other two.
    /// </summary>
    public class Network {
        public Limit limit { get; set; }
        public Applied applied { get; set; }
        public Remaining remaining { get; set; }
    }

    public class Family {
        public Network in_network { get; set; }
        public Network out_of_network { get; set; }
    }

    public class Individual {
        public Network in_network { get; set; }
        public Network out_of_network { get; set; }
    }

    /// <summary>
    /// A single figure is reached by a path such as
    /// deductible.individual.in_network.remaining.amount; Family and Individual have the same
    /// members but are separate types.
    /// </summary>
    public class SummaryData {
        public Family family { get; set; }
        public Individual individual { get; set; }
    }

    public class Summary {
        public SummaryData deductible { get; set; }
        public SummaryData out_of_pocket { get; set; }
    }

    public class PharmacyCopay {
        public Copayment copayment { get; set; }
        public string type { get; set; }
        public List<string> notes { get; set; }
    }

    public class Pharmacy {
        public bool is_eligible { get; set; }
        public List<PharmacyCopay> copay { get; set; }
    }

    public class BenefitRelatedEntity {
        public string entity_identifier_code { get; set; }
        public string entity_type { get; set; }
        public string organization_name { get; set; }
        public PokitDokAddress address { get; set; }
        public string eligibility_or_benefit_information { get; set; }
        public BenefitAmount benefit_amount { get; set; }
        public List<string> service_types { get; set; }
        public List<string> service_type_codes { get; set; }
    }

    /// <summary>
    /// Successful eligibility payload. Summary, coverage and pharmacy are reference types, so any
    /// of them can be null.
    /// </summary>
    public class Data {
        public bool valid_request { get; set; }
        public Summary summary { get; set; }
        public Coverage coverage { get; set; }
        public Pharmacy pharmacy { get; set; }
    }

    public class Deductible {
        public string benefit_begin_date { get; set; }
        public string benefit_end_date { get; set; }
    }

    public class Coinsurance { }
    public class OutOfPocket { }
    public class Plan { }

    public class EligibilityResponse {
        public Meta meta { get; set; }
        public Data data { get; set; }
    }

    /// <summary>
    /// The error text is reached as data.errors.query inside EligibilityErrorResponse.
    /// </summary>
    public class Errors {
        public string query { get; set; }
    }

    public class DataError {
        public Errors errors { get; set; }
    }

    /// <summary>
    /// Repeats five of Meta's fields as a separate type, without the credit counts or the activity
    /// id.
    /// </summary>
    public class MetaError {
        public string application_mode { get; set; }
        public int processing_time { get; set; }
        public int rate_limit_amount { get; set; }
        public int rate_limit_cap { get; set; }
        public int rate_limit_reset { get; set; }
    }

    public class EligibilityErrorResponse {
        public DataError data { get; set; }
        public MetaError meta { get; set; }
    }

    public class CoverageRejected {
        public bool active { get; set; }
    }

    public class PayerRejected {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class ProviderRejected {
        public string npi { get; set; }
        public string organization_name { get; set; }
    }

    public class Rejection {
        public bool valid_request { get; set; }
        public string reject_reason { get; set; }
        public string follow_up_action { get; set; }
    }

    /// <summary>
    /// Each Rejection entry has its own reason and follow-up action, separate from the top-level
    /// reject_reason and follow_up_action on DataRejected.
    /// </summary>
    public class SubscriberRejected {
        public string birth_date { get; set; }
        public string gender { get; set; }
        public string id { get; set; }
        public List<Rejection> rejections { get; set; }
    }

    public class PharmacyRejected {
        public bool is_eligible { get; set; }
    }

    /// <summary>
    /// Rejected eligibility payload: the reason and follow-up action sit at the top level, and
    /// payer, provider, subscriber, coverage and pharmacy are cut down to a few fields each.
    /// </summary>
    public class DataRejected {
        public string client_id { get; set; }
        public string correlation_id { get; set; }
        public CoverageRejected coverage { get; set; }
        public string follow_up_action { get; set; }
        public PayerRejected payer { get; set; }
        public ProviderRejected provider { get; set; }
        public string reject_reason { get; set; }
        public SubscriberRejected subscriber { get; set; }
        public bool valid_request { get; set; }
        public string trading_partner_id { get; set; }
        public PharmacyRejected pharmacy { get; set; }
        public string originating_company_id { get; set; }
        public string trace_number { get; set; }
    }

    public class EligibilityResponseRejected {
        public Meta meta { get; set; }
        public DataRejected data { get; set; }
    }

    /// <summary>
    /// The rejected, error and data outcomes are separate reference properties, so readers must
    /// check each one for null.
    /// </summary>
    public class EligibilityData {
        public DataRejected rejected { get; set; }
        public DataError error { get; set; }
        public Data data { get; set; }
    }

    /// <summary>
    /// Links an integer id and a payer name to two separate payer identifier strings, pokitdokTPID
    /// and chcPayerId.
    /// </summary>
    public class TradingPartner {
        public int id { get; set; }
        public string payerName { get; set; }
        public string pokitdokTPID { get; set; }
        public string chcPayerId { get; set; }
    }
}
