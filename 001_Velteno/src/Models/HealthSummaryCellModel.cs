/*
 * Holds a summary tile's title, icon string and cell number.
 */
namespace Velteno.Models
{
    public class HealthSummaryCellModel
    {
        /// <summary>
        /// The empty-string initializer makes an unset Title read as empty, not null.
        /// </summary>
        private string _title = "";
        /// <summary>
        /// Defaults to 0 when the parameterless constructor is used.
        /// </summary>
        public int CellNumber;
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
		public string Icon { get; set; }	

		public HealthSummaryCellModel() 
        {
        }
        public HealthSummaryCellModel(string title, string icon, int cellNumber)
        {
            Title = title;
            Icon = icon;   
            CellNumber = cellNumber;
        }
    }
}
