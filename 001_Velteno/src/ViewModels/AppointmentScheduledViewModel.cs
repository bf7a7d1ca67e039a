/*
 * View model for a screen that shows one appointment of a family member. Assigning Event drives
 * the screen: it sets IsPastAppointment, rebuilds the reason checklist from the event's
 * pipe-separated reason, and raises change notifications for the date, time, reminder and list
 * heights. Cancel, Edit and Delete first check DataHolder.Instance.amazeActions.Appointments and
 * show an alert instead when it is false. Edit and Next fill the container's
 * AppointmentScheduleViewModel before navigating to AppointmentSchedulePage1. Cancel and Delete
 * call the delete endpoint, remove the appointment from AppointmentsViewModel, then go back.
 */
namespace Velteno.ViewModels
{
    using System.Collections.Generic;
    using GalaSoft.MvvmLight.Ioc;
    using Velteno.Models.Appointments;
    using Velteno.Models.FamilyMembers;
    using Xamarin.Forms;
    using System.Threading.Tasks;
    using Velteno.Resx;
    using GalaSoft.MvvmLight.Command;
    using Acr.UserDialogs;
    using Velteno.Services;
    using System;
    using Velteno.Utils;
    using Velteno.Views.Appointments;
    using System.Windows.Input;
    using ImageSource = Xamarin.Forms.ImageSource;

    /// <summary>
    /// Appointment scheduled view model.
    /// </summary>
    public class AppointmentScheduledViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        
        /// <summary>
        /// Writing this field directly skips the IsFromUserEvents setter, so ShowRightImage and the
        /// ShowNextAppointment notification are not updated.
        /// </summary>
        public bool _isFromUserEvents;

        /// <summary>
        /// Optional; when set, the ReasonChecklist setter wraps its update in BeginRefresh and
        /// EndRefresh on the page's reason list view.
        /// </summary>
        public AppointmentScheduledPage ScheduledPage
        {
            get;
            set;
        }

        public ICommand CancelCommand
        {
            get;
            set;
        }

        public ICommand EditCommand
        {
            get;
            set;
        }

        public ICommand ChecklistExpandCommand
        {
            get;
            set;
        }

        public ICommand DeleteCommand
        {
            get;
            set;
        }

        public ICommand NextCommand
        {
            get;
            set;
        }
        private AppointmentModel _event;
        private int _selectedTab;
        private bool _checklistExpand;

        /// <summary>
        /// Fallback checklist that AmazeChecklist returns when the event carries none; keys are
        /// resource strings, and the first two start checked.
        /// </summary>
        public Dictionary<string, bool> _amazeChecklist = new Dictionary<string, bool>
            {
                { AppResources.AmazeChecklistItem1,true },
                { AppResources.AmazeChecklistItem2, true },
                { AppResources.AmazeChecklistItem3, false },
                { AppResources.AmazeChecklistItem4, false }

            };
        /// <summary>
        /// Replaced as a whole by PopulteReason each time Event is assigned.
        /// </summary>
        public Dictionary<string, bool> _reasonChecklist = new Dictionary<string, bool>();
        /// <summary>
        /// BlueRect returns one of these two rectangles depending on ChecklistExpand.
        /// </summary>
        Rectangle rectExpand = new Rectangle(0, 0, 1, 1);
        Rectangle rectNonExpand = new Rectangle(0, 0, 1, 1);

        /// <summary>
        /// Taken from DataHolder.Instance.User when the instance is created; the User setter
        /// replaces it later.
        /// </summary>
        public FamilyMemberResponse _user = DataHolder.Instance.User;
        


        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="Velteno.ViewModels.AppointmentScheduledViewModel"/> class.
        /// </summary>
        /// <param name="navigationService">Navigation service.</param>
        public AppointmentScheduledViewModel(INavigationService navigationService) : base(navigationService, false)
        {
            this._navigationService = navigationService;
            this.InitActionBar();
            // Unlike DeleteCommand, this path deletes without a confirmation prompt once the
            // permission check passes.
            CancelCommand = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.Cancel, ScreenName.AppointmentScheduledScreen);
                if (!DataHolder.Instance.amazeActions.Appointments)
                {
                    // The alert text is message 199 from StringResources, filled with the action
                    // text for managing appointments; Edit and Delete show the same alert.
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageAppointments)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                await DeleteAppointment();
            });
            EditCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Edit, ScreenName.AppointmentScheduledScreen);
                if (!DataHolder.Instance.amazeActions.Appointments)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageAppointments)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                // The schedule view model comes from SimpleIoc and is filled before navigation, so
                // the page opens with this event, user and tab already set.
                var apptScheduleViewModel = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
                apptScheduleViewModel.PopulateEditEvent(Event);
                apptScheduleViewModel.User = User;
                apptScheduleViewModel.SelectedTab = SelectedTab;
                _navigationService.GoTo(typeof(AppointmentSchedulePage1));
            });
            ChecklistExpandCommand = new RelayCommand(() =>
            {
                // The log entry reflects the state before the toggle, so an expanded list logs
                // Collapse.
                if (ChecklistExpand)
                {
                    AmazeLogger.LogClick(MemberActions.Collapse, ScreenName.AppointmentScheduledScreen);
                }
                else
                {
                    AmazeLogger.LogClick(MemberActions.Expand, ScreenName.AppointmentScheduledScreen);
                }
                ChecklistExpand = !ChecklistExpand;
            });
            DeleteCommand = new RelayCommand(async () => {
                AmazeLogger.LogClick(MemberActions.Delete, ScreenName.AppointmentScheduledScreen);
                if (!DataHolder.Instance.amazeActions.Appointments)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageAppointments)), AppResources.Amaze, AppResources.Okay);
                    return;
                }
                // The appointment is deleted only when the user picks the Delete button; Cancel
                // leaves it untouched.
                if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(102, AppResources.DELETE_APPOINTMENT_CONFIRM), AppResources.Amaze, AppResources.Delete, AppResources.Cancel))
                    await DeleteAppointment();
            });
            NextCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Next, ScreenName.AppointmentScheduledScreen);
                var apptScheduleViewModel = SimpleIoc.Default.GetInstance<AppointmentScheduleViewModel>();
                // Reads the first entry of EventsList, which must not be empty;
                // ShowNextAppointment is true only when it has entries.
                apptScheduleViewModel.PopulateModel(DataHolder.Instance.EventsList[0]);
                _navigationService.GoTo(typeof(AppointmentSchedulePage1));
            });
        }

        private void InitActionBar()
        {
            this.LeftViewImage = "ic_back.png";
            this.ShowLeftView = true;
            // The back image in the action bar runs OnBackPressed, which logs the click before
            // navigating back.
            this.LeftMenuItemCommand = new RelayCommand(() =>
            {
                this.OnBackPressed();
            });
        }

        public void OnBackPressed()
        {
            AmazeLogger.LogClick(MemberActions.Back, ScreenName.AppointmentScheduledScreen);
            this.GoBack();
        }

        public bool IsFromUserEvents
        {
            get => _isFromUserEvents;
            set
            {
                this._isFromUserEvents = value;
                // ShowNextAppointment depends on this flag, so it is notified here along with the
                // right image.
                ShowRightImage = value;
                RaisePropertyChanged(() => IsFromUserEvents);
                RaisePropertyChanged(() => ShowNextAppointment);
            }
        }

        public bool ShowNextAppointment
        {
            get
            {
                var count = DataHolder.Instance.EventsList.Count;
                // Recomputed on each read; a change to EventsList alone raises no notification.
                if (IsFromUserEvents && count > 0) return true;
                return false;
            }
        }
        private async Task DeleteAppointment()
        {
            // The URL needs both User.id and Event.id. Only the second tuple element is checked,
            // and on failure the method does nothing further.
            var (condition, Status) = await ApiManager.Invoke($"{Constants.BASE_URL}/mazapi/v1/members/appointments/{User.id}/{Event.id}", ApiType.Delete, typeof(string));
            if (Status)
            {
                var appointmentViewModel = SimpleIoc.Default.GetInstance<AppointmentsViewModel>();
                var id = User.id;
                // A user without an id is passed as -1.
                appointmentViewModel.RemoveAppointment(id.HasValue ? id.GetValueOrDefault() : -1, Event);
                await UserDialogs.Instance.AlertAsync(StringResources.GetFormattedMsg(36, AppResources.APPOINTMENT_DELETED_1), AppResources.Amaze, AppResources.Okay);
                // Navigation happens only after the alert is dismissed, because the alert is
                // awaited.
                GoBack();
            }
        }

        public AppointmentModel Event
        {
            get { return _event; }
            set
            {
                // The value must not be null, because CheckPastAppointment and PopulteReason read
                // its fields. Both run before the notifications so the bound values already
                // reflect the new event.
                _event = value;
                CheckPastAppointment();
                PopulteReason();
                RaisePropertyChanged(() => Event);
                RaisePropertyChanged(() => CheckListHeight);
                RaisePropertyChanged(() => AppointmentTime);
                RaisePropertyChanged(() => AppointmentDate);
                RaisePropertyChanged(() => AppointmentReminder);
            }
        }

        public int SelectedTab
        {
            get { return _selectedTab; }
            set { this._selectedTab = value; RaisePropertyChanged(() => SelectedTab); }
        }

        public string AppiontmentText
        {
            // IsFromSchedule takes precedence over past status: a past appointment opened from
            // scheduling still shows the "has been set" text.
            get
            {
                if (IsFromSchedule)
                {
                    return AppResources.YourAppointmentHasBeenSet;
                }
                else if (IsPastAppointment)
                {
                    return AppResources.ThisIsAPastAppointment;
                }
                else
                {
                    return AppResources.UpcomingAppointment;
                }
            }
        }

        public string AppiontmentTitleText
        {
            get
            {
                if (IsPastAppointment)
                {
                    return AppResources.PastAppointment;
                }
                else
                {
                    return AppResources.UpcomingAppointment;
                }
            }
        }

        /// <summary>
        /// Set only by CheckPastAppointment and raises no change notification.
        /// </summary>
        public bool IsPastAppointment { get; set; }

        private void CheckPastAppointment()
        {
            // The appointment counts as past unless localTime is at or after now; one starting
            // exactly now is upcoming, and one a minute earlier is past.
            IsPastAppointment = true;
            var now = DateTime.Now;
            if (Event.localTime.CompareTo(now) >= 0)
            {
                IsPastAppointment = false;
            }
        }

        public void GoBack()
        {
            _navigationService.GoBack(false);
        }

        public string AppointmentDate
        {
            get
            {
                if (Event != null)
                {
                    return Event.DateString;
                }
                return "";
            }
        }

        public string AppointmentTime
        {
            get
            {
                if (Event != null)
                {
                    return Event.TimeString;
                }
                return "";
            }
        }

        public string AppointmentReminder
        {
            get
            {
                // Only the first review's text is shown.
                if (Event != null && Event.appointmentReview != null && Event.appointmentReview.Count > 0)
                {
                    return Event.appointmentReview[0].review;
                }
                return "";
            }
        }

        public void OnChecklistItemClicked(string item)
        {
        }

        public void OnAmazeChecklistItemClicked(string item)
        {
        }

        public Dictionary<string, bool> AmazeChecklist
        {
            get
            {
                // Reads Event without a null check, so Event must be assigned before this is
                // bound.
                if (Event.amazeCheckList != null && Event.amazeCheckList.Count > 0)
                    return Event.amazeCheckList;
                return _amazeChecklist;
            }
        }

        private void PopulteReason()
        {
            var reason = this.Event.reason;
            // Empty pieces are skipped and duplicate pieces become one key, all marked true;
            // "A||B|A" gives {A: true, B: true}. The reason must not be null.
            var splitted = reason.Split('|');
            var list = new Dictionary<string, bool>();
            foreach (var item in splitted)
            {
                if (!string.IsNullOrEmpty(item))
                    list[item] = true;
            }
            this.ReasonChecklist = list;
        }

        public Dictionary<string, bool> ReasonChecklist
        {
            get { return _reasonChecklist; }
            set
            {
                if (ScheduledPage != null)
                {
                    // The refresh is bracketed so the list view redraws once after the new items
                    // and height are published.
                    ScheduledPage.GetReasonListView().BeginRefresh();
                }
                _reasonChecklist = value; RaisePropertyChanged(() => ReasonChecklist);
                RaisePropertyChanged(() => ReasonListHeight);
                if (ScheduledPage != null)
                {
                    ScheduledPage.GetReasonListView().EndRefresh();
                }
            }
        }

        public double CheckListHeight
        {
            get
            {
                // Height is row count times ListRowHeight; four items give 4 × 25 = 100.
                if (Event != null && Event.checkList != null)
                    return Event.checkList.Count * ListRowHeight;
                return 0;
            }
        }

        public double ReasonListHeight
        {
            get
            {
                // Same formula as CheckListHeight, using the reason entries.
                return ReasonChecklist.Count * ListRowHeight;
            }
        }

        public double AmazeListHeight
        {
            get
            {
                // Counts the event's checklist when it has one, otherwise the four fallback
                // entries, giving 4 × 25 = 100.
                return AmazeChecklist.Count * ListRowHeight;
            }
        }

        /// <summary>
        /// Shared row height behind all three list-height properties.
        /// </summary>
        private static double ListRowHeight = 25;

        public bool ChecklistExpand
        {
            get { return _checklistExpand; }
            set
            {
                _checklistExpand = value;
                RaisePropertyChanged(() => ChecklistExpand);
                // The arrow and the rectangle both depend on this flag, so they are notified with
                // it.
                RaisePropertyChanged(() => ArrowScaleY);
                RaisePropertyChanged(() => BlueRect);
            }
        }

        public Rectangle BlueRect
        {
            get
            {
                if (ChecklistExpand)
                    return rectExpand;
                return rectNonExpand;
            }
        }

        public double ArrowScaleY
        {
            get
            {
                // 1 when expanded and -1 when collapsed, which flips the arrow vertically.
                return ChecklistExpand ? 1 : -1;
            }
        }

        /// <summary>
        /// Plain property with no notification; AppiontmentText reads it.
        /// </summary>
        public bool IsFromSchedule { get; set; }

        public FamilyMemberResponse User
        {
            get => _user;
            set
            {
                _user = value;
                RaisePropertyChanged(() => User);
            }
        }

        public bool IsEditable
        {
            get
            {
                // Editable when there is no user, when the user's loginId matches the logged-in
                // email, or when the user's privilege is STANDARD_Neutral.
                return User == null || User.loginId == DataHolder.Instance.LoginEmail || User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral;
            }
        }
    }
}
