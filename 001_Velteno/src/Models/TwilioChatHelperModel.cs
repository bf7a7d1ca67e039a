/*
 * Declares a log-line event delegate and a chat helper contract for creating a client, joining and
 * leaving channels, sending messages and media, and setting device tokens, alongside an empty
 * token provider class.
 */
using Velteno.Models.Twilio;

namespace Velteno.Models
{
    public delegate void LogLineEventHandler(object sender, LogLineEventArgs e);
    public interface ITwilioChatHelper
    {
        TokenProvider GetTokenProvider();
        void SetTokenProvider(TokenProvider tokenProvider);
        void CreateClient(string chatToken);
        void LeaveChannel();
        void SetDeviceToken(dynamic token);
        void JoinChatRoom(string channelName);
        void SendMessage(TwilioMessage body);
        void SendMedia(string path, string mediaType, string fileName);
        void SetDelegate(ChatProtocol listener);
    }

    public class TokenProvider { }
}
