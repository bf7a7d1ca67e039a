/*
 * Chooses the name and detail placeholder texts for the generic record entry screen based on
 * RecordType, for example "Dose" for medications and "Year" for procedures, immunizations and
 * others, then hands over to the base UpdateTexts.
 */
using Velteno.Resx;
using Velteno.Services;

namespace Velteno.ViewModels
{
    public class HealthRecordViewModel : HealthBaseViewModel
    {
        public HealthRecordViewModel(INavigationService navigationService) : base(navigationService)
        {}

        public string NamePlaceholder { get; set; }
        public string DetailPlaceholder { get; set; }

        /// <summary>
        /// The five branches compare RecordType with localized resource strings. When nothing
        /// matches, both placeholders keep their earlier values, which are null if never set.
        /// </summary>
        public override void UpdateTexts()
        {
            if (RecordType == AppResources.Medications_Neutral)
            {
                NamePlaceholder = AppResources.MedicationName;
                DetailPlaceholder = AppResources.Dose;
            }
            else if (RecordType == AppResources.Allergies_Neutral)
            {
                NamePlaceholder = AppResources.Allergy;
                DetailPlaceholder = AppResources.Reaction;
            }
            else if (RecordType == AppResources.Procedures_Neutral)
            {
                NamePlaceholder = AppResources.Procedure;
                DetailPlaceholder = AppResources.Year;
            }
            else if (RecordType == AppResources.Immunizations_Neutral)
            {
                NamePlaceholder = AppResources.AddVaccination;
                DetailPlaceholder = AppResources.Year;
            }
            else if (RecordType == AppResources.Others_Neutral)
            {
                NamePlaceholder = AppResources.Name;
                DetailPlaceholder = AppResources.Year;
            }
            // Runs after the placeholders are assigned, so base-class logic already sees the
            // values for this record type.
            base.UpdateTexts();
        }
    }
}
