/*
 * Holds the state behind a scaled web page: the URL to show, whether the progress indicator and a
 * trouble view are visible, a back button and a command that opens the URL in the device browser.
 * Going back closes the page the same way it was opened, modally or by pop. After going back, the
 * about-symptom-checker URL is swapped for the dashboard symptom checker. ClearState resets the
 * fields between visits without notifying bindings.
 */
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.General;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class ScaledWebViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        private string _url;
        private bool _showTroubleView;
        public ICommand TroubleCommand { get; set; }
        /// <summary>
        /// Starts true, so the progress indicator shows until the page sets it otherwise.
        /// </summary>
        private bool _isProgressVisible = true;

        public ScaledWebViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
            TroubleCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.OpenInMobileBrowser, ScreenName.ResetPassword);
                // Hands the current Url to the external browser as it is. When Url is empty,
                // nothing useful opens.
                Utility.OpenBrowser(Url);
            });
        }

        private void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.ResetPassword);
                // Url is changed after navigating back so the next visit from the about page
                // returns to the symptom checker page. The page is opened modally by some screens
                // and pushed by others; it closes the way it came.
                _navigationService.GoBack(Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() is ScaledWebPage);
                // The comparison is an exact string match against the constant.
                if (Url == Constants.ABOUT_SYMPTOM_CHECKER)
                {
                    Url = Constants.BASE_APP + "/Dashboard/SymptomChecker";
                }
            });
        }
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChanged(() => Url);
            }
        }

        public bool ShowTroubleView
        {
            get { return _showTroubleView; }
            set
            {
                _showTroubleView = value;
                RaisePropertyChanged(() => ShowTroubleView);
            }
        }

        public bool IsProgressVisible
        {
            get { return _isProgressVisible; }
            set
            {
                _isProgressVisible = value;
                RaisePropertyChanged(() => IsProgressVisible);
            }
        }

        public void ClearState()
        {
            // Writes the backing fields directly, so no PropertyChanged is raised. Bound views
            // keep their old values until each property is set again through its setter.
            _isProgressVisible = true;
            _showTroubleView = false;
            _url = "";
        }
    }
}
