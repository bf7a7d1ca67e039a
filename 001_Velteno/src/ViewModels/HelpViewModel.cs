/*
 * Backs the help screen. The constructor sets up the action bar with a right-hand menu button that
 * logs the click and opens the app menu, and hides the left view. IsProgressVisible starts true
 * and raises a change notification on each set, for a bound progress indicator.
 */
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Providers;
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;

namespace Velteno.ViewModels
{
    public class HelpViewModel : VeltenoViewModelBase
    {
        #region fields
        private readonly INavigationService _navigationService;
        private bool _isProgressVisible = true;


        #endregion fields

        #region commands

        #endregion commands

        public HelpViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
        }

        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            ShowLeftView = false;
            // The command casts Application.Current to App, so it relies on the running
            // application being that type.
            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Help);
                ((App)Application.Current).showMenu();
            });
        }

        #region API calls

        #endregion API calls

        public bool IsProgressVisible
        {
            get => _isProgressVisible;
            set
            {
                _isProgressVisible = value;
                RaisePropertyChanged(() => IsProgressVisible);
            }
        }
    }
}
