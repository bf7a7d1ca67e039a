/*
 * Models drug price lookups. A request names an NDC, a quantity, a zip code and a brand
 * preference. A response repeats the picked drug and lists pharmacy prices. Each price carries the
 * pharmacy's location and distance, flags for closest, cheapest and preferred, and an optional
 * coupon.
 */
using System.Collections.Generic;

namespace Velteno.Models
{
    /// <summary>
    /// Its strengthItem, form, ndc, quantity and displayQuantity share names with levels of the
    /// DrugDetailsResponse tree.
    /// </summary>
    public class PickedDrug
    {
        public string zipcode { get; set; }
        public bool isGeneric { get; set; }
        public bool forceBranded { get; set; }
        public string drugName { get; set; }
        public string strengthItem { get; set; }
        public string form { get; set; }
        public string ndc { get; set; }
        /// <summary>
        /// Quantity here is a string, while DrugPriceRequest sends it as a double.
        /// </summary>
        public string quantity { get; set; }
        public string displayQuantity { get; set; }
    }

    public class Coupon
    {
        public string groupNumber { get; set; }
        public string memberId { get; set; }
        public string rxBin { get; set; }
        public string pcn { get; set; }
        public string pharmacistPhoneNumber { get; set; }
        public string memberPhoneNumber { get; set; }
    }

    public class Price
    {
        public PickedDrug pickedDrug { get; set; }
        public string pharmacy { get; set; }
        public string pharmacyType { get; set; }
        public string nabp { get; set; }
        public string street1 { get; set; }
        public string street2 { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string zipCode { get; set; }
        /// <summary>
        /// Each price keeps its own ndc alongside the one in pickedDrug.
        /// </summary>
        public string ndc { get; set; }
        public double price { get; set; }
        public double latitude { get; set; }
        public double longitude { get; set; }
        public double distance { get; set; }
        public Coupon coupon { get; set; }
        public bool closest { get; set; }
        public bool cheapest { get; set; }
        public bool preferredPharmacy { get; set; }
        public bool preferredPharmacyType { get; set; }

        public string phoneNumber { get; set; }

        /// <summary>
        /// True whenever a coupon object is present, regardless of which coupon fields are filled.
        /// </summary>
        public bool IsCouponAvailable
        {
            get
            {
                return coupon != null;
            }
        }
    }

    public class DrugPriceResponse
    {
        public PickedDrug pickedDrug { get; set; }
        public List<Price> prices { get; set; }
    }

    public class DrugPriceRequest
    {
        public string ndc { get; set; }
        public double quantity { get; set; }
        public bool forceBranded { get; set; }
        public string zipcode { get; set; }
    }

}
