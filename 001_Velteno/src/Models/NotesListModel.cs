/*
 * Display model for one note in a list: title, detail text, a shorter detail, a checklist flag and
 * a date.
 */
using System;
using System.ComponentModel;

namespace Velteno.Models
{
    public class NotesListModel : INotifyPropertyChanged
    {
        public string Title { get; set; }
        public string Detail { get; set; }
        public string SmallDetail { get; set; }
        public bool IsChecklist { get; set; }
        public DateTime dateTime { get; set; }

        public NotesListModel()
        {
        }

        public NotesListModel(string detail, DateTime dateTime)
        {
            Detail = detail;
            this.dateTime = dateTime;
        }

        /// <summary>
        /// Formats dateTime as abbreviated month, two-digit day and year, such as "Mar 05, 2021",
        /// with month names from the current culture.
        /// </summary>
        public string DateStr
        {
            get {
                return dateTime.ToString("MMM dd, yyyy");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
