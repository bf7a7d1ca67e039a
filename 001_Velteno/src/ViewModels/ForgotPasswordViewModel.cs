/*
 * Drives a password reset screen that sends either an email-based or an SMS-based reset request.
 * The UsingEmail and UsingSMS setters keep the two flags opposite. Each writes the other's backing
 * field, logs the choice and refreshes ButtonText. SendEmailCommand validates the fields for the
 * current mode, then posts a JSON body built from ResetModel or ResetModelSMS. A true success flag
 * in the response brings up a confirmation alert. The two small model classes at the end are those
 * request bodies.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velteno.Services;
using Velteno.Utils;
using Newtonsoft.Json;
using Velteno.Resx;
using Acr.UserDialogs;
using System.Threading.Tasks;

namespace Velteno.ViewModels
{
	public class ForgotPasswordViewModel : VeltenoViewModelBase
	{
		public ICommand SendEmailCommand { get; set; }
		public ICommand BackCommand {get; set;}
		private readonly INavigationService _navigationService;
		string _email = "";
		string _userId = "";
		string _phoneLast4 = "";

		/// <summary>
		/// Email mode is the default, and _usingSMS starts false, so the pair begins consistent.
		/// </summary>
		bool _usingEmail { get; set; } = true;

		public ForgotPasswordViewModel(INavigationService navigationService): base(navigationService, false){
			_navigationService = navigationService;
			SendEmailCommand = new RelayCommand(async () =>
			{
                if (ValidateInputs())
                {
                    if (UsingEmail)
                    {
                        AmazeLogger.LogClick(MemberActions.SendEmail, ScreenName.ForgotPassword);
                        await ResetPassword();
                    }
                    else
                    {
                        AmazeLogger.LogClick(MemberActions.SendSMS, ScreenName.ForgotPassword);
                        await ResetPasswordSMS();
                    }
                }
			});
			BackCommand = new RelayCommand(() =>
            {
                OnBackPressed();
            });
		}
        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.ForgotPassword);
            _navigationService.GoBack(true);
        }

        public string Email
		{
			get{
				return _email;
			}
			set
			{
				// The value is trimmed on every set; assigning null throws, since Trim is called
				// on it.
				_email = value.Trim();
				RaisePropertyChanged(() => Email);
			}
		}
		public string UserId
		{
			get{
				return _userId;
			}
			set
			{
				_userId = value.Trim();
				RaisePropertyChanged(() => UserId);
			}
		}
		public string PhoneLast4
		{
			get{
				return _phoneLast4;
			}
			set
			{
				_phoneLast4 = value.Trim();
				RaisePropertyChanged(() => PhoneLast4);
			}
		}
		public bool UsingEmail{
			get{
				return _usingEmail;
			}
			set {
				_usingEmail = value;
				// The other flag's backing field is written directly so its setter does not run,
				// which would log a second click and set this flag again.
				_usingSMS = !value;
                if (value)
                {
                    AmazeLogger.LogClick(MemberActions.Email, ScreenName.ForgotPassword);
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SMS, ScreenName.ForgotPassword);
                }
				RaisePropertyChanged (() => UsingSMS);
				RaisePropertyChanged (() => UsingEmail);
				// ButtonText depends only on UsingEmail, so it has to be re-announced whenever
				// either flag changes.
				RaisePropertyChanged (()=> ButtonText);
			}
		}

		bool _usingSMS { get; set; }

		public bool UsingSMS{
			get{
				return _usingSMS;
			}
			set {
				_usingSMS = value;
				_usingEmail = !value;
                if (value)
                {
                    AmazeLogger.LogClick(MemberActions.SMS, ScreenName.ForgotPassword);
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.Email, ScreenName.ForgotPassword);
                }
				RaisePropertyChanged (() => UsingSMS);
				RaisePropertyChanged (() => UsingEmail);
				RaisePropertyChanged (()=> ButtonText);
			}
		}
		public string ButtonText{
			get {
				if (UsingEmail)  {
					return AppResources.SEND_EMAIL;
				}
				else {
					return AppResources.SEND_SMS;
				}
			}
		}
		public async Task ResetPassword()
		{			
			// shortLink is always sent as false; the email reset sends only the Email field as
			// user.
			var req = new ResetModel{
				user = Email,
				shortLink=false
			};

			string json =  JsonConvert.SerializeObject(req);
			var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/user/reset", ApiType.Post, typeof(string), json, true);

			// This method shows nothing when Item2 is false.
			if (response.Item2) 
			{
				await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(4,AppResources.PASSWORD_RESET_1), AppResources.Amaze, AppResources.Okay);
			}
		}
		public async Task ResetPasswordSMS()
		{			
			// SMS reset identifies the account by user id plus the last four phone digits instead
			// of an email.
			var req = new ResetModelSMS{
				user = UserId,
				phoneLast4= PhoneLast4,
				shortLink=false
			};

			string json =  JsonConvert.SerializeObject(req);
			var response = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/user/resetsms", ApiType.Post, typeof(string), json, true);

			if (response.Item2) 
			{
				await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(4,AppResources.PASSWORD_RESET_1), AppResources.Amaze, AppResources.Okay);
			}
		}

		private bool ValidateInputs ()
		{
			if (!UsingEmail && !UsingSMS) 
			{
				ShowMessage (StringResources.GetFormattedMsg(7, AppResources.PASSWORD_RESET_TYPE));
			} 
			else if (UsingEmail && string.IsNullOrEmpty(Email)) 
			{
				ShowMessage (StringResources.GetFormattedMsg(6,AppResources.PASSWORD_RESET_INPUT));
			}
			else if (UsingSMS && string.IsNullOrEmpty (UserId))
            {
                ShowMessage (AppResources.USERNAME_EMPTY);
            }
			else if (UsingSMS && string.IsNullOrEmpty(PhoneLast4))
			{
				ShowMessage(AppResources.PASSWORD_PHONE_INPUT);
			}
			else 
			{
				// All three fields are trimmed whatever the mode, then pass through their setters,
				// which trim again.
				Email = Utility.TrimInput (Email);
				UserId  = Utility.TrimInput (UserId);
            	PhoneLast4  = Utility.TrimInput (PhoneLast4);


				return true;
			}
			return false;

		}
	}

	public class ResetModel{		
		public string user {get;set;}
		public bool shortLink {get;set;}
	}
	public class ResetModelSMS{		
		public string user {get;set;}
		public string phoneLast4 {get;set;}
		public bool shortLink {get;set;}
	}
}
