/*
 * Backs the terms and conditions page, which shows URL and an agree button. Agreeing is routed to
 * one of two callers, picked by IsFromContactScreen. From the contact screen, ContactViewModel
 * records the acceptance, and on success the cached terms response for the user is cleared.
 * Otherwise it ticks the onboarding agree checkbox. Both paths then navigate back.
 */
using Velteno.Services;
using Velteno.Utils;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using System.Windows.Input;

namespace Velteno.ViewModels
{
	public class TermsViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;

        public ICommand AgreeCommand { get; set; }
        public bool IsFromContactScreen { get; set; }
        public string URL { get; set; } = Constants.TERMS_CONDITIONS_URL;
        public bool ShowAgreeButton { get; set; } = true;

        private bool _isProgressVisible = true;

        public TermsViewModel(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;

            AgreeCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Agree, ScreenName.TermsAndCondition);
                if (IsFromContactScreen)
                {
                    // The cache entry is cleared only when the async agreement returns true. The
                    // page navigates back either way.
                    if (await SimpleIoc.Default.GetInstance<ContactViewModel>().AgreeTermsAndConditionsAsync())
                    {
                        ApiManager.ClearCachedResponse($"{Constants.BASE_URL}/mazapi/v1/values/user/{DataHolder.Instance.User.id}/termsandconditions");
                    }
                }
                else
                {
                    // Reaches the onboarding view model through the container, so this sets the
                    // checkbox on whatever instance is currently registered.
                    SimpleIoc.Default.GetInstance<OnBoardingViewModel>().AgreeCheckbox = true;
                }
                _navigationService.GoBack(true);
            });

            InitActionBar();
        }
        private void InitActionBar()
        {
            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });
        }

        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.TermsAndCondition);
            _navigationService.GoBack(true);
        }

        /// <summary>
        /// Starts true, so the progress indicator shows until the view sets it otherwise.
        /// </summary>
        public bool IsProgressVisible
        {
            get => _isProgressVisible;
            set
            {
                _isProgressVisible = value;
                RaisePropertyChanged(() => IsProgressVisible);
            }
        }
    }
}
