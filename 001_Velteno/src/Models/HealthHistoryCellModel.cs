/*
 * Adds placeholder text to the common health row; the constructor replaces the Info default with
 * its argument, even when that argument is null.
 */
using SlideOverKit;

namespace Velteno.Models
{
    public class HealthHistoryCellModel : HealthCommonCellModel
    {
        public string PlaceHolder { get; set; } = "Info";

        public HealthHistoryCellModel(string title ,string detail ,string note, int recordId, string placeHolder) : base(title, detail, note, recordId)
        {
            PlaceHolder = placeHolder;
        }
    }

}
