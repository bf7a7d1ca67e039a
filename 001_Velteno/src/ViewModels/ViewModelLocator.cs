/*
 * Registers the app's view models and the navigation service in the shared SimpleIoc.Default
 * container so they can be resolved by type, and lets callers drop and recreate groups of them.
 * Construction registers the pre-login screens and then the login-based set.
 * ResetLoginBasedViewModel unregisters that set and registers it again, which discards the cached
 * instances so the next lookup builds fresh view models. ResetOnBoardingViewModel does the same
 * for the onboarding view model alone. The registrations live in the static container, not in the
 * locator, so they persist beyond any one locator instance.
 */
using Velteno.Services;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.ViewModels
{
    public class ViewModelLocator
    {
        public ViewModelLocator()
        {
            // Registration happens here, so lookups made before a locator exists find none of
            // these types.
            RegisterViewModels();
        }

        private void RegisterViewModels()
        {
            // Maps the interface to its implementation; view model constructors such as
            // WebViewModel's take an INavigationService, which the container supplies from this
            // mapping. It sits outside the login-based set, so resets leave the navigation
            // service's cached instance in place.
            SimpleIoc.Default.Register<INavigationService, NavigationService>();
            // These pre-login view models, including OnBoardingViewModel, are not touched by
            // ResetLoginBasedViewModel; onboarding has its own reset below.
            SimpleIoc.Default.Register<SplashViewModel>();
            SimpleIoc.Default.Register<IntroductionViewModel>();
            SimpleIoc.Default.Register<LoginViewModel>();
            SimpleIoc.Default.Register<PasswordViewModel>();
            SimpleIoc.Default.Register<HelpViewModel>();
            SimpleIoc.Default.Register<LegalViewModel>();
            SimpleIoc.Default.Register<ForgotPasswordViewModel>();
            SimpleIoc.Default.Register<OnBoardingViewModel>();
            SimpleIoc.Default.Register<ResetPasswordViewModel>();

            // The login-based set is registered here too, so those view models can be resolved
            // from startup and not only after the first reset.
            RegisterLoginBasedViewModels();
        }

        /// <summary>
        /// Registers every view model whose state belongs to a logged-in session. This list names
        /// the same types, in the same order, as UnregisterLoginBasedViewModels; keep the two in
        /// step so a reset drops and re-adds exactly this set.
        /// </summary>
        private void RegisterLoginBasedViewModels()
        {
            SimpleIoc.Default.Register<ResourcesViewModel>();
            SimpleIoc.Default.Register<InsuranceViewModel>();
            SimpleIoc.Default.Register<BenefitLimitsViewModel>();
            SimpleIoc.Default.Register<ContactViewModel>();
            SimpleIoc.Default.Register<SliderMenuViewModel>();
            SimpleIoc.Default.Register<ProfilesViewModel>();
            SimpleIoc.Default.Register<EditProfileViewModel>();
            SimpleIoc.Default.Register<AddFamilyMemberViewModel>();
            SimpleIoc.Default.Register<WellnessToolsViewModel>();
            SimpleIoc.Default.Register<WebViewModel>();
            SimpleIoc.Default.Register<SurveyViewModel>();
            SimpleIoc.Default.Register<InsuranceInfoViewModel>();
            SimpleIoc.Default.Register<NotesViewModel>();
            SimpleIoc.Default.Register<ResearchToolsViewModel>();
            SimpleIoc.Default.Register<AppointmentsViewModel>();
            SimpleIoc.Default.Register<AppointmentScheduleViewModel>();
            SimpleIoc.Default.Register<AppointmentScheduledViewModel>();
            SimpleIoc.Default.Register<ProviderSearchResultViewModel>();
            SimpleIoc.Default.Register<ViewMedicaViewModel>();
            SimpleIoc.Default.Register<VideoCallViewModel>();
            SimpleIoc.Default.Register<ProviderDetailViewModel>();
            SimpleIoc.Default.Register<MyProvidersViewModel>();
            SimpleIoc.Default.Register<InsuranceClaimsViewModel>();
            SimpleIoc.Default.Register<MessagesDetailViewModel>();
            SimpleIoc.Default.Register<FeedbackViewModel>();
            SimpleIoc.Default.Register<HealthSummaryViewModel>();
			SimpleIoc.Default.Register<HealthMedicalHistoryViewModel>();
            SimpleIoc.Default.Register<InsuranceTPartnersViewModel>();
            SimpleIoc.Default.Register<CustomButtonViewModel>();
            SimpleIoc.Default.Register<CustomButtonAddViewModel>();
            SimpleIoc.Default.Register<TermsViewModel>();
            SimpleIoc.Default.Register<NotesListViewModel>();
            SimpleIoc.Default.Register<SettingsViewModel>();
            SimpleIoc.Default.Register<ForgotUserViewModel>();
            SimpleIoc.Default.Register<AddNotesViewModel>();
            SimpleIoc.Default.Register<NotesDetailViewModel>();
            SimpleIoc.Default.Register<CustomButtonDetailViewModel>();
            SimpleIoc.Default.Register<EditNotesViewModel>();
            SimpleIoc.Default.Register<MessageConversationViewModel>();
            SimpleIoc.Default.Register<HealthRecordViewModel>();
            SimpleIoc.Default.Register<HealthFamilySocialViewModel>();
            SimpleIoc.Default.Register<SubscriptionViewModel>();
            SimpleIoc.Default.Register<MedicalPriceShopperViewModel>();
            SimpleIoc.Default.Register<DrugPriceShopperViewModel>();
            SimpleIoc.Default.Register<DrugPriceDetailsViewModel>();
            SimpleIoc.Default.Register<ScaledWebViewModel>();
            SimpleIoc.Default.Register<AddManualProviderViewModel>();
        }

        /// <summary>
        /// Removes each login-based registration together with its cached instance, which is what
        /// makes the later re-registration yield new objects instead of ones still holding the
        /// previous session's data.
        /// </summary>
        private void UnregisterLoginBasedViewModels()
        {
            SimpleIoc.Default.Unregister<ResourcesViewModel>();
            SimpleIoc.Default.Unregister<InsuranceViewModel>();
            SimpleIoc.Default.Unregister<BenefitLimitsViewModel>();
            SimpleIoc.Default.Unregister<ContactViewModel>();
            SimpleIoc.Default.Unregister<SliderMenuViewModel>();
            SimpleIoc.Default.Unregister<ProfilesViewModel>();
            SimpleIoc.Default.Unregister<EditProfileViewModel>();
            SimpleIoc.Default.Unregister<AddFamilyMemberViewModel>();
            SimpleIoc.Default.Unregister<WellnessToolsViewModel>();
            SimpleIoc.Default.Unregister<WebViewModel>();
            SimpleIoc.Default.Unregister<SurveyViewModel>();
            SimpleIoc.Default.Unregister<InsuranceInfoViewModel>();
            SimpleIoc.Default.Unregister<NotesViewModel>();
            SimpleIoc.Default.Unregister<ResearchToolsViewModel>();
            SimpleIoc.Default.Unregister<AppointmentsViewModel>();
            SimpleIoc.Default.Unregister<AppointmentScheduleViewModel>();
            SimpleIoc.Default.Unregister<AppointmentScheduledViewModel>();
            SimpleIoc.Default.Unregister<ProviderSearchResultViewModel>();
            SimpleIoc.Default.Unregister<ViewMedicaViewModel>();
            SimpleIoc.Default.Unregister<VideoCallViewModel>();
            SimpleIoc.Default.Unregister<ProviderDetailViewModel>();
            SimpleIoc.Default.Unregister<MyProvidersViewModel>();
            SimpleIoc.Default.Unregister<InsuranceClaimsViewModel>();
            SimpleIoc.Default.Unregister<MessagesDetailViewModel>();
            SimpleIoc.Default.Unregister<FeedbackViewModel>();
            SimpleIoc.Default.Unregister<HealthSummaryViewModel>();
			SimpleIoc.Default.Unregister<HealthMedicalHistoryViewModel>();
            SimpleIoc.Default.Unregister<InsuranceTPartnersViewModel>();
            SimpleIoc.Default.Unregister<CustomButtonViewModel>();
            SimpleIoc.Default.Unregister<CustomButtonAddViewModel>();
            SimpleIoc.Default.Unregister<TermsViewModel>();
            SimpleIoc.Default.Unregister<NotesListViewModel>();
            SimpleIoc.Default.Unregister<SettingsViewModel>();
            SimpleIoc.Default.Unregister<ForgotUserViewModel>();
            SimpleIoc.Default.Unregister<AddNotesViewModel>();
            SimpleIoc.Default.Unregister<NotesDetailViewModel>();
            SimpleIoc.Default.Unregister<CustomButtonDetailViewModel>();
            SimpleIoc.Default.Unregister<EditNotesViewModel>();
            SimpleIoc.Default.Unregister<MessageConversationViewModel>();
            SimpleIoc.Default.Unregister<HealthRecordViewModel>();
            SimpleIoc.Default.Unregister<HealthFamilySocialViewModel>();
            SimpleIoc.Default.Unregister<SubscriptionViewModel>();
            SimpleIoc.Default.Unregister<MedicalPriceShopperViewModel>();
            SimpleIoc.Default.Unregister<DrugPriceShopperViewModel>();
            SimpleIoc.Default.Unregister<DrugPriceDetailsViewModel>();
            SimpleIoc.Default.Unregister<ScaledWebViewModel>();
            SimpleIoc.Default.Unregister<AddManualProviderViewModel>();
        }

        /// <summary>
        /// Reset the instance of all viewmodels which have a login instance. Call this method method after login
        /// to reset all the data in the viewmodels.
        /// </summary>
        public void ResetLoginBasedViewModel()
        {
            // Order matters: the unregister step clears the cached instances and the register step
            // makes the types resolvable again. Stopping after the first step would leave every
            // login-based type unresolvable.
            UnregisterLoginBasedViewModels();
            RegisterLoginBasedViewModels();
        }

        /// <summary>
        /// Unregister OnboardingViewModel and register it again so that the pager gets first page after logout
        /// </summary>
        public void ResetOnBoardingViewModel()
        {
            // Dropping the registration discards the cached OnBoardingViewModel, and registering
            // it again lets the next lookup build a new instance in its initial state.
            SimpleIoc.Default.Unregister<OnBoardingViewModel>();
            SimpleIoc.Default.Register<OnBoardingViewModel>();
        }

        /// <summary>
        /// Static and empty: calling it leaves all registrations and instances in place, and resets
        /// go through the instance methods above.
        /// </summary>
        public static void Cleanup()
        {
        }
    }
}
