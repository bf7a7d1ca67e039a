/*
 * Onboarding page that takes its view model from the MvvmLight SimpleIoc container, gives the
 * model a reference to itself and binds to it. While the page is shown, selections in its five
 * drop-down pickers go to the model's handlers. They are detached on disappearing, so repeated
 * appearances do not stack duplicate handlers.
 */
using Velteno.UI;
using Velteno.ViewModels;
using Xamarin.Forms;

namespace Velteno.Views
{
	public partial class OnBoardingPage : ContentPage
	{
		readonly OnBoardingViewModel _model = GalaSoft.MvvmLight.Ioc.SimpleIoc.Default.GetInstance<OnBoardingViewModel>();

		public OnBoardingPage()
		{
			InitializeComponent();
			_model.page = this;

			BindingContext = _model;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
			_model.LogScreenEvent();
			daysPicker.OnSelected += _model.OnDaySelected;
			monthsPicker.OnSelected += _model.OnMonthSelected;
			yearsPicker.OnSelected += _model.OnYearSelected;
			genderPicker.OnSelected += _model.OnGenderSelected;
			statesPicker.OnSelected += _model.OnStateSelected;
			_model.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			daysPicker.OnSelected -= _model.OnDaySelected;
			monthsPicker.OnSelected -= _model.OnMonthSelected;
			yearsPicker.OnSelected -= _model.OnYearSelected;
			genderPicker.OnSelected -= _model.OnGenderSelected;
			statesPicker.OnSelected -= _model.OnStateSelected;
		}

		public DropDownPicker GetStatesPicker() => statesPicker;

		protected override bool OnBackButtonPressed()
		{
			_model.OnBackPressed();
			// Returning true consumes the back press, so the page does not pop by default and the
			// model's handler decides what happens.
			return true;
		}

		public DropDownPicker GetDayPicker() => daysPicker;

		public DropDownPicker GetMonthPicker() => monthsPicker;

		public DropDownPicker GetYearPicker() => yearsPicker;

		public DropDownPicker GetGenderPicker() => genderPicker;

		public View GetInsuranceCompanyGroup() => InsuranceCompanyGroup;

		public async void OnUsernameEntered(object sender, System.EventArgs e)
		{
		}

		public void OnUserIdChanged(object sender, TextChangedEventArgs e)
		{
			if (_model.EmailAsUsername)
			{
				_model.EmailAsUsername = e.NewTextValue == _model.Email;
			}
		}
	}
}
