using Android.Runtime;
using Com.Twilio.Chat;

namespace Com.Twilio.Chat
{

	[Register ("com/twilio/chat/Disposable", "", "Com.Twilio.Chat.IDisposableInvoker")]
	public partial interface IDisposable : Android.Runtime.IJavaObject, Java.Interop.IJavaPeerable, global::System.IDisposable
	{

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Disposable']/method[@name='dispose' and count(parameter)=0]"
		[Register ("dispose", "()V", "GetDisposeHandler:Com.Twilio.Chat.IDisposableInvoker, Twilio.Chat.Android")]
		new void Dispose ();

	}
}
