/*
 * Survey screen page without a navigation bar, bound to a SurveyViewModel resolved from SimpleIoc.
 * Lifecycle events go to the model: appearing logs the visit then calls OnAppearing, disappearing
 * calls Clear, and back presses call OnBackPressed.
 */
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Ioc;
using Velteno.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Velteno.Utils;

namespace Velteno.Views.PAM
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PAMPage : ContentPage
    {
        readonly SurveyViewModel _model =
             SimpleIoc.Default.GetInstance<SurveyViewModel>();

        public PAMPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
           
            InitializeComponent();
            BindingContext = _model;
            actionBar.BindingContext = _model;
            
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _model.Clear();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.Survey);

            _model.OnAppearing();
        }

        protected override bool OnBackButtonPressed()
        {
            _model.OnBackPressed();
            // Returning true marks the back press as handled, so the platform does not pop the
            // page itself.
            return true;
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;

            var baseObject = sender as ListView;

            // Clearing the selection after each tap removes the row's highlight.
            if (baseObject != null)
                baseObject.SelectedItem = null;
        }
    }
}
