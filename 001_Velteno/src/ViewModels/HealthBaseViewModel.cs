/*
 * Drives a health-summary screen that lists, adds and deletes one family member's records of a
 * single record type, and lets the user mark that type as "none". Records are read from the shared
 * DataHolder.Instance lists, filtered by RecordType, and shown through the Resources collection.
 * Adds and deletes go to the records API through ApiManager, and each success also rewrites the
 * cached health-summary response. RecordType must be set before PopulateData and OnAppearing,
 * because filtering, screen logging, titles and validation messages all branch on it. The
 * in-memory DataHolder lists are updated by the callers of the API helpers, not by the helpers.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velteno.Models;
using Velteno.Models.FamilyMembers;
using Velteno.Resx;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Velteno.Services;
using Acr.UserDialogs;
using Velteno.Utils;
using Newtonsoft.Json;

namespace Velteno.ViewModels
{
    /// <summary>
    /// Base view model that subclasses extend through the virtual members ResetModel,
    /// ResetPartialModel, IsEdited, VerifyInputs, RemoveResources, PopulateModel, UpdateTexts and
    /// AddCommand.
    /// </summary>
    public class HealthBaseViewModel : VeltenoViewModelBase
    {
        private readonly INavigationService _navigationService;
        private string _recordType = "";
        public string _firstName = "";
        /// <summary>
        /// Rows shown in the list. The collection is mostly changed in place, so RefereshResources
        /// must follow each change to refresh the computed bindings.
        /// </summary>
        private ObservableCollection<HealthCommonCellModel> _resources { get; set; } = new ObservableCollection<HealthCommonCellModel>();
        private bool canEdit;
        private string _name = "";
        private string _detail = "";
        private string _notes = "";

        /// <summary>
        /// Starts true so the "none" option shows before any records load; RefereshResources
        /// recomputes it from the row count.
        /// </summary>
        public bool _showNoneCheck = true;

        /// <summary>
        /// Set by LogScreenEvent and passed to every click log, so clicks logged before OnAppearing
        /// carry the enum's default value.
        /// </summary>
        protected ScreenName _screenName;

        public bool _noneCheck;
        /// <summary>
        /// Starts as the signed-in member; PopulateData replaces it with the member being viewed,
        /// while IsEditable still compares against DataHolder.Instance.User.
        /// </summary>
        public FamilyMemberResponse User { get; set; } = DataHolder.Instance.User;
        public ICommand DeleteClicked { get; set; }

        public ICommand EditClicked { get; set; }

        public virtual ICommand AddCommand { get; set; }

        public ICommand NoneCheckClicked { get; set; }


        /// <summary>
        /// Sets up the back button, clears the form, then wires the commands. Add, delete and
        /// "none" are all gated on the HealthSummary action flag.
        /// </summary>
        public HealthBaseViewModel(INavigationService navigationService)
            : base(navigationService, false)
        {

            _navigationService = navigationService;

            InitActionBar();
            ResetModel();

            // The command parameter is the row model of the list cell that was tapped.
            DeleteClicked = new RelayCommand<HealthCommonCellModel>(RemoveMedicalRecord);

            EditClicked = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Edit, _screenName);
                CanEdit = !CanEdit;
            });

            NoneCheckClicked = new RelayCommand(async () =>
            {
                AmazeLogger.LogClick(MemberActions.None, _screenName);

                if (!DataHolder.Instance.amazeActions.HealthSummary)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageHealthSummary)), AppResources.Amaze, AppResources.Okay);
                    return;
                }

                // NoneCheck true means the type is already marked none. Unmarking deletes every
                // stored "none" record of this type on the server by id, where a missing id is
                // sent as -1, then drops them from the shared list.
                if (NoneCheck)
                {
                    int recordId = -1;
                    var removeRecords = DataHolder.Instance.NoneHealthRecordModels.Where(e => e.medicalRecordType.recordType == RecordType);
                    foreach (var record in removeRecords)
                    {
                        recordId = record.id.HasValue ? (int)record.id : -1;
                        await RemoveRecord(recordId);
                    }
                    DataHolder.Instance.NoneHealthRecordModels.RemoveAll(e => e.medicalRecordType.recordType == RecordType);
                }
                else
                {
                    // Marking needs a confirmed popup and a successful post; otherwise it returns
                    // early and the flag is not flipped here.
                    if (!await MarkNonePopup())
                    {
                        return;
                    }
                }
                // In the unmark branch the flag flips whatever the individual delete responses
                // were.
                NoneCheck = !NoneCheck;
            });

            AddCommand = new RelayCommand(() =>
            {
                AmazeLogger.LogClick(MemberActions.Add, _screenName);

                if (!DataHolder.Instance.amazeActions.HealthSummary)
                {
                    UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageHealthSummary)), AppResources.Amaze, AppResources.Okay);
                    return;
                }

                AddMedicalRecord();
            });
        }
        /// <summary>
        /// Hides the right image and shows a back arrow whose command runs the same unsaved-changes
        /// check as the hardware back button.
        /// </summary>
        void InitActionBar()
        {

            ShowRightImage = false;
            LeftViewImage = "ic_back.png";
            ShowLeftView = true;

            LeftMenuItemCommand = new RelayCommand(async () =>
            {
                await OnBackClicked();
            });
        }

        /// <summary>
        /// async void so it can be called from a page's back-button override.
        /// </summary>
        public async void OnBackPressed()
        {
            await OnBackClicked();
        }
        private async Task OnBackClicked()
        {
            AmazeLogger.LogClick(MemberActions.Back, _screenName);

            // A confirmation appears only while in edit mode with text in Name or Detail;
            // otherwise it navigates back at once.
            if (CanEdit && IsEdited)
            {
                if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(34, AppResources.LEAVE_WITHOUT_SAVING), AppResources.Amaze, AppResources.Leave, AppResources.Stay))
                {
                    GoBack();
                }
            }
            else
            {
                GoBack();
            }

        }

        /// <summary>
        /// Counts only Name and Detail as unsaved input; Notes is ignored.
        /// </summary>
        public virtual bool IsEdited
        {
            get
            {
                return (!string.IsNullOrEmpty(Name) || !string.IsNullOrEmpty(Detail));
            }
        }

        /// <summary>
        /// Clears FirstName, Notes and the form before navigating, so the next time this instance
        /// is shown it starts blank.
        /// </summary>
        public void GoBack()
        {
            FirstName = "";
            Notes = "";
            ResetModel();
            _navigationService.GoBack(false);
        }
        /// <summary>
        /// Full reset that also leaves edit mode and clears the none flag; Notes is cleared only by
        /// GoBack and ResetPartialModel.
        /// </summary>
        public virtual void ResetModel()
        {
            Name = "";
            Detail = "";
            CanEdit = false;
            NoneCheck = false;
        }

        /// <summary>
        /// Used after a successful add: it clears the entry fields but keeps edit mode and the none
        /// flag, so another record can be entered straight away.
        /// </summary>
        public virtual void ResetPartialModel()
        {
            Name = "";
            Detail = "";
            Notes = "";
        }

        public string CommentPlaceholder { get; set; } = AppResources.WhyForHowLongStillTaking;

        /// <summary>
        /// An empty list opens directly in edit mode. Logging the visit also sets _screenName for
        /// later click logs.
        /// </summary>
        public void OnAppearing()
        {
            if (Resources.Count <= 0)
            {
                CanEdit = true;
            }
            LogScreenEvent();
        }

        public string ButtonTitle
        {
            get
            {
                if (Resources.Count > 0)
                {
                    return AppResources.Edit;
                }
                return AppResources.Add;
            }
        }

        /// <summary>
        /// Raises change notifications for the computed properties and shows the "none" option only
        /// while the list is empty, for example hidden as soon as one row exists.
        /// </summary>
        public void RefereshResources()
        {
            RaisePropertyChanged(() => Resources);
            RaisePropertyChanged(() => ListHeight);
            RaisePropertyChanged(() => ButtonTitle);

            if (Resources.Count > 0)
            {
                ShowNoneCheck = false;
            }
            else
            {
                ShowNoneCheck = true;
            }
        }

        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        /// <summary>
        /// Replacing the collection raises ListHeight and then RefereshResources, which also raises
        /// Resources.
        /// </summary>
        public ObservableCollection<HealthCommonCellModel> Resources
        {
            get
            {
                return _resources;
            }
            set
            {
                _resources = value;
                RaisePropertyChanged(() => ListHeight);
                RefereshResources();
            }
        }

        public bool CanEdit
        {
            get
            {
                return canEdit;
            }
            set
            {
                canEdit = value;
                RaisePropertyChanged(() => CanEdit);
            }
        }


        /// <summary>
        /// Height grows linearly with the rows, for example 3 rows give 3 ×
        /// HealthSummaryCellHeight.
        /// </summary>
        public double ListHeight
        {
            get
            {
                return Resources.Count * Constants.HealthSummaryCellHeight;
            }
        }


        /// <summary>
        /// Passes Count + 1 as a provisional id, for example 3 when two rows exist; AddRecord
        /// replaces it with the id the server returns.
        /// </summary>
        void AddMedicalRecord()
        {
            if (VerifyInputs())
            {
                var _medicalRecord = new HealthCommonCellModel(Name, Detail, Notes, Resources.Count + 1);
                AddRecord(_medicalRecord);
            }
        }

        /// <summary>
        /// Picks the validation message for an empty name by record type. Types not listed here,
        /// such as social or family history, get an empty string.
        /// </summary>
        string _messageString
        {
            get
            {
                string msg = "";
                if (RecordType == AppResources.Medications_Neutral)
                {
                    msg = StringResources.GetFormattedMsg(72, AppResources.ENTER_MEDICATION_NAME);
                }
                else if (RecordType == AppResources.Allergies_Neutral)
                {
                    msg = StringResources.GetFormattedMsg(65, AppResources.ENTER_ALLERGY);
                }
                else if (RecordType == AppResources.Procedures_Neutral)
                {
                    msg = StringResources.GetFormattedMsg(71, AppResources.ENTER_PROCEDURE_NAME);
                }
                else if (RecordType == AppResources.Immunizations_Neutral)
                {
                    msg = StringResources.GetFormattedMsg(73, AppResources.ENTER_VACCINE_NAME);
                }
                else if (RecordType == AppResources.Others_Neutral)
                {
                    msg = StringResources.GetFormattedMsg(73, AppResources.ENTER_CONDITION);
                }
                return msg;
            }
        }

        /// <summary>
        /// Maps the record type to a screen name and logs the visit. An unmatched type keeps the
        /// previous _screenName.
        /// </summary>
        public void LogScreenEvent()
        {
            if (RecordType == AppResources.Medications_Neutral)
            {
                _screenName = ScreenName.MedicationsAndSupplements;
            }
            else if (RecordType == AppResources.Allergies_Neutral)
            {
                _screenName = ScreenName.Allergies;
            }
            else if (RecordType == AppResources.Procedures_Neutral)
            {
                _screenName = ScreenName.SurgicalHistory;
            }
            else if (RecordType == AppResources.Immunizations_Neutral)
            {
                _screenName = ScreenName.ImmunizationHistory;
            }
            else if (RecordType == AppResources.SocialHistory_Neutral)
            {
                _screenName = ScreenName.SocialHistory;
            }
            else if (RecordType == AppResources.FamilyHistory_Neutral)
            {
                _screenName = ScreenName.FamilyHistory;
            }
            else if (RecordType == AppResources.Others_Neutral)
            {
                _screenName = ScreenName.Others;
            }
            AmazeLogger.LogScreenVisit(_screenName);
        }

        /// <summary>
        /// Only Name is required; on failure it shows the type-specific message and returns false.
        /// </summary>
        public virtual bool VerifyInputs()
        {
            if (string.IsNullOrEmpty(Name))
            {
                ShowMessage(_messageString);
            }
            else
            {
                return true;
            }
            return false;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public string Detail
        {
            get
            {
                return _detail;
            }
            set
            {
                _detail = value;
                RaisePropertyChanged(() => Detail);
            }
        }

        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                _notes = value;
                RaisePropertyChanged(() => Notes);
            }
        }

        /// <summary>
        /// Logs the click and checks the permission flag, then starts the confirm-and-delete flow
        /// for the tapped row.
        /// </summary>
        public void RemoveMedicalRecord(HealthCommonCellModel record)
        {
            AmazeLogger.LogClick(MemberActions.Delete, _screenName);

            if (!DataHolder.Instance.amazeActions.HealthSummary)
            {
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageHealthSummary)), AppResources.Amaze, AppResources.Okay);
                return;
            }
            RemoveRecord(record);
        }

        /// <summary>
        /// Deletes only after the user confirms, and updates the list and shared data only when the
        /// API reports success in Item2.
        /// </summary>
        public async Task RemoveRecord(HealthCommonCellModel record)
        {
            if (await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(66, AppResources.CONFIRM_DELETION), AppResources.Amaze, AppResources.Yes, AppResources.Cancel))
            {
                var response = await RemoveRecord(record.RecordId);
                if (response.Item2)
                {
                    RemoveResources(record);
                }
            }
        }

        /// <summary>
        /// Removes the row from the view and its record from DataHolder.Instance.HealthRecordModels
        /// by id. SingleOrDefault throws if two cached records share that id.
        /// </summary>
        public virtual void RemoveResources(HealthCommonCellModel record)
        {
            Resources.Remove(record);
            RefereshResources();
            var model = DataHolder.Instance.HealthRecordModels.SingleOrDefault(r => r.id == record.RecordId);
            if (model != null)
            {
                DataHolder.Instance.HealthRecordModels.Remove(model);
            }
        }


        /// <summary>
        /// Posts the record and, on success, stores the server's record both in the list and in the
        /// shared DataHolder list.
        /// </summary>
        async Task AddRecord(HealthCommonCellModel record)
        {

            var response = await AddRecordModel(record);

            if (response.Item2)
            {

                var _record = (HealthRecordModel)response.Item1;

                // A server record without an id is kept with RecordId -1.
                record.RecordId = _record.id.HasValue ? (int)_record.id : -1;
                Resources.Add(record);
                RefereshResources();

                DataHolder.Instance.HealthRecordModels.Add(_record);

                ResetPartialModel();
            }
        }

        /// <summary>
        /// Loads the screen for a member: "Ann" becomes FirstName "Ann's". It rebuilds the rows
        /// from the shared records of the current RecordType and sets NoneCheck when any "none"
        /// record of that type exists.
        /// </summary>
        public void PopulateData(FamilyMemberResponse _user)
        {
            User = _user;
            RaisePropertyChanged(() => IsEditable);
            FirstName = User.firstName + "'s";
            // The list is cleared first, so repeated calls do not duplicate rows.
            Resources.Clear();
            if ((DataHolder.Instance.HealthRecordModels.Count) > 0)
            {
                var response = DataHolder.Instance.HealthRecordModels.Where(e => e.medicalRecordType.recordType == RecordType);

                foreach (var item in response)
                {
                    PopulateModel(item);
                }
            }
            RefereshResources();

            // Reset before the lookup, so a member with no "none" record of this type ends with
            // the flag false.
            NoneCheck = false;
            if (DataHolder.Instance.NoneHealthRecordModels.Count > 0)
            {
                var noneResponse = DataHolder.Instance.NoneHealthRecordModels.Where(e => e.medicalRecordType.recordType == RecordType).ToList();
                if (noneResponse != null && noneResponse.Count > 0)
                {
                    NoneCheck = true;
                }
            }
        }

        /// <summary>
        /// Maps one stored record to a row, using -1 when it has no id.
        /// </summary>
        public virtual void PopulateModel(HealthRecordModel healthRecordModel)
        {
            var _healthRecordModel = new HealthCommonCellModel(healthRecordModel.title, healthRecordModel.detail, healthRecordModel.notes, healthRecordModel.id.HasValue ? (int)healthRecordModel.id : -1);
            Resources.Add(_healthRecordModel);
        }



        public bool ShowNoneCheck
        {
            get
            {
                return _showNoneCheck;
            }
            set
            {
                _showNoneCheck = value;
                RaisePropertyChanged(() => ShowNoneCheck);
            }
        }

        public bool NoneCheck
        {
            get
            {
                return _noneCheck;
            }
            set
            {
                _noneCheck = value;
                RaisePropertyChanged(() => NoneCheck);
            }
        }

        /// <summary>
        /// After confirmation it posts a placeholder record whose title, detail and notes are all
        /// "None". On success that record is added only to NoneHealthRecordModels, so it never
        /// appears as a row, although AddRecordModel still writes it into the cached response.
        /// Declining clears NoneCheck and returns false.
        /// </summary>
        async Task<bool> MarkNonePopup()
        {
            var result = await UserDialogs.Instance.ConfirmAsync(StringResources.GetFormattedMsg(189, AppResources.HEALTH_MARK_NONE), AppResources.Amaze, AppResources.Yes, AppResources.Cancel);
            if (result)
            {
                var response = await AddRecordModel(new HealthCommonCellModel("None", "None", "None", Resources.Count + 1));
                result = response.Item2;
                if (response.Item2)
                {
                    var model = (HealthRecordModel)response.Item1;
                    DataHolder.Instance.NoneHealthRecordModels.Add(model);
                }
            }
            else
            {
                NoneCheck = false;
            }
            return result;
        }
        /// <summary>
        /// Sends a DELETE for the member's record. On success it rewrites the cache from a copy of
        /// the shared records without that id, leaving the shared list itself to the caller. Any
        /// exception in the cache step is discarded, and the API tuple is returned unchanged.
        /// </summary>
        async Task<(object, bool)> RemoveRecord(int resourceId)
        {
            var response = await ApiManager.Invoke(string.Format("{0}/mazapi/v1/members/records/{1}/{2}", Constants.BASE_URL, User.id, resourceId), ApiType.Delete, typeof(string));
            if (response.Item2)
            {
                List<HealthRecordModel> cachedRecord = new List<HealthRecordModel>(DataHolder.Instance.HealthRecordModels);
                try
                {
                    var cachedResource = cachedRecord.SingleOrDefault(r => r.id == resourceId);
                    if (cachedResource != null)
                    {
                        cachedRecord.Remove(cachedResource);
                    }
                    UpdateCacheResponse(User.id.HasValue ? (int)User.id : -1, cachedRecord);
                }
                catch (Exception) { }
            }
            return response;
        }

        /// <summary>
        /// Builds a HealthRecordModel from the row for the current member and record type, posts it
        /// as JSON, and on success appends the returned record to a copy of the shared list for the
        /// cache. Item1 holds the returned HealthRecordModel when Item2 is true.
        /// </summary>
        public async Task<(object, bool)> AddRecordModel(HealthCommonCellModel record)
        {
            HealthRecordModel _model = new HealthRecordModel();
            // A member without an id is posted with userProfileId 0.
            _model.userProfileId = User.id.GetValueOrDefault();
            _model.medicalRecordType = new MedicalRecordType() { recordType = RecordType };
            _model.title = record.Title;
            _model.detail = record.Detail;
            _model.notes = record.Note;

            string jsonData = JsonConvert.SerializeObject(_model);

            var response = await ApiManager.Invoke(string.Format("{0}/mazapi/v1/members/records/{1}", Constants.BASE_URL, User.id), ApiType.Post, typeof(HealthRecordModel), jsonData);

            if (response.Item2)
            {
                var _record = (HealthRecordModel)response.Item1;
                List<HealthRecordModel> cachedRecord = new List<HealthRecordModel>(DataHolder.Instance.HealthRecordModels);
                cachedRecord.Add(_record);
                UpdateCacheResponse(User.id.HasValue ? (int)User.id : -1, cachedRecord);
            }




            return response;
        }

        /// <summary>
        /// Stores the whole serialized list under the cache key of the member's health-summary URL,
        /// so a later cached read of that URL returns it.
        /// </summary>
        protected void UpdateCacheResponse(int userId, List<HealthRecordModel> _data)
        {
            var dataString = JsonConvert.SerializeObject(_data);
            ApiManager.CacheResponse(ApiManager.GetCacheKey(URLManager.GetHealthSummaryUrl(userId)), dataString);
        }

        /// <summary>
        /// Editable when the viewed member has the standard privilege or is the signed-in member.
        /// </summary>
        public bool IsEditable
        {
            get
            {
                if (User.assignedPrivilege == PRIVILEDGES.STANDARD_Neutral || User.id == DataHolder.Instance.User.id)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Setting the type refreshes TitleText and HeaderText immediately.
        /// </summary>
        public string RecordType
        {
            get { return _recordType; }
            set
            {
                _recordType = value;
                UpdateTexts();
            }
        }

        /// <summary>
        /// Plain auto-properties with no change notification, so a view reads them only when it
        /// binds.
        /// </summary>
        public string TitleText { get; set; }

        public string HeaderText { get; set; }

        /// <summary>
        /// Chooses the title and header text for each record type. An unmatched type leaves the
        /// previous values, and the medications header is a literal HTML fragment rather than a
        /// resource string.
        /// </summary>
        public virtual void UpdateTexts()
        {
            if (RecordType == AppResources.Medications_Neutral)
            {
                TitleText = AppResources.MedicationsAndSupplements;
                HeaderText = "Having trouble identifying a pill? Try the <a href=\"https://pill-id.webpoisoncontrol.org/#/intro\"> Poison Control Centers’ Pill Identification Tool </a>";
            }
            else if (RecordType == AppResources.Allergies_Neutral)
            {
                TitleText = AppResources.Allergies;
                HeaderText = AppResources.AllergiesCaption;
            }
            else if (RecordType == AppResources.Procedures_Neutral)
            {
                TitleText = AppResources.SurgicalHistory;
                HeaderText = AppResources.SurgicalHistoryCaption;
            }
            else if (RecordType == AppResources.Immunizations_Neutral)
            {
                TitleText = AppResources.Immunizations;
                HeaderText = AppResources.ImmunizationsCaption;
            }
            else if (RecordType == AppResources.FamilyHistory_Neutral)
            {
                TitleText = AppResources.FamilyHistory;
                HeaderText = AppResources.FamilyHistoryCaption;
            }
            else if (RecordType == AppResources.SocialHistory_Neutral)
            {
                TitleText = AppResources.SocialHistory;
                HeaderText = AppResources.SocialHistoryCaption;
            }
            else if (RecordType == AppResources.Others_Neutral)
            {
                TitleText = AppResources.Others;
                HeaderText = AppResources.SocialHistoryCaption;
            }
        }
    }
}
