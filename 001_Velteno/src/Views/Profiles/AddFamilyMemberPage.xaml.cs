/*
 * Shows a page for adding a family member that hides the navigation bar and binds its controls to
 * an AddFamilyMemberViewModel resolved from the SimpleIoc container. The view model is handed a
 * reference to this page, so it can reach the dropdown pickers through the getter methods at the
 * end. While the page is visible, picker selection events are routed to the view model's handlers,
 * and they are detached when it disappears.
 */
using Velteno.Utils;
using Velteno.ViewModels;
using Velteno.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Profiles
{
	public partial class AddFamilyMemberPage : ContentPage
	{

		private readonly AddFamilyMemberViewModel _model = SimpleIoc.Default.GetInstance<AddFamilyMemberViewModel>();

		public AddFamilyMemberPage()
		{
            NavigationPage.SetHasNavigationBar(this, false);

            this.InitializeComponent();
			// Setting this back-reference before any event wiring lets the view model call the
			// picker getters below.
			_model.profilePage = this;
			this.BindingContext = _model;
			this.actionBar.BindingContext = _model;
		}

		protected override void OnAppearing()
		{
			base.OnAppearing();
            _model.OnAppearing();
			AmazeLogger.LogScreenVisit(ScreenName.AddFamilyMember);

			// Subscribing here and unsubscribing in OnDisappearing keeps one handler per picker
			// per visit; without the removal, each reappearance would add another handler and a
			// selection would fire several times.
			this.relationsPicker.OnSelected += _model.OnRelationSelected;
			this.daysPicker.OnSelected += _model.OnDaySelected;
			this.monthsPicker.OnSelected += _model.OnMonthSelected;
			this.yearsPicker.OnSelected += _model.OnYearSelected;
			this.statesPicker.OnSelected += _model.OnStateSelected;
			this.workStatesPicker.OnSelected += _model.OnWorkStateSelected;
			this.genderPicker.OnSelected += _model.OnGenderSelected;
			this.titlePicker.OnSelected += _model.OnTitleSelected;
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();
			_model.OnDisappearing();

            this.relationsPicker.OnSelected -= _model.OnRelationSelected;
			this.daysPicker.OnSelected -= _model.OnDaySelected;
			this.monthsPicker.OnSelected -= _model.OnMonthSelected;
			this.yearsPicker.OnSelected -= _model.OnYearSelected;
			this.statesPicker.OnSelected -= _model.OnStateSelected;
			this.workStatesPicker.OnSelected -= _model.OnWorkStateSelected;
			this.genderPicker.OnSelected -= _model.OnGenderSelected;
			this.titlePicker.OnSelected -= _model.OnTitleSelected;
		}

		protected override bool OnBackButtonPressed()
		{
			_model.OnBackPressed();
			// Returning true marks the back press as handled, so Xamarin.Forms does not pop the
			// page itself and navigation is left to the view model.
			return true;
		}

		/// <summary>
		/// These getters expose the XAML-named pickers, which are otherwise reachable only from
		/// inside this class.
		/// </summary>
		public DropDownPicker GetDayPicker()
		{
			return this.daysPicker;
		}

		public DropDownPicker GetMonthPicker()
		{
			return this.monthsPicker;
		}

		public DropDownPicker GetYearPicker()
		{
			return this.yearsPicker;
		}

		public DropDownPicker GetRelationsPicker()
		{
			return this.relationsPicker;
		}

		public DropDownPicker GetStatesPicker()
		{
			return this.statesPicker;
		}

		public DropDownPicker GetWorkStatesPicker()
		{
			return this.workStatesPicker;
		}

		public DropDownPicker GetGenderPicker()
		{
			return this.genderPicker;
		}

		public DropDownPicker GetSuffixPicker()
		{
			return this.suffixPicker;
		}

		public DropDownPicker GetTitlePicker()
		{
			return this.titlePicker;
		}
	}
}
