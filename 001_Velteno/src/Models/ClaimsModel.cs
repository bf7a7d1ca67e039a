/*
 * Turns a claims status response into bindable display models. The ClaimsStatus constructor reads
 * the submitter organization and the first provider's name. It then walks the patient's claims
 * newest first, wrapping each in a Claim and adding it to the flat Claims list, to ClaimsName by
 * tracking id, and to a ClaimGroup for its year. Claim converts the service date once and exposes
 * it as short and long display strings, along with the first reported status. ClaimGroup is a list
 * of claims tagged with its year, for grouped list display.
 */
using Velteno.Models.PokitDok;
using Velteno.Resx;
using Velteno.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Velteno.Models
{
    public class ClaimsStatus : INotifyPropertyChanged
    {
        public string Provider { get; set; }
        public string OrganizationName { get; set; }
        private ObservableCollection<Claim> _claims = new ObservableCollection<Claim>() ;
        public ObservableCollection<Claim> Claims
        {
            get
            {
                return _claims;
            }
            set
            {
                _claims.Clear();
                _claims = value;
                OnPropertyChanged("Claims");
            }
        }

        public List<string> ClaimsName { get; private set; } = new List<string>();

        private ObservableCollection<ClaimGroup> _claimGroups = new ObservableCollection<ClaimGroup>();
        public ObservableCollection<ClaimGroup> ClaimGroups
        {
            get
            {
                return _claimGroups;
            }

            set
            {
                _claimGroups.Clear();
                _claimGroups = value;
                OnPropertyChanged("ClaimGroups");
            }
        }

        /// <summary>
        /// Grouping state used only while the response constructor runs: the year and group that
        /// the previous claim was added to.
        /// </summary>
        int currentGroupYear;
        private ClaimGroup currentClaimGroup;
        public ClaimsStatus()
        {
        }

        public ClaimsStatus(ClaimsStatusResponse response)
        {
            OrganizationName = response.data.submitter!=null? response.data.submitter.organization_name:"";
            // Empty when no providers are listed; otherwise the first provider's first and last
            // name joined by a space.
            this.Provider = (response.data.providers!=null && response.data.providers != null && response.data.providers.Count>0)? response.data.providers[0].first_name + " " + response.data.providers[0].last_name:"";
            var claims = response.data.patient != null? response.data.patient.claims : new List<Models.PokitDok.Claims>();
            // The grouping loop depends on this order: a new group opens whenever the year
            // changes, so claims of one year must be adjacent. For service dates 2021-03-01,
            // 2021-01-10 and 2020-12-05 this yields a 2021 group of two claims followed by a 2020
            // group of one.
            claims = claims.OrderByDescending(x => x.service_date).ToList();
            for (int i = 0; i < claims.Count; i++)
            {
                var claim = claims[i];
                // Convert.ToDateTime throws FormatException if service_date cannot be parsed as a
                // date.
                DateTime dateTime = Convert.ToDateTime(claim.service_date);

                int year = dateTime.Year;

                if (currentClaimGroup == null || currentGroupYear != year)
                {
                    currentGroupYear = year;
                    currentClaimGroup = new ClaimGroup(currentGroupYear);
                    ClaimGroups.Add(currentClaimGroup);
                }

                var claimModel = new Claim(claim);
                ClaimsName.Add(claimModel.TrackingId);
                Claims.Add(claimModel);
                currentClaimGroup.Add(claimModel);
            }
        }

        public ClaimsStatus(Object data)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged == null)
                return;

            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public class Claim
    {
        public string status_category { get; set; } 
        public string secondary_status_category { get; set; } 
        public string status_code { get; set; } 
        public string TotalChargeAmount { get; set; }
        public string ServiceDate { get; set; }
        public string TrackingId { get; set; }
        public string SmallDateString
        {
            get
            {
                return serviceDateTime.ToString("MMM dd");
            }
        }

        public string DateString
        {
            get
            {
                return serviceDateTime.ToString("MMM dd, yyyy");
            }
        }

        /// <summary>
        /// Holds the current time until the constructor parses ServiceDate; both date strings above
        /// format this value.
        /// </summary>
        DateTime serviceDateTime = DateTime.Now;

        public Claim(Claims claim)
        {
            this.TotalChargeAmount = Utility.AmountWithCurrency(claim.total_claim_amount);
            this.ServiceDate = claim.service_date;
            this.TrackingId = claim.tracking_id;
            serviceDateTime = Convert.ToDateTime(ServiceDate);
            // Only the first status entry is used; with no statuses, all three fields show the
            // localized Unknown text.
            bool containsData = claim.statuses != null && claim.statuses.Count > 0;
            status_code = containsData ? claim.statuses[0].status_code : AppResources.Unknown;

            status_category = containsData ? claim.statuses[0].status_category : AppResources.Unknown;

            secondary_status_category = containsData ? claim.statuses[0].secondary_status_category : AppResources.Unknown;
        }
    }

    public class ClaimGroup : List<Claim>
    {
        public int Year { get; set; }

        public string YearStr { get; set; }

        public ClaimGroup(int year)
        {
            Year = year;
            YearStr = year+"";
        }

        public static IList<ClaimGroup> All { get; private set; }
    }

}
