/*
 * Data shapes for subscription plans. A Subscription carries its title, texts, price, duration,
 * store product ids and activity flags. It also holds SubscriptionFeature links, each enabling a
 * FeatureType for the plan, optionally as a trial. Its SubscriptionTypesVisibility rows each pair
 * a subscription type with another type it is visible to.
 */
using System;
using System.Collections.Generic;

namespace Velteno.Models
{
    public class FeatureType
    {
        public int id { get; set; }
        public string featureTitle { get; set; }
        public string message { get; set; }
    }

    public class SubscriptionFeature
    {
        public int id { get; set; }
        public int subscriptionTypeId { get; set; }
        public int featureTypeId { get; set; }
        public bool enabled { get; set; }
        public bool trialable { get; set; }
        public object trialDays { get; set; }
        public FeatureType featureType { get; set; }
    }

    public class SubscriptionTypesVisibility
    {
        public int id { get; set; }
        public int subscriptionTypesId { get; set; }
        public int visibleToSubscriptionTypesId { get; set; }
    }

    public class Subscription
    {
        public int id { get; set; }
        public int subscriptionKey { get; set; }
        public string subscriptionTitle { get; set; }
        public string description { get; set; }
        public string notes { get; set; }
        public string displayText { get; set; }
        public double? price { get; set; }
        public string duration { get; set; }
        public string google_Product { get; set; }
        public string apple_Product { get; set; }
        public string stripe_Product { get; set; }
        public bool isActive { get; set; }
        public object companyId { get; set; }
        public bool visibleToCompany { get; set; }
        public bool? renewable { get; set; }
        public DateTime created { get; set; }
        public int createdBy { get; set; }
        public List<SubscriptionFeature> subscriptionFeatures { get; set; }
        public List<SubscriptionTypesVisibility> subscriptionTypesVisibility { get; set; }

        /// <summary>
        /// Picks the store product for the running platform: google_Product on Android and
        /// apple_Product on every other platform; stripe_Product is never returned here.
        /// </summary>
        public string ProductId
        {
            get
            {
                return Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android ? google_Product : apple_Product;
            }
        }
    }
}
