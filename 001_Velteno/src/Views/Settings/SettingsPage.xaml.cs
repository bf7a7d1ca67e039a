/*
 * Settings screen whose view model comes from the SimpleIoc container; the constructor gives the
 * model a reference back to the page and binds both the page and its action bar to it. Each
 * appearance logs the visit, lets the model refresh and subscribes it to the privacy picker;
 * disappearing unsubscribes and resets the model, so the handler is attached only while the page
 * is shown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Models;
using Velteno.Utils;
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Velteno.Views.SlideMenu;
using Velteno.UI;
using Velteno.Resx;

namespace Velteno.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : BaseContentMenuPage
    {
        readonly SettingsViewModel _model = SimpleIoc.Default.GetInstance<SettingsViewModel>();

        public SettingsPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();

            _model.settingsPage = this;
            BindingContext = _model;
            this.actionBar.BindingContext = _model;
            SlideMenu = new SlideMenuPage(this);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AmazeLogger.LogScreenVisit(ScreenName.Settings);

            _model.OnAppearing();
            selectionPicker.OnSelected += _model.OnPrivacySelected;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            selectionPicker.OnSelected -= _model.OnPrivacySelected;
            _model.Reset();
        }

        public DropDownPicker GetPrivacyPicker()
        {
            return this.selectionPicker;
        }

        public DropDownPicker GetLanguagePicker()
        {
            return this.languagePicker;
        }

        private void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
            // Selection was cleared first so the row does not stay highlighted; an item that is
            // not a SettingsCellModel reaches the model as null.
            _model.OnItemSelected(e.Item as SettingsCellModel);
        }
        public void OnLanguageSelected(object sender, string e)
        {
            // The index is the chosen text's position in Constants.AppLanguages, so the picker's
            // strings must match those entries exactly.
            _model.SelectedLanguageIndex = Constants.AppLanguages.IndexOf(e);
        }
    }
}
