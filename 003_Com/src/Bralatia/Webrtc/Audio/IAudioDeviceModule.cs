/*
 * Binds a Java audio device module interface for use from C#: each member's Register attribute
 * pairs a Java method name and JNI signature with the handler on the invoker type that dispatches
 * calls, and the two mute setters take a Java boolean ("Z") and return nothing ("V").
 */
using Android.Runtime;

namespace Bralatia.Webrtc.Audio
{
	/// <java-name>bralatia/webrtc/audio/AudioDeviceModule</java-name>
	[Register ("bralatia/webrtc/audio/AudioDeviceModule", "", "Bralatia.Webrtc.Audio.IAudioDeviceModuleInvoker")]
	public interface IAudioDeviceModule : IJavaObject {
		/// <java-name>getNativeAudioDeviceModulePointer</java-name>
		long NativeAudioDeviceModulePointer {
			// The "()J" signature marks a no-argument Java getter returning a 64-bit long,
			// surfaced here as a read-only C# long.
			[Register ("getNativeAudioDeviceModulePointer", "()J", "GetGetNativeAudioDeviceModulePointerHandler:Bralatia.Webrtc.Audio.IAudioDeviceModuleInvoker, Twilio.Voice.Android")]
			get;
		}

		/// <java-name>release</java-name>
		[Register ("release", "()V", "GetReleaseHandler:Bralatia.Webrtc.Audio.IAudioDeviceModuleInvoker, Twilio.Voice.Android")]
		void Release ();

		/// <java-name>setMicrophoneMute</java-name>
		[Register ("setMicrophoneMute", "(Z)V", "GetSetMicrophoneMute_ZHandler:Bralatia.Webrtc.Audio.IAudioDeviceModuleInvoker, Twilio.Voice.Android")]
		void SetMicrophoneMute (bool p0);

		/// <java-name>setSpeakerMute</java-name>
		[Register ("setSpeakerMute", "(Z)V", "GetSetSpeakerMute_ZHandler:Bralatia.Webrtc.Audio.IAudioDeviceModuleInvoker, Twilio.Voice.Android")]
		void SetSpeakerMute (bool p0);

	}

}
