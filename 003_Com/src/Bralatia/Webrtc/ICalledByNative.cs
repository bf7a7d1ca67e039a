using System;
using Android.Runtime;

namespace Bralatia.Webrtc
{
	/// <java-name>bralatia/webrtc/CalledByNative</java-name>
	[Register ("bralatia/webrtc/CalledByNative", "", "Bralatia.Webrtc.ICalledByNativeInvoker")]
	public interface ICalledByNative : global::Java.Lang.Annotation.IAnnotation {
		/// <java-name>value</java-name>
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Bralatia.Webrtc.ICalledByNativeInvoker, Twilio.Voice.Android")]
		string Value ();

	}

}
