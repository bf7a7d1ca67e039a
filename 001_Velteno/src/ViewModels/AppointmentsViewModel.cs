/*
 * Drives an appointments screen for the signed-in user or for a family member chosen by tab index.
 * The appointments are fetched cache-first from the API and split by local time into upcoming and
 * past lists. The Appointments property, the tab colours and the title all follow
 * SelectedAppointmentCategory (0 for upcoming, 1 for past). AddAppointment, RemoveAppointment and
 * UpdateAppointment change the in-memory lists and then rewrite the cached JSON for the same
 * user's URL, so a later cache-first load sees the change. Commands and OnItemClicked configure
 * other view models obtained from SimpleIoc before navigating to their pages.
 */
using System;
using System.Collections.Generic;
using Velteno.Models.Appointments;
using Velteno.Services;
using Velteno.Utils;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Ioc;
using Velteno.Views.Appointments;
using System.Linq;
using Xamarin.Forms;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Velteno.Resx;
using Acr.UserDialogs;
using Velteno.Models.FamilyMembers;

namespace Velteno.ViewModels
{
    public class AppointmentsViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        private int _selectedTab = 0;
        private int _selectedAppointmentCategory;
        private int _peopleSelectedIndex = 0;
        private FamilyMemberResponse _user;

        public ICommand AddAppointmentCommand { get; set; }
        public ICommand UpcomingCommand { get; set; }
        public ICommand PastCommand { get; set; }
        public ICommand TabCommand { get; set; }

        /// <summary>
        /// These start out as empty lists and are replaced wholesale after each load or edit; their
        /// setters raise no change notification, so callers raise Appointments themselves.
        /// </summary>
        public List<AppointmentModel> _upcomingAppointments = new List<AppointmentModel>();
        public List<AppointmentModel> _pastAppointments = new List<AppointmentModel>();
        private bool _isLoggedInUser = true;

        /// <summary>
        /// InitActionBar runs last, after every command is assigned.
        /// </summary>
        public AppointmentsViewModel(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;

            AddAppointmentCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Add, ScreenName.Appointments);

                // Without the appointments permission flag, the user sees an alert and nothing
                // else happens.
                if (!DataHolder.Instance.amazeActions.Appointments)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageAppointments)), AppResources.Amaze, AppResources.Okay);

                    return;
                }

                // The schedule view model is fetched from SimpleIoc and fully set up before
                // navigation, so that page reads these values when it opens; the start time
                // defaults to 12:00.
                AppointmentScheduleViewModel appointmentSchedulePageVM = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
                appointmentSchedulePageVM.User = User;
                appointmentSchedulePageVM.SelectedTab = SelectedTab;
                appointmentSchedulePageVM.IsFromUserEvents = false;
                appointmentSchedulePageVM.IsFromEdit = false;
                appointmentSchedulePageVM.ReloadProvider = true;
                appointmentSchedulePageVM.ShowLeftView = true;
                appointmentSchedulePageVM.Time = new TimeSpan(12, 0, 0);

                _navigationService.GoTo(typeof(AppointmentSchedulePage1),false);

            });
            UpcomingCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Upcoming, ScreenName.Appointments);
                SelectedAppointmentCategory = 0;
            });
            PastCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Past, ScreenName.Appointments);
                SelectedAppointmentCategory = 1;
            });
            // Tab 0 is the signed-in user; any other tab index is used directly as an index into
            // DataHolder.Instance.FamilyMembers.
            TabCommand = new RelayCommand(async () =>
            {
                if (SelectedTab == 0)
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToLoggedInUser, ScreenName.Appointments);
                    User = DataHolder.Instance.User;
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.SwitchToFamilyMember, ScreenName.Appointments);
                    User = DataHolder.Instance.FamilyMembers[SelectedTab];
                }

                await LoadAppointments();
            });
            InitActionBar();
        }

        /// <summary>
        /// Notification is raised only after the fetch, so the view picks up the new lists in one
        /// step.
        /// </summary>
        private async Task LoadAppointments()
        {
            await LoadAppointmentsAsync();

            RaisePropertyChanged(() => Appointments);

        }
        /// <summary>
        /// Any category other than 0 returns the past list, even though the colour properties treat
        /// only 0 and 1 as selected.
        /// </summary>
        public List<AppointmentModel> Appointments
        {
            get
            {
                if (SelectedAppointmentCategory == 0)
                {
                    return UpcomingAppointments;
                }
                else
                {
                    return PastAppointments;
                }
            }
        }
        public List<AppointmentModel> UpcomingAppointments
        {
            get
            {
                return _upcomingAppointments;
            }
            set
            {
                _upcomingAppointments = value;
            }
        }

        public List<AppointmentModel> PastAppointments
        {
            get
            {
                return _pastAppointments;
            }
            set
            {
                _pastAppointments = value;
            }
        }



        public int SelectedTab
        {

            get { return _selectedTab; }
            set
            {
                _selectedTab = value;
                // IsLoggedInUser is updated before SelectedTab is announced, so CanUserEdit is
                // already current when the tab change arrives.
                IsLoggedInUser = (value == 0) ? true : false;
                RaisePropertyChanged(() => SelectedTab);
            }
        }
        public int SelectedAppointmentCategory
        {

            get { return _selectedAppointmentCategory; }
            // Appointments and every tab-style property depend on this value, so all of them are
            // raised here.
            set
            {
                _selectedAppointmentCategory = value;
                RaisePropertyChanged(() => Appointments);

                RaisePropertyChanged(() => UpcomingBackgroundColor);
                RaisePropertyChanged(() => UpcomingTextColor);
                RaisePropertyChanged(() => UpcomingShadow);
                RaisePropertyChanged(() => PastBackgroundColor);
                RaisePropertyChanged(() => PastTextColor);
                RaisePropertyChanged(() => PastShadow);
                RaisePropertyChanged(() => BackgroundBoxColor);
                RaisePropertyChanged(() => Title);
            }
        }

        public Color UpcomingBackgroundColor
        {
            get
            {
                if (_selectedAppointmentCategory == 0)
                {
                    return Color.White;
                }
                else
                {
                    return Colors.PrimaryGrayColor;
                }
            }
        }

        public Color UpcomingTextColor
        {
            get
            {
                if (_selectedAppointmentCategory == 0)
                {
                    return Colors.BlueColor;
                }
                else
                {
                    return Colors.TextColor;
                }
            }
        }
        public bool UpcomingShadow
        {
            get
            {
                if (_selectedAppointmentCategory == 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public Color PastBackgroundColor
        {
            get
            {
                if (_selectedAppointmentCategory == 1)
                {
                    return Color.White;
                }
                else
                {
                    return Colors.PrimaryGrayColor;
                }
            }
        }
        public Color PastTextColor
        {
            get
            {
                if (_selectedAppointmentCategory == 1)
                {
                    return Colors.BlueColor;
                }
                else
                {
                    return Colors.TextColor;
                }

            }
        }
        public bool PastShadow
        {
            get
            {
                if (_selectedAppointmentCategory == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        private void InitActionBar()
        {
            RightImageSource = "ic_menu.png";
            ShowRightImage = true;
            ShowLeftView = false;

            RightMenuItemCommand = new RelayCommand(() =>
            {

                AmazeLogger.LogClick(MemberActions.ShowMenu, ScreenName.Appointments);
                (Application.Current as App).showMenu();

            });
        }




        /// <summary>
        /// Appointments is raised before the busy check, so the view refreshes from the current
        /// lists even if no reload follows.
        /// </summary>
        public void OnAppearing()
        {
            RaisePropertyChanged(() => Appointments);

            if (IsBusy)
            {
                return;
            }

            if (SelectedTab == 0)
            {
                User = DataHolder.Instance.User;
            }
            else
            {
                User = DataHolder.Instance.FamilyMembers[SelectedTab];
            }

            // LoadAppointments is started without being awaited, so OnAppearing returns before the
            // data arrives.
            if (!IsAppointmentLoaded)
            {
                LoadAppointments();
            }
        }


        /// <summary>
        /// If User.id is null, the URL is built with -1; result.Item2 is the success flag and Item1
        /// the deserialized list.
        /// </summary>
        public async Task LoadAppointmentsAsync()
        {

            var result = await ApiManager.InvokeCacheFirst(URLManager.GetAppointmentsUrl(User.id ?? -1), ApiType.Get, typeof(List<AppointmentModel>), null, true, true, null, this, false);

            if (result.Item2)
            {

                var _data = (List<AppointmentModel>)result.Item1;
                // Only a successful load on tab 0 marks the data as loaded, so family-member tabs
                // do not stop OnAppearing from reloading.
                if (!IsAppointmentLoaded && SelectedTab == 0)
                {
                    IsAppointmentLoaded = true;
                }
                PopulateAppointments(_data);
            }
        }

        /// <summary>
        /// The current list instances are emptied first and then replaced with new ones.
        /// </summary>
        private void PopulateAppointments(List<AppointmentModel> value)
        {
            UpcomingAppointments.Clear();
            PastAppointments.Clear();
            if (value != null)
            {
                // Sorted by local time, the first item at or after now marks the split. For
                // example, with five items where the third is the first still ahead, the past list
                // gets items 0 and 1 and the upcoming list gets items 2 to 4.
                var result = value.OrderBy(x => x.localTime).ToList();
                var now = DateTime.Now;
                var isFound = false;
                for (int i = 0; i < result.Count; i++)
                {
                    if (result[i].localTime.CompareTo(now) >= 0)
                    {
                        isFound = true;
                        PastAppointments = result.GetRange(0, i);
                        UpcomingAppointments = result.GetRange(i, result.Count - i);
                        break;
                    }
                }
                // When every item is earlier than now, all of them go to the past list and the
                // upcoming list is empty.
                if (!isFound)
                {
                    UpcomingAppointments = new List<AppointmentModel>();
                    PastAppointments = result.GetRange(0, result.Count);
                }
            }
            else
            {
                PastAppointments = new List<AppointmentModel>();
                UpcomingAppointments = new List<AppointmentModel>();
            }



        }

        public bool IsAppointmentLoaded { get; set; }

        /// <summary>
        /// The item is appended at the end without re-sorting, and the list is replaced with a new
        /// copy holding the same items.
        /// </summary>
        public void AddAppointment(int userId, AppointmentModel appointment)
        {

            if (IsPastAppointment(appointment))
            {
                PastAppointments.Add(appointment);
                PastAppointments = new List<AppointmentModel>(PastAppointments);
            }
            else
            {
                UpcomingAppointments.Add(appointment);
                UpcomingAppointments = new List<AppointmentModel>(UpcomingAppointments);

            }
            AddNewAppointmentToCacheResponse(userId, appointment);

        }

        /// <summary>
        /// Removal uses the list's default equality, so it only takes effect when that equality
        /// matches an item in the chosen list.
        /// </summary>
        public void RemoveAppointment(int userId, AppointmentModel appointment)
        {

            if (IsPastAppointment(appointment))
            {
                PastAppointments.Remove(appointment);
                PastAppointments = new List<AppointmentModel>(PastAppointments);
            }
            else
            {
                UpcomingAppointments.Remove(appointment);
                UpcomingAppointments = new List<AppointmentModel>(UpcomingAppointments);
            }
            AddRemovedAppointmentToCacheResponse(userId, appointment);
        }

        /// <summary>
        /// The item is found by id and removed, and the new version is appended at the end. The
        /// list is chosen by the new time, so if the time moved across now, the old copy stays in
        /// the other list.
        /// </summary>
        public void UpdateAppointment(int userId, AppointmentModel appointment)
        {
            if (IsPastAppointment(appointment))
            {
                var appot = PastAppointments.Find(x => x.id == appointment.id);
                PastAppointments.Remove(appot);
                PastAppointments.Add(appointment);
                PastAppointments = new List<AppointmentModel>(PastAppointments);
            }
            else
            {
                var appot = UpcomingAppointments.Find(x => x.id == appointment.id);
                UpcomingAppointments.Remove(appot);
                UpcomingAppointments.Add(appointment);

                UpcomingAppointments = new List<AppointmentModel>(UpcomingAppointments);

            }

            AddUpdatedAppointmentToCacheResponse(userId, appointment);

        }


        /// <summary>
        /// Any parse or cache failure is swallowed, so the on-screen lists can differ from the
        /// cache; a missing or empty cached response is left alone.
        /// </summary>
        protected void AddNewAppointmentToCacheResponse(int userId, AppointmentModel _data)
        {
            try
            {
                var response = ApiManager.GetCacheResponse(URLManager.GetAppointmentsUrl(userId));
                if (string.IsNullOrEmpty(response))
                {
                    return;
                }
                List<AppointmentModel> apot =
                    (List<AppointmentModel>)(JsonConvert.DeserializeObject(response, typeof(List<AppointmentModel>)));
                apot.Add(_data);
                SaveCacheResponse(userId, apot);
            }
            catch (Exception)
            {


            }
        }

        protected void AddRemovedAppointmentToCacheResponse(int userId, AppointmentModel _data)
        {
            try
            {
                var response = ApiManager.GetCacheResponse(URLManager.GetAppointmentsUrl(userId));
                if (string.IsNullOrEmpty(response))
                {
                    return;
                }
                List<AppointmentModel> apot =
                    (List<AppointmentModel>)(JsonConvert.DeserializeObject(response, typeof(List<AppointmentModel>)));
                // SingleOrDefault throws if two cached items share the id, and that exception is
                // swallowed; if no item matches, Remove(null) leaves the list as it was and it is
                // saved unchanged.
                var remApot = apot.SingleOrDefault(r => r.id == _data.id);
                apot.Remove(remApot);
                SaveCacheResponse(userId, apot);
            }
            catch (Exception)
            {

            }
        }

        protected void AddUpdatedAppointmentToCacheResponse(int userId, AppointmentModel _data)
        {
            try
            {
                var response = ApiManager.GetCacheResponse(URLManager.GetAppointmentsUrl(userId));
                if (string.IsNullOrEmpty(response))
                {
                    return;
                }
                List<AppointmentModel> apot =
                    (List<AppointmentModel>)(JsonConvert.DeserializeObject(response, typeof(List<AppointmentModel>)));
                var remApot = apot.SingleOrDefault(r => r.id == _data.id);
                // If no cached item has the id, IndexOf(null) gives -1 and the indexer throws, so
                // the swallowed exception means nothing is saved.
                apot[apot.IndexOf(remApot)] = _data;
                SaveCacheResponse(userId, apot);
            }
            catch (Exception)
            {

            }
        }

        private void SaveCacheResponse(int userId, List<AppointmentModel> _data)
        {
            var response = JsonConvert.SerializeObject(_data);
            // The cache is read with the raw URL but written under GetCacheKey(url, null).
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetAppointmentsUrl(userId), null), response);
        }

        private bool IsPastAppointment(AppointmentModel appointment)
        {
            DateTime now = DateTime.Now;
            // An appointment exactly at now counts as upcoming, matching the >= split in
            // PopulateAppointments.
            if (appointment.localTime.CompareTo(now) >= 0)
            {
                return false;
            }
            return true;
        }


        public int PeopleSelectedIndex
        {

            get { return _peopleSelectedIndex; }
            set
            {
                _peopleSelectedIndex = value;
                RaisePropertyChanged(() => PeopleSelectedIndex);
            }
        }

        public Color BackgroundBoxColor
        {
            get
            {
                if (_selectedAppointmentCategory == 1)
                {
                    return Colors.DarkBlueColor;
                }
                else
                {
                    return Colors.LightBlueBoxColor;
                }
            }
        }

        public string Title
        {
            get
            {
                if (_selectedAppointmentCategory == 1)
                {
                    return AppResources.PastAppointments;
                }
                else
                {
                    return AppResources.UpcomingAppointments;
                }
            }
        }

        public void OnItemClicked(AppointmentModel appointment)
        {
            AmazeLogger.LogClick(MemberActions.Appointment, ScreenName.Appointments);
            // The scheduled-appointment view model is set up from this screen's user and tab
            // before navigation.
            AppointmentScheduledViewModel appointmentScheduledPageVM = SimpleIoc.Default.GetInstance<AppointmentScheduledViewModel>();
            appointmentScheduledPageVM.IsFromSchedule = false;
            appointmentScheduledPageVM.IsFromUserEvents = false;
            appointmentScheduledPageVM.Event = appointment;
            appointmentScheduledPageVM.User = User;
            appointmentScheduledPageVM.SelectedTab = SelectedTab;
            _navigationService.GoTo(typeof(AppointmentScheduledPage), false);
        }

        public FamilyMemberResponse User
        {
            get { return _user; }
            // BackgroundBoxColor is raised here as well as in the category setter, although it
            // depends only on the category.
            set
            {
                _user = value;
                RaisePropertyChanged(() => User);
                RaisePropertyChanged(() => CanUserEdit);
                RaisePropertyChanged(() => BackgroundBoxColor);
            }

        }

        public bool CanUserEdit
        {
            get
            {
                // The signed-in user can always edit; a family member can edit only with the
                // STANDARD_Neutral privilege; with no user set, only IsLoggedInUser counts.
                if (User != null)
                {
                    return IsLoggedInUser || User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral;
                }
                return IsLoggedInUser;
            }

        }

        public bool IsLoggedInUser
        {
            get { return _isLoggedInUser; }
            set
            {
                _isLoggedInUser = value;
                RaisePropertyChanged(() => IsLoggedInUser);
                RaisePropertyChanged(() => CanUserEdit);
            }
        }


        public string CreateReminderText
        {
            get
            {
                return AppResources.TellUsAboutAnUpcomingAppoinment;
            }
        }
    }
}
