/*
 * Backs the wellness tools list. It holds the tool names, sizes the list from their count, routes
 * the back button through navigation, and answers every tool tap with the same not-yet-available
 * message.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Command;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    /**
     * ViewModel for Wellness Tools page
     */
    public class WellnessToolsViewModel : VeltenoViewModelBase
    {
        readonly INavigationService _navigationService;

        public WellnessToolsViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            InitActionBar();
        }

        private void InitActionBar()
        {
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;
            LeftMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Back, ScreenName.WellnessTools);
                _navigationService.GoBack(false);
            });
        }

        List<string> _resources { get; set; } = new List<string>() {
			AppResources.BMICalculator, AppResources.HeartRateChart,
			AppResources.BloodPressureChart, AppResources.CholesterolChart
		};

        /// <summary>
        /// ListHeight is derived from this list, so the setter announces both; editing the list in
        /// place raises neither.
        /// </summary>
        public List<string> Resources
        {
            get { return _resources; }
            set
            {
                _resources = value;
                RaisePropertyChanged(() => ListHeight);
                RaisePropertyChanged(() => Resources);
            }
        }

        private static double ListRowHeight = 50.0;

        /// <summary>
        /// The tapped item is not read, so every tool shows the same message.
        /// </summary>
        public void OnToolClicked(string item)
        {
            ShowMessage(StringResources.GetFormattedMsg(144, AppResources.FeatureWillBeImplementedInFutureReleases));
        }

        public double ListHeight
        {
            get
            {
                // Rows are a fixed 50 units high, so the four default tools give 4 × 50 = 200.
                return Resources.Count * ListRowHeight;
            }
        }
    }
}
