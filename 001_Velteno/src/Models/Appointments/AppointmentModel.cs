/*
 * Appointment data as exchanged in JSON, with the scheduled time kept in UTC. Helper properties,
 * excluded from serialization, format that time in local time and pick a display name. When no
 * provider info is attached, every name helper falls back to the facility name, or to the
 * localized Facility text when that is empty. AppointmentModel adds only an id to the shared base.
 */
using Velteno.Models.Providers;
using Velteno.Resx;
using System;
using System.Collections.Generic;

namespace Velteno.Models.Appointments
{
    public class AppointmentBaseModel
    {
        /// <summary>
        /// Single store behind both scheduledTime and localTime; scheduledTime reads and writes it
        /// unchanged.
        /// </summary>
        private DateTime _scheduledTime { get; set; }

        #region Properties

        public int userProfileId { get; set; }

        public DateTime scheduledTime { get => _scheduledTime; set => _scheduledTime = value; }

        /// <summary>
        /// Converts on every access. DateTime.ToLocalTime treats an Unspecified kind as UTC, and
        /// the setter converts back with ToUniversalTime, so only the UTC value is stored and
        /// serialized.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public DateTime localTime
        {
            get
            {
                return _scheduledTime.ToLocalTime();
            }
            set
            {
                _scheduledTime = value.ToUniversalTime();
            }
        }

        public int? providerId { get; set; }
        public GetProvidersModel providerInfo { get; set; }
        public string notes { get; set; }
        public string npiid { get; set; }
        public string location { get; set; }
        public string priorNotification { get; set; }
        public List<AppointmentReview> appointmentReview { get; set; }
        public Dictionary<string, bool> checkList { get; set; }
        public Dictionary<string, bool> amazeCheckList { get; set; }
        public string facilityName { get; set; }
        public string reason { get; set; }
        #endregion
        
        #region HelperProperties

        [Newtonsoft.Json.JsonIgnore]
        public string TimeString
        {
            // For example, 15:05 local time gives "3:05 PM" under an English culture; all three
            // formats follow the current culture.
            get => localTime.ToString("h:mm tt");
        }
        [Newtonsoft.Json.JsonIgnore]
        public string ShortDateString
        {
            get => localTime.ToString("ddd, MMM dd");
        }
        [Newtonsoft.Json.JsonIgnore]
        public string DateString
        {
            get => localTime.ToString("dddd, MMMM dd, yyyy  @ h:mm tt");
        }
        [Newtonsoft.Json.JsonIgnore]
        public string FirstName
        {
            get
            {
                return providerInfo == null ?
                    (string.IsNullOrEmpty(facilityName) ? AppResources.Facility : facilityName) :
                    providerInfo.firstName;
            }
        }
        /// <summary>
        /// This attribute applies to LastName; the blank line below it does not detach it.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]

        public string LastName
        {
            get
            {
                return providerInfo == null ?
                    (string.IsNullOrEmpty(facilityName) ? AppResources.Facility : facilityName) :
                    providerInfo.lastName;
            }
        }
        [Newtonsoft.Json.JsonIgnore]
        public string FullName
        {
            get
            {
                // With a provider present, the first and last names are joined by a single space.
                return providerInfo == null ?
                    (string.IsNullOrEmpty(facilityName) ? AppResources.Facility : facilityName) :
                    providerInfo.firstName + " " + providerInfo.lastName;
            }
        }
        #endregion
    }

    public class AppointmentModel : AppointmentBaseModel
    {
        #region constructor


        #endregion constructor

        #region Properties
        public int id { get; set; }
       

        #endregion

    }
}
