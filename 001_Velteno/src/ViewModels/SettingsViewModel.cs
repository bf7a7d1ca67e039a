/*
 * Drives the settings screen: a list of permission cells with their live status, an optional cell
 * showing the bound calendar, a language picker and a privacy picker. RefreshSettings builds the
 * cells and starts LoadSettingsData, which reads each permission status and the user's privilege
 * while _ignoreToggles is set, so OnToggle and the privacy setter do not react to values the code
 * writes itself. Toggling a cell goes through OnToggle, which either requests the permission or
 * shows a popup, then reads the status again. A language change saves the code, switches the
 * culture and rebuilds the list so its titles are localized again, while a privacy change sends
 * the user profile back to the server with the new privilege. settingsPage must be assigned before
 * the language or privacy index is set to an in-range nonzero value, because both setters drive
 * that page's pickers.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Plugin.Permissions.Abstractions;
using Permission = Plugin.Permissions.Abstractions.Permission;
using Xamarin.Forms;
using Acr.UserDialogs;
using Newtonsoft.Json;


namespace Velteno.ViewModels
{
    public class SettingsViewModel : VeltenoViewModelBase
    {
        public ICommand SelectCalendar { get; set; }
         
        /// <summary>
        /// Used only by the language and privacy setters to reach the page's pickers.
        /// </summary>
        public Views.Settings.SettingsPage settingsPage { get; set; }
         
         /// <summary>
         /// RefreshSettings runs first so SettingsList exists before the command or any binding
         /// touches it.
         /// </summary>
         public SettingsViewModel(INavigationService navigationService) : base(
                navigationService, false)
        {
            RefreshSettings();
            SelectCalendar = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.SelectCalendar, ScreenName.Settings);
                // The CalendarName setter ignores a null or empty result, so in that case the
                // current name and the calendar cell stay as they were.
                CalendarName = await CalendarManager.SelectCalendar(false);
                 
            });
 
            InitActionBar();

        }

        void InitActionBar()
        {
            // The right button opens the app's side menu; the back image is assigned but the left
            // view stays hidden on this screen.
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;

            RightMenuItemCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Settings);
                (Application.Current as App).showMenu();
            });
            LeftViewImage = "ic_back.png";
            ShowLeftView = false;
        }
        /// <summary>
        /// Selection handler for ListViewItems
        /// </summary>
        /// <param name="item">SettingsCellModel object from item list</param>
        public void OnItemSelected(SettingsCellModel item)
        {

            // Rows are matched by their displayed title; the calendar row carries the
            // CalendarBinded title and exists only once a calendar name has been set.
            if (item.Title == CalendarBinded)
            {
                AmazeLogger.LogClick(MemberActions.SelectCalendar, ScreenName.Settings);
                SelectCalendarAsync();
            }
            else if (item.Title == AppResources.LOCATION_BACKGROUND)
            {
                AmazeLogger.LogClick(MemberActions.BackgroundLocation, ScreenName.Settings);
                // This row is built with Permission.Unknown, so it has no status to read and
                // instead shows the location message followed by the revoke popup.
                OnBackgroundLocationClicked(item.Title);
            }
        }
        private async Task OnBackgroundLocationClicked(string title)
        {
            // The message is awaited so the popup opens only after the message task completes.
            await Utility.ShowAndroidLocationMessage();
            Utility.SettingsPermissionRevokePopup(title);

        }
        private async Task SelectCalendarAsync()
        {
            CalendarName = await CalendarManager.SelectCalendar(false);
        }
        public void OnAppearing()
        {
            // The bound calendar name is stored per user under the key "<user id>_Calendar"; when
            // it is present and non-empty it replaces the name held since construction and updates
            // the calendar cell.
            if (Application.Current.Properties.ContainsKey(DataHolder.Instance.User.id.ToString() + "_Calendar"))
            {
                CalendarName = Application.Current.Properties[DataHolder.Instance.User.id.ToString() + "_Calendar"].ToString();
            }

            // Permission statuses and the language selection are read again every time the page
            // appears.
            LoadSettingsData();
            LoadCurrentLanguage();

        }

        void LoadCurrentLanguage()
        {
            string currLang = AmazeDefaults.GetString(Constants.KEY_AMAZE_LANGUAGE);
            if (!string.IsNullOrEmpty(currLang))
            {
                // IndexOf gives -1 for a code missing from AppLanguagesCI, and the setter then
                // stores -1 and does nothing else because its range check fails. Passing back the
                // already saved code neither saves it again nor rebuilds the list, since the
                // setter compares against the stored value.
                SelectedLanguageIndex = Constants.AppLanguagesCI.IndexOf(currLang);
            }
        }

        async Task LoadSettingsData()
        {
            // Set for the whole load so OnToggle and the privacy setter ignore the changes made
            // here; it is cleared only after every awaited permission check has finished.
            _ignoreToggles = true;
            // Iterates a copy, so a cell added to SettingsList during the awaits, such as the
            // calendar cell, does not break the enumeration.
            foreach (var settingModel in SettingsList.ToList())
            {
                // The background-location row has Permission.Unknown and keeps its fixed status
                // text.
                if (settingModel.PermissionType != Permission.Unknown)
                {
                    var result =
                        await Utility.CheckPermissionStatus(settingModel
                            .PermissionType);
                    settingModel.Status =
                        Utility.PermissionStatusString(
                            result);
                    settingModel.IsGranted =
                        Utility.IsPermissionGranted(
                            result);
                }


            }
            var privilige = DataHolder.Instance.User.assignedPrivilege;

            // Maps the user's privilege to a picker index: STANDARD_Neutral gives 3, VIEW_Neutral
            // gives 2 and anything else gives 1, the same mapping GetAssignedPrivilege reverses.
            SelectedPrivacyIndex = privilige == PRIVILEDGES.STANDARD_Neutral ? 3 : privilige == PRIVILEDGES.VIEW_Neutral ? 2 : 1;
            _ignoreToggles = false;
        }

        /// <summary>
        ///     Asks for specific permission and changes the toggle state accordingly.
        /// </summary>
        public async Task OnToggle(SettingsCellModel settingsCellModel)
        {
            // The branch is chosen by IsGranted as it stands when this runs. True leads to a
            // permission request, and IsGranted is set from the answer, so a refusal turns the
            // switch back off. False revokes nothing here: it shows a popup, then reads the status
            // again and sets the switch to match.
            if (_ignoreToggles)
            {
                return;
            }
            AmazeLogger.LogClick(MemberActions.Toggle, ScreenName.Settings);
            // Read before branching so the false branch knows whether the permission is currently
            // granted.
            PermissionStatus status =
                await Utility.CheckPermissionStatus(settingsCellModel.PermissionType);
            if (settingsCellModel.IsGranted)
            {
                status = await Utility.RequestPermission(
                        settingsCellModel.PermissionType,
                        "" + AppResources.COMMON_PERMISSION_MSG + " " + settingsCellModel.Title, 152);
                settingsCellModel.IsGranted =
                    Utility.IsPermissionGranted(
                        status);

            }
            else
            {
                if (!Utility.IsPermissionGranted(status))
                {
                    // A denied permission gets a message chosen by the row's title. Location and
                    // Calendars have their own texts, and every other row gets a generic text
                    // built from its title.
                    if (settingsCellModel.Title == AppResources.Location)
                    {
                        Utility.SettingsPermissionPopup(StringResources.GetFormattedMsg(19, AppResources.LOCATION_PERMISSION_0));
                    }
                    else if (settingsCellModel.Title == AppResources.Calendars)
                    {
                        Utility.SettingsPermissionPopup(StringResources.GetFormattedMsg(31, AppResources.APPOINTMENT_CALENDAR_DENIED));
                    }
                    else
                    {
                        Utility.SettingsPermissionPopup(StringResources.GetFormattedMsg(
                            153, settingsCellModel.Title + " " + AppResources.PermissionDenied));
                    }
                }
                else
                {
                    // The permission is still granted, so the revoke popup for this row is shown
                    // instead.
                    Utility.SettingsPermissionRevokePopup(
                        settingsCellModel.Title);
                }

                // Read again after the popup so Status and IsGranted follow the actual permission,
                // which turns the switch back on if it is still granted.
                status = await Utility.CheckPermissionStatus(settingsCellModel.PermissionType);
                settingsCellModel.Status =
                    Utility.PermissionStatusString(
                        status);
                settingsCellModel.IsGranted =
                    Utility.IsPermissionGranted(
                        status);
            }
        }

        /// <summary>
        /// Five fixed rows give 5 × 60 = 300; with the calendar row the height is 6 × 60 = 360.
        /// </summary>
        public double ListHeight => SettingsList.Count * ListRowHeight;

        private static double ListRowHeight = 60;

        /// <summary>
        /// True while the code writes cell or picker values itself; OnToggle and the privacy setter
        /// return early while it is set.
        /// </summary>
        private volatile bool _ignoreToggles;

        public ObservableCollection<SettingsCellModel> SettingsList { get; private set; }

        public void RefreshSettings()
        {

            // Computed from the old list before it is replaced, so the calendar row survives a
            // rebuild such as the one after a language change.
            bool hadCalendarCell = SettingsList != null && SettingsList.Any(x => x.Title == CalendarBinded);
            // Titles and status texts come from AppResources under the current culture, which is
            // why a language change rebuilds the list.
            SettingsList = new ObservableCollection<SettingsCellModel>
            {
                new SettingsCellModel(AppResources.Calendars, AppResources.Off, Permission.Calendar),
                new SettingsCellModel(AppResources.Camera, AppResources.Off, Permission.Camera),
                new SettingsCellModel(AppResources.Microphone, AppResources.Off, Permission.Microphone),
                new SettingsCellModel(AppResources.Location, AppResources.Off, Permission.Location),
                new SettingsCellModel(AppResources.LOCATION_BACKGROUND, AppResources.GoToSettings, Permission.Unknown)
            };

            if (hadCalendarCell)
            {
                AddorUpdateCalendarCell();
            }

            // SettingsList's setter raises no notification, so the replacement is announced here;
            // LoadSettingsData then fills in the statuses without being awaited.
            RaisePropertyChanged(() => SettingsList);
            LoadSettingsData();
        }

        private string CalendarBinded = AppResources.BindedCalendar;

        /// <summary>
        /// Starts from CalendarManager's value when the view model is created; afterwards the
        /// setter writes only non-empty values.
        /// </summary>
        public string _calendarName = CalendarManager.CalendarName;
        public string CalendarName
        {
            get => _calendarName;
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _calendarName = value;
                    AddorUpdateCalendarCell();
                    RaisePropertyChanged(() => CalendarName);
                }
            }
        }

        /// <summary>
        /// Assigning the same cell back at its index makes ObservableCollection raise a Replace
        /// change, so the row is redrawn with the new status. Without an existing row, a new
        /// calendar cell is appended at the end of the list.
        /// </summary>
        void AddorUpdateCalendarCell()
        {
            SettingsCellModel calenderItem = SettingsList.FirstOrDefault(x => x.Title == CalendarBinded);
            if (calenderItem != null)
            {
                var index = SettingsList.IndexOf(calenderItem);
                calenderItem.Status = CalendarName;
                SettingsList[index] = calenderItem;
            }
            else
            {
                SettingsCellModel permissionModel = new SettingsCellModel(CalendarBinded, CalendarName);
                SettingsList.Add(permissionModel);
            }
        }


        #region Language
        private int _selectedLanguageIndex;
        public int SelectedLanguageIndex
        {
            get => _selectedLanguageIndex;
            set
            {
                _selectedLanguageIndex = value;
                RaisePropertyChanged(() => SelectedLanguageIndex);
                // Index 0 is stored and announced but changes nothing else.
                if (value == 0)
                {
                    return;
                }
                // The bound comes from AppLanguages while the code is read from AppLanguagesCI, so
                // both lists must hold the same languages in the same order.
                if (SelectedLanguageIndex > 0 && SelectedLanguageIndex < Constants.AppLanguages.Count)
                {
                    settingsPage.GetLanguagePicker().SelectedIndex = SelectedLanguageIndex;
                    settingsPage.GetLanguagePicker().FireSelectedIndexChanged();
                    var selectedLang = Constants.AppLanguagesCI[SelectedLanguageIndex];
                    // Only a real change saves the code, switches the LocalizationResourceManager
                    // culture and rebuilds the list, so the current language echoed back through
                    // the picker stops here.
                    if (selectedLang != AmazeDefaults.GetString(Constants.KEY_AMAZE_LANGUAGE))
                    {

                        AmazeDefaults.Save(Constants.KEY_AMAZE_LANGUAGE, selectedLang);
                        Resx.LocalizationResourceManager.Instance.SetCulture(System.Globalization.CultureInfo.GetCultureInfo(selectedLang));
                        RefreshSettings();
                    }
                }
            }
        }
        #endregion

        #region Privacy
        private int _selectedPrivacyIndex;
        public int SelectedPrivacyIndex
        {
            get => _selectedPrivacyIndex;
            set
            {
                // Taken before the assignment so that a value the picker binding hands back can be
                // recognized below.
                var unchanged = value == _selectedPrivacyIndex;
                _selectedPrivacyIndex = value;
                RaisePropertyChanged(() => SelectedPrivacyIndex);
                if (value == 0)
                {
                    return;
                }

                // Example: index 2 gives VIEW_Neutral. If the user holds STANDARD_Neutral and no
                // load is in progress, execution continues past the checks below and ends in
                // UpdateUserPermission(2).
                string neutralPrivacy = _selectedPrivacyIndex == 3 ? PRIVILEDGES.STANDARD_Neutral : _selectedPrivacyIndex == 2 ? PRIVILEDGES.VIEW_Neutral : PRIVILEDGES.PRIVATE_Neutral;

                // Ends early while LoadSettingsData sets the index, when the picker's binding hands
                // the same index back, and when the choice already matches the user's privilege, so
                // opening Settings does not send a PUT.
                if (_ignoreToggles || unchanged || neutralPrivacy == DataHolder.Instance.User.assignedPrivilege)
                {
                    return;
                }

                // An index of -1 from an unknown picker text fails this check, so no request is
                // sent.
                if (SelectedPrivacyIndex > 0 && SelectedPrivacyIndex < Constants.Privacy.Count)
                {
                    settingsPage.GetPrivacyPicker().SelectedIndex = SelectedPrivacyIndex;
                    settingsPage.GetPrivacyPicker().FireSelectedIndexChanged();
                    // GetAssignedPrivilege maps the index the same way as neutralPrivacy above, so
                    // this repeats the earlier privilege comparison.
                    if (DataHolder.Instance.User.assignedPrivilege != GetAssignedPrivilege(value))
                    {
                        UpdateUserPermission(value);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the new privilege onto DataHolder.Instance.User, serializes that whole user to
        /// JSON and sends it with PUT to the member's profile path. IsBusy covers only the request;
        /// success shows a confirmation alert, and a failure shows nothing from here.
        /// </summary>
        public async Task UpdateUserPermission(int permission)
        {
            IsBusy = true;
            FamilyMemberResponse user = DataHolder.Instance.User;
            user.assignedPrivilege = GetAssignedPrivilege(permission);
            var userJson =
                JsonConvert.SerializeObject(user);
            var (response, isSuccess) = await ApiManager.Invoke(string.Format("{0}/mazapi/v1/members/profile/{1}", Constants.BASE_URL, user.id),
                ApiType.Put,
                typeof(string), userJson, true, true, null, this);
            IsBusy = false;
            if (isSuccess)
            {
                await UserDialogs.Instance.AlertAsync(
                    StringResources.GetFormattedMsg(89,
                        AppResources.PEMISSION_UPDATED), AppResources.Amaze, AppResources.Okay);
            }
        }

        /// <summary>
        /// 3 gives STANDARD_Neutral and 2 gives VIEW_Neutral; every other value, including 0, 1 and
        /// -1, gives PRIVATE_Neutral.
        /// </summary>
        private string GetAssignedPrivilege(int SelectedPermissionIndex)
        {
            if (SelectedPermissionIndex == 3)
            {
                return PRIVILEDGES.STANDARD_Neutral;
            }

            if (SelectedPermissionIndex == 2)
            {
                return PRIVILEDGES.VIEW_Neutral;
            }

            return PRIVILEDGES.PRIVATE_Neutral;

        }


        public void OnPrivacySelected(object sender, string e)
        {
            // Turns the picker's text back into an index; text that is not in Constants.Privacy
            // gives -1.
            SelectedPrivacyIndex = Constants.Privacy.IndexOf(e);
        }


        #endregion


        #region Reset
        /// <summary>
        /// Reset the cell model status
        /// </summary>
        public void Reset()
        {
            // Keeps OnToggle from acting on any change that ResetModel causes while the cells are
            // being reset.
            _ignoreToggles = true;
            for (int i = 0; i < SettingsList.Count; i++)
            {
                SettingsList[i].ResetModel();
            }
            _ignoreToggles = false;
        }

        #endregion


    }


}
