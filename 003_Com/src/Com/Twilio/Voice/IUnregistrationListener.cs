using System;
using Android.Runtime;

namespace Com.Twilio.Voice
{
	/// <java-name>com/twilio/voice/UnregistrationListener</java-name>
	[Register ("com/twilio/voice/UnregistrationListener", "", "Com.Twilio.Voice.IUnregistrationListenerInvoker")]
	public interface IUnregistrationListener : IJavaObject {
		/// <java-name>onError</java-name>
		[Register ("onError", "(Lcom/twilio/voice/RegistrationException;Ljava/lang/String;Ljava/lang/String;)V", "GetUnregistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_Handler:Com.Twilio.Voice.IUnregistrationListenerInvoker, Twilio.Voice.Android")]
		void UnregistrationListenerOnError (RegistrationException p0, string p1, string p2);

		/// <java-name>onUnregistered</java-name>
		[Register ("onUnregistered", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnUnregistered_Ljava_lang_String_Ljava_lang_String_Handler:Com.Twilio.Voice.IUnregistrationListenerInvoker, Twilio.Voice.Android")]
		void OnUnregistered (string p0, string p1);

	}

}
