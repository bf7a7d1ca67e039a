/*
 * Xamarin.Forms page that binds itself and its action bar to a HealthRecordViewModel resolved from
 * SimpleIoc, then forwards appearing and hardware back-button events to that model.
 */
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.ViewModels;
using Velteno.Utils;
using GalaSoft.MvvmLight.Ioc;
using Velteno.UI;

namespace Velteno.Views.HealthSummary
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HealthRecordPage : ContentPage
    {
        private readonly HealthRecordViewModel _model = SimpleIoc.Default.GetInstance<HealthRecordViewModel>();

        public HealthRecordPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            BindingContext = _model;
            // The action bar gets the same model set explicitly.
            actionBar.BindingContext = _model;
        }

        /// <summary>
        /// Clearing the selection after a tap keeps the row from staying highlighted.
        /// </summary>
        public void OnResourceClicked(object sender, ItemTappedEventArgs e)
        {
            ((ListView)sender).SelectedItem = null;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            _model.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }


        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the back press as handled, so the platform does not pop the
            // page itself.
            return true;
        }
    }
}
