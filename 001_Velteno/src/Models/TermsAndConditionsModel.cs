/*
 * Two data shapes: a record linking a terms-and-conditions id to a user profile with a creation
 * time, and an order reply holding a payment mode, order id and notes.
 */
using System;
namespace Velteno.Models
{
    public class TermsAndConditions
    {
        public int id { get; set; }
        public int termsAndConditionId { get; set; }
        public int userProfileId { get; set; }
        public DateTime created { get; set; }
    }

    public class OrderTestResponse
    {
        public string paymentMode { get; set; }
        public string orderId { get; set; }
        public string notes { get; set; }
    }
}
