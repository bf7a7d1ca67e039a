/*
 * Lists the app's screens as named constants, numbered from 1 upward in declaration order.
 */
namespace Velteno.Utils
{
    /// <summary>
    /// Only the first two members have explicit values, and each later member takes the previous
    /// value plus one. Moving, removing or inserting a member renumbers every member after it,
    /// which changes any numeric value that is cast, stored or compared elsewhere.
    /// </summary>
    public enum ScreenName
    {
        /// <summary>
        /// Starting at 1 leaves 0 unnamed, so default(ScreenName), such as an unset field of this
        /// type, matches no screen and can be told apart from Login.
        /// </summary>
        Login = 1,
        OnBoarding = 2,
        /// <summary>
        /// Takes the value 3, one past OnBoarding; counting on, OnBoardingFamilyMember is 4 and
        /// ForgotPassword is 5.
        /// </summary>
        OnBoardingWithActivationCode,
        OnBoardingFamilyMember,          // ForgotPassword After Action
        ForgotPassword,
        ResetPassword,
        ForgotUsername,

        Dashboard,
        HealthSummary,
        InsuranceDashboard,
        Appointments,

        // Left Menu
        Profile,
        SendUsAMessage,
        VideoLibrary,
        ResearchTools,
        Settings,

        Providers,
        SymptomChecker,
        NotesPersonal,
        CustomButtons,
        MedicalPriceShopping,
        DrugPriceShopping,
        ManageSubscription,
        EditProfile,
        AddFamilyMember,
        AddAppointmentStepOne,
        AddAppointmentStepTwo,
        AddAppointmentStepThree,
        EditAppointmentStepOne,
        EditAppointmentStepTwo,
        EditAppointmentStepThree,
        AppointmentScheduledScreen,

        Introduction,
        Password,
        Calling,
        Browser,
        MedicationsAndSupplements,
        Allergies,
        SurgicalHistory,
        MedicalHistory,
        SocialHistory,
        FamilyHistory,
        ImmunizationHistory,
        Help,
        BenefitLimits,

        ClaimDetails,
        ClaimsList,

        InsuranceInformation,
        InsurancePartners,
        Legal,

        Messages,
        Conversation,
        TermsAndCondition,
        Survey,

        ProviderSearch,
        ProviderDetail,

        EditFamilyMemberProfile,
        AddNote,
        AddTextNote,
        AddAudioNote,
        AddFileNote,
        AddVideoNote,
        AddPhotoNote,
        NoteDetail,       // Health Record
        EditNote,         // Health Record

        Resources,      // VideoLibrary
        CustomButtonDetail,
        AddCustomButton,
        UpdateCustomButton,

        // DrugPriceShopping
        DrugPriceShoppingResults,

        // New Implementations
        WellnessTools,
        SliderMenu,

        // Floating View
        Splash,
        CallFloatingView,

        Others,

        // New Onboarding Screens
        AddProviderManually,
        AppLaunch,
        /// <summary>
        /// A member appended after this last one takes the next number without shifting existing
        /// values.
        /// </summary>
        Web,
    }
}
