using Android.Runtime;
using Com.Twilio.Chat;
using Com.Twilio.Chat.Internal;

namespace Com.Twilio.Chat.Internal
{

	[Register ("com/twilio/chat/internal/InternalProgressListener", "", "Com.Twilio.Chat.Internal.IInternalProgressListenerInvoker")]
	public partial interface IInternalProgressListener : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat.internal']/interface[@name='InternalProgressListener']/method[@name='onCompleted' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register("onCompleted", "(Ljava/lang/String;)V", "GetOnCompleted_Ljava_lang_String_Handler:Com.Twilio.Chat.Internal.IInternalProgressListenerInvoker, Twilio.Chat.Android")]
		void OnCompleted (string p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat.internal']/interface[@name='InternalProgressListener']/method[@name='onProgress' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register("onProgress", "(J)V", "GetOnProgress_JHandler:Com.Twilio.Chat.Internal.IInternalProgressListenerInvoker, Twilio.Chat.Android")]
		void OnProgress (long p0);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat.internal']/interface[@name='InternalProgressListener']/method[@name='onStarted' and count(parameter)=0]"
		[Register ("onStarted", "()V", "GetOnStartedHandler:Com.Twilio.Chat.Internal.IInternalProgressListenerInvoker, Twilio.Chat.Android")]
		void OnStarted ();

	}
}
