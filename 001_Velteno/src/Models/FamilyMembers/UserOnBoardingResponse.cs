/*
 * Onboarding response: the full family-member record plus a refresh token.
 */
namespace Velteno.Models.FamilyMembers
{
    public class UserOnBoardingResponse : FamilyMemberResponse
    {
        #region constructor

        #endregion constructor

        #region Properties

        public string refreshToken { get; set; }

        #endregion
    }
}
