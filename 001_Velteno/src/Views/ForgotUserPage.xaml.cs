/*
 * Code-behind for a Xamarin.Forms page that resolves its view model from the SimpleIoc container,
 * gives it a back-reference to the page and binds to it. Picker selection events are routed to the
 * view model only while the page is visible, and the hardware back button is handed to the view
 * model too.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.Utils;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ForgotUserPage : ContentPage
    {
        private readonly ForgotUserViewModel _model = SimpleIoc.Default.GetInstance<ForgotUserViewModel>();

        public ForgotUserPage()
        {
            InitializeComponent();
            // The page reference is set before BindingContext, so the view model already holds its
            // page when bindings first evaluate.
            _model.page = this;
            BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.ForgotUsername);
            // Removing these in OnDisappearing keeps one handler per appearance; otherwise each
            // re-show would add another copy and fire handlers repeatedly.
            daysPicker.OnSelected += _model.OnDaySelected;
            monthsPicker.OnSelected += _model.OnMonthSelected;
            yearsPicker.OnSelected += _model.OnYearSelected;
            genderPicker.OnSelected += _model.OnGenderSelected;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            daysPicker.OnSelected -= _model.OnDaySelected;
            monthsPicker.OnSelected -= _model.OnMonthSelected;
            yearsPicker.OnSelected -= _model.OnYearSelected;
            genderPicker.OnSelected -= _model.OnGenderSelected;
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the press as handled, so Xamarin.Forms does not pop the page
            // itself; any navigation is left to the view model.
            return true;
        }

        /// <summary>
        /// These accessors expose the XAML-named pickers to code that holds the page, such as
        /// through the view model's page field.
        /// </summary>
        public Velteno.UI.DropDownPicker GetDayPicker()
        {
            return daysPicker;
        }

        public Velteno.UI.DropDownPicker GetMonthPicker()
        {
            return monthsPicker;
        }

        public Velteno.UI.DropDownPicker GetYearPicker()
        {
            return yearsPicker;
        }
    }
}
