/*
 * Base view model for the app's screens. It holds the navigation service, exposes bindable
 * action-bar state (left and right images and commands, background image, visibility flags), wraps
 * alert dialogs, and turns left and right swipes into tab changes on the running App. IsBusy
 * drives the shared loading dialog. When the constructor's handleProgress is true, it counts
 * overlapping busy periods so the dialog appears on the first true and hides only when a false
 * brings the count back to zero. Every bindable property setter stores the value and then raises
 * PropertyChanged for that property so bindings refresh.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using Velteno.Resx;
using Velteno.Services;
using Velteno.UI;
using Velteno.Utils;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public abstract class VeltenoViewModelBase : ViewModelBase, IActionBarViewModel, ISwipeCallBack
    {
        readonly INavigationService _navigationService;
        /// <summary>
        /// Lock object that guards _busyCount, so IsBusy sets from different threads cannot
        /// interleave their increments and decrements.
        /// </summary>
        readonly object _busyLock = new object();

        protected VeltenoViewModelBase(INavigationService navigationService, bool handleProgress = false)
        {
            _navigationService = navigationService;
            HandleProgressInBase = handleProgress;
            // Each view model starts with this action bar background; a subclass can replace it
            // through BackgroundImageSource.
            BackgroundImageSource = "ic_actionbar.png";
        }

        /// <summary>
        /// Evaluated once per instance, when it is constructed.
        /// </summary>
        public bool IsIosPlatform { get; set; } = Device.RuntimePlatform == Device.iOS;

        private bool _isBusy;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                if (HandleProgressInBase)
                {
                    lock (_busyLock)
                    {
                        if (value)
                        {
                            // Example: two loads set IsBusy true, so the count goes 0 to 1 (dialog
                            // shown) and then to 2. The first false drops it to 1 and the dialog
                            // stays; the second false reaches 0 and hides it.
                            if (_busyCount == 0)
                            {
                                UserDialogs.Instance.ShowLoading(AppResources.Loading);
                            }
                            _busyCount++;
                        }
                        else
                        {
                            // A false hides the dialog only when it brings the count to exactly
                            // zero.
                            _busyCount--;
                            if (_busyCount == 0)
                            {
                                UserDialogs.Instance.HideLoading();
                            }
                        }
                    }
                } else if (!value)
                {
                    // Without counting, any false hides the dialog at once, and a true never shows
                    // it from here.
                    UserDialogs.Instance.HideLoading();
                }
                RaisePropertyChanged(() => IsBusy);
            }
        }
        /// <summary>
        /// The body is empty, so calling it has no effect.
        /// </summary>
        public async void InitializeAsync()
        {
        }

        ImageSource _leftViewImage = "ic_back.png";

        /// <summary>
        /// Asks the navigation service on every read, so it returns whichever page is current at
        /// that moment.
        /// </summary>
        public Page GetCurrentPage => _navigationService.GetCurrentPage();

        protected void ShowMessage(string message)
        {
            // Shows the alert without waiting for it to close, so the caller continues at once.
            var x = UserDialogs.Instance.Alert(message, AppResources.Amaze, AppResources.Okay);
        }

        protected async Task ShowMessageAsync(string message)
        {
            // Awaits the dialog, so the calling code resumes only after the user taps the button.
            await UserDialogs.Instance.AlertAsync(message, AppResources.Amaze, AppResources.Okay);
        }
        private bool _showLeftView = true;
        /// <summary>
        /// Count of true IsBusy sets not yet matched by a false. It is read and written only inside
        /// the _busyLock block.
        /// </summary>
        volatile int _busyCount;
        /// <summary>
        /// Set once from the constructor; it chooses between counted and immediate loading-dialog
        /// handling in IsBusy.
        /// </summary>
        private bool HandleProgressInBase;
        private bool _showHomeImage = true;
        private bool _showRightImage = false;
        private ImageSource _rightImageSource;
        private ImageSource _backgroundImageSource;
        private ICommand _leftMenuItemCommand;
        private ICommand _rightMenuItemCommand;

        public ImageSource LeftViewImage
        {
            get { return _leftViewImage; }
            set
            {
                _leftViewImage = value;
                RaisePropertyChanged(() => LeftViewImage);
            }
        }
        public bool ShowLeftView
        {
            get { return _showLeftView; }
            set
            {
                _showLeftView = value;
                RaisePropertyChanged(() => ShowLeftView);
            }
        }

        public bool ShowHomeImage
        {
            get { return _showHomeImage; }
            set
            {
                _showHomeImage = value;
                RaisePropertyChanged(() => ShowHomeImage);
            }
        }

        public bool ShowRightImage
        {
            get { return _showRightImage; }
            set
            {
                _showRightImage = value;
                RaisePropertyChanged(() => ShowRightImage);
            }
        }

        public ImageSource RightImageSource
        {
            get { return _rightImageSource; }
            set
            {
                _rightImageSource = value;
                RaisePropertyChanged(() => RightImageSource);
            }
        }

        public ImageSource BackgroundImageSource
        {
            get { return _backgroundImageSource; }
            set
            {
                _backgroundImageSource = value;
                RaisePropertyChanged(() => BackgroundImageSource);
            }
        }

        public ICommand LeftMenuItemCommand
        {
            get { return _leftMenuItemCommand; }
            set
            {
                _leftMenuItemCommand = value;
                RaisePropertyChanged(() => LeftMenuItemCommand);
            }
        }

        public ICommand RightMenuItemCommand
        {
            get { return _rightMenuItemCommand; }
            set
            {
                _rightMenuItemCommand = value;
                RaisePropertyChanged(() => RightMenuItemCommand);
            }
        }

        /// <summary>
        /// Bottom, top and no-swipe gestures are accepted but do nothing.
        /// </summary>
        public void onBottomSwipe(View view, int currentTabIndex)
        {
        }

        /// <summary>
        /// A left swipe moves to the tab after currentTabIndex; the cast expects the running
        /// Application to be App.
        /// </summary>
        public void onLeftSwipe(View view, int currentTabIndex)
        {
            (Xamarin.Forms.Application.Current as App).showNextTab(currentTabIndex);
        }

        public void onNothingSwiped(View view, int currentTabIndex)
        {
        }

        /// <summary>
        /// A right swipe moves to the tab before currentTabIndex.
        /// </summary>
        public void onRightSwipe(View view, int currentTabIndex)
        {
            (Xamarin.Forms.Application.Current as App).showPreviousTab(currentTabIndex);
        }

        public void onTopSwipe(View view, int currentTabIndex)
        {
        }
    }
}
