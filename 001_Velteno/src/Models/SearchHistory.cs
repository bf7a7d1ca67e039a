/*
 * One saved search entry for a user profile: the search URL, engine, title, description and
 * subcategory, plus its date and a ready-made date label.
 */
using System;
namespace Velteno.Models
{
    public class SearchHistory
    {
        public int? id { get; set; }
        public int userProfileId { get; set; }
        public string searchUrl { get; set; }
        public string searchEngine { get; set; }
        public string searchTitle { get; set; }
        public string searchDescription { get; set; }
        public string searchEngineSubCategory { get; set; }
        public string DateText { get; set; }
        public DateTime _searchDate { get;set; }
        public DateTime searchDate { 
            get { return _searchDate; }
            // Each assignment refreshes DateText from the value converted to local time, formatted
            // like "Mar 05, 2021".
            set { 
                _searchDate = value;
                var date = _searchDate;
                date = date.ToLocalTime();
                DateText = date.ToString("MMM dd, yyyy");
            }
        }

        public SearchHistory()
        {
        }

        public SearchHistory(string title, DateTime date)
        {
            // The given title is stored as the search URL.
            searchUrl = title;
            searchDate = date;
        }
    }
}
