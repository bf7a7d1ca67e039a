using System;
using Android.Runtime;

namespace Com.Twilio.Voice
{
	/// <java-name>com/twilio/voice/RegistrationListener</java-name>
	[Register ("com/twilio/voice/RegistrationListener", "", "Com.Twilio.Voice.IRegistrationListenerInvoker")]
	public interface IRegistrationListener : IJavaObject {
		/// <java-name>onError</java-name>
		[Register ("onError", "(Lcom/twilio/voice/RegistrationException;Ljava/lang/String;Ljava/lang/String;)V", "GetRegistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_Handler:Com.Twilio.Voice.IRegistrationListenerInvoker, Twilio.Voice.Android")]
		void RegistrationListenerOnError (RegistrationException p0, string p1, string p2);

		/// <java-name>onRegistered</java-name>
		[Register ("onRegistered", "(Ljava/lang/String;Ljava/lang/String;)V", "GetOnRegistered_Ljava_lang_String_Ljava_lang_String_Handler:Com.Twilio.Voice.IRegistrationListenerInvoker, Twilio.Voice.Android")]
		void OnRegistered (string p0, string p1);

	}

}
