/*
 * Holds one feedback message from a sender user to a user profile, with a date, a status flag and
 * an attachment flag. The attachments themselves are kept as string key-value pairs.
 */
using System;
using System.Collections.Generic;

namespace Velteno.Models.Feedback
{
    public class Feedback
    {
        public int? id { get; set; }
        public int userProfileId { get; set; }
        public int senderUserId { get; set; }
        public string body { get; set; }
        public DateTime feedbackDate { get; set; }
        public bool feedbackStatus { get; set; }
        public bool hasAttachments { get; set; }

        public ICollection<KeyValuePair<string, string>> d_AttachmentList { get; set; }
    }
}
