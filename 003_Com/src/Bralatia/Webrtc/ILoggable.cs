using System;
using Android.Runtime;

namespace Bralatia.Webrtc
{
	/// <java-name>bralatia/webrtc/Loggable</java-name>
	[Register ("bralatia/webrtc/Loggable", "", "Bralatia.Webrtc.ILoggableInvoker")]
	public interface ILoggable : IJavaObject {
		/// <java-name>onLogMessage</java-name>
		[Register ("onLogMessage", "(Ljava/lang/String;Lbralatia/webrtc/Logging$Severity;Ljava/lang/String;)V", "GetOnLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_Handler:Bralatia.Webrtc.ILoggableInvoker, Twilio.Voice.Android")]
		void OnLogMessage (string p0, Logging.Severity p1, string p2);

	}

}
