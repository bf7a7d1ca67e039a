/*
 * Backs a recover-username screen. The user enters email, names, gender and date of birth and
 * picks email or SMS delivery, and the view model posts these to getuserid. The birth-date pickers
 * are driven by chained setters. SelectedYear sets MONTH_COUNT, which rebuilds Months, and
 * SelectedMonth sets MAX_DAYS, which rebuilds Days. The Months and Days setters reload the
 * matching picker on page and clamp the kept selection to the new length. Year is stored as an
 * offset back from the current year, month and day as zero-based indexes. On Android, page must be
 * assigned before month or day selections change, because those branches use it directly.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velteno.Services;
using Velteno.Utils;
using Newtonsoft.Json;
using Velteno.Resx;
using Acr.UserDialogs;
using System.Linq;
using System.Collections.ObjectModel;
using Velteno.Models;
using Velteno.Views;

namespace Velteno.ViewModels
{
	public class ForgotUserViewModel : VeltenoViewModelBase
	{
		public ICommand SendEmailCommand { get; set; }
		public ICommand BackCommand {get; set;}
		public ForgotUserPage page { get; set; }
		private readonly INavigationService _navigationService;
		string _email = "";

		bool _usingEmail { get; set; } = true;
		string _firstname = "";
		string _lastname = "";
		int MIN_YEAR = 1900; //Year of birth can not be earlier than this
		int _selectedGenderIndex = 0;
		/// <summary>
		/// Index i stands for month i + 1; Months exposes only the first MONTH_COUNT of these.
		/// </summary>
		public string[] _allmonths = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };

		public int _selectedMonth = 0;
		public int _selectedYear = 0;
		public int _selectedDay = 0;
		readonly System.Globalization.Calendar calendar = new System.Globalization.GregorianCalendar();

		int _monthCount = 0;
		string[] _months = new string[0];

		int _maxDays = 0; //Current Month
		ObservableCollection<String> _days = new ObservableCollection<String>();

		public ForgotUserViewModel(INavigationService navigationService): base(navigationService, false){
			_navigationService = navigationService;
			SendEmailCommand = new RelayCommand(async () =>
			{
				AmazeLogger.LogClick(MemberActions.RecoverUsername, ScreenName.ForgotUsername);
				TrimInputs();

				if (VerifyInputs ()) {
					var req = new GetUserId
					{
						email = Email,
						firstName = Firstname,
						lastName = Lastname,
						dateOfBirth = new DateTime(DateTime.Now.Year - SelectedYear, SelectedMonth + 1, SelectedDay + 1),
						gender = Constants.Genders_Neutral[SelectedGenderIndex],
						responseType = UsingEmail ? "Email" : "SMS"
					};
					var json = JsonConvert.SerializeObject(req);
					await GetUserId(json);					
				}
			});
			BackCommand = new RelayCommand(() =>
			{
				OnBackPressed();
			});

			processDate();

		}
		public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.ForgotUsername);
            _navigationService.GoBack(true);
        }

		public void processDate(){
			// Days are first sized for the selected month in Constants.DefaultYear, then the year
			// offset is set so the year picker starts at DefaultYear, which also sets MONTH_COUNT.
			int year = Constants.DefaultYear;
			int month = SelectedMonth + 1;
			MAX_DAYS = calendar.GetDaysInMonth (year, month);
			SelectedYear = DateTime.Now.Year - Constants.DefaultYear;
		}

        public string Email
		{
			get{
				return _email;
			}
			set
			{
				_email = value.Trim();
				RaisePropertyChanged(() => Email);
			}
		}

		public async Task GetUserId (string json)
		{			
			var response = await ApiManager.Invoke ($"{Constants.BASE_URL}/mazapi/v1/user/getuserid", ApiType.Post, typeof (string), json, true);
			if (response.Item2) {
				if (UsingEmail) {
					await UserDialogs.Instance.AlertAsync (StringResources.GetFormattedMsg (109, AppResources.USER_ID_SENT_EMAIL), AppResources.Amaze, AppResources.Okay);
				} else {
					await UserDialogs.Instance.AlertAsync (StringResources.GetFormattedMsg (159, AppResources.USER_ID_SENT_SMS), AppResources.Amaze, AppResources.Okay);
				}
			}
		}


		/// <summary>
		/// IndexOf yields -1 when the text is not in Days.
		/// </summary>
		public void OnDaySelected(object sender, string e) 
			=> SelectedDay = Days.IndexOf(e);

		public void OnMonthSelected(object sender, string e) 
			=> SelectedMonth = Array.FindIndex(Months, item => item == e);

		/// <summary>
		/// The index equals the year offset because Years[n] is the current year minus n.
		/// </summary>
		public void OnYearSelected(object sender, string e) 
			=> SelectedYear = Array.FindIndex(Years, item => item == e);


		public void OnGenderSelected(object sender, string e) 
			=> SelectedGenderIndex = Constants.Genders.IndexOf(e);


		public bool UsingEmail{
			get{
				return _usingEmail;
			}
			set {
				_usingEmail = value;
				// Same direct write to the other flag's field as in UsingSMS, to avoid re-entering
				// its setter.
				_usingSMS = !value;
				RaisePropertyChanged (() => UsingSMS);
				RaisePropertyChanged (() => UsingEmail);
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
				RaisePropertyChanged (() => UsingSMS);
				RaisePropertyChanged (() => UsingEmail);
			}
		}
		
		public int SelectedGenderIndex{
			get{
				return _selectedGenderIndex;
			}
			set {
				_selectedGenderIndex = value;
				RaisePropertyChanged (() => SelectedGenderIndex);
			}
		}
		public string Firstname
		{
			get{
				return _firstname;
			}
			set
			{
				_firstname = value;
				RaisePropertyChanged(() => Firstname);
			}
		}
		public string Lastname
		{
			get{
				return _lastname;
			}
			set
			{
				_lastname = value;
				RaisePropertyChanged(() => Lastname);
			}
		}

		public string[] Months {

			set {
				_months = value;
				// The selection is parked at -1 while the picker's items are swapped, then
				// restored and clamped: month index 10 with MONTH_COUNT 3 becomes 2.
				if (page != null && page.GetMonthPicker() != null)
				{
					var tempmonth = SelectedMonth;
					SelectedMonth = -1;
					page.GetMonthPicker().ItemsSource = null;
					page.GetMonthPicker().ItemsSource = Months;
					if (tempmonth >= MONTH_COUNT)
						SelectedMonth = MONTH_COUNT - 1;
					else
						SelectedMonth = tempmonth;
				}

			}
			get {
				return _months;
			}
		}


		public int SelectedMonth {
			set {
				_selectedMonth = value;
				if (value >= 0)
				{
					// For offset 0 and the current month the day list stops at today, e.g. "1" to
					// "12" on the 12th; otherwise it is the full month in the chosen year, so
					// February of a leap year gives 29.
					if((value == DateTime.Now.Month - 1) && (SelectedYear == 0))
						MAX_DAYS = DateTime.Now.Day;
					else
						MAX_DAYS = calendar.GetDaysInMonth(DateTime.Now.Year - SelectedYear, value + 1);
				}
				RaisePropertyChanged(() => SelectedMonth);
				// On Android the picker index is pushed back and its change event fired by hand;
				// this is skipped while SelectedDay is parked at -1 by the Days setter.
				if (Device.RuntimePlatform == "Android" && SelectedDay >= 0)
				{
					page.GetMonthPicker().SelectedIndex = SelectedMonth;
					page.GetMonthPicker().FireSelectedIndexChanged();
				}
			}
			get {
				return _selectedMonth;
			}
		}

		public int SelectedYear {
			set {
				_selectedYear = value;
				// Offset 0 is the current year, so only months up to now are offered: in March, 3
				// months, JAN to MAR; any other year gets 12.
				MONTH_COUNT = _selectedYear == 0 ? calendar.GetMonth(DateTime.Now) : 12;
				RaisePropertyChanged (() => SelectedYear);
				if (page != null && page.GetYearPicker () != null) {
					page.GetYearPicker ().SelectedIndex = SelectedYear;
					if (Device.RuntimePlatform == "Android" && SelectedDay >= 0) {
						page.GetYearPicker ().FireSelectedIndexChanged ();
					}
				}
			}
			get {
				return _selectedYear;
			}
		}

		public int SelectedDay {
			set {
				_selectedDay = value;
				RaisePropertyChanged (() => SelectedDay);
				if (Device.RuntimePlatform == "Android" && SelectedDay >= 0) {
					            page.GetDayPicker().SelectedIndex = SelectedDay;
                     page.GetDayPicker().FireSelectedIndexChanged();
				}

			}
			get {
				return _selectedDay;
			}
		}

		// How many months are present in the list
		public int MONTH_COUNT {
			get {
				return _monthCount;
			}
			set {
				_monthCount = value;
				RaisePropertyChanged (() => MONTH_COUNT);
				// Changing the count rebuilds Months, and through its setter SelectedMonth and the
				// day list, but only when page and its month picker exist.
				Months = _allmonths.Take(MONTH_COUNT).ToArray();
			}
		}
		public ObservableCollection<String> Days {
			get {
				return _days;
			}

			set {
				_days = value;
				RaisePropertyChanged(() => Days);
				if (page != null && page.GetDayPicker() != null)
				{
					var tempDay = SelectedDay;
					SelectedDay = -1;
					page.GetDayPicker().ItemsSource = null;
					page.GetDayPicker().ItemsSource = Days;
					// A day past the new month end is clamped to its last day: index 30 with
					// MAX_DAYS 28 becomes 27, the 28th.
					if (tempDay >= MAX_DAYS)
						SelectedDay = MAX_DAYS - 1;
					else
						SelectedDay = tempDay;
				}

			}
		}

		/// <summary>
		/// Rebuilt on each read: in year Y it lists Y - 1900 entries, from Y down to 1901.
		/// </summary>
		public string[] Years => Enumerable.Range(0, DateTime.Now.Year - MIN_YEAR).Select(n => (DateTime.Now.Year - n).ToString()).ToArray();
		

		private int MAX_DAYS {
			get {
				return _maxDays;
			}
			set {
				_maxDays = value;
				RaisePropertyChanged(() => MAX_DAYS);
				// Days holds the strings "1" to value, so value 28 gives "1" through "28".
				Days = new ObservableCollection<string>(Enumerable.Range(0, value).Select(num => (num + 1).ToString()));
			}
		}
		private void TrimInputs(){
			// Trimming runs before VerifyInputs, so the checks there see the trimmed values.
			Email = Utility.TrimInput (Email);
			Firstname = Utility.TrimInput (Firstname);
			Lastname = Utility.TrimInput (Lastname); 
		}
		private bool VerifyInputs ()
		{
			if (string.IsNullOrEmpty (Email)) {
				ShowMessage (AppResources.EMAIL_MISSING);
				return false;
			}
			if (!Utility.IsValidEmail (Email)) {
				ShowMessage (AppResources.EMAIL_INVALID);
				return false;
			}
			if (string.IsNullOrEmpty (Firstname)) {
				ShowMessage (AppResources.FIRSTNAME_MISSING);
				return false;
			}
			if (string.IsNullOrEmpty (Lastname)) {
				ShowMessage (AppResources.LASTNAME_MISSING);
				return false;
			}
			// Index 0 counts as no gender chosen.
			if (SelectedGenderIndex <= 0) {
				ShowMessage (StringResources.GetFormattedMsg (48, AppResources.SELECT_GENDER));
				return false;
			}
			// The date is checked from the raw offset and zero-based indexes, not from a built
			// DateTime.
			if (!Utility.IsValidDOB (SelectedYear, SelectedMonth, SelectedDay)) {
				ShowMessage (StringResources.GetFormattedMsg (48, AppResources.AGE_LIMIT));
				return false;
			}


			return true;
		}
	}
}
