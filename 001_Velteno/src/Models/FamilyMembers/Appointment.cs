/*
 * Appointment shape used within family-member data. Unlike the Appointments model, it stores
 * scheduledTime with no conversion helpers and refers to an empty ProviderInfo type.
 */
using System;
using System.Collections.Generic;

namespace Velteno.Models.FamilyMembers
{
    public class Appointment
    {
        public int id { get; set; }
        public int userProfileId { get; set; }
        public DateTime scheduledTime { get; set; }
        public int? providerId { get; set; }
        public ProviderInfo providerInfo { get; set; }
        public string notes { get; set; }
        public string npiid { get; set; }
        public string priorNotification { get; set; }
        public string location { get; set; }
        public List<AppointmentReview> appointmentReview { get; set; }
    }

    /// <summary>
    /// Declares no members, so it carries no provider data.
    /// </summary>
    public class ProviderInfo { }
}
