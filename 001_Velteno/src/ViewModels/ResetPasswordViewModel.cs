/*
 * Lets a user set a new password from an invitation link. The screen's commands check the two
 * typed passwords, Base64-encode the new one, POST it to the user-reset endpoint and then switch
 * to the login page. The link's "user" and "code" query values choose the account and go into the
 * request URL, so InvitationLink must be set before ResetCommand runs. IsBusy is true from the
 * start of the request until a response arrives or the request fails. Two reveal commands flip the
 * IsPassword and IsPasswordConfirm flags.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class ResetPasswordViewModel : VeltenoViewModelBase
    {
        /// <summary>
        /// Must be an absolute URI whose query carries "user" and "code". PostToServer reads both
        /// values from it.
        /// </summary>
        public string InvitationLink { get; set; }

        /// <summary>
        /// Both flags start true, and each reveal command flips only its own flag, so the two
        /// fields toggle independently.
        /// </summary>
        private bool _isPassword = true;
        private bool _isPasswordConfirm = true;

        public ICommand ResetCommand { get; set; }
        public ICommand BackCommand { get; set; }
        public ICommand RevealPasswordCommand { get; set; }
        public ICommand RevealConfirmPasswordCommand { get; set; }

        public ResetPasswordViewModel(INavigationService navigationService) : base(navigationService, true)
        {
            // The click is logged before validation, so a rejected attempt is still logged.
            // ValidateInputs also trims Password and RePassword in place before the request reads
            // them.
            ResetCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Reset, ScreenName.ResetPassword);
                if (ValidateInputs())
                {
                    await ResetPassword();
                }
            });
            BackCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });

            RevealPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, ScreenName.ResetPassword);
                IsPassword = !IsPassword;
            });
            RevealConfirmPasswordCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Reveal, ScreenName.ResetPassword);
                IsPasswordConfirm = !IsPasswordConfirm;
            });
        }

        /// <summary>
        /// Nothing is popped from a navigation stack here. The app swaps straight to the login
        /// page.
        /// </summary>
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.ResetPassword);
            (Application.Current as App).SwitchToLoginPage();
        }


        public bool IsPassword
        {
            get { return _isPassword; }
            set
            {
                _isPassword = value;
                RaisePropertyChanged(() => IsPassword);
            }
        }

        public bool IsPasswordConfirm
        {
            get { return _isPasswordConfirm; }
            set
            {
                _isPasswordConfirm = value;
                RaisePropertyChanged(() => IsPasswordConfirm);
            }
        }

        public string Password { get; set; }
        public string RePassword { get; set; }

        /// <summary>
        /// The password is sent as a JSON string literal of its UTF-8 Base64 form. For example,
        /// abc123 becomes YWJjMTIz, and the request body is "YWJjMTIz" with the quotes.
        /// </summary>
        public async Task ResetPassword()
        {
            var stringToConvert = Password;
            var byteArray = Encoding.UTF8.GetBytes(stringToConvert);
            var base64Value = Convert.ToBase64String(byteArray);
            var base64String = JsonConvert.SerializeObject(base64Value);

            await PostToServer(base64String);
        }

        private async Task PostToServer(string json)
        {
            // This is set before anything in the try block can throw, so the catch is always the
            // place that clears it on failure.
            IsBusy = true;

            HttpResponseMessage response;
            try
            {
            // Throws if InvitationLink is null or not an absolute URI; the catch below clears
            // IsBusy and shows an error.
            var urlSections = new Uri(InvitationLink);
            // A query key that is missing gives null, which the string concatenation below turns
            // into an empty segment.
            var userId = HttpUtility.ParseQueryString(urlSections.Query).Get("user");
            var password = HttpUtility.ParseQueryString(urlSections.Query).Get("code");

            StringContent content = new StringContent(json, Encoding.UTF8, "application/json");
            // The code is URL-encoded because it goes into the query string, where characters such
            // as + or & would otherwise change its meaning. The user id goes into the path as it
            // is.
            password = HttpUtility.UrlEncode(password);

            // With user=42 and code=a+b, the result is BASE_URL +
            // "/mazapi/v1/user/userreset/42?code=a%2bb".
            var uri = Constants.BASE_URL + "/mazapi/v1/user/userreset/" + userId + "?code=" + password;
            var g = Application.Current as App;
            var client = g.getClient();
            response = await client.Value.PostAsync(uri, content);
            }
            catch (Exception e)
            {
                System.Console.Write(e.Message);
                IsBusy = false;
                ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
                return;
            }
            // IsBusy is cleared after a response arrives, or in the catch above if the request fails.
            IsBusy = false;

            // On success, the response body is only written to the console. The user sees a fixed
            // confirmation alert, and after it is dismissed the app switches to the login page.
            if (response.IsSuccessStatusCode)
            {
                // A failure in the alert or the page switch is only written to the console, so the
                // user stays on this screen.
                try
                {
                    System.Console.WriteLine(await response.Content.ReadAsStringAsync());
                    await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(10, AppResources.PASSWORD_UPDATE_1),
                        AppResources.Amaze, AppResources.LoginCamelCase);
                    (Application.Current as App).SwitchToLoginPage();

                }
                catch (Exception e)
                {
                    System.Console.Write(e.Message);
                }
            }
            else
            {
                // On a non-success status, the server's body text is logged and shown to the user.
                string responseStr = await response.Content.ReadAsStringAsync();
                System.Console.WriteLine(responseStr);
                if (responseStr != null)
                {
                    // The server's text is appended after the generic message with one space, for
                    // example SorryAnErrorHasOccured + " Invalid code".
                    ShowMessage(StringResources.GetFormattedMsg(157, AppResources.SorryAnErrorHasOccured + " " + responseStr));

                }
                else
                {
                    ShowMessage(StringResources.GetFormattedMsg(5, AppResources.ERROR_OCCURRED));
                }
            }
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, so only one message is
        /// shown: password empty, retype empty, length, letter, digit, then match.
        /// </summary>
        private bool ValidateInputs()
        {
            Password = Utility.TrimInput(Password);
            RePassword = Utility.TrimInput(RePassword);

            if (string.IsNullOrEmpty(Password))
            {
                ShowMessage(StringResources.GetFormattedMsg(11, AppResources.PASSWORD_UPDATE_EMPTY));
                return false;
            }

            if (string.IsNullOrEmpty(RePassword))
            {
                ShowMessage(StringResources.GetFormattedMsg(12, AppResources.PASSWORD_UPDATE_RETYPE_EMPTY));
                return false;
            }

            // Length is measured after trimming, so "  abc1  " counts as 4 characters and is
            // rejected.
            if (Password.Length < 6)
            {
                ShowMessage(StringResources.GetFormattedMsg(13, AppResources.PASSWORD_UPDATE_LENGTH));
                return false;
            }

            // char.IsLetter and char.IsDigit accept any Unicode letter or digit, not only ASCII.
            // "abcdef" passes here but fails the digit check below.
            if (!Password.Any(c => char.IsLetter(c)))
            {
                ShowMessage(StringResources.GetFormattedMsg(14, AppResources.PASSWORD_UPDATE_ONE_CHARACTER));
                return false;
            }

            if (!Password.Any(c => char.IsDigit(c)))
            {
                ShowMessage(StringResources.GetFormattedMsg(15, AppResources.PASSWORD_UPDATE_ONE_DIGIT));
                return false;
            }

            //Check and match New Password and Verify Password fields

            if (Password != RePassword)
            {
                ShowMessage(StringResources.GetFormattedMsg(17, AppResources.PASSWORD_UPDATE_RETYPE_MATCH));
                return false;
            }
            return true;
        }
    }
}
