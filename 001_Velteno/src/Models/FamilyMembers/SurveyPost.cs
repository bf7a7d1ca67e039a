/*
 * Survey result posted for a user profile. It holds twelve nullable answers, pA1 to pA12, so an
 * unanswered item can stay null, plus pamLevel and pamScore, which always have a value.
 */
using System;

namespace Velteno.Models.FamilyMembers
{
    public class SurveyPost
    {
        #region Properties
        public int userProfileId { get; set; }
        public DateTime surveyDate { get; set; }
        public string surveyName { get; set; }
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
        #endregion
    }
}
