/*
 * Sign-up request bodies. SignUpBase holds the fields shared by every registration: identity,
 * credentials, contact, flat insurance details, home address and client device information. Each
 * subclass adds what its own flow needs: InsuredSignup adds class, activation, email and reference
 * fields, while FamilyMemberSignup adds only a personal email.
 */
using Velteno.Resx;
using System;

namespace Velteno.Models.FamilyMembers
{
    public class SignUpBase
    {
        #region constructors


        #endregion constructors

        #region Properties

        public string loginId { get; set; }
        public string firstName { get; set; }
        public string middleName { get; set; }
        public string lastName { get; set; }
        public DateTime? dateOfBirth { get; set; }
        public string gender { get; set; }
        public string password { get; set; }
        public string mobileNumber { get; set; }
        public string insuranceCompany { get; set; }
        public string insuranceCompanyId { get; set; }
        public string insurancePlanId { get; set; }
        public string groupId { get; set; }
        /// <summary>
        /// Plain bools here are false when unset, unlike the nullable ignoreNulls, which can stay
        /// null.
        /// </summary>
        public bool returnToken { get; set; }
        public bool noInsurance { get; set; }
        public Address homeAddress { get; set; }
        public bool? ignoreNulls { get; set; }
        public string platform { get; set; }
        public string appVersion { get; set; }
        public string ipAddress { get; set; }
        public string osVersion { get; set; }
        public string browser { get; set; }
        public string Ssn { get; set; }
        public string insuredUserName { get; set; }
        public string insuredAccessKey { get; set; }
        public string insuredURI { get; set; }

        #endregion
    }

    public class InsuredSignup : SignUpBase
    {
        #region constructors


        #endregion constructors

        #region Properties

        public string classId { get; set; }
        public string ActivationCode { get; set; }
        public string userEmail { get; set; }
        public string referenceCode { get; set; }
        #endregion
    }

    public class FamilyMemberSignup : SignUpBase
    {
        #region constructors


        #endregion constructors

        #region Properties

        public string personalEmail { get; set; }
        #endregion
    }
}
