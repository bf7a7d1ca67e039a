/*
 * Drives the password step of sign-in. Setting Username clears and re-masks the password, then
 * starts a lookup of any remembered password for the lowercased name. LoginCommand rejects an
 * empty password and otherwise runs Login. Login finds the token endpoint, requests a
 * password-grant token, and on success puts the bearer token on the app's shared client. It then
 * keeps or forgets the password according to RememberMe, writes the session values to
 * Application.Current.Properties and tells the app it is logged in. Remembered passwords live in
 * SecureStorage under the lowercased username.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using System.Windows.Input;
using System.Threading.Tasks;

using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Acr.UserDialogs;
using Velteno.Controls;

using IdentityModel.Client;
using System.Net.Http;
using JWT;
using Xamarin.Essentials;

namespace Velteno.ViewModels
{
    public class PasswordViewModel : VeltenoViewModelBase
    {
        #region variables

        #region Commands
        public ICommand LoginCommand { get; set; }
        public ICommand ForgotPasswordCommand { get; set; }
        public ICommand RevealPasswordCommand { get; set; }
        public ICommand BackCommand { get; set; }
        #endregion

        #region Data Related fields
        /// <summary>
        /// Password is emptied before the lookup starts so that LoadSavedPasswordAsync's emptiness
        /// check can fill it in. The lookup is not awaited. A null value throws at ToLower.
        /// </summary>
        public string Username
        {
            get { return _username; }
            set
            {
                _username = value;
                this.Password = "";
                IsPassword = true;
                _ = LoadSavedPasswordAsync(_username.ToLower());
            }
        }

        /// <summary>
        /// Looks up the remembered password for a key. If the key is still in the application
        /// properties, its value is moved into SecureStorage and removed from the properties.
        /// Otherwise it is read from SecureStorage. Storage errors are only written to the console,
        /// and saved then stays null or keeps what was already read.
        /// </summary>
        async Task LoadSavedPasswordAsync(string key)
        {
            string saved = null;
            try
            {
                if (Application.Current.Properties.ContainsKey(key))
                {
                    saved = Application.Current.Properties[key]?.ToString();
                    await SecureStorage.SetAsync(key, saved ?? "");
                    Application.Current.Properties.Remove(key);
                    await Application.Current.SavePropertiesAsync();
                }
                else
                {
                    saved = await SecureStorage.GetAsync(key);
                }
            }
            catch (Exception e)
            {
                Console.Write(e.Message);
            }

            // The username may change while the lookup is awaited. The result is applied only if
            // it is still for the current name and nothing was typed meanwhile. For example, if
            // "Ann" is set and then quickly "Bob", a late "ann" result is dropped.
            if (key == _username.ToLower() && String.IsNullOrEmpty(this.Password))
            {
                this.Password = saved ?? "";
            }
        }
        string _username = "";
        string _password = "";
        bool _rememberMe = true;
        bool _isPassword = true;

        readonly INavigationService _navigationService;
        #endregion

        #endregion

        #region ctor
        public PasswordViewModel(INavigationService navigationService) : base(navigationService, true)
        {
            _navigationService = navigationService;
            InitActionBar();

            BackCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.Password);
                _navigationService.GoBack(true);
            });

            // Empty passwords are stopped here with a message, before any network call.
            LoginCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Login, ScreenName.Password);
                if (String.IsNullOrEmpty(Password))
                {
                    this.ShowMessage(StringResources.GetFormattedMsg(2, AppResources.PASSWORD_EMPTY));
                    return;
                }

                await Login();
            });

            ForgotPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ForgotPassword, ScreenName.Password);
                _navigationService.GoTo(typeof(ForgotPasswordPage), true);

            });

            RevealPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, ScreenName.Password);
                IsPassword = !IsPassword;

            });
        }

        void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                _navigationService.GoBack(true);
            });
        }

        public void OnBackPressed()
        {
            _navigationService.GoBack(true);
        }

        #endregion

        #region Props for View Binding

        public string Password
        {
            get { return _password; }
            set
            {
                // Surrounding whitespace is removed, so "  abc " is stored as "abc". A null value
                // throws.
                _password = value.Trim();
                RaisePropertyChanged(() => Password);
            }
        }

        /// <summary>
        /// Read only by Login after a successful token request. True keeps the password in
        /// SecureStorage and false removes it.
        /// </summary>
        public bool RememberMe
        {
            get { return _rememberMe; }
            set
            {
                _rememberMe = value;
                AmazeLogger.LogClick(MemberActions.RememberMe, ScreenName.Password);
            }
        }

        public bool IsPassword
        {
            get
            {
                return _isPassword;
            }
            set
            {
                _isPassword = value;
                RaisePropertyChanged(() => IsPassword);

            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs the sign-in in four stages: discovery, then the token request, then storing the
        /// session, then post-login work. IsBusy is cleared on each early return and before the app
        /// is told the user is logged in.
        /// </summary>
        async Task Login()
        {
            IsBusy = true;

            var user = this.Username;
            var pwd = this.Password;

            HttpClient _httpClient = new HttpClient();

            DiscoveryDocumentResponse disco = await _httpClient.GetDiscoveryDocumentAsync(Constants.BASE_AUTH);
            if (disco.IsError)
            {
                IsBusy = false;
                this.ShowMessage(StringResources.GetFormattedMsg(93, disco.Error));
                return;
            }

            // Default headers are cleared before the token request, so only the fields in
            // PasswordTokenRequest are sent.
            _httpClient.DefaultRequestHeaders.Clear();
            var response = await _httpClient.RequestPasswordTokenAsync(new PasswordTokenRequest
            {
                Address = disco.TokenEndpoint,
                ClientId = Constants.ClientID,
                ClientSecret = Constants.ClientSecret,
                UserName = user,
                Password = pwd
            });

            if (response.IsError)
            {
                IsBusy = false;
                // An error description containing "invalid_username" gets the invalid-credentials
                // message. Any other error shows the generic message with the server's description
                // appended.
                if (response.ErrorDescription != null && response.ErrorDescription.Contains("invalid_username"))
                {
                    this.ShowMessage(StringResources.GetFormattedMsg(3, AppResources.INVALID_USERNAME_PASSWORD));
                }
                else
                {
                    this.ShowMessage(StringResources.GetFormattedMsg(3, AppResources.SorryAnErrorHasOccured + " " + response.ErrorDescription));
                }
                return;
            }
            var app = (App)App.Current;
            app.getClient().Value.SetBearerToken(response.AccessToken);

            if (this.RememberMe)
            {
                try
                {
                    await SecureStorage.SetAsync(Username.ToLower(), this.Password);
                }
                catch (Exception e)
                {
                    Console.Write(e.Message);
                }
            }
            else
            {
                try
                {
                    SecureStorage.Remove(Username.ToLower());
                }
                catch (Exception e)
                {
                    Console.Write(e.Message);
                }
            }
            // Decodes the access token's payload into a dictionary so that Utility.GetInsuredClaim
            // can read the insured claim from it.
            var _claims = JsonWebToken.DecodeToObject(response.AccessToken, string.Empty, false) as Dictionary<string, object>;

            Application.Current.Properties[Constants.KEY_LOGIN] = true;

            Application.Current.Properties[Constants.KEY_TOKEN] = response.AccessToken;
            Application.Current.Properties[Constants.KEY_REFRESH_TOKEN] = response.RefreshToken;
            Application.Current.Properties[Constants.KEY_INSURED] = Utility.GetInsuredClaim(_claims);
            Application.Current.Properties[Constants.KEY_CURRENT_USERNAME] = this.Username;
            // Clears any stored survey-submitted flag and marks the profile complete for this
            // login.
            Application.Current.Properties.Remove(Constants.SURVEY_SUBMITTED);
            Application.Current.Properties[Constants.COMPLETE_PROFILE] = true;

            Application.Current.SavePropertiesAsync();

            DependencyService.Get<IAmazeLannolia>().SetUserID(Username);

            IsBusy = false;
            UserDialogs.Instance.HideLoading();
            // The app is notified only after the tokens and user values are stored. The popup
            // check and the hub connection follow.
            app.LoggedIn(true);

            await Utility.CheckCurrentPopupAsync(true);

            HubManager.Instance.MakeConnectionWithHub();
        }



        #endregion
    }
}
