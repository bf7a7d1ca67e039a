using Android.Runtime;
using Com.Twilio.Chat;
using Com.Twilio.Chat.Internal;

namespace Com.Twilio.Chat.Internal
{

	[Register ("com/twilio/chat/internal/InternalStatusListener", "", "Com.Twilio.Chat.Internal.IInternalStatusListenerInvoker")]
	public partial interface IInternalStatusListener : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat.internal']/interface[@name='InternalStatusListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.ErrorInfo']]"
		[Register("onError", "(Lcom/twilio/chat/ErrorInfo;)V", "GetOnError_Lcom_twilio_chat_ErrorInfo_Handler:Com.Twilio.Chat.Internal.IInternalStatusListenerInvoker, Twilio.Chat.Android")]
		void OnError (Com.Twilio.Chat.ErrorInfo p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat.internal']/interface[@name='InternalStatusListener']/method[@name='onSuccess' and count(parameter)=0]"
		[Register ("onSuccess", "()V", "GetOnSuccessHandler:Com.Twilio.Chat.Internal.IInternalStatusListenerInvoker, Twilio.Chat.Android")]
		void OnSuccess ();

	}
}
