/*
 * Introduction screen that takes its view model from the MvvmLight container, gives the model a
 * reference back to this page and binds to it. Each time it appears, it logs the visit and stores
 * the intro flag.
 */
using Xamarin.Forms;

using Velteno.Utils;
using Velteno.ViewModels;

using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views.Authentication
{
    public partial class IntroductionPage : ContentPage
    {
        private readonly IntroductionViewModel _model = SimpleIoc.Default.GetInstance<IntroductionViewModel>();

        public IntroductionPage()
        {
            InitializeComponent();

            // The model gets the page reference before it becomes the binding context.
            _model.introductionPage = this;
            BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.Introduction);
            // This runs on every appearance, not only the first.
            AmazeDefaults.Save(Constants.KEY_INTRO, true);
        }

        public void OnLanguageSelected(object sender, string e)
        {
            // The selected language string is turned into its position in Constants.AppLanguages.
            _model.SelectedLanguageIndex = Constants.AppLanguages.IndexOf(e);
        }
    }
}
