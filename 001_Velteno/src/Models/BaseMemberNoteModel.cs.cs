/*
 * Holds a member note's fields as received in JSON and exposes its creation time converted to the
 * device's local time zone for display.
 */
using System;
using Newtonsoft.Json;
using Velteno.Utils;
using Velteno.Resx;

namespace Velteno.Models
{
    public class BaseMemberNoteModel
    {
        public int id { get; set; }
        public int userProfileId { get; set; }
        public string title { get; set; }
        public String body { get; set; }
        public DateTime createdDate { get; set; }
        public Boolean shared { get; set; }
        public Boolean hasAttachments { get; set; }

        /// <summary>
        /// Kept out of serialization so that only the stored creation time is sent and received.
        /// </summary>
        [JsonIgnore]
        public DateTime localCreatedDate
        {
            get
            {
                return createdDate.ToLocalTime();
            }
        }
    }
}
