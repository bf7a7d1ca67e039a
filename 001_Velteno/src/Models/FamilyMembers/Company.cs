/*
 * Holds a company account record with billing details, status flags and codes. BillingAddress and
 * BillingContact declare no members, so those two properties carry only whether an object is
 * present.
 */
namespace Velteno.Models.FamilyMembers {
    public class Company {
        public int id { get; set; }
        public string accountName { get; set; }
        public BillingAddress billingAddress { get; set; }
        public BillingContact billingContact { get; set; }
        public string billingInstructions { get; set; }
        public string purchaseOrderNumber { get; set; }
        public bool active { get; set; }
        public bool isPrimary { get; set; }
        public string branchName { get; set; }
        public string referralCode { get; set; }
        public string u_ActivationCode { get; set; }
        public int? u_SubscriptionTypeId { get; set; }
    }

    public class BillingAddress { }
    public class BillingContact { }
}
