/*
 * Builds and handles the tiles on the resources screen. Each OnAppearing rebuilds the whole list,
 * so the permission flags in DataHolder.Instance.amazeActions and the user's age are read again
 * every time the screen shows. The list view's items and height are then refreshed from the new
 * list. A tap is routed by comparing the tile's title with localized AppResources strings.
 * Depending on the tile, it navigates, opens a web page through the shared WebViewModel, opens the
 * browser or an email, or shows an alert when the matching permission is off. The action bar shows
 * only a right-hand menu icon, which opens the app menu.
 */
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.General;
using Velteno.Views.Records;
using Velteno.Views.Resources;
using Xamarin.Forms;

namespace Velteno.ViewModels
{
    public class ResourcesViewModel : VeltenoViewModelBase
    {
        /// <summary>
        /// This collection is replaced by a new instance on every compose, never changed in place.
        /// The page therefore has to rebind rather than rely on collection change events.
        /// </summary>
        private ObservableCollection<FormattedResource> _resources { get; set; } = new ObservableCollection<FormattedResource>();
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Height in units of each row. ListHeight multiplies it by the number of tiles.
        /// </summary>
        private static readonly double ListRowHeight = 60;

        /// <summary>
        /// Set from outside this class. When it is null, ComposeResources updates the view only
        /// through property change notifications.
        /// </summary>
        public ResourcesPage _resourcesPage;

        public ResourcesViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;

            InitActionBar();
        }

        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            ShowLeftView = false;
            RightMenuItemCommand = new RelayCommand(() =>
            {
                // The menu is opened on the App object itself, not through the navigation service.
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Resources);
                ((App)Application.Current).showMenu();
            });
        }

        public void OnAppearing()
        {
            // Raises the age property's notification before the list is rebuilt, so anything bound
            // to it reads the current user.
            RaisePropertyChanged(() => _olderThan64);
            ComposeResources();
        }

        private void ComposeResources()
        {
            // The first four tiles always appear, in this order. Later tiles depend on permissions
            // and age.
            var localResources = new ObservableCollection<FormattedResource>()
            {
                new FormattedResource(AppResources.MyPersonalNotes, "ic_notes.png"),
                new FormattedResource(AppResources.VideoLibrary, "ic_video.png"),
                new FormattedResource(AppResources.ResearchTools, "ic_research.png"),
                new FormattedResource(AppResources.SymptomChecker, "ic_symptom.png"),
            };

            //Adding wellness as per the permissions
            if (DataHolder.Instance.amazeActions.WellnessTools)
            {
                localResources.Add(new FormattedResource(AppResources.WellnessTools, "ic_wellness.png"));
            }

            localResources.Add(new FormattedResource(AppResources.DrugPriceShopping, "ic_drug_shopping.png"));
            localResources.Add(new FormattedResource(AppResources.MedicalPriceShopping, "ic_medicalSevice.png"));
            localResources.Add(new FormattedResource(AppResources.EducationCenter, "ic_research.png"));
            // Only users the age rule below counts as 64 or older get the Medicare tile.
            if (_olderThan64)
            {
                localResources.Add(new FormattedResource(AppResources.MedicareResources, "ic_notes.png"));
            }
            localResources.Add(new FormattedResource(AppResources.MyCustomButtons, "ic_video.png"));
            localResources.Add(new FormattedResource(AppResources.ItsAmazing, "ic_notes.png"));

            // The list has 9 tiles without the wellness and Medicare tiles and 11 with both.
            // ListHeight changes to match, so both properties are raised.
            _resources = localResources;
            RaisePropertyChanged(() => Resources);
            RaisePropertyChanged(() => ListHeight);

            // ItemsSource is cleared and then assigned again, so the list view drops the old
            // collection and loads the new one even if the binding has not refreshed yet.
            if (_resourcesPage != null)
            {
                _resourcesPage.GetResourcesListView().ItemsSource = null;
                _resourcesPage.GetResourcesListView().ItemsSource = Resources;
            }
        }

        /// <summary>
        /// Compares calendar years only. Anyone born in the year 64 years before the current one
        /// counts, whatever their birth month. A missing user returns false. A missing date of
        /// birth falls back to now, which gives a difference of 0 and therefore false.
        /// </summary>
        private bool _olderThan64
        {
            get
            {
                if (DataHolder.Instance.User == null)
                {
                    return false;
                }
                return (DateTime.Now.Year - (DataHolder.Instance.User.dateOfBirth?? DateTime.Now).Year) >= 64;
            }
        }

        public ObservableCollection<FormattedResource> Resources
        {
            get { return _resources; }
        }

        /// <summary>
        /// Matching is by the displayed localized title, so a tile's title must equal the
        /// AppResources string exactly. The first matching branch wins, and any title that no
        /// branch matches gets the future-release message at the end.
        /// </summary>
        public void OnResourceClicked(FormattedResource item)
        {
            if (item.Title.ToString() == AppResources.MyPersonalNotes)
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Resources);
                _navigationService.GoTo(typeof(NotesListPage), false);
                return;
            }

            if (item.Title.ToString() == AppResources.ResearchTools)
            {
                AmazeLogger.LogClick(MemberActions.ResearchTools, ScreenName.Resources);

                // This is the gating pattern the tiles share: when the permission flag is off, the
                // user gets message 199 naming the feature and nothing is opened.
                if (!DataHolder.Instance.amazeActions.ResearchTools)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ResearchTools)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }
                _navigationService.GoTo(typeof(ResearchToolsPage), false);
                return;
            }

            if (item.Title.ToString() == AppResources.VideoLibrary)
            {
                AmazeLogger.LogClick(MemberActions.VideoLibrary, ScreenName.Resources);
                if (!DataHolder.Instance.amazeActions.VideoLibrary)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.VideoLibrary)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }
                _navigationService.GoTo(typeof(ViewMedicaPage), false);
                return;
            }

            if (item.Title.ToString() == AppResources.MyCustomButtons)
            {
                AmazeLogger.LogClick(MemberActions.CustomButtons, ScreenName.Resources);
                _navigationService.GoTo(typeof(CustomButtonPage), false);
                return;
            }

            if (item.Title.ToString() == AppResources.SymptomChecker)
            {
                AmazeLogger.LogClick(MemberActions.SymptomChecker, ScreenName.Resources);
                if (!DataHolder.Instance.amazeActions.SymptomCheckers)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.SymptomChecker)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }

                // The WebViewModel is fetched from the SimpleIoc container and set up before
                // navigating, so WebPage shows this URL. A missing user passes null for both date
                // of birth and gender.
                WebViewModel webViewModel = SimpleIoc.Default.GetInstance<WebViewModel>();
                webViewModel.Url = Utility.GetSymptomCheckerUrl(DataHolder.Instance.User?.dateOfBirth, DataHolder.Instance.User?.gender);
                // Only this branch sets the symptom-checker source flag. The wellness and Medicare
                // branches set just the Url.
                webViewModel.ShowSymptomCheckerSource = true;
                _navigationService.GoTo(typeof(WebPage), false);
                return;
            }

            if (item.Title.ToString() == AppResources.WellnessTools)
            {
                AmazeLogger.LogClick(MemberActions.WellnessTools, ScreenName.Resources);
                // Here the permission check is written the other way round: navigation happens
                // inside the if, and the alert is the fall-through.
                if (DataHolder.Instance.amazeActions.WellnessTools)
                {
                    WebViewModel webViewModel = SimpleIoc.Default.GetInstance<WebViewModel>();
                    webViewModel.Url = Constants.WELLNESS_TOOLS_URL;
                    _navigationService.GoTo(typeof(WebPage), false);
                    return;
                }

                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.WellnessTools)),
                    AppResources.Amaze, AppResources.Okay);
                return;
            }

            if (item.Title.ToString() == AppResources.DrugPriceShopping)
            {
                AmazeLogger.LogClick(MemberActions.DrugPriceShopping, ScreenName.Resources);
                if (!DataHolder.Instance.amazeActions.PriceShopping)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.DrugPriceShopping)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }

                _navigationService.GoTo(typeof(DrugPriceShopper), false);
                return;
            }

            if (item.Title.ToString() == AppResources.MedicalPriceShopping)
            {
                AmazeLogger.LogClick(MemberActions.MedicalPriceShopping, ScreenName.Resources);
                if (!DataHolder.Instance.amazeActions.MedicalShopper)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.MedicalPriceShopping)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }

                _navigationService.GoTo(typeof(MedicalPriceShopper), false);
                return;
            }

            if (item.Title.ToString() == AppResources.ExploreVirtualPrimaryCare)
            {
                AmazeLogger.LogClick(MemberActions.ExploreVirtualPrimaryCare, ScreenName.Resources);
                // A tile with the grey background shows the future-release message before its
                // permission is checked.
                if (item.BackgroundColor == Colors.CellGreyBgColor)
                {
                    ShowMessage(StringResources.GetFormattedMsg(139, AppResources.FUTURE_RELEASE_TEXT));
                    return;
                }
                if (!DataHolder.Instance.amazeActions.VirtualPrimaryCare)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.VirtualPrimaryCare)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }
                return;
            }

            if (item.Title.ToString() == AppResources.MedicareResources)
            {
                AmazeLogger.LogClick(MemberActions.MedicareResources, ScreenName.Resources);
                WebViewModel webViewModel = SimpleIoc.Default.GetInstance<WebViewModel>();
                webViewModel.Url = Constants.MEDICARE_RESOURCES;
                _navigationService.GoTo(typeof(WebPage), false);
                return;
            }

            if (item.Title.ToString() == AppResources.EducationCenter)
            {
                AmazeLogger.LogClick(MemberActions.EducationCenter, ScreenName.Resources);
                // The education center opens in the device's external browser, not in the in-app
                // WebPage.
                Utility.OpenBrowser(Constants.EDUCATION_CENTER);
                return;
            }

            if (item.Title.ToString() == AppResources.ItsAmazing)
            {
                AmazeLogger.LogClick(MemberActions.ItsAmazing, ScreenName.Resources);
                // Starts an email with the feedback subject, an empty body and a single fixed
                // recipient.
                Utility.SendEmail(AppResources.FeedbackForTheAmazeTeam, "", new System.Collections.Generic.List<string>() { "member.services@mail.example" });
                return;
            }

            // Reached by any tile whose title matches none of the branches above.
            ShowMessage(StringResources.GetFormattedMsg(139, AppResources.FUTURE_RELEASE_TEXT));
        }

        public double ListHeight
        {
            get
            {
                // For example, 11 tiles give 11 × 60 = 660 and 9 tiles give 540.
                return this.Resources.Count * ListRowHeight;
            }
        }


    }
}
