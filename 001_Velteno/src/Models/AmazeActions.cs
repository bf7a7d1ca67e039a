/*
 * Turns a subscription's feature list into on/off switches, one bool property per feature. The
 * parameterless constructor keeps the built-in defaults, where only HealthSummary,
 * InsuranceDashboard and Appointments start enabled. The subscription constructor overwrites the
 * properties one at a time, in a fixed order, from the first feature whose title matches the
 * property's string. A failed lookup stops that sequence and leaves the remaining properties at
 * their defaults.
 */
using System;
using System.Linq;
namespace Velteno.Models
{
    public class AmazeActions
    {
        public bool CALL { set; get; } = false;
        public bool CHAT { set; get; } = false;
        public bool Messages { set; get; } = false;
        /// <summary>
        /// One of three features enabled by default, so it stays on when no subscription is given
        /// or when the sequence stops before reaching it.
        /// </summary>
        public bool HealthSummary { set; get; } = true;
        public bool InsuranceDashboard { set; get; } = true;
        public bool VideoLibrary { set; get; } = false;
        public bool ResearchTools { get; set; } = false;
        public bool SymptomCheckers { get; set; } = false;
        public bool WellnessTools { get; set; } = false;
        public bool MedicalShopper { get; set; } = false;
        public bool CustomButtons { get; set; } = false;
        public bool Appointments { get; set; } = true;
        public bool Notes { get; set; } = false;
        public bool Profile { get; set; } = false;
        public bool AddFamilyMember { get; set; } = false;
        public bool MyProviders { get; set; } = false;
        public bool ImportAppointments { get; set; } = false;
        public bool PriceShopping { get; set; } = false;
        public bool VirtualPrimaryCare { get; set; } = false;
        public bool GeoLocation { get; set; } = false;
        public bool AfterHoursSupport { get; set; } = false;


        public AmazeActions() { }
        /// <summary>
        /// Copies each feature's enabled flag from the subscription. Titles are compared with
        /// case-sensitive ordinal string equality, and when a title appears twice only the first
        /// entry counts.
        /// </summary>
        public AmazeActions(Subscription subscription)
        {
            // With no subscription or no feature list, every property keeps its initializer value.
            if (subscription == null || subscription.subscriptionFeatures == null)
                return;
            // A title absent from the list makes FirstOrDefault return null, and reading enabled
            // on it throws NullReferenceException; a null featureType on an entry scanned earlier
            // throws the same way. The catch swallows it, so properties already assigned keep
            // their new values and all later ones keep their defaults. Example: with no
            // VideoLibrary entry, CHAT and CALL are copied, while VideoLibrary stays false and
            // HealthSummary stays true.
            try
            {
                
                // Assignment order matters: moving a line changes which properties get set when a
                // lookup throws partway through.
                CHAT = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "CHAT").enabled;
                CALL = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "CALL").enabled;
                VideoLibrary = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "VideoLibrary").enabled;
                HealthSummary = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "HealthSummary").enabled;

                Messages = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "Messages").enabled;
                InsuranceDashboard = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "InsuranceDashboard").enabled;
                Appointments = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "Appointments").enabled;

                Notes = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "Notes").enabled;
                ResearchTools = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "ResearchTools").enabled;
                SymptomCheckers = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "SymptomCheckers").enabled;
                WellnessTools = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "WellnessTools").enabled;
                MedicalShopper = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "MedicalShopper").enabled;
                CustomButtons = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "CustomButtons").enabled;

                Profile = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "Profile").enabled;
                AddFamilyMember = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "AddFamilyMember").enabled;
                MyProviders = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "MyProviders").enabled;
                ImportAppointments = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "ImportAppointments").enabled;
                PriceShopping = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "PriceShopping").enabled;
                GeoLocation = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "GeoLocation").enabled;
                AfterHoursSupport = subscription.subscriptionFeatures.FirstOrDefault(x => x.featureType.featureTitle == "AfterHoursSupport").enabled;
            }
            catch (NullReferenceException ) { }
        }
    }
}
