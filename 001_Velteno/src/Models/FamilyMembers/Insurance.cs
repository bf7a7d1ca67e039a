/*
 * Holds an insurance plan record with carrier, plan and group numbers, contact details, dates and
 * creator id. It has the same fields as CompanyInsurance except tradingPartnerId, but the two are
 * separate types.
 */
using System;

namespace Velteno.Models.FamilyMembers {
    public class Insurance {
        public int id { get; set; }
        public string insuranceCompany { get; set; }
        public string webUrl { get; set; }
        public string planName { get; set; }
        public string groupNumber { get; set; }
        public string contactPerson { get; set; }
        public string contactPhone { get; set; }
        public string contactEmail { get; set; }
        public string contactUrl { get; set; }
        public string planNumber { get; set; }
        public DateTime createDate { get; set; }
        public DateTime updateDate { get; set; }
        public int createdBy { get; set; }
    }
}
