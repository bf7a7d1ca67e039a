/*
 * Backs a simple screen whose action bar shows a back arrow: pressing it logs the click and
 * navigates back, and IsProgressVisible starts true and notifies bindings whenever it changes.
 */
using System;
using System.Runtime.CompilerServices;
using GalaSoft.MvvmLight.Command;
using Velteno.Services;
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class ViewMedicaViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Starts true so the progress indicator shows until something sets it false.
        /// </summary>
        private bool _isProgressVisible = true;
        public Boolean launchedByLink;
        public NavigationPage navigationPage { get; set; }
        public ViewMedicaViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            this._navigationService = navigationService;
            InitActionBar();
        }

        private void InitActionBar()
        {
            LeftViewImage = ImageSource.FromFile("ic_back.png");
            ShowLeftView = true;

            this.LeftMenuItemCommand = new RelayCommand(() =>
            {
                GoBack();
            });
        }

        public void GoBack()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.VideoLibrary);
            _navigationService.GoBack(false);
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
    }
}
