/*
 * Groups document metadata: a base record of profile, ids, types and text, extended with a
 * key/value link and a display date. It also holds file details and a user-identification payload.
 */
using System;

namespace Velteno.Models
{
    public class DocumentModel : BaseDocumentModel
    {
        public DocumentLink d_DocumentLink { get; set; }
        /// <summary>
        /// Formats the current date on each read, not a date stored on the document. The format is
        /// abbreviated month, two-digit day and four-digit year, using the current culture.
        /// </summary>
        public string DateStr
        {
            get { return DateTime.Now.ToString("MMM dd, yyyy"); }
        }
    }
    public class BaseDocumentModel
    {
        public int userProfileId { get; set; }
        public int documentId { get; set; }
        public bool shared { get; set; }
        public string primaryDocumentType { get; set; }
        public string subDocumentType { get; set; }

        public string association { set; get; }
        public string description { set; get; }
    }
    public class DocumentLink
    {
        public string key { set; get; }
        public string value { set; get; }
    }
    public class FileStuff
    {
        public string contentType { get; set; }
        public string fileName { set; get; }
        public string fileLocation { get; set; }
    }

    public class GetUserId
    {
        public string email { set; get; }
        public string firstName { set; get; }
        public string lastName { set; get; }
        public string gender { set; get; }
        /// <summary>
        /// Nullable, so a missing birth date stays null.
        /// </summary>
        public DateTime? dateOfBirth { set; get; }
        public string responseType { get; set; }
        public string appId { get; set; }
    }
}
