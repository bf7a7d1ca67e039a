/*
 * Backs a web page that shows a URL with a progress indicator. It closes that page through the
 * navigation service by the same route it was opened, and opens the symptom checker's about page
 * in the scaled web view.
 */
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velteno.Services;
using Velteno.Utils;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Views.General;

namespace Velteno.ViewModels
{
    /**
     * ViewModel for Web page
     */
    public class WebViewModel : VeltenoViewModelBase
    {
        readonly INavigationService _navigationService;

        public ICommand AboutCommand { get; set; }

        public WebViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;


            InitActionBar();

            // GetInstance returns the container's cached ScaledWebViewModel, so both settings land
            // on that one instance and are in place before GoTo runs.
            AboutCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.About, ScreenName.SymptomChecker);
                SimpleIoc.Default.GetInstance<ScaledWebViewModel>().Url = Constants.ABOUT_SYMPTOM_CHECKER;
                SimpleIoc.Default.GetInstance<ScaledWebViewModel>().ShowTroubleView = false;
                _navigationService.GoTo(typeof(ScaledWebPage), false);
            });
        }

        private void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            // When no page is modal, LastOrDefault yields null and the is test is false, so GoBack
            // receives false.
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                // The logged screen name follows ShowSymptomCheckerSource, so set that flag before
                // the page is used to get the right label.
                AmazeLogger.LogClick(MemberActions.Back, ShowSymptomCheckerSource ? ScreenName.SymptomChecker : ScreenName.Web);
                // The page is opened modally by some screens and pushed by others; it closes the
                // way it came.
                _navigationService.GoBack(Xamarin.Forms.Application.Current.MainPage.Navigation.ModalStack.LastOrDefault() is WebPage);
            });
        }

        private bool _isProgressVisible = true;
        string _url;
        bool _showSymptomCheckerSource = false;

        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                RaisePropertyChanged(() => Url);
            }
        }

        public bool ShowSymptomCheckerSource
        {
            get { return _showSymptomCheckerSource; }
            set
            {
                _showSymptomCheckerSource = value;
                RaisePropertyChanged(() => ShowSymptomCheckerSource);
            }
        }

        public bool IsProgressVisible
        {
            get
            {
                return _isProgressVisible;
            }

            set
            {
                _isProgressVisible = value;
                RaisePropertyChanged(() => IsProgressVisible);
            }
        }

        /// <summary>
        /// Writes the backing fields directly, so no PropertyChanged is raised and bound views keep
        /// their old values until the properties are next set. Url becomes an empty string rather
        /// than null.
        /// </summary>
        public void ClearState()
        {
            this._isProgressVisible = true;
            this._showSymptomCheckerSource = false;
            this._url = "";
        }
    }
}
