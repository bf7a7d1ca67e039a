using Android.Runtime;
using Com.Twilio.Chat;

namespace Com.Twilio.Chat
{

	[Register ("com/twilio/chat/ChannelListener", "", "Com.Twilio.Chat.IChannelListenerInvoker")]
	public partial interface IChannelListener : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onMemberAdded' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.Member']]"
		[Register("onMemberAdded", "(Lcom/twilio/chat/Member;)V", "GetOnMemberAdded_Lcom_twilio_chat_Member_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnMemberAdded (Com.Twilio.Chat.Member member);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onMemberDeleted' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.Member']]"
		[Register("onMemberDeleted", "(Lcom/twilio/chat/Member;)V", "GetOnMemberDeleted_Lcom_twilio_chat_Member_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnMemberDeleted (Com.Twilio.Chat.Member member);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onMemberUpdated' and count(parameter)=2 and parameter[1][@type='com.twilio.chat.Member'] and parameter[2][@type='com.twilio.chat.Member.UpdateReason']]"
		[Register("onMemberUpdated", "(Lcom/twilio/chat/Member;Lcom/twilio/chat/Member$UpdateReason;)V", "GetOnMemberUpdated_Lcom_twilio_chat_Member_Lcom_twilio_chat_Member_UpdateReason_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnMemberUpdated (Com.Twilio.Chat.Member member, Com.Twilio.Chat.Member.UpdateReason reason);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onMessageAdded' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.Message']]"
		[Register("onMessageAdded", "(Lcom/twilio/chat/Message;)V", "GetOnMessageAdded_Lcom_twilio_chat_Message_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnMessageAdded (Com.Twilio.Chat.Message message);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onMessageDeleted' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.Message']]"
		[Register("onMessageDeleted", "(Lcom/twilio/chat/Message;)V", "GetOnMessageDeleted_Lcom_twilio_chat_Message_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnMessageDeleted (Com.Twilio.Chat.Message message);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onMessageUpdated' and count(parameter)=2 and parameter[1][@type='com.twilio.chat.Message'] and parameter[2][@type='com.twilio.chat.Message.UpdateReason']]"
		[Register("onMessageUpdated", "(Lcom/twilio/chat/Message;Lcom/twilio/chat/Message$UpdateReason;)V", "GetOnMessageUpdated_Lcom_twilio_chat_Message_Lcom_twilio_chat_Message_UpdateReason_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnMessageUpdated (Com.Twilio.Chat.Message message, Com.Twilio.Chat.Message.UpdateReason reason);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onSynchronizationChanged' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.Channel']]"
		[Register("onSynchronizationChanged", "(Lcom/twilio/chat/Channel;)V", "GetOnSynchronizationChanged_Lcom_twilio_chat_Channel_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnSynchronizationChanged (Com.Twilio.Chat.Channel channel);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onTypingEnded' and count(parameter)=2 and parameter[1][@type='com.twilio.chat.Channel'] and parameter[2][@type='com.twilio.chat.Member']]"
		[Register("onTypingEnded", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Member;)V", "GetOnTypingEnded_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnTypingEnded (Com.Twilio.Chat.Channel channel, Com.Twilio.Chat.Member member);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='ChannelListener']/method[@name='onTypingStarted' and count(parameter)=2 and parameter[1][@type='com.twilio.chat.Channel'] and parameter[2][@type='com.twilio.chat.Member']]"
		[Register("onTypingStarted", "(Lcom/twilio/chat/Channel;Lcom/twilio/chat/Member;)V", "GetOnTypingStarted_Lcom_twilio_chat_Channel_Lcom_twilio_chat_Member_Handler:Com.Twilio.Chat.IChannelListenerInvoker, Twilio.Chat.Android")]
		void OnTypingStarted (Com.Twilio.Chat.Channel channel, Com.Twilio.Chat.Member member);

	}
}
