using Android.Runtime;
using Com.Twilio.Chat;
using Com.Twilio.Chat.Internal;

namespace Com.Twilio.Chat.Internal
{

	[Register ("com/twilio/chat/internal/InternalCallbackListener", "", "Com.Twilio.Chat.Internal.IInternalCallbackListenerInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public partial interface IInternalCallbackListener : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat.internal']/interface[@name='InternalCallbackListener']/method[@name='onError' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.ErrorInfo']]"
		[Register("onError", "(Lcom/twilio/chat/ErrorInfo;)V", "GetOnError_Lcom_twilio_chat_ErrorInfo_Handler:Com.Twilio.Chat.Internal.IInternalCallbackListenerInvoker, Twilio.Chat.Android")]
		void OnError (Com.Twilio.Chat.ErrorInfo p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat.internal']/interface[@name='InternalCallbackListener']/method[@name='onSuccess' and count(parameter)=1 and parameter[1][@type='T']]"
		[Register("onSuccess", "(Ljava/lang/Object;)V", "GetOnSuccess_Ljava_lang_Object_Handler:Com.Twilio.Chat.Internal.IInternalCallbackListenerInvoker, Twilio.Chat.Android")]
		void OnSuccess (Java.Lang.Object p0);

	}
}
