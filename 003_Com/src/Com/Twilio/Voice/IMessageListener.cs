using Android.Runtime;

namespace Com.Twilio.Voice
{
	/// <java-name>com/twilio/voice/MessageListener</java-name>
	[Register ("com/twilio/voice/MessageListener", "", "Com.Twilio.Voice.IMessageListenerInvoker")]
	public interface IMessageListener : IJavaObject {
		/// <java-name>onCallInvite</java-name>
		[Register ("onCallInvite", "(Lcom/twilio/voice/CallInvite;)V", "GetOnCallInvite_Lcom_twilio_voice_CallInvite_Handler:Com.Twilio.Voice.IMessageListenerInvoker, Twilio.Voice.Android")]
		void OnCallInvite (CallInvite p0);

		/// <java-name>onCancelledCallInvite</java-name>
		[Register ("onCancelledCallInvite", "(Lcom/twilio/voice/CancelledCallInvite;Lcom/twilio/voice/CallException;)V", "GetOnCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_Handler:Com.Twilio.Voice.IMessageListenerInvoker, Twilio.Voice.Android")]
		void OnCancelledCallInvite (CancelledCallInvite p0, CallException p1);

	}

}
