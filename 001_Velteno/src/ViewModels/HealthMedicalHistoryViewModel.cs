/*
 * Backs the screen for adding a medical condition, made up of a name and a current-or-past status
 * chosen from a picker. SelectedStatus holds the picker index, where 0 means nothing chosen.
 * Setting it copies the chosen text into Detail and pushes the index to the page's picker.
 * VerifyInputs and IsEdited both rely on the rule that only an index above 0 counts as a choice.
 */
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Velteno.Controls;
using Velteno.Models;
using Velteno.Resx;
using Velteno.Services;
using Velteno.Utils;
using Velteno.Views.HealthSummary;

namespace Velteno.ViewModels
{
    public class HealthMedicalHistoryViewModel : HealthBaseViewModel
    {
        public HealthMedicalHistoryPage Page;

        private int _selectedStatus;

        /// <summary>
        /// Index 0 is the prompt entry and not a real status; only indexes 1 and 2 count as chosen.
        /// </summary>
        private ObservableCollection<string> _status = new ObservableCollection<string>{
            AppResources.Status,
            AppResources.Current_Neutral,
            AppResources.Past_Neutral };

        public HealthMedicalHistoryViewModel(INavigationService navigationService) : base(navigationService)
        {
            RecordType = AppResources.Conditions_Neutral;
        }

        public override bool IsEdited
        {
            get
            {
                if (!string.IsNullOrEmpty(Name) || SelectedStatus > 0)
                    return true;

                return false;
            }
        }

        public override void ResetModel()
        {
            SelectedStatus = 0;
            base.ResetModel();
        }

        public override void ResetPartialModel()
        {
            SelectedStatus = 0;
            base.ResetPartialModel();
        }

        /// <summary>
        /// IndexOf returns -1 for text not in Status; the setter then skips syncing, and
        /// VerifyInputs rejects the entry.
        /// </summary>
        public void OnStatusSelected(object sender, string e)
        {
            SelectedStatus = Status.IndexOf(e);
        }

        /// <summary>
        /// Checks the name before the status and shows only the first missing item.
        /// </summary>
        public override bool VerifyInputs()
        {
            if (string.IsNullOrEmpty(Name))
                ShowMessage(StringResources.GetFormattedMsg(68, AppResources.ENTER_CONDITION));
            else if (SelectedStatus <= 0)
                ShowMessage(StringResources.GetFormattedMsg(69, AppResources.SELECT_STATUS));
            else return true;
            return false;
        }

        public ObservableCollection<string> Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                RaisePropertyChanged(() => Status);
            }
        }
        public int SelectedStatus
        {
            get
            {
                return _selectedStatus;
            }
            set
            {
                _selectedStatus = value;
                RaisePropertyChanged(() => SelectedStatus);
                // The sync runs only when the index is valid and the page is attached. Example:
                // choosing the past status gives index 2, so Detail becomes that text and the
                // picker is set to 2. A reset to 0 copies the prompt text into Detail.
                if (SelectedStatus >= 0 && SelectedStatus < Status.Count && Page != null)
                {
                    Detail = Status[SelectedStatus];
                    // Sets the picker index and then fires its change event so the picker's
                    // displayed value matches the model.
                    Page.GetStatusPicker().SelectedIndex = SelectedStatus;
                    Page.GetStatusPicker().FireSelectedIndexChanged();
                }
            }
        }
    }
}
