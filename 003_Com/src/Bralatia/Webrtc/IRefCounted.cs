using Android.Runtime;

namespace Bralatia.Webrtc
{
	/// <java-name>bralatia/webrtc/RefCounted</java-name>
	[Register ("bralatia/webrtc/RefCounted", "", "Bralatia.Webrtc.IRefCountedInvoker")]
	public interface IRefCounted : IJavaObject {
		/// <java-name>release</java-name>
		[Register ("release", "()V", "GetReleaseHandler:Bralatia.Webrtc.IRefCountedInvoker, Twilio.Voice.Android")]
		void Release ();

		/// <java-name>retain</java-name>
		[Register ("retain", "()V", "GetRetainHandler:Bralatia.Webrtc.IRefCountedInvoker, Twilio.Voice.Android")]
		void Retain ();

	}

}
