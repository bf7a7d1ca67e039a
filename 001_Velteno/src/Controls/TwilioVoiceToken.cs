/*
 * Holds a voice token string in a single settable token property.
 */
namespace Velteno.Controls
{
    public class TwilioVoiceToken
    {
        public string token { get; set; }
    }
}
