/*
 * User profile models. BaseUser holds identity, contact, address and flat insurance fields;
 * BaseFamilyMember adds account and appointment data plus the helpers that manage the
 * userInsurance list; InsuranceInfo describes one insurance entry. The list helpers work together:
 * EditProfileUserInsurance guarantees at least one entry for editing, IndexInsurances numbers
 * entries by position, and PurgeEmptyInsurances drops entries with no identifying data. A
 * placeholder created for editing is itself empty by IsEmpty, so a purge removes it unless some
 * checked field was filled in.
 */
using Velteno.Utils;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Velteno.Models.FamilyMembers
{
    public class BaseUser
    {
        #region constructor



        #endregion constructor

        #region Properties
        public int? id { get; set; }
        public string loginId { get; set; }
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public string suffix { get; set; }
        public int? homeAddressId { get; set; }
        public Address homeAddress { get; set; }
        public int? workAddressId { get; set; }
        public Address workAddress { get; set; }
        public bool? useAlternateAddress { get; set; }
        public int? alternateAddressId { get; set; }
        public Address alternateAddress { get; set; }
        public DateTime? dateOfBirth { get; set; }
        public string title { get; set; }
        public string gender { get; set; }
        public string ssn { get; set; }
        public string mobileNumber { get; set; }
        public string homePhone { get; set; }
        public string workEmail { get; set; }
        public string personalEmail { get; set; }
        public string relationship { get; set; }
        

        public string insuranceCompany { get; set; }
        public string insuranceCompanyId { get; set; }
        public string insurancePlanId { get; set; }
        public bool? fulltimeStudent { get; set; }
        public string nativeLanguage { get; set; }
        public string englishProficiency { get; set; }
        public string organizationName { get; set; }
        public bool noInsurance { get; set; }
        public string activationCode { get; set; }
        public string assignedPrivilege { get; set; }
        public string insuredUserName { get; set; }
        public string insuredAccessKey { get; set; }
        public string insuredURI { get; set; }
        public string classId { get; set; }
        public string groupId { get; set; }

        /// <summary>
        /// Holds the per-plan insurance entries. When it has items, the FamilyMemberResponse
        /// helpers read its first entry instead of the flat fields above.
        /// </summary>
        public ObservableCollection<InsuranceInfo> userInsurance { get; set; }

        #endregion

        /// <summary>
        /// Formatting is delegated to Utility.FormatPhoneNumber, and the value is kept out of JSON.
        /// </summary>
        [JsonIgnore]
        public string FormattedMobileNumber
        {
            get => Utility.FormatPhoneNumber(mobileNumber);
        }
    }

    public class BaseFamilyMember : BaseUser
    {
        public Company company { get; set; }
        public bool? eligibleForServices { get; set; }
        public string profileInsuranceId { get; set; }
        public string userId { get; set; }
        public string password { get; set; }

        public List<Appointment> appointment { get; set; }

        public bool? createLogin { get; set; }
        public string status { get; set; }
        public DateTime createdDate { get; set; }
        public int? createdBy { get; set; }
        public string referralCode { get; set; }

        public List<ActivationCode> activationCodes { get; set; }
        public ActivationCode activationReference { get; set; }

        /// <summary>
        /// This getter has a side effect. A null or empty list is replaced by a one-item list
        /// holding a blank entry with index 1 and the current user's id, or 0 when DataHolder holds
        /// no user. After the first read, userInsurance is no longer null or empty.
        /// </summary>
        [JsonIgnore]
        public ObservableCollection<InsuranceInfo> EditProfileUserInsurance
        {
            get
            {
                if (userInsurance == null || userInsurance.Count == 0)
                {
                    userInsurance = new ObservableCollection<InsuranceInfo>()
                    {
                        new InsuranceInfo
                        {
                            index =1,
                            userProfileId= DataHolder.Instance.User == null ? 0 : DataHolder.Instance.User.id
                        }
                    };
                }

                return userInsurance;
            }
        }

        /// <summary>
        /// Numbers entries from 1 in list order; for example, three entries get 1, 2 and 3. Besides
        /// EditProfileUserInsurance, this is the only place index is set, so call it again after
        /// entries are added or removed.
        /// </summary>
        public void IndexInsurances()
        {
            if (userInsurance == null || userInsurance.Count == 0)
            {
                return;
            }

            for (int ind = 0; ind < userInsurance.Count; ind++)
            {
                userInsurance[ind].index = ind + 1;
            }
        }

        public void PurgeEmptyInsurances()
        {
            if (userInsurance == null || userInsurance.Count == 0)
            {
                return;
            }

            for (int ind = 0; ind < userInsurance.Count; ind++)
            {
                if (userInsurance[ind].IsEmpty())
                {
                    // Stepping back after RemoveAt keeps the element that shifted into this slot
                    // from being skipped. For [empty, empty, filled], both empty entries are
                    // removed and [filled] remains.
                    userInsurance.RemoveAt(ind); ind--;
                }
            }
        }

        /// <summary>
        /// Returns "n/a" for a missing date, and otherwise something like "Mar 05, 1980" in the
        /// current culture.
        /// </summary>
        public string DoBString
        {
            get
            {
                if (dateOfBirth == null)
                    return "n/a";
                else
                    return dateOfBirth?.ToString("MMM dd, yyyy");
            }
        }
    }

    public class InsuranceInfo
    {
        public int? id { get; set; }
        public int? userProfileId { get; set; }
        public string insuranceCompanyName { get; set; }
        public string insuranceCompanyId { get; set; }
        public string groupId { get; set; }
        public string insurancePlanId { get; set; }
        public string insurancePortalPassword { get; set; }
        public string insurancePortalUrl { get; set; }
        public string insurancePortalUsername { get; set; }
        public bool isPrimary { get; set; }
        public DateTime created { get; set; }
        public DateTime updated { get; set; }

        /// <summary>
        /// Position number set by IndexInsurances; it is not serialized.
        /// </summary>
        [JsonIgnore]
        public int index { get; set; }

        /// <summary>
        /// Compares id, userProfileId and the company, plan, group and portal strings; isPrimary,
        /// created, updated and index are not compared. A null argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var info = (InsuranceInfo)obj;

            if (info == null) return false;

            return ((id == info.id) &&(userProfileId == info.userProfileId) && (insuranceCompanyName == info.insuranceCompanyName)
                && (insuranceCompanyId == info.insuranceCompanyId)
                && (insurancePlanId == info.insurancePlanId)
                && (groupId == info.groupId) && (insurancePortalPassword == info.insurancePortalPassword) && (insurancePortalUrl == info.insurancePortalUrl)
                 && (insurancePortalUsername == info.insurancePortalUsername));
        }

        /// <summary>
        /// Ignores insuranceCompanyName, isPrimary and userProfileId, so an entry with only a
        /// company name or only a user id still counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            if (id == null && string.IsNullOrEmpty(insuranceCompanyId) &&
                string.IsNullOrEmpty(groupId) && string.IsNullOrEmpty(insurancePlanId)
                && string.IsNullOrEmpty(insurancePortalUsername) && string.IsNullOrEmpty(insurancePortalPassword) &&
                string.IsNullOrEmpty(insurancePortalUrl))
                return true;

            return false;
        }
    }
}
