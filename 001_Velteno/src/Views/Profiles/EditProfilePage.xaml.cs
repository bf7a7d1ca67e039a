/*
 * Code-behind for a profile editing page. The page takes its view model from the default SimpleIoc
 * container, gives the model a reference to itself and binds both the page and its action bar to
 * the model. Picker selection events are hooked to model handlers when the page appears and
 * unhooked when it disappears. Getter methods expose the named controls, so the model can reach
 * them through its page reference. Back presses go to the model instead of the default navigation.
 */
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;
using Velteno.ViewModels;
using Velteno.Views.Profiles;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Velteno.Views.Profiles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditProfilePage : ContentPage
    {
        /// <summary>
        /// The field initializer runs before the constructor body, so the model already exists when
        /// the constructor hands it the page.
        /// </summary>
        private readonly EditProfileViewModel _model = SimpleIoc.Default.GetInstance<EditProfileViewModel>();

        public EditProfilePage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            // This must follow InitializeComponent, which creates InsuranceListView. Each cell
            // template receives this page through parentValues.
            InsuranceListView.ItemTemplate = new DataTemplate(new InsuranceCellTemplate { parentValues = new object[] { this } }.LoadDataTemplate);
            // The model keeps this reference so it can use the Get...Picker and
            // GetInsuranceListView methods below.
            _model.profilePage = this;
            BindingContext = _model;
            actionBar.BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.OnAppearning();
            _model.LogScreenEvent();

            // Each handler added here is removed in OnDisappearing. If a pair does not match,
            // every later appearance adds another subscription and one selection runs the handler
            // several times.
            daysPicker.OnSelected += _model.OnDaySelected;
            monthsPicker.OnSelected += _model.OnMonthSelected;
            yearsPicker.OnSelected += _model.OnYearSelected;
            statesPicker.OnSelected += _model.OnStateSelected;
            workStatesPicker.OnSelected += _model.OnWorkStateSelected;
            genderPicker.OnSelected += _model.OnGenderSelected;
            languagesPicker.OnSelected += _model.OnLanguageSelected;
            proficiencyPicker.OnSelected += _model.OnProficiencySelected;
            titlePicker.OnSelected += _model.OnTitleSelected;
            relationsPicker.OnSelected += _model.OnRelationSelected;

        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            daysPicker.OnSelected -= _model.OnDaySelected;
            monthsPicker.OnSelected -= _model.OnMonthSelected;
            yearsPicker.OnSelected -= _model.OnYearSelected;
            statesPicker.OnSelected -= _model.OnStateSelected;
            workStatesPicker.OnSelected -= _model.OnWorkStateSelected;
            genderPicker.OnSelected -= _model.OnGenderSelected;
            languagesPicker.OnSelected -= _model.OnLanguageSelected;
            proficiencyPicker.OnSelected -= _model.OnProficiencySelected;
            titlePicker.OnSelected -= _model.OnTitleSelected;
            relationsPicker.OnSelected -= _model.OnRelationSelected;
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the press as handled, so Xamarin.Forms does not pop the page
            // itself; navigation is left to the model.
            return true;
        }

        public DropDownPicker GetDayPicker()
        {
            return daysPicker;
        }
        public DropDownPicker GetMonthPicker()
        {
            return monthsPicker;
        }
        public DropDownPicker GetYearPicker()
        {
            return yearsPicker;
        }
        public DropDownPicker GetStatesPicker()
        {
            return statesPicker;
        }
        public DropDownPicker GetWorkStatesPicker()
        {
            return workStatesPicker;
        }
        public DropDownPicker GetGenderPicker()
        {
            return genderPicker;
        }
        public DropDownPicker GetRelationPicker()
        {
            return relationsPicker;
        }
        public DropDownPicker GetLanguagePicker()
        {
            return languagesPicker;
        }
        public DropDownPicker GetProficiencyPicker()
        {
            return proficiencyPicker;
        }
        public DropDownPicker GetSuffixPicker()
        {
            return suffixPicker;
        }
        public DropDownPicker GetTitlePicker()
        {
            return titlePicker;
        }
        public ScrollbarlessListView GetInsuranceListView()
        {
            return InsuranceListView;
        }

        public void OnMemberClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

    }
}
