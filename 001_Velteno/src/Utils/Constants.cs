/*
 * Holds the app's fixed settings as static members: layout sizes, font sizes, storage key names,
 * client identifiers, service base addresses, localized choice lists and onboarding field names.
 * Every base address goes through Constants.Server, which lets the VELTENO_SERVER environment
 * variable replace the scheme and host. Static readonly fields are set once, when their class is
 * first initialized, so the addresses and the AppResources texts hold whatever was current at that
 * moment. POKITDOK adds ValidateResponse, which reads a JSON response body and maps it to one of
 * four integer result codes.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Velteno.Resx;
using Newtonsoft.Json.Linq;
using Velteno.Models;

namespace Velteno.Utils
{
	public class Constants
    {
        /// <summary>
        /// A getter rather than a field, so the value is read on each access and cannot be
        /// reassigned by callers.
        /// </summary>
        public static string CRX_API_KEY
        {
            get
            {
                return "<CRX_API_KEY>";
            }
        }

        /// <summary>
        /// Zero on every side, so views that use these margins sit flush with their container until
        /// the value is changed here.
        /// </summary>
        public static readonly Thickness topMargin = new Thickness(0);
        public static readonly Thickness actionTopMargin = new Thickness(0);
        public static readonly double actionBarHeight = 50;
        /// <summary>
        /// The same 50 as actionBarHeight, turned into an absolute GridLength by implicit
        /// conversion; keep the two equal so grid rows and fixed-height bars line up.
        /// </summary>
        public static readonly GridLength actionBarHeightGrid = 50;
        public static readonly double actionBarHomeHeight = 40;
        public static readonly double actionBarMenuItemWidth = 25;
        public static readonly double actionBarSwitchItemWidth = 35;
        /// <summary>
        /// Device.OnPlatform takes its arguments in the order iOS, Android, Windows Phone, so iOS
        /// gets 10 left and right with no vertical padding, Android gets 10 left and right plus 5
        /// top and bottom, and the third platform gets none.
        /// </summary>
        public static readonly Thickness actionBarPadding = Device.OnPlatform<Thickness>(new Thickness(10, 0, 10, 0), new Thickness(10, 5, 10, 5), new Thickness(0));
        // Width of Menu Icon(Switch)
        public static readonly double actionBarMenuWidth = 45;

        public static readonly string DEFAULT_NPI = "1194855734";
        
        // Font sizes
        public static readonly double SmallFontSize = 10;
        /// <summary>
        /// Together with SmallFontSize these form a rising scale of 10, 15 and 20.
        /// </summary>
        public static readonly double BodyFontSize = 15;
        public static readonly double LargeFontSize = 20;

        public static readonly string ClientID = "<CLIENT_ID>";
        public static readonly string ClientSecret = "<CLIENT_SECRET>";
        public static readonly string OnBoardingClientID = "<ONBOARDING_CLIENT_ID>";
        public static readonly string OnBoardingClientSecret = "<ONBOARDING_CLIENT_SECRET>";

        //keys
        public static readonly string KEY_LOGIN = "key_login";
        /// <summary>
        /// All the key strings in this group differ from one another, so no two constants name the
        /// same key; changing a value changes what every user of that constant reads and writes.
        /// </summary>
        public static readonly string KEY_TOKEN = "key_token";
        public static readonly string KEY_REFRESH_TOKEN = "key_refresh_token";
        public static readonly string KEY_ONBOARDING_TOKEN = "key_onboarding_token";
        public static readonly string KEY_REMEMBERED_USERNAME = "key_remembered_username";
        public static readonly string KEY_USER_PROFILE_ID = "key_profile_id";
        public static readonly string KEY_CURRENT_USERNAME = "key_current_username";
        public static readonly string KEY_PASSWORD = "key_password";
        public static readonly string KEY_REMINDERS = "key_reminders";
        /// <summary>
        /// Differs from KEY_UNLOCK only by the "_value" suffix; both are separate keys.
        /// </summary>
        public static readonly string KEY_UNLOCK_VALUE = "key_unlock_value";
        public static readonly string SURVEY_SUBMITTED = "survey_submitted";
        public static readonly string SURVEY_SHOWED = "survey_showed";
        public static readonly string COMPLETE_PROFILE = "complete_profile";
        public static readonly string CALENDAR_SCRAP_TIME = "calendar_scrap_time";
        public static readonly string MY_PROVIDER_COUNT = "my_provider_count";
        public static readonly string KEY_APPCENTER_NOTIFICATIONS = "appcenter_not_key";
        public static readonly string KEY_CALENDAR_SCRAPPING = "calendar_scrapping_key";
        public static readonly string KEY_CHECK_UPDATE_TIME = "check_update_time_key";
        public static readonly string KEY_TWILIO_TOKEN = "twilio_token";
        public static readonly string KEY_PHONE_CALL_TOKEN = "phone_call_token";
        public static readonly string KEY_UNLOCK = "key_unlock";
        public static readonly string KEY_INSURED = "key_insured";
        public static readonly string KEY_INTRO = "key_intro";
        public static readonly string KEY_CONFIGURATIONS = "configurations";
        public static readonly string KEY_USER_INFO = "user_info";
        public static readonly string KEY_DEV_MODE = "dev_mode";
        public static readonly string KEY_ANDROID_LOCATION_MESSAGE = "key_android_loc_msg";
        public static readonly string KEY_AMAZE_LANGUAGE = "key_amaze_language";

        //Insignial Code
        public static readonly string INSIGNIA_ID = "<INSIGNIA_ID>";
        /// <summary>
        /// INSIGNIA_ID, INSIGNIA_KEY and INSIGNIA_SUBGROUP_ID are set side by side as one group of
        /// values.
        /// </summary>
        public static readonly string INSIGNIA_KEY = "<INSIGNIA_KEY>";
        public static readonly string INSIGNIA_SUBGROUP_ID = "<INSIGNIA_SUBGROUP_ID>";

        //constants
        public static readonly string MSG_ON_START = "OnStart";

        //google api key
        public static readonly string GOOGLE_API_KEY = "<GOOGLE_API_KEY>";

        //engines
        public static readonly string[,] GOOGLE_ENGINES =  { { "<SEARCH_ENGINE_ID_01>",
                                                               "<SEARCH_ENGINE_ID_02>",
                                                               "<SEARCH_ENGINE_ID_03>",
                                                               "<SEARCH_ENGINE_ID_04>",
                                                               "<SEARCH_ENGINE_ID_05>",
                                                               "<SEARCH_ENGINE_ID_06>",
                                                               "<SEARCH_ENGINE_ID_07>",
                                                               "<SEARCH_ENGINE_ID_08>",
                                                               "<SEARCH_ENGINE_ID_09>",
                                                               "<SEARCH_ENGINE_ID_10>",
                                                               "<SEARCH_ENGINE_ID_11>" },
                                                             { "<SEARCH_ENGINE_ID_12>",
                                                               "<SEARCH_ENGINE_ID_02>",
                                                               "<SEARCH_ENGINE_ID_03>",
                                                               "<SEARCH_ENGINE_ID_04>",
                                                               "<SEARCH_ENGINE_ID_05>",
                                                               "<SEARCH_ENGINE_ID_06>",
                                                               "<SEARCH_ENGINE_ID_07>",
                                                               "<SEARCH_ENGINE_ID_08>",
                                                               "<SEARCH_ENGINE_ID_09>",
                                                               "<SEARCH_ENGINE_ID_10>",
                                                               "<SEARCH_ENGINE_ID_11>" },
                                                             { "<SEARCH_ENGINE_ID_13>",
                                                               "<SEARCH_ENGINE_ID_14>",
                                                               "<SEARCH_ENGINE_ID_15>",
                                                               "<SEARCH_ENGINE_ID_16>",
                                                               "<SEARCH_ENGINE_ID_17>",
                                                               "<SEARCH_ENGINE_ID_18>",
                                                               "<SEARCH_ENGINE_ID_19>",
                                                               "<SEARCH_ENGINE_ID_20>",
                                                               "<SEARCH_ENGINE_ID_21>",
                                                               "<SEARCH_ENGINE_ID_22>",
                                                               "<SEARCH_ENGINE_ID_23>" },
                                                             { "<SEARCH_ENGINE_ID_24>",
                                                               "<SEARCH_ENGINE_ID_25>",
                                                               "<SEARCH_ENGINE_ID_26>",
                                                               "<SEARCH_ENGINE_ID_27>",
                                                               "<SEARCH_ENGINE_ID_28>",
                                                               "<SEARCH_ENGINE_ID_29>",
                                                               "<SEARCH_ENGINE_ID_30>",
                                                               "<SEARCH_ENGINE_ID_31>",
                                                               "<SEARCH_ENGINE_ID_32>",
                                                               "<SEARCH_ENGINE_ID_33>",
                                                               "<SEARCH_ENGINE_ID_34>" }

                                                           };

        //version
        public static readonly string VERSION_DATE = "November 1st, 2021";
        /// <summary>
        /// Set at type initialization from AppResources, so it holds the text for the culture
        /// current when Constants is first touched.
        /// </summary>
        public static readonly string VERSION_POSTFIX = "";
        /// <summary>
        /// Read from AppResources once, when Constants is first initialized, so a later change of
        /// culture does not alter it.
        /// </summary>
        public static readonly string APPCENTER_APP_INITIALS = AppResources.Amaze;

        //url
        /// <summary>
        /// When VELTENO_SERVER is set, it takes the place of the scheme and host of an outside service address.
        /// </summary>
        public static string Server(string address)
        {
            // The variable is read each time Server is called, but the static fields below call it
            // only once, during type initialization, so setting VELTENO_SERVER afterwards changes
            // direct calls only.
            var server = Environment.GetEnvironmentVariable("VELTENO_SERVER");
            // Null or empty both mean no override, and the address comes back unchanged.
            if (string.IsNullOrEmpty(server))
                return address;
            var path = address.IndexOf('/', address.IndexOf("://") + 3);
            return server.TrimEnd('/') + (path < 0 ? "" : address.Substring(path));
        }
        /// <summary>
        /// These bases are hosts with no path, so under an override each becomes the override with
        /// its trailing slashes removed.
        /// </summary>
        public static readonly string BASE_URL = Server("https://api.healthportal.example");
        public static readonly string BASE_AUTH = Server("https://auth.healthportal.example");
        public static readonly string BASE_APP = Server("https://app.healthportal.example");
        /// <summary>
        /// This address ends in "/", so its path is "/", and under an override the result keeps one
        /// trailing slash, unlike the three bases above.
        /// </summary>
        public static readonly string CLEVERRX_BASE = Server("https://api.cleverrx.com/");

        public static readonly string ThirdPartyCallServicesContactNumber = "+15555550100";

        /// <summary>
        /// A bare path with no scheme or host, so it is only usable once it is joined to a base
        /// address.
        /// </summary>
        public static readonly string SYMPTOM_CHECKER_URL = "/ED05D75FB4C1/F7125899F4304227929D8B12D0F1093F";
        /// <summary>
        /// Compared once, at type initialization: "Android" gets the store-scheme link, and every
        /// other platform, including iOS, gets the web link.
        /// </summary>
        public static readonly string AppLink = Device.RuntimePlatform == "Android" ? "market://details?id=com.example.healthapp" : "https://apps.apple.com/us/app/health-app/id0000000000?ls=1";
        public static readonly string MEDICARE_RESOURCES = "https://learn.healthapp.example/Medicare-Resources";
        public static readonly string WELLNESS_TOOLS_URL = "https://learn.healthapp.example/health-and-wellness/";
        public static readonly string VIEW_MEDICA_URL = "https://healthportal.example/viewmedica/";
        public static readonly string PRIVACY_URL = "https://healthapp.example/legal/notices";
        public static readonly string TERMS_CONDITIONS_URL = "https://healthapp.example/legal/notices/";
        public static readonly string CONTACT_URL = "https://healthapp.example/support/";
        public static readonly string SCHEDULE_URL = "https://healthapp.example/live_support_schedule";
        public static readonly string ER_INFO_URL = "https://healthapp.example/hospitaler/";
        /// <summary>
        /// Ends in "url=", so a document address is appended as that query parameter. By URL rules,
        /// any '&amp;' or '#' in the appended address ends the parameter unless it is
        /// percent-encoded.
        /// </summary>
        public static readonly string PDF_VIEWER_ANDROID_ONLY = "https://docs.google.com/gview?embedded=true&url=";
        public static readonly string ABOUT_SYMPTOM_CHECKER = "https://healthapp.example/support-symptomchecker/";

        public static readonly string EDUCATION_CENTER = "https://learn.healthapp.example/";
        //constants
        //gender
        public static readonly List<string> Genders = new List<string>() { AppResources.Select, AppResources.Female, AppResources.Male, AppResources.Other };

        /// <summary>
        /// The same entries as Genders except the last, which comes from the _Neutral resource.
        /// </summary>
        public static readonly List<string> Genders_Neutral = new List<string>() { AppResources.Select, AppResources.Female, AppResources.Male, AppResources.Other_Neutral };

        //privacy
        public static readonly List<string> Privacy = new List<string>() { AppResources.Select, AppResources.None, AppResources.View, AppResources.Edit };

        //languages
        public static readonly List<string> AppLanguages = new List<string>() { AppResources.Select, AppResources.English, AppResources.Spanish };

        /// <summary>
        /// Positions match AppLanguages: index 1 pairs English with "en" and index 2 pairs Spanish
        /// with "es", while index 0 keeps the localized Select entry.
        /// </summary>
        public static readonly List<string> AppLanguagesCI = new List<string>() { AppResources.Select, "en", "es" };

        //languages
        public static List<string> Languages = new List<string>() { AppResources.Select, "English", "Chinese", "Spanish", "Hindi", "Arabic",
                                             "Portuguese", "Bengali", "Russian", "Japanese", "Lahnda", "Javanese", "German", "Korean",
                                             "French", "Telugu", "Marathi", "Turkish", "Tamil", "Vietnamese", "Urdu"};

        //proficiency
        public static readonly List<string> Proficiencies = new List<string>() { AppResources.Blank, AppResources.Fluent, AppResources.Conversational, AppResources.Basic };
        /// <summary>
        /// Unlike most lists here, index 0 is a Blank entry, not Select, in both proficiency lists.
        /// </summary>
        public static readonly List<string> Proficiencies_Neutral = new List<string>() { AppResources.Blank_Neutral, AppResources.Fluent_Neutral, AppResources.Conversational_Neutral, AppResources.Basic_Neutral };

        //titile
        public static readonly List<string> Titles = new List<string>() { AppResources.Select, AppResources.Mr, AppResources.Mrs, AppResources.Miss, AppResources.Ms, AppResources.Mx, AppResources.Sir, AppResources.Dr, AppResources.Lady, AppResources.Lord };
        /// <summary>
        /// Matches Titles position by position, with each entry taken from its _Neutral resource.
        /// An index chosen in one list refers to the same title in the other, so the two must be
        /// kept in the same order.
        /// </summary>
        public static readonly List<string> Titles_Neutral = new List<string>() { AppResources.Select_Neutral, AppResources.Mr_Neutral, AppResources.Mrs_Neutral, AppResources.Miss_Neutral, AppResources.Ms_Neutral, AppResources.Mx_Neutral, AppResources.Sir_Neutral, AppResources.Dr_Neutral, AppResources.Lady_Neutral, AppResources.Lord_Neutral };

        //suffix
        public static readonly List<string> Suffixes = new List<string>() { AppResources.Select, AppResources.Jr, AppResources.Sr, AppResources.II, AppResources.III, AppResources.IV, AppResources.V };
        /// <summary>
        /// Parallel to Suffixes entry by entry, so the same index selects the same suffix in both
        /// lists.
        /// </summary>
        public static readonly List<string> Suffixes_Neutral = new List<string>() { AppResources.Select_Neutral, AppResources.Jr_Neutral, AppResources.Sr_Neutral, AppResources.II_Neutral, AppResources.III_Neutral, AppResources.IV_Neutral, AppResources.V_Neutral };

        /// <summary>
        /// Integers, unlike the double layout values above, so uses that need a double go through
        /// implicit conversion.
        /// </summary>
        public static readonly int HealthSummaryCellHeight = 75;
        public static readonly int ProviderCellHeight = 100;

        public static readonly int DefaultYear = 1985;

        /// <summary>
        /// Both notification texts are taken from AppResources when Constants is first initialized,
        /// one for working hours and one for outside them.
        /// </summary>
        public static readonly string locNotification = AppResources.EmergencyRoomDuringWorkingHours;
        public static readonly string locNotificationOffTime = AppResources.EmergencyRoomOutOfWorkingHours;
        /// <summary>
        /// Copies the resource of the same name once, so it does not follow later culture changes.
        /// </summary>
        public static readonly string AddPrimaryProviderText = AppResources.AddPrimaryProviderText;

        /// <summary>
        /// Includes the localized app name from AppResources alongside the literal terms. Entries
        /// vary in letter case, and spelling variants and some compound forms are listed
        /// separately, so the list does not collapse case or variants by itself.
        /// </summary>
        public static readonly List<string> CalendarEventTerms = new List<string>
        {
            "AA", "ablation", "acupuncture", "allergist", AppResources.Amaze, "anesthesia", "anesthesiologist", "anesthesiology", "angiogram", "Annual cleaning", "Annual exam", "Annual Physical",
            "audiologist", "audiology", "behavioral therapist", "behavioral therapy", "biopsy", "birth control", "Blood", "Blood pressure",
            "blood work", "Cancer", "cardio", "Cardiologist", "cat scan", "chemo", "Chemotherapy", "CHF", "chiro", "Chiropractor",
            "Cholesterol", "Clinic", "cognitive behavioral therapy", "colonoscopy", "colposcopy", "coumadin", "counseling", "counselor", "CT",
            "CT-Scan", "Dental", "Dentist", "Dentistry", "Derm", "Dermatologist", "Dermatology", "Diabetes", "dialasis", "dialysis", "dietician",
            "Doctor", "Dr.", "echo", "echocardiogram", "EEG", "EKG", "EMDR", "EMG", "endo", "endocrin", "endocrine", "endocrinologist", "endoscopy",
            "ENT", "Eye exam", "Flu shot", "Flu Shot", "foot", "gastro", "gastroenterologist", "gastroenterology", "general surgery",
            "genetecist", "geriatrician", "geriatrics", "GI", "Gynecologist", "Gyno", "hand", "hand surgeon", "hand surgery", "hearing aids", "hearing test",
            "heart", "heart failure", "hematologist", "hematology", "heme", "hemodialysis", "hepatologist", "hepatology", "hip", "hospice",
            "Hospital", "hygeinest", "hygienest", "Immunization", "immunologist", "immunology", "Injection", "INR", "internal medicine", "internist",
            "kidney", "knee", "Labs", "laryngologist", "laryngology", "lung", "Mammo", "Mammogram", "Mamo", "Mamogram", "Medicaiton", "Medical",
            "Medication", "MRI", "nephro", "nephrologist", "nephrology", "neuro", "neurologist", "neurology", "neurosurgeon", "neurosurgery", "nuclear stress test", "nutritionist",
            "OB", "OB/GYN", "obgyn", "OBGYN", "obstetrician", "occ med", "occupational", "occupational med", "occupational medicine", "Oncologist", "oncology",
            "ophthalmologist", "ophtho", "Opthamologist", "optho", "opto", "optometry", "ortho", "Orthodontics", "Orthodontist", "Orthopedic",
            "Orthopedics", "Orthopedist", "osteopath", "osteopathic medicine", "otolaryngologist", "otolaryngology", "otologist", "otology",
            "palliative", "palliative medicine", "Pap smear", "pathologist", "pathology", "Pedia", "Pedia*", "Pediatrician", "PET Scan", "PFT", "pharmacist",
            "pharmacy", "Physical", "Physical therapy", "plastic surgeon", "plastic surgery", "podiatrist", "podiatry", "postop",
            "preop", "preoperative", "Prescription", "prostate", "psych", "psychiatrist", "psychiatry", "psychologist",
            "psychology", "psychotherapy", "PT", "pulm", "pulmonary", "pulmonologist", "pulmonology", "radiologist",  "radiology",
            "reconstruction", "reconstructive surgery", "Refill", "removal", "renal", "rheum", "rheumatologist", "rheumatology", "Rx", "shots", "sleep medicine", "sleep study", "sports medicine",
            "stomach", "stress test", "surgeon", "Surgery", "therapy", "thyroid", "transplant", "treadmill test", "Ultrasound", "uro", "urologist", "urology", "VA", "Vaccination", "vaccine", "vascular",
            "vasectomy", "well child", "well woman", "wellchild", "well-child", "wellwoman", "well-woman", "womens wellness exam", "work comp", "workers comp", "wound", "xray", "x-ray",
            "ACal"
        };

        /// <summary>
        /// A settable property with an initializer, so callers can replace the whole list or add to
        /// it at run time.
        /// </summary>
        public static List<WebUrlModel> webLinks { get; set; } = new List<WebUrlModel>()
        {
            new WebUrlModel("txtUsername", "txtPassword", "https://dev-app.healthportal.example/"),
            new WebUrlModel("email", "password", "https://login.timedoctor.com/login")
        };
    }

    /// <summary>
    /// The fields are read from AppResources once, when this class is first used, in a plain and a
    /// _Neutral form for each privilege level.
    /// </summary>
    class PRIVILEDGES
	{
        /// <summary>
        /// This and VIEW below share resources with Constants.Privacy, which also uses
        /// AppResources.View.
        /// </summary>
        public static readonly string STANDARD = AppResources.Standard;
        public static readonly string VIEW = AppResources.View;
        public static readonly string PRIVATE = AppResources.Private;
        public static readonly string INSURED = AppResources.Insured;

        public static readonly string STANDARD_Neutral = AppResources.Standard_Neutral;
        public static readonly string VIEW_Neutral = AppResources.View_Neutral;
        public static readonly string PRIVATE_Neutral = AppResources.Private_Neutral;
        public static readonly string INSURED_Neutral = AppResources.Insured_Neutral;
    }

    /// <summary>
    /// The tab captions are resolved once from AppResources, when TABS is first used.
    /// </summary>
    class TABS
	{
        public static readonly string CONTACT = AppResources.Contact;
        public static readonly string HEALTH_SUMMARY = AppResources.Health;

        /// <summary>
        /// The INSURANCE_DASHBOARD caption is the AppResources.Insurance text.
        /// </summary>
        public static readonly string INSURANCE_DASHBOARD = AppResources.Insurance;

        public static readonly string RESOURCES = AppResources.Resources;

        /// <summary>
        /// The PROFILE caption is the plural AppResources.Profiles text.
        /// </summary>
        public static readonly string PROFILE = AppResources.Profiles;
    }

    /// <summary>
    /// Its fields are public and not readonly, so any code can reassign them after initialization.
    /// </summary>
    public static class CHC
    {
        public static string CHC_Client_Id = "<CHC_CLIENT_ID>";

        public static string CHC_Client_Secret = "<CHC_CLIENT_SECRET>";

        /// <summary>
        /// Both addresses go through Constants.Server when CHC is initialized. The override keeps
        /// each path, so only the scheme and host change.
        /// </summary>
        public static string CHC_Auth_Url = Constants.Server("https://apis.changehealthcare.com/apip/auth/v2/token");

        /// <summary>
        /// Under an override only the scheme and host are replaced, and the full eligibility path
        /// after the host is kept.
        /// </summary>
        public static string CHC_Eligibility_Url = Constants.Server("https://apis.changehealthcare.com/medicalnetwork/pd/eligibility/v1/eligibility");
    }

    /// <summary>
    /// Each field's value is exactly its own name. These are not readonly, so code can reassign
    /// them at run time.
    /// </summary>
    public static class OnBoardingFields
    {
        public static string Background = "Background";
        public static string FormTitle = "FormTitle";
        public static string Title = "Title";
        public static string FirstName = "FirstName";
        public static string MiddleName = "MiddleName";
        public static string LastName = "LastName";
        public static string Gender = "Gender";
        public static string DateOfBirth = "DateOfBirth";
        public static string Street1 = "Street1";
        public static string Street2 = "Street2";
        public static string City = "City";
        public static string PostalCode = "PostalCode";
        public static string State = "State";
        public static string Email = "Email";
        public static string MobileNumber = "MobileNumber";
        /// <summary>
        /// The SocialSecurityNumber value follows the same pattern as the fields around it.
        /// </summary>
        public static string SocialSecurityNumber = "SocialSecurityNumber";
        public static string Uninsured = "Uninsured";
        public static string InsuranceCompany = "InsuranceCompany";
        public static string InsurancePlanId = "InsurancePlanId";
        public static string GroupNumber = "GroupNumber";
        public static string UserName = "UserName";
        public static string Password = "Password";
        public static string ConfirmPassword = "ConfirmPassword";
        public static string TermsAndConditions = "TermsAndConditions";
        public static string Submit = "Submit";
        public static string InsuranceSection = "InsuranceSection";
        public static string LoginOnBehalf = "LoginOnBehalf";
        public static string InsurancePortalUsername = "InsurancePortalUsername";
        public static string Relationship = "Relationship";
        public static string WorkCompany = "WorkCompany";
        public static string NativeLanguage = "NativeLanguage";
        public static string Suffix = "Suffix";
        public static string InsurancePortalPassword = "InsurancePortalPassword";
        public static string InsurancePortalUrl = "InsurancePortalUrl";
        public static string WorkStreet1 = "WorkStreet1";
        public static string WorkStreet2 = "WorkStreet2";
        public static string WorkCity = "WorkCity";
        public static string WorkPostalCode = "WorkPostalCode";
        public static string WorkState = "WorkState";
    }

    /// <summary>
    /// The permission titles are localized once from AppResources, when this class is first
    /// initialized.
    /// </summary>
    class PERMISSION_TITLE
    {
        public static readonly string CALENDAR = AppResources.Calendars;
        public static readonly string CAMERA = AppResources.Camera;
        public static readonly string MICROPHONE = AppResources.Microphone;
        public static readonly string LOCATION = AppResources.Location;
        /// <summary>
        /// Unlike its siblings, this field takes a resource whose name is in upper case.
        /// </summary>
        public static readonly string LOCATION_BACKGROUND = AppResources.LOCATION_BACKGROUND;
    }
    /// <summary>
    /// Declared const, so these values are copied into calling code when it is compiled. Changing
    /// them needs callers rebuilt.
    /// </summary>
    static class POKITDOK
    {
        public const string KEY_REJECT_REASON = "reject_reason";
        public const string KEY_FOLLOW_UP_ACTION = "follow_up_action";
        public const string KEY_VALID_REQUEST = "valid_request";
        public const string KEY_ERRORS = "errors";
        public const string KEY_COVERAGE = "coverage";
        public const string KEY_SUMMARY = "summary";

        /// <summary>
        /// The four codes run from 0 to 3, and ValidateResponse returns only these values.
        /// </summary>
        public const int RESPONSE_SUCCESS = 0;
        public const int RESPONSE_REJECTED = 1;
        public const int RESPONSE_ERROR = 2;
        public const int RESPONSE_UNKNOWN = 3;

        public static int ValidateResponse(pokitdokcsharp.ResponseData response)
        {
            /* The Status code is always 200 OK. If the request succeeds and the 
             * coverage is active then response's valid_request will be true.
             * If the request succeeds but the coverage is not active, the valid_request
             * will be false and reject_reason will explain the failure. If the request
             * fails, body will contain key errors containing the error message. */
            try
            {
                // Everything below reads the object held under the top-level "data" property. A
                // body with no "data" gives a null, which makes the cast throw. A body whose
                // "data" is not an object fails the cast. Either failure is caught and yields
                // RESPONSE_UNKNOWN.
                JObject jObject = JObject.Parse(response.body);
                jObject = (JObject)jObject.Property("data").Value;

                // Present is tracked apart from true, so that a false flag can be told from a
                // missing key.
                bool isValidRequestKeyPresent = jObject.Property(KEY_VALID_REQUEST) == null ? false : true;
                // ToObject<bool> throws if the value cannot be read as a boolean, and that
                // exception also ends in RESPONSE_UNKNOWN.
                bool isRequestValid = isValidRequestKeyPresent == true && jObject.Property(KEY_VALID_REQUEST).Value.ToObject<bool>() == true ? true : false;

                // The branches are tried in order.
                // {"data":{"valid_request":true,"summary":…,"coverage":…}} gives 0.
                // {"data":{"valid_request":false,"reject_reason":…}} gives 1.
                // {"data":{"errors":…}} gives 2. A true flag with no summary or no coverage
                // reaches the errors test and gives 2 if "errors" is present, else 3.
                if (isValidRequestKeyPresent == true && isRequestValid == true &&
                        jObject.Property(KEY_SUMMARY) != null && jObject.Property(KEY_COVERAGE) != null)
                    return RESPONSE_SUCCESS;
                else if (isValidRequestKeyPresent == true && isRequestValid == false &&
                        jObject.Property(KEY_REJECT_REASON) != null && jObject.Property(KEY_REJECT_REASON) != null &&
                        jObject.Property(KEY_REJECT_REASON) != null)
                    return RESPONSE_REJECTED;
                else if (jObject.Property(KEY_ERRORS) != null)
                    return RESPONSE_ERROR;
            }
            catch (Exception e) { }

            // Reached when no branch matched or any step above threw.
            return RESPONSE_UNKNOWN;
        }

        public static int ValidateClaimsResponse(pokitdokcsharp.ResponseData response)
        {
            try
            {
                JObject jObject = JObject.Parse(response.body);
                jObject = (JObject)jObject.Property("data").Value;
            }
            catch (Exception e) { }

            return RESPONSE_UNKNOWN;
        }
    }
}
