/*
 * Holds one form's state across the three schedule steps. Reset, PopulateModel or
 * PopulateEditEvent fill it, and each page calls OnAppearing with its step. The commands check a
 * step before moving on to the next. Providers come from DataHolder and are shown in a picker
 * whose index encodes the choice: SelectProvider comes first, then the providers, then AddProvider
 * and Other. ReloadProvider marks that step 1 must fetch the member's providers when it next
 * appears. Scheduling builds an AppointmentModel from the form and sends it; only on success does
 * it touch the calendar, the appointments list and the result page's view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Acr.UserDialogs;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Newtonsoft.Json;
using Plugin.Calendars.Abstractions;
using Velteno.Models;
using Velteno.Models.Appointments;
using Velteno.Models.FamilyMembers;
using Velteno.Models.Providers;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.Appointments;
using Velteno.Views.Providers;
using Xamarin.Forms;
using System.Collections.ObjectModel;

namespace Velteno.ViewModels
{
    /// <summary>
    /// Shared by the three schedule pages: who, when and with whom (1), the reasons (2) and the
    /// help wanted (3). Scheduling saves the appointment at the server, then to the device
    /// calendar and into the appointments list and its cached response.
    /// </summary>
    public class AppointmentScheduleViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Starts as the logged-in user; the tab command switches it to a family member.
        /// </summary>
        private FamilyMemberResponse _user = DataHolder.Instance.User;
        private int _selectedTab;
        private bool _isFromEdit;
        private bool _isFromUserEvents;
        private string _title;
        private DateTime _date;
        private TimeSpan _time;
        private int _providerSelectedIndex;
        private string _customText;
        private string _other2;
        private string _other3;
        private List<ChecklistModel> _reasonChecklist;
        private List<ChecklistModel> _helpChecklist;
        private AppointmentModel _editEvent;
        private CalendarEvent _calendarEvent;
        /// <summary>
        /// Height of each checklist row. A list's height is its count times this, so six items take
        /// 180.
        /// </summary>
        private static double ListRowHeight = 30;

        public ICommand TabCommand { get; set; }
        public ICommand ProviderDetailCommand { get; set; }
        public ICommand SkipCommand { get; set; }
        public ICommand Next1Command { get; set; }
        public ICommand Next2Command { get; set; }
        public ICommand ScheduleCommand { get; set; }
        public ICommand BackCommand { get; set; }
        public ICommand MakeDefaultCommand { get; set; }

        public AppointmentScheduleViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            _navigationService = navigationService;
            // Fills the fields before any command or binding runs, so the checklists and their
            // heights are never read as null.
            Reset();

            TabCommand = new RelayCommand(async () =>
            {
                // Tab 0 is the logged-in user. Any other tab indexes
                // DataHolder.Instance.FamilyMembers directly by its tab number, and the providers
                // are then fetched for that member.
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, CurrentScreen);
                    User = DataHolder.Instance.User;
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, CurrentScreen);
                    User = DataHolder.Instance.FamilyMembers[SelectedTab];
                }
                await LoadProviders();
            });
            ProviderDetailCommand = new RelayCommand(() =>
            {
                // Does nothing while the picker is on SelectProvider, AddProvider or Other, since
                // only a listed provider has details.
                if (!IsProviderSelected)
                    return;
                var myProvidersVM = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
                myProvidersVM.User = User;
                myProvidersVM.FromAppointmentScreen = 1;
                myProvidersVM.OnItemClicked(SelectedProvider);
            });
            SkipCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Skip, CurrentScreen);
                // The skipped event is dropped, so the next imported event (if any) takes its place.
                DataHolder.Instance.EventsList.Remove(_calendarEvent);
                if (DataHolder.Instance.EventsList.Count > 0)
                {
                    PopulateModel(DataHolder.Instance.EventsList[0]);
                    // The page stays open for the same member, so its providers are kept.
                    ReloadProvider = false;
                }
                else
                {
                    Reset();
                    _navigationService.GoBack(IsModal);
                }
            });
            Next1Command = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Continue, CurrentScreen);
                // Step 1 needs a listed provider or Other. Other then needs its text, and an event
                // imported from the calendar needs a title.
                if (!IsProviderSelected && !IsCustomText)
                {
                    ShowMessage(StringResources.GetFormattedMsg(33, AppResources.SELECT_PROVIDER));
                    return;
                }
                if ((IsCustomText && string.IsNullOrWhiteSpace(CustomText)) || (IsFromUserEvents && string.IsNullOrWhiteSpace(Title)))
                {
                    ShowMessage(StringResources.GetFormattedMsg(35, AppResources.ENTER_APPOINTMENT_COMMON));
                    return;
                }
                _navigationService.GoTo(typeof(AppointmentSchedulePage2), IsModal);
            });
            Next2Command = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Next, CurrentScreen);
                _navigationService.GoTo(typeof(AppointmentSchedulePage3), IsModal);
            });
            ScheduleCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(IsFromEdit ? MemberActions.Update : MemberActions.Done, CurrentScreen);
                await Schedule();
            });
            BackCommand = new RelayCommand(OnBackPressed);
            // Flips the flag of the tapped row's ChecklistModel in place.
            MakeDefaultCommand = new RelayCommand<ChecklistModel>((item) =>
            {
                AmazeLogger.LogClick(MemberActions.ChecklistItem, CurrentScreen);
                item.Value = !item.Value;
                // New list instances make the lists rebuild their rows with the changed value.
                ReasonChecklist = new List<ChecklistModel>(ReasonChecklist);
                HelpChecklist = new List<ChecklistModel>(HelpChecklist);
            });

            LeftViewImage = "ic_back.png";
            // The toolbar's back button runs the same handling as BackCommand.
            LeftMenuItemCommand = new RelayCommand(OnBackPressed);
        }

        public AppointmentSchedulePage1 Page1 { get; set; }

        /// <summary>
        /// Set when step 1 must fetch the member's providers on its next OnAppearing; cleared once
        /// that fetch starts.
        /// </summary>
        public bool ReloadProvider { get; set; }

        public bool IsFromSlider { get; set; }

        /// <summary>
        /// Step of the page shown last, set by OnAppearing. It picks the logged screen and decides
        /// how back behaves.
        /// </summary>
        public int CurrentStep { get; private set; } = 1;

        /// <summary>
        /// Page 1 was shown modally (from the scheduled-appointment page); pages 2 and 3 follow it.
        /// </summary>
        private bool IsModal => Page1 != null && Application.Current.MainPage.Navigation.ModalStack.Contains(Page1);

        /// <summary>
        /// Relies on each step's screen name following its StepOne value in order. Step 3 of an
        /// edit gives EditAppointmentStepOne plus 2.
        /// </summary>
        private ScreenName CurrentScreen => (IsFromEdit ? ScreenName.EditAppointmentStepOne : ScreenName.AddAppointmentStepOne) + (CurrentStep - 1);

        /// <summary>
        /// A new array on each read, in the order the reason rows are shown. Stored reasons are
        /// matched against these texts when editing.
        /// </summary>
        private static string[] ReasonItems => new[] { AppResources.NewIllness, AppResources.NewInjury, AppResources.OngoingCondition, AppResources.RoutinePhysicalScreening, AppResources.FollowUpCare, AppResources.Vaccine };

        private static string[] HelpItems => new[] { AppResources.HelpChecklist1, AppResources.HelpChecklist2, AppResources.HelpChecklist3, AppResources.HelpChecklist4, AppResources.HelpChecklist5, AppResources.HelpChecklist6 };

        public void OnAppearing(int step)
        {
            // Recorded on every appearance so back navigation and logging follow the page shown.
            CurrentStep = step;
            if (step == 1 && ReloadProvider)
            {
                // Cleared before loading so the providers are fetched once per request, not on
                // every return to step 1.
                ReloadProvider = false;
                LoadProviders();
            }
        }

        public void LogScreenEvent()
        {
            AmazeLogger.LogScreenVisit(CurrentScreen);
        }

        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, CurrentScreen);
            // Step 1 leaves only when its back view is shown. Leaving it also resets the form, so
            // the next opening starts empty.
            if (CurrentStep > 1 || ShowLeftView)
            {
                if (CurrentStep == 1)
                    Reset();
                _navigationService.GoBack(IsModal);
            }
        }

        /// <summary>
        /// Picker items are SelectProvider, the providers, AddProvider and Other, so provider i sits
        /// at index i + 1.
        /// </summary>
        public void OnProviderSelected(object sender, string e)
        {
            // With 3 providers, 0 is SelectProvider, 1 to 3 are the providers, 4 is AddProvider
            // and 5 is Other. Only 4 acts here; the others just update the selection.
            ProviderSelectedIndex = ((Picker)sender).SelectedIndex;
            if (ProviderSelectedIndex == DataHolder.Instance.Providers.Count + 1)
            {
                AmazeLogger.LogClick(MemberActions.Add, CurrentScreen);
                var myProvidersVM = SimpleIoc.Default.GetInstance<MyProvidersViewModel>();
                myProvidersVM.User = User;
                myProvidersVM.SelectedTab = SelectedTab;
                myProvidersVM.ShowLeftView = true;
                myProvidersVM.FindProviderExpand = false;
                myProvidersVM.FromAppointmentScreen = 1;
                SimpleIoc.Default.GetInstance<AddManualProviderViewModel>().FromAppointmentScreen = 1;
                // Makes step 1 reload the list when it shows again, so a provider added there
                // appears in the picker.
                ReloadProvider = true;
                _navigationService.GoTo(typeof(MyProvidersPage), false);
            }
        }

        /// <summary>
        /// Fills page 1 from an event found in the device calendar; the event is kept so scheduling
        /// updates it in place.
        /// </summary>
        public void PopulateModel(CalendarEvent calendarEvent)
        {
            // Clears any earlier edit first, so the event's title, date and time are the only
            // values carried in.
            Reset();
            _calendarEvent = calendarEvent;
            IsFromEdit = false;
            IsFromUserEvents = true;
            ReloadProvider = true;
            Title = calendarEvent.Name;
            Date = calendarEvent.Start.Date;
            Time = calendarEvent.Start.TimeOfDay;
        }

        /// <summary>
        /// Fills all three pages from an existing appointment. Reasons are stored '|'-separated and
        /// help items as checklist keys; entries outside the fixed lists go to the free text.
        /// </summary>
        public void PopulateEditEvent(AppointmentModel appointment)
        {
            Reset();
            _editEvent = appointment;
            IsFromEdit = true;
            IsFromUserEvents = false;
            ReloadProvider = true;
            Date = appointment.localTime.Date;
            Time = appointment.localTime.TimeOfDay;
            // Only an appointment without provider information is shown as Other with its facility
            // name; LoadProviders later selects Other because of this text.
            CustomText = appointment.providerInfo == null ? appointment.facilityName : null;
            // A stored reason of "A||B" splits into A and B; empty pieces from doubled or trailing
            // separators are dropped.
            var reasons = (appointment.reason ?? "").Split('|').Where(x => !string.IsNullOrEmpty(x)).ToList();
            var help = appointment.checkList?.Where(x => x.Value).Select(x => x.Key).ToList() ?? new List<string>();
            ReasonChecklist = ReasonItems.Select(x => new ChecklistModel(x, reasons.Contains(x))).ToList();
            HelpChecklist = HelpItems.Select(x => new ChecklistModel(x, help.Contains(x))).ToList();
            // Entries that match no fixed item are joined with spaces into one free-text line,
            // which Schedule saves back as a single entry.
            Other2 = string.Join(" ", reasons.Except(ReasonItems));
            Other3 = string.Join(" ", help.Except(HelpItems));
        }

        private void Reset()
        {
            // Dropping both kept events makes the next schedule a plain add rather than an update
            // of an earlier event.
            _editEvent = null;
            _calendarEvent = null;
            Title = null;
            Date = DateTime.Today;
            // Defaults to noon today when no event fills the form.
            Time = new TimeSpan(12, 0, 0);
            ProviderSelectedIndex = 0;
            CustomText = null;
            Other2 = null;
            Other3 = null;
            ReasonChecklist = ReasonItems.Select(x => new ChecklistModel(x, false)).ToList();
            HelpChecklist = HelpItems.Select(x => new ChecklistModel(x, false)).ToList();
        }

        private async Task LoadProviders()
        {
            // A user without an id asks with -1. When the call fails, the providers already in
            // DataHolder stay in use.
            var apiResponse = await ApiManager.InvokeCacheFirst(URLManager.GetProvidersUrl(User.id ?? -1), ApiType.Get, typeof(ObservableCollection<GetProvidersModel>), null, true, true, null, this);
            if (apiResponse.Item2)
            {
                DataHolder.Instance.Providers = (ObservableCollection<GetProvidersModel>)apiResponse.Item1;
            }
            // An edited appointment selects its provider again, or Other for a facility.
            var index = _editEvent?.providerId == null ? -1 : DataHolder.Instance.Providers.ToList().FindIndex(x => x.id == _editEvent.providerId);
            // A provider matched at position 2 selects index 3. With no match but facility text,
            // the picker goes to Other at count plus 2; otherwise it goes to SelectProvider.
            ProviderSelectedIndex = index >= 0 ? index + 1 : !string.IsNullOrEmpty(CustomText) ? DataHolder.Instance.Providers.Count + 2 : 0;
            // Asks page 1's provider picker to report the index set here.
            Page1?.GetProvidersPicker().FireSelectedIndexChanged();
        }

        private async Task Schedule()
        {
            var userId = User.id ?? -1;
            var provider = SelectedProvider;
            // Other3 is added to the checked help keys. Distinct then removes a repeat, since
            // ToDictionary throws on a duplicate key, for example when the free text equals a
            // checked item's key.
            var help = HelpChecklist.Where(x => x.Value).Select(x => x.Key).ToList();
            if (!string.IsNullOrWhiteSpace(Other3))
                help.Add(Other3.Trim());
            // An id of 0 marks a new appointment; an edit keeps its id and carries over the two
            // review fields this form does not edit. The reason joins the checked keys and the
            // trimmed Other2 with '|', dropping empty entries: one checked key K plus Other2 "
            // cough " gives "K|cough".
            var appointment = new AppointmentModel
            {
                id = _editEvent?.id ?? 0,
                userProfileId = userId,
                localTime = Date.Date + Time,
                providerId = provider?.id,
                providerInfo = provider,
                npiid = provider?.npi,
                facilityName = IsCustomText ? CustomText : null,
                reason = string.Join("|", ReasonChecklist.Where(x => x.Value).Select(x => x.Key).Concat(new[] { Other2?.Trim() }).Where(x => !string.IsNullOrEmpty(x))),
                checkList = help.Distinct().ToDictionary(x => x, x => true),
                amazeCheckList = _editEvent?.amazeCheckList,
                appointmentReview = _editEvent?.appointmentReview,
            };

            // A new appointment is posted to the member's appointments, an edit is put to its own
            // address; the server's answer, with its id, is what the list and cache keep.
            var json = JsonConvert.SerializeObject(appointment);
            var response = IsFromEdit
                ? await ApiManager.Invoke($"{URLManager.GetAppointmentsUrl(userId)}/{appointment.id}", ApiType.Put, typeof(AppointmentModel), json)
                : await ApiManager.Invoke(URLManager.GetAppointmentsUrl(userId), ApiType.Post, typeof(AppointmentModel), json);
            // On a failed call nothing else happens: no calendar change, list update, alert or
            // navigation, and the form keeps its values.
            if (!response.Item2)
                return;
            appointment = (AppointmentModel)response.Item1;

            // The calendar is written only when permission is granted; the appointment is saved
            // either way.
            var status = await CalendarManager.CheckCalendarPermissionBeforeSyncAsync();
            if (status == Plugin.Permissions.Abstractions.PermissionStatus.Granted)
            {
                // An imported event keeps its own title; any other event is titled from
                // AppointmentWith and the appointment's FullName.
                var calendarEventModel = new CalendarEventModel(IsFromUserEvents ? Title : AppResources.AppointmentWith + " " + appointment.FullName, appointment.localTime, appointment.reason);
                // An imported event is found by its name, start and end. An edited appointment is
                // found by the title, time and reason built from its earlier saved values.
                // Anything else is added as new.
                if (_calendarEvent != null)
                    await CalendarManager.UpdateCalendarEvent(new CalendarEventModel { Title = _calendarEvent.Name, StartTime = _calendarEvent.Start, EndTime = _calendarEvent.End }, calendarEventModel);
                else if (_editEvent != null)
                    await CalendarManager.UpdateCalendarEvent(new CalendarEventModel(AppResources.AppointmentWith + " " + _editEvent.FullName, _editEvent.localTime, _editEvent.reason), calendarEventModel);
                else
                    await CalendarManager.AddCalendarEventAsync(calendarEventModel);
            }

            // The appointments list takes the server's copy, replacing the entry on edit and
            // adding one otherwise.
            var appointmentsViewModel = SimpleIoc.Default.GetInstance<AppointmentsViewModel>();
            if (IsFromEdit)
                appointmentsViewModel.UpdateAppointment(userId, appointment);
            else
                appointmentsViewModel.AddAppointment(userId, appointment);
            // A scheduled imported event leaves the pending events list, as it does on Skip.
            if (_calendarEvent != null)
                DataHolder.Instance.EventsList.Remove(_calendarEvent);
            await UserDialogs.Instance.AlertAsync(IsFromEdit ? StringResources.GetFormattedMsg(39, AppResources.APPOINTMENT_UPDATED_1) : StringResources.GetFormattedMsg(38, AppResources.APPOINTMENT_ADDED_1), AppResources.Amaze, AppResources.Okay);

            // The result page's view model is filled before navigating, so it shows the saved
            // appointment for the same member and tab.
            var scheduledViewModel = SimpleIoc.Default.GetInstance<AppointmentScheduledViewModel>();
            scheduledViewModel.IsFromSchedule = true;
            scheduledViewModel.IsFromUserEvents = IsFromUserEvents;
            scheduledViewModel.User = User;
            scheduledViewModel.SelectedTab = SelectedTab;
            scheduledViewModel.Event = appointment;

            // A modal flow was opened from the scheduled page, which is shown again underneath;
            // otherwise the pages are closed back to the appointments list and the result is shown.
            Reset();
            if (IsModal)
            {
                // Passes 3, the number of schedule pages, to go back to the page that opened the
                // flow.
                _navigationService.GoBack(3, true);
            }
            else
            {
                _navigationService.PopUntilDestination(typeof(AppointmentsPage));
                _navigationService.GoTo(typeof(AppointmentScheduledPage), false);
            }
        }

        /// <summary>
        /// Picker index i selects provider i minus 1. The value is null for SelectProvider,
        /// AddProvider or Other.
        /// </summary>
        private GetProvidersModel SelectedProvider => IsProviderSelected ? DataHolder.Instance.Providers[ProviderSelectedIndex - 1] : null;

        public FamilyMemberResponse User
        {
            get => _user;
            set { _user = value; RaisePropertyChanged(() => User); }
        }

        public int SelectedTab
        {
            get => _selectedTab;
            set { _selectedTab = value; RaisePropertyChanged(() => SelectedTab); }
        }

        public bool IsFromEdit
        {
            get => _isFromEdit;
            // ButtonTitle3 depends on this flag, so its change is raised too.
            set { _isFromEdit = value; RaisePropertyChanged(() => IsFromEdit); RaisePropertyChanged(() => ButtonTitle3); }
        }

        public bool IsFromUserEvents
        {
            get => _isFromUserEvents;
            set { _isFromUserEvents = value; RaisePropertyChanged(() => IsFromUserEvents); }
        }

        public string Title
        {
            get => _title;
            set { _title = value; RaisePropertyChanged(() => Title); }
        }

        public DateTime Date
        {
            get => _date;
            set { _date = value; RaisePropertyChanged(() => Date); }
        }

        public TimeSpan Time
        {
            get => _time;
            set { _time = value; RaisePropertyChanged(() => Time); }
        }

        public int ProviderSelectedIndex
        {
            get => _providerSelectedIndex;
            set
            {
                _providerSelectedIndex = value;
                RaisePropertyChanged(() => ProviderSelectedIndex);
                // Every property derived from the index is raised with it, so the controls that
                // depend on the picker refresh together.
                RaisePropertyChanged(() => IsProviderSelected);
                RaisePropertyChanged(() => HelpOpacity);
                RaisePropertyChanged(() => IsCustomText);
            }
        }

        /// <summary>
        /// True for indexes 1 up to the provider count; with no providers, nothing counts as
        /// selected.
        /// </summary>
        public bool IsProviderSelected => ProviderSelectedIndex > 0 && ProviderSelectedIndex <= DataHolder.Instance.Providers.Count;

        public double HelpOpacity => IsProviderSelected ? 1 : 0.5;

        /// <summary>
        /// Other sits two places past the last provider, after AddProvider.
        /// </summary>
        public bool IsCustomText => ProviderSelectedIndex > 0 && ProviderSelectedIndex == DataHolder.Instance.Providers.Count + 2;

        public string CustomText
        {
            get => _customText;
            set { _customText = value; RaisePropertyChanged(() => CustomText); }
        }

        public List<ChecklistModel> ReasonChecklist
        {
            get => _reasonChecklist;
            // The height is raised with the list because it is computed from the list's count.
            set { _reasonChecklist = value; RaisePropertyChanged(() => ReasonChecklist); RaisePropertyChanged(() => ReasonChecklistHeight); }
        }

        public double ReasonChecklistHeight => ReasonChecklist.Count * ListRowHeight;

        public List<ChecklistModel> HelpChecklist
        {
            get => _helpChecklist;
            set { _helpChecklist = value; RaisePropertyChanged(() => HelpChecklist); RaisePropertyChanged(() => HelpChecklistHeight); }
        }

        public double HelpChecklistHeight => HelpChecklist.Count * ListRowHeight;

        public string Other2
        {
            get => _other2;
            set { _other2 = value; RaisePropertyChanged(() => Other2); }
        }

        public string Other3
        {
            get => _other3;
            set { _other3 = value; RaisePropertyChanged(() => Other3); }
        }

        /// <summary>
        /// Label of the last step's button: Update when editing an appointment and Done for a new
        /// one.
        /// </summary>
        public string ButtonTitle3 => IsFromEdit ? AppResources.Update : AppResources.Done;
    }
}
