/*
 * String keys naming the mode a form runs in: onboarding, adding a family member, or editing a
 * profile.
 */
namespace Velteno.Utils
{
    static class FORMFIELD_MODE
    {
        public const string OnBoarding = "onboarding";
        public const string AddFamilyMember = "addmember";
        public const string EditProfile = "editprofile";

    }
}
