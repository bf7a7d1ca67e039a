/*
 * Family-member record as returned by the server, adding primary and impersonation flags to
 * BaseFamilyMember. Each helper reads from the first entry of userInsurance when that list has
 * items, and otherwise falls back to the matching flat field inherited from BaseUser. Later
 * entries in the list are never consulted.
 */
using Velteno.Utils;

namespace Velteno.Models.FamilyMembers
{
  public class FamilyMemberResponse : BaseFamilyMember
  {
    #region constructor
    #endregion constructor

    #region Properties

    public bool? isPrimary { get; set; }
    public bool? canImpersonateFamily { get; set; }

    #endregion

    #region Helpers

    public string UserInsuranceCompanyName
    {
      get
      {
        // A null list and an empty list both take the fallback path.
        if (userInsurance != null && userInsurance.Count > 0)
        {
          return userInsurance[0].insuranceCompanyName;
        }
        return insuranceCompany;
      }
    }

    public string UserInsuranceCompanyId
    {
      get
      {
        if (userInsurance != null && userInsurance.Count > 0)
        {
          return userInsurance[0].insuranceCompanyId;
        }
        return insuranceCompanyId;
      }
    }

    public string UserInsurancePlanId
    {
      get
      {
        if (userInsurance != null && userInsurance.Count > 0)
        {
          return userInsurance[0].insurancePlanId;
        }
        return insurancePlanId;
      }
    }
    public string UserInsuranceGroupNumber
    {
      get
      {
        // The group number comes from groupId on both paths, first from the list entry and then
        // from the flat field.
        if (userInsurance != null && userInsurance.Count > 0)
        {
          return userInsurance[0].groupId;
        }
        return groupId;
      }
    }

    #endregion
  }
}
