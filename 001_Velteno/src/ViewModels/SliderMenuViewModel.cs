/*
 * Backs the side menu: most commands log the click, check a feature flag or the network, and then
 * pass a fixed item key to OnMenuItemClicked, which hides the menu and opens the matching page.
 * Feature availability comes from DataHolder.Instance.amazeActions, and a disabled action shows an
 * alert and leaves the menu open. Sign-out and calendar sync are handled inside their own commands
 * rather than through item keys. Calendar sync fetches the current appointments and hands them to
 * the calendar permission and sync routine.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Controls;
using Velteno.Models;
using Velteno.Models.Appointments;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

using Acr.UserDialogs;

namespace Velteno.ViewModels
{
    public class SliderMenuViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        /// <summary>
        /// Used only for the add-family-member page; the other pages are shown through the App
        /// instance.
        /// </summary>
        private readonly INavigationService _navigationService;

        public ICommand CloseCommand { get; set; }
        public ICommand DevCommand { get; set; }
        public ICommand AppointmentsCommand { get; set; }
        public ICommand ProvidersCommand { get; set; }
        public ICommand HelpCommand { get; set; }
        public ICommand LegalCommand { get; set; }
        public ICommand SignOutCommand { get; set; }
        public ICommand CalendarScrappingCommand { get; set; }
        public ICommand SettingsCommand { get; set; }
        public ICommand AddFamilyMemberCommand { get; set; }
        public bool ScrapCalendar { get; set; } = true;
        public ICommand SubscriptionCommand { get; set; }

        public SliderMenuViewModel(INavigationService navigationService)
        {
            _navigationService = navigationService;
            DevCommand = new RelayCommand(() =>
            {
                // Shows a notice and stores true under KEY_DEV_MODE; unlike most commands it logs
                // no click.
                UserDialogs.Instance.Alert(AppResources.DevelopmentToolsAreEnabled);
                AmazeDefaults.Save(Constants.KEY_DEV_MODE, true);
            });
            CloseCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Close, ScreenName.SliderMenu);
                (Application.Current as App).hideMenu();
            });


            AppointmentsCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Appointment, ScreenName.SliderMenu);

                // A disabled action stops here with an alert, and the menu stays open because
                // OnMenuItemClicked is never reached.
                if (!DataHolder.Instance.amazeActions.Appointments)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199,  StringResources.GetActionMessage(AppResources.Appointments)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }
                OnMenuItemClicked("Appointments");
            });
            AddFamilyMemberCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.AddFamilyMember, ScreenName.SliderMenu);
                if (!DataHolder.Instance.amazeActions.AddFamilyMember)
                {
                    UserDialogs.Instance.Alert( StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageFamilyMembers)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }
                // Offline devices stop here; the add-member path goes on to LoadDataAsync, which
                // loads states and relationships through ApiManager before navigating.
                if (Connectivity.NetworkAccess == NetworkAccess.None)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(155, AppResources.NoInternetError),
                        AppResources.Amaze, AppResources.Okay);

                    return;
                }
                OnMenuItemClicked("AddFamilyMember");
            });
            ProvidersCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Providers, ScreenName.SliderMenu);
                OnMenuItemClicked("My Providers");
            });
            HelpCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Help, ScreenName.SliderMenu);
                OnMenuItemClicked("Help");
            });
            LegalCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Legal, ScreenName.SliderMenu);
                OnMenuItemClicked("Legal Notices");
            });
            SubscriptionCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ManageSubscriptions, ScreenName.SliderMenu);
                OnMenuItemClicked("Manage Subscriptions");
            });
            SignOutCommand = new RelayCommand(async () =>
            {
                // ShowAlert returns the chosen button's text, which is compared with the same
                // resource strings; Cancel or any other result leaves everything as it is.
                string result = await DependencyService.Get<IAmazeDialogs>().ShowAlert(AppResources.Amaze, StringResources.GetFormattedMsg(192, AppResources.LOGOUT_MESSAGE), AppResources.ContinueToLogout, AppResources.Cancel, AppResources.JustCloseTheApp);
                if (result == AppResources.ContinueToLogout)
                {
                    (Application.Current as App).hideMenu();
                    SignOut();
                }
                else if (result == AppResources.JustCloseTheApp)
                {
                    // On Android the ICloseApplication service closes the app, and nothing happens
                    // if no such service is registered; on other platforms the current process is
                    // killed.
                    if (Device.RuntimePlatform == "Android")
                    {
                        DependencyService.Get<ICloseApplication>()?.closeApplication();
                    }
                    else
                    {
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }
                }

            });
            // Logs no click; after the feature check the menu is hidden before the appointments
            // request starts.
            CalendarScrappingCommand = new RelayCommand(async () =>
            {
                if (!DataHolder.Instance.amazeActions.ImportAppointments)
                {
                    UserDialogs.Instance.Alert( StringResources.GetFormattedMsg(199,  StringResources.GetActionMessage(AppResources.CalendarSyncing)),
                        AppResources.Amaze, AppResources.Okay);
                    return;
                }
                (Application.Current as App).hideMenu();
                await CalendarScrappingAsync();
            }
            );

            SettingsCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Settings, ScreenName.SliderMenu);
                OnMenuItemClicked("Settings");
            });
        }
        public string BuildNumber => "Version: " + AppInfo.VersionString + Constants.VERSION_POSTFIX;
        public string VersionDate => Constants.VERSION_DATE;

        /// <summary>
        /// Dispatches on fixed item keys that must match the strings the commands pass; an unknown
        /// key only hides the menu, which is hidden first for every key. The method is async void,
        /// so callers cannot await the data loads it performs.
        /// </summary>
        public async void OnMenuItemClicked(string item)
        {
            (Application.Current as App).hideMenu();
            switch (item)
            {
                case "Appointments":
                    // The shared view model from SimpleIoc is put back on its first tab, given the
                    // current user and has its back view hidden before a new page is created.
                    AppointmentsViewModel appointmentsVM = SimpleIoc.Default.GetInstance<AppointmentsViewModel>();
                    appointmentsVM.SelectedTab = 0;
                    appointmentsVM.User = DataHolder.Instance.User;
                    appointmentsVM.ShowLeftView = false;
                    (Application.Current as App).showPage(new Views.Appointments.AppointmentsPage()); break;
                case "AddFamilyMember":
                    // Navigation waits until states and relationships have been loaded.
                    await LoadDataAsync();
                    _navigationService.GoTo(typeof(Views.Profiles.AddFamilyMemberPage));
                    break;
                case "My Providers":
                    // The shared view model is reset to its first tab, with its back view hidden,
                    // FindProviderExpand off and FromAppointmentScreen set to 0, before the page
                    // is created.
                    MyProvidersViewModel myProvidersVM = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
                    myProvidersVM.SelectedTab = 0;
                    myProvidersVM.ShowLeftView = false;
                    myProvidersVM.FindProviderExpand = false;
                    myProvidersVM.FromAppointmentScreen = 0;
                    (Application.Current as App).showPage(new Views.Providers.MyProvidersPage()); break;
                case "Help":
                    (Application.Current as App).showPage(new Views.Help.HelpPage()); break;
                case "Legal Notices":
                    (Application.Current as App).showPage(new Views.Legal.LegalPage()); break;
                case "Settings":
                    (Application.Current as App).showPage(new Views.Settings.SettingsPage()); break;
                case "Manage Subscriptions":
                    // Allowed states are loaded before the subscription page is created.
                    await ApiManager.LoadAllowedStates();
                    (Application.Current as App).showPage(new SubscriptionPage());
                    break;
            }
        }
        public async Task LoadDataAsync()
        {
            await ApiManager.LoadStates();
            await ApiManager.LoadRelationships();
        }
        private void SignOut()
        {
            (Application.Current as App).SignOut();
        }
        /// <summary>
        /// Row height is 45 on iOS and 40 on other platforms, and 0 when the user is not insured,
        /// which collapses the row.
        /// </summary>
        public float InsuredLabelHeight => DataHolder.Instance.IsUserInsured ? Device.RuntimePlatform == "iOS" ? 45 : 40 : 0;
        /// <summary>
        /// Uses the same sizing, keyed on whether importing appointments is allowed.
        /// </summary>
        public float ImportAppointmentLabelHeight => DataHolder.Instance.amazeActions.ImportAppointments ? Device.RuntimePlatform == "iOS" ? 45 : 40 : 0;
        #region Calendar Scrapping

        /// <summary>
        /// Method to handle calendar scrapping to sync all appointments
        /// </summary>
        private async Task CalendarScrappingAsync()
        {
            // Cache-first GET of the current appointments. Only a successful response is cast to
            // List<AppointmentModel> and passed on with forceCheck set; a failure ends the method
            // with nothing shown from here.
            var (response, isSuccess) = await ApiManager.InvokeCacheFirst(
                Constants.BASE_URL + "/mazapi/v1/members/appointments/current", ApiType.Get,
                typeof(List<AppointmentModel>), null, true, true);

            if (isSuccess)
            {
                await Utility.CheckCalendarPermissionsAndSync(
                    (List<AppointmentModel>)response, forceCheck: true);
            }
        }
        #endregion
    }
}
