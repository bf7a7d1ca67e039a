/*
 * Holds a health row's title, detail, note and record id, and joins the title and detail into one
 * string.
 */
using Velteno.Resx;

namespace Velteno.Models
{
    public class HealthCommonCellModel
    {
        private string _title = "";
        public int RecordId;
        public string Title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        public string Detail { get; set; }
        public string Note { get; set; }
        public HealthCommonCellModel()
        {
        }
        public HealthCommonCellModel(string title ,string detail ,string note, int recordId)
        {
            Title = title;
            Detail = detail;
            Note = note;
            RecordId = recordId;
        }

        /// <summary>
        /// Joins with an underscore: title A and detail B give A_B. A null part adds nothing, so a
        /// null detail gives A_.
        /// </summary>
        public string Data
        {
            get
            {
                return Title + "_" + Detail;
            }
        }
    }
}
