/*
 * Backs the screen where a user records family or social history by typing a detail next to a
 * fixed list of conditions or habits. RecordType decides which of the two kinds is shown: History
 * and HistoryAll return either the social pair of lists or the family pair. Each pair has a master
 * list of template rows and a working list that the view binds to. A row with a non-empty Detail
 * goes through AddHistory into AddRecord, which saves it through the base class and on success
 * moves it from History into Resources. RemoveResources reverses this by putting the matching
 * template row back into History, and PopulateModel hides template rows that already have a stored
 * record.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Acr.UserDialogs;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.UI;
using Velteno.Utils;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using System.Linq;
using GalaSoft.MvvmLight;
using Velteno.Views.HealthSummary;
using Plugin.AudioRecorder;
using System.Threading.Tasks;

namespace Velteno.ViewModels
{
    public class HealthFamilySocialViewModel : HealthBaseViewModel
    {
        #region Family History

        /// <summary>
        /// Master family rows, used only for lookup: RemoveResources takes restored rows from here
        /// by title. They are separate instances from the working rows below, so typing into or
        /// re-numbering a working row leaves these unchanged.
        /// </summary>
        ObservableCollection<HealthHistoryCellModel> _familyHistoryAll { get; set; } = new ObservableCollection<HealthHistoryCellModel>{
            new HealthHistoryCellModel("Heart Disease:", "","",recordId:1, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("Cancer:", "","",recordId:2, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("Diabetes:", "","",recordId:3, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("Stroke:", "","",recordId:4, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("High Blood Pressure:", "","",recordId:5, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("High Cholesterol:", "","",recordId:6, placeHolder:AppResources.WhichFamilyMemberWithPlural),
        };
        /// <summary>
        /// Working family list bound to the view; rows leave it when saved through AddRecord or
        /// when PopulateModel finds an existing record with the same title.
        /// </summary>
        ObservableCollection<HealthHistoryCellModel> _familyHistory { get; set; } = new ObservableCollection<HealthHistoryCellModel>{
            new HealthHistoryCellModel("Heart Disease:", "","",recordId:1, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("Cancer:", "","",recordId:2, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("Diabetes:", "","",recordId:3, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("Stroke:", "","",recordId:4, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("High Blood Pressure:", "","",recordId:5, placeHolder:AppResources.WhichFamilyMemberWithPlural),
            new HealthHistoryCellModel("High Cholesterol:", "","",recordId:6, placeHolder:AppResources.WhichFamilyMemberWithPlural),
        };

        #endregion

        #region Social History

        /// <summary>
        /// Master social rows; the placeholder (Info or Frequency) also selects which prompt
        /// GetMessageString shows when the detail is left empty.
        /// </summary>
        ObservableCollection<HealthHistoryCellModel> _socialHistoryAll { get; set; } = new ObservableCollection<HealthHistoryCellModel>{
            new HealthHistoryCellModel("Relationship Status:", "","", recordId:1, placeHolder:AppResources.Info),
            new HealthHistoryCellModel("Pregnancies (Female Only):", "","", recordId:2, placeHolder:AppResources.Info),
            new HealthHistoryCellModel("Tobacco Use:", "","",recordId:3, placeHolder:AppResources.Frequency),
            new HealthHistoryCellModel("Alcohol Use:", "","",recordId:4, placeHolder:AppResources.Frequency),
            new HealthHistoryCellModel("Drug Use:", "","",recordId:5, placeHolder:AppResources.Frequency),
        };
        ObservableCollection<HealthHistoryCellModel> _socialHistory { get; set; } = new ObservableCollection<HealthHistoryCellModel>{
            new HealthHistoryCellModel("Relationship Status:", "","", recordId:1, placeHolder:AppResources.Info),
            new HealthHistoryCellModel("Pregnancies (Female Only):", "","", recordId:2, placeHolder:AppResources.Info),
            new HealthHistoryCellModel("Tobacco Use:", "","",recordId:3, placeHolder:AppResources.Frequency),
            new HealthHistoryCellModel("Alcohol Use:", "","",recordId:4, placeHolder:AppResources.Frequency),
            new HealthHistoryCellModel("Drug Use:", "","",recordId:5, placeHolder:AppResources.Frequency),
        };

        #endregion

        public override ICommand AddCommand { get; set; }
        /// <summary>
        /// IsListEdited walks this view's ItemsSource without a null check, so it must be assigned
        /// before IsEdited is read; ResetList does check it.
        /// </summary>
        public ScrollbarlessListView myList { get; set; }

        public HealthFamilySocialViewModel(INavigationService navigationService) : base(navigationService)
        {
            // AddCommand receives the tapped template row as its parameter, while CustomAddCommand
            // builds a new row from CustomName and CustomDetail.
            AddCommand = new RelayCommand<HealthHistoryCellModel>(AddHistory);
            CustomAddCommand = new RelayCommand(AddCustomHistory);
        }

        /// <summary>
        /// Counts as edited as soon as any row shown in myList has typed detail text, even if
        /// nothing has been saved.
        /// </summary>
        public override bool IsEdited
        {
            get
            {
                if (IsListEdited())
                    return true;

                return false;
            }
        }
        public override void ResetModel()
        {
            ResetList();
            base.ResetModel();
        }

        public override void ResetPartialModel()
        {
            ResetList();
            base.ResetPartialModel();
        }

        /// <summary>
        /// Clears the typed detail on every row shown, but leaves the rows in their collections; it
        /// does nothing when the list view or its source has not been set.
        /// </summary>
        private void ResetList()
        {
            if (myList != null && myList.ItemsSource != null)
            {
                foreach (HealthHistoryCellModel item in myList.ItemsSource)
                {
                    item.Detail = "";
                }
            }
        }

        private bool IsListEdited()
        {
            foreach (HealthHistoryCellModel item in myList.ItemsSource)
            {
                if (!string.IsNullOrEmpty(item.Detail))
                    return true;
            }
            return false;
        }

        #region Binding Lists

        public ObservableCollection<HealthHistoryCellModel> SocialHistory
        {
            get
            {
                return _socialHistory;
            }
            set
            {
                _socialHistory = value;
                RaisePropertyChanged(() => HistoryListHeight);
                RaisePropertyChanged(() => SocialHistory);
            }
        }
        public ObservableCollection<HealthHistoryCellModel> FamilyHistory
        {
            get
            {
                return _familyHistory;
            }
            set
            {
                _familyHistory = value;

                RaisePropertyChanged(() => HistoryListHeight);
                RaisePropertyChanged(() => FamilyHistory);
            }
        }

        /// <summary>
        /// Compares RecordType with the social-history resource string; any other value, including
        /// the family one, yields the family list.
        /// </summary>
        public ObservableCollection<HealthHistoryCellModel> History
        {
            get
            {
                if (RecordType == AppResources.SocialHistory_Neutral)
                    return SocialHistory;
                return FamilyHistory;
            }
            set
            {
                if (RecordType == AppResources.SocialHistory_Neutral)
                    SocialHistory = value;
                FamilyHistory = value;
                RaisePropertyChanged(() => History);
            }
        }

        /// <summary>
        /// Read-only counterpart of History that returns the master list for the current kind, used
        /// to find rows to restore.
        /// </summary>
        public ObservableCollection<HealthHistoryCellModel> HistoryAll
        {
            get
            {
                if (RecordType == AppResources.SocialHistory_Neutral)
                    return _socialHistoryAll;
                return _familyHistoryAll;
            }
        }
        #endregion

        /// <summary>
        /// Raises change notifications for the height and for every list property so the view
        /// rebinds after rows move between History and Resources.
        /// </summary>
        private void RefreshResources()
        {
            RaisePropertyChanged(() => HistoryListHeight);
            RaisePropertyChanged(() => History);
            RaisePropertyChanged(() => FamilyHistory);
            RaisePropertyChanged(() => SocialHistory);
        }

        private static double HistoryListRowHeight = 80;
        /// <summary>
        /// Reserves one row more than the current count plus a fixed 50 padding. Example: 6 family
        /// rows give (6 + 1) * 80 + 50 = 610; after saving one row, (5 + 1) * 80 + 50 = 530.
        /// </summary>
        public double HistoryListHeight
        {
            get
            {
                return ((History.Count + 1) * HistoryListRowHeight) + 50;
            }
        }

        /// <summary>
        /// Builds the prompt shown when a row is added with an empty detail; it returns an empty
        /// string when RecordType matches neither history kind.
        /// </summary>
        private string GetMessageString(HealthHistoryCellModel healthHistory)
        {
            string message = "";

            if (RecordType == AppResources.FamilyHistory_Neutral)
            {
                message = StringResources.GetFormattedMsg(67, AppResources.ENTER_DETAIL);
            }
            else if (RecordType == AppResources.SocialHistory_Neutral)
            {
                // Rows with the Info placeholder (relationship status, pregnancies) get the info
                // prompt, and Frequency rows (tobacco, alcohol, drugs) get the frequency prompt.
                if (healthHistory.PlaceHolder == AppResources.Info)
                    message = StringResources.GetFormattedMsg(70, AppResources.ENTER_SOCIAL_INFO);
                else
                    message = StringResources.GetFormattedMsg(70, AppResources.ENTER_SOCIAL_FREQUENCY);
            }

            return message;
        }

        private string _customName;
        private string _customDetail;

        public RelayCommand CustomAddCommand { get; set; }

        public string CustomNamePlaceholder
        {
            get
            {
                if (RecordType == AppResources.SocialHistory_Neutral)
                    return AppResources.EnterNameHere;
                else
                    return AppResources.EnterConditionNameHere;
            }
        }
        public string CustomDetailPlaceholder
        {
            get
            {
                if (RecordType == AppResources.SocialHistory_Neutral)
                    return AppResources.Info;
                else
                    return AppResources.WhichFamilyMemberWithPlural;
            }
        }
        public string CustomName
        {
            get
            {
                return _customName;
            }
            set
            {
                _customName = value;
                RaisePropertyChanged(() => CustomName);
            }
        }
        public string CustomDetail
        {
            get
            {
                return _customDetail;
            }
            set
            {
                _customDetail = value;
                RaisePropertyChanged(() => CustomDetail);
            }
        }

        public void AddCustomHistory()
        {
            // A custom row goes through the same permission and empty-detail checks as a template
            // row.
            AddHistory(new HealthHistoryCellModel(CustomName, CustomDetail, "", recordId:6, ""));
            // Runs after AddHistory returns, so both inputs are cleared even when the entry was
            // rejected.
            CustomName = CustomDetail = string.Empty;
        }

        /// <summary>
        /// Logs the tap, then applies two gates in order (the health-summary permission, then a
        /// non-empty detail) before starting the save.
        /// </summary>
        public void AddHistory(HealthHistoryCellModel healthHistory)
        {
            AmazeLogger.LogClick(MemberActions.Add, _screenName);

            // When the permission flag in DataHolder is off, an alert is shown and nothing is
            // saved.
            if (!DataHolder.Instance.amazeActions.HealthSummary)
            {
                UserDialogs.Instance.Alert(StringResources.GetFormattedMsg(199, StringResources.GetActionMessage(AppResources.ManageHealthSummary)), AppResources.Amaze, AppResources.Okay);
                return;
            }

            if (string.IsNullOrEmpty(healthHistory.Detail))
            {
                ShowMessage(GetMessageString(healthHistory));
                return;
            }

            // The returned Task is not awaited, so AddHistory returns before the save finishes and
            // the row moves only after the call to AddRecordModel completes.
            AddRecord(healthHistory);
        }

        /// <summary>
        /// Undoes a saved row. It clears the record's detail, finds the template with the same
        /// title in HistoryAll, adds it back to History in template order, refreshes the bindings
        /// and lets the base class remove the record.
        /// </summary>
        public override void RemoveResources(HealthCommonCellModel record)
        {
            record.Detail = "";
            // SingleOrDefault throws if two master rows share a title, so titles must be unique. A
            // custom row has no template, so the result is null and nothing is restored.
            var singleRecord = HistoryAll.SingleOrDefault(r => r.Title == record.Title);
            if (singleRecord != null)
            {
                History.Add(singleRecord);
                // Rebuilds the list sorted by the template RecordId. Example: restoring Stroke (4)
                // to [Heart Disease 1, Cancer 2, High Cholesterol 6] yields 1, 2, 4, 6.
                History = new ObservableCollection<HealthHistoryCellModel>(History.OrderBy(x => x.RecordId)); // reordering
            }

            RefreshResources();
            base.RemoveResources(record);
        }
        /// <summary>
        /// Item2 of the result is the success flag and Item1 the stored model. On failure the row
        /// stays in History with its detail intact.
        /// </summary>
        private async Task AddRecord(HealthHistoryCellModel record)
        {
            var recordModelOutput = await AddRecordModel(record);

            if (recordModelOutput.Item2)
            {
                // The same row instance moves from History into Resources, so the view shows it as
                // saved and it can no longer be added again.
                Resources.Add(record);
                History.Remove(record);

                var recordModel = (HealthRecordModel)recordModelOutput.Item1;
                // Replaces the template number with the stored record's id, or -1 if none came
                // back. The ordering in RemoveResources is unaffected because it uses the
                // master-list instances.
                record.RecordId = recordModel.id ?? -1;

                RefreshResources();
                RefereshResources();

                DataHolder.Instance.HealthRecordModels.Add(recordModel);
            }
        }
        /// <summary>
        /// Called for each existing record. It hides the template row whose title exactly matches,
        /// including the trailing colon, so the same condition cannot be added twice.
        /// </summary>
        public override void PopulateModel(HealthRecordModel healthRecordModel)
        {
            base.PopulateModel(healthRecordModel);
            var singleRecord = History.SingleOrDefault(r => r.Title == healthRecordModel.title);
            if (singleRecord != null)
            {
                History.Remove(singleRecord);
            }
        }
    }
}
