/*
 * Models a health record with its type, attached documents, text and dates, plus an error message
 * field. The id and the dates are nullable, so they can be absent.
 */
using System;
using System.Collections.Generic;
namespace Velteno.Models
{
    public class HealthRecordModel
    {
        public int? id { get; set; }
        public int userProfileId { get; set; }
        public MedicalRecordType medicalRecordType { get; set; }
        public List<Document> documents { get; set; }

        public string notes { get; set; }
        public string title { get; set; }
        public string detail { get; set; }
        public DateTime? recordDate { get; set; }

        public DateTime? created { get; set; }

        public string error { get; set; }
    }

    public class MedicalRecordType
    {
        /// <summary>
        /// Pairs a numeric id with the record type name.
        /// </summary>
        public int id { get; set; }
        public string recordType { get; set; }
    }

    public class Document
    {
        public int id { get; set; }
        public string path { get; set; }
        public int displayOrder { get; set; }
        public string contentType { get; set; }
        public string fileName { get; set; }
        public string description { get; set; }
        public string source { get; set; }
        /// <summary>
        /// Document timestamps are non-nullable, so they stay at DateTime.MinValue when never set.
        /// </summary>
        public DateTime created { get; set; }
        public DateTime updated { get; set; }
    }
}
