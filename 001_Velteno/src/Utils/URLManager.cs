
/*
 * Builds absolute REST endpoint URLs by appending versioned paths to Constants.BASE_URL. Each
 * method is a plain string build with ids inserted as path segments and no encoding or validation.
 */
namespace Velteno.Utils
{
    public class URLManager
    {

        public static string GetHealthSummaryUrl(int userId)
        {
            return $"{Constants.BASE_URL}/mazapi/v1/members/records/{userId}";
        }

        /// <summary>
        /// The user id comes before the destination id in the path.
        /// </summary>
        public static string GetMessageConversationUrl(int userId, int destinationId)
        {
            return $"{Constants.BASE_URL}/mazapi/v1/messaging/conversation/{userId}/{destinationId}";
        }

        public static string GetNotesUrl(int userId)
        {
            return $"{Constants.BASE_URL}/mazapi/v1/members/note/{userId}";
        }

        public static string GetCurrentUserCustomButtonsUrl()
        {
            return Constants.BASE_URL + "/mazapi/v1/members/data/links/current";
        }

        public static string GetFamilyDetailsUrl(int userId)
        {
            // Uses the version 2 family-detail path, which ends in the lite segment.
            return $"{Constants.BASE_URL}/mazapi/v2/members/family/detail/{userId}/lite";
        }
        public static string GetCurrentUserUrl()
        {
            return Constants.BASE_URL + "/mazapi/v2/members/profile/current";
        }
        public static string GetAppointmentsUrl(int userId)
        {
            return $"{Constants.BASE_URL}/mazapi/v1/members/appointments/{userId}";
        }

        public static string GetProviderNotesUrl(int userId, int providerId)
        {
            return $"{Constants.BASE_URL}/mazapi/v1/members/providers/notes/provider/{userId}/{providerId}";
        }
        /// <summary>
        /// Called by PokitDokManager.LoadUserProvider, which passes -1 when the person has no id;
        /// id 42 gives BASE_URL followed by /mazapi/v1/members/providers/42.
        /// </summary>
        public static string GetProvidersUrl(int userId)
        {
            return $"{Constants.BASE_URL}/mazapi/v1/members/providers/{userId}";
        }
    }
}
