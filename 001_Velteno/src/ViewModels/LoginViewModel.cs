/*
 * Runs the username step of sign-in. A name remembered in Application.Current.Properties is loaded
 * at construction. Next rejects an empty name, then stores or drops the remembered name and passes
 * the name to the shared PasswordViewModel before opening the password page. Other commands lead
 * to onboarding and to the forgotten-username page, each logging its click first.
 */
using System;
using System.Net.Http;
using Velteno.Models;
using Velteno.Services;
using Velteno.Views.Authentication;
using GalaSoft.MvvmLight;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;
using Velteno.Resx;
using Plugin.LatestVersion;
using Xamarin.Forms;
using Velteno.Views;

namespace Velteno.ViewModels
{
    public class LoginViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;

        public LoginViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            InitActionBar();

            NextCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.Next, ScreenName.Login);

                if (string.IsNullOrEmpty(Username))
                {
                    ShowMessage(StringResources.GetFormattedMsg(1, AppResources.USERNAME_EMPTY));
                    return;
                }

                GoToPassword();

            });

            SignUpCommand = new RelayCommand(() => {

                AmazeLogger.LogClick(MemberActions.CreateYourFreeAccount, ScreenName.Login);

                GoToOnBoarding();
            });

            ForgotUsernameCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.ForgotUsername, ScreenName.Login);
                _navigationService.GoTo(typeof(ForgotUserPage), true);
            });

            // The key must exist and hold a non-empty string, so otherwise Username keeps its
            // empty default.
            if (Xamarin.Forms.Application.Current.Properties.ContainsKey(Constants.KEY_REMEMBERED_USERNAME)
                    && !string.IsNullOrEmpty(Xamarin.Forms.Application.Current.Properties[Constants.KEY_REMEMBERED_USERNAME].ToString()))
            {

                Username = Xamarin.Forms.Application.Current.Properties[Constants.KEY_REMEMBERED_USERNAME].ToString();
            }
        }

        private void GoToPassword()
        {
            Username = Utility.TrimInput(Username);

            // With RememberMe off, a previously remembered name is removed.
            if (RememberMe)
            {
                Xamarin.Forms.Application.Current.Properties[Constants.KEY_REMEMBERED_USERNAME] = Username;
            }
            else
            {
                Xamarin.Forms.Application.Current.Properties.Remove(Constants.KEY_REMEMBERED_USERNAME);
            }

            Xamarin.Forms.Application.Current.SavePropertiesAsync();

            // SimpleIoc hands back one shared default instance, so the name must be set on it
            // before navigating for the password page to see it.
            SimpleIoc.Default.GetInstance<PasswordViewModel>().Username = Username;
            _navigationService.GoTo(typeof(PasswordPage), true);
        }

        private void GoToOnBoarding()
        {
            // The shared onboarding view model may keep state from an earlier visit. It is reset
            // to a non-family flow with an empty, hidden activation code.
            OnBoardingViewModel onBoardingViewModel = SimpleIoc.Default.GetInstance<OnBoardingViewModel>();
            onBoardingViewModel.IsFamilyMemberOnBoarding = false;

            onBoardingViewModel.ActivationCode = "";
            onBoardingViewModel.ShowActivationCode = false;

            _navigationService.GoTo(typeof(OnBoardingPage), true);
        }

        public void OnAppearing()
        {
            Utility.ShowAndroidLocationMessage();
        }

        private void InitActionBar()
        {
            ShowLeftView = false;
        }

        string _userName = "";
        public string Username
        {
            get
            {
                return _userName;
            }
            set
            {
                // Every assignment is trimmed, so null is not an accepted value; the field starts
                // as an empty string.
                _userName = value.Trim();
                RaisePropertyChanged(() => Username);
            }
        }

        public ICommand NextCommand { get; set; }

        public ICommand ForgotUsernameCommand { get; set; }

        public ICommand SignUpCommand { get; set; }

        public string OnBoardingLabel
        {
            get
            {
                return AppResources.HaveAnActivationCode;
            }
        }

        /// <summary>
        /// Defaults to true, so the name is remembered unless the option is turned off. Each
        /// assignment logs a click but raises no property change.
        /// </summary>
        bool _rememberMe = true;
        public bool RememberMe
        {
            get
            {
                return _rememberMe;
            }
            set
            {
                _rememberMe = value;

                AmazeLogger.LogClick(MemberActions.RememberMe, ScreenName.Login);
            }
        }
    }
}
