/*
 * Backs the legal screen. It hides the left action bar view and shows a right menu image whose
 * command logs the click and opens the app menu. It also exposes a progress flag that notifies
 * bindings on each change.
 */
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views;
using Xamarin.Essentials;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class LegalViewModel : VeltenoViewModelBase
    {
        public LegalViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            InitActionBar();
        }

        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            ShowLeftView = false;
            RightMenuItemCommand = new RelayCommand(() => {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Legal);
                (Application.Current as App).showMenu();
            });
        }

        /// <summary>
        /// Starts true, so progress shows until something sets it false.
        /// </summary>
        bool _isProgressVisible = true;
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
    }
}
