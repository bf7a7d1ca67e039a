/*
 * Holds one survey result for a user profile: the survey name and date, twelve answer slots pA1 to
 * pA12, and a level and a score.
 */
using System;

namespace Velteno.Models.FamilyMembers {
    public class CurrentPAM {
        public int id { get; set; }
        public int userProfileId { get; set; }
        public DateTime surveyDate { get; set; }
        public string surveyName { get; set; }
        /// <summary>
        /// The answer slots are nullable, so a slot can stay empty, while pamLevel and pamScore
        /// always hold a number, which is 0 if never set.
        /// </summary>
        public int? pA1 { get; set; }
        public int? pA2 { get; set; }
        public int? pA3 { get; set; }
        public int? pA4 { get; set; }
        public int? pA5 { get; set; }
        public int? pA6 { get; set; }
        public int? pA7 { get; set; }
        public int? pA8 { get; set; }
        public int? pA9 { get; set; }
        public int? pA10 { get; set; }
        public int? pA11 { get; set; }
        public int? pA12 { get; set; }
        public int pamLevel { get; set; }
        public float pamScore { get; set; }
    }

}
