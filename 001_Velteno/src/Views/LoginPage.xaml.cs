/*
 * Login screen that binds to a view model taken from the MvvmLight container, then logs each visit
 * before passing the appearance on to that view model.
 */
using Velteno.ViewModels;
using Velteno.Utils;
using Xamarin.Forms;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.Views
{
    public partial class LoginPage
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the model already exists when
        /// InitializeComponent and the binding run.
        /// </summary>
        private readonly LoginViewModel _model = SimpleIoc.Default.GetInstance<LoginViewModel>();

        public LoginPage()
        {
            InitializeComponent();
            BindingContext = _model;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            AmazeLogger.LogScreenVisit(ScreenName.Login);

            _model.OnAppearing();
        }
    }
}
