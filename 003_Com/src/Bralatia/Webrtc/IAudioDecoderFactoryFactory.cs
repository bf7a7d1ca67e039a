using Android.Runtime;

namespace Bralatia.Webrtc
{
	/// <java-name>bralatia/webrtc/AudioDecoderFactoryFactory</java-name>
	[Register ("bralatia/webrtc/AudioDecoderFactoryFactory", "", "Bralatia.Webrtc.IAudioDecoderFactoryFactoryInvoker")]
	public interface IAudioDecoderFactoryFactory : IJavaObject {
		/// <java-name>createNativeAudioDecoderFactory</java-name>
		[Register ("createNativeAudioDecoderFactory", "()J", "GetCreateNativeAudioDecoderFactoryHandler:Bralatia.Webrtc.IAudioDecoderFactoryFactoryInvoker, Twilio.Voice.Android")]
		long CreateNativeAudioDecoderFactory ();

	}

}
