/*
 * Callback contract for chat events: messages arriving or changing status, joining or leaving a
 * channel, connection errors, typing indicators, and members added or removed.
 */
namespace Velteno.Models.Twilio
{
    public interface ChatProtocol
    {
        void OnMessageReceived(TwilioMessage message);
        void OnMessageStatusChanged(TwilioMessage message);
        void OnChatChannelJoined(bool status, string message = null);
        void OnChatChannelLeft();
        void OnChatConnectionError(string message);
        void OnTypingEnded(string channelId, string memberId);
        void OnTypingStarted(string channelId, string memberId);
        void OnChatMemberAdded(string memberId);
        void OnChatMemberDeleted(string memberId);
    }
}
