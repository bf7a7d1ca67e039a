using Android.Runtime;

namespace Bralatia.Webrtc
{
	/// <java-name>bralatia/webrtc/AudioEncoderFactoryFactory</java-name>
	[Register ("bralatia/webrtc/AudioEncoderFactoryFactory", "", "Bralatia.Webrtc.IAudioEncoderFactoryFactoryInvoker")]
	public interface IAudioEncoderFactoryFactory : IJavaObject {
		/// <java-name>createNativeAudioEncoderFactory</java-name>
		[Register ("createNativeAudioEncoderFactory", "()J", "GetCreateNativeAudioEncoderFactoryHandler:Bralatia.Webrtc.IAudioEncoderFactoryFactoryInvoker, Twilio.Voice.Android")]
		long CreateNativeAudioEncoderFactory ();

	}

}
