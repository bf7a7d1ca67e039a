/*
 * Plain data shapes for activation codes. An ActivationCode carries the code string, optional
 * company and user-profile links, an activation and deactivation date pair and an inactive flag.
 * It also nests its company, its source keys and an array of ActivationCodeHistory entries that
 * repeat the same core fields. Each ActivationSourceKey ties a code to an outside source and key,
 * with a subscription date, an optional subscription type id, a key type and a token.
 */
using System;
using System.Collections.Generic;
using Velteno.Models.FamilyMembers;

namespace Velteno.Models
{
    public class ActivationCode
    {
        public int id { get; set; }
        public int? activationCodeId { get; set; }
        public string code { get; set; }
        public int? companyId { get; set; }
        public int? userProfileId { get; set; }
        public DateTime? activateDate { get; set; }
        public DateTime? deactivateDate { get; set; }
        public bool isInactive { get; set; }
        public string referringCode { get; set; }
        public string codeType { get; set; }
        public Company d_Company { get; set; }
        /// <summary>
        /// Loosely typed list; the shape of its elements is not fixed here.
        /// </summary>
        public List<object> d_UserProfiles { get; set; }
        public List<ActivationSourceKey> activationSourceKeys { get; set; }
        public ActivationCodeHistory[] UserActivationCodeHistory { get; set; }
    }

    public class ActivationCodeHistory
{
        public int id { get; set; }
        public int? activationCodeId { get; set; }
        public string code { get; set; }
        public int? companyId { get; set; }
        public int? userProfileId { get; set; }
        public DateTime? activateDate { get; set; }
        public DateTime? deactivateDate { get; set; }
        public bool isInactive { get; set; }
        public string referringCode { get; set; }
}

    public class ActivationSourceKey
    {
        public int id { get; set; }
        public string code { get; set; }
        public string source { get; set; }
        public string sourceKey { get; set; }
        public DateTime subscriptionDate { get; set; }
        public int? subscriptionTypeId;
        public string keyType { get; set; }
        public string token { get; set; }
    }
}
