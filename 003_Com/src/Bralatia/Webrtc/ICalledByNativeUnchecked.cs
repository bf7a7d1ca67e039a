using System;
using Android.Runtime;

namespace Bralatia.Webrtc
{
	/// <java-name>bralatia/webrtc/CalledByNativeUnchecked</java-name>
	[Register ("bralatia/webrtc/CalledByNativeUnchecked", "", "Bralatia.Webrtc.ICalledByNativeUncheckedInvoker")]
	public interface ICalledByNativeUnchecked : global::Java.Lang.Annotation.IAnnotation {
		/// <java-name>value</java-name>
		[Register ("value", "()Ljava/lang/String;", "GetValueHandler:Bralatia.Webrtc.ICalledByNativeUncheckedInvoker, Twilio.Voice.Android")]
		string Value ();

	}

}
