/*
 * Binds the Java interface com/twilio/voice/AudioDeviceCapturer to .NET, so managed code can
 * report a capture format and answer init, start and stop calls, each returning a boolean.
 */
using System;
using Android.Runtime;

namespace Com.Twilio.Voice
{
	/// <summary>
	/// The third argument names the invoker type that wraps a Java object implementing this
	/// interface.
	/// </summary>
	[global::Android.Runtime.Register ("com/twilio/voice/AudioDeviceCapturer", "", "Com.Twilio.Voice.IAudioDeviceCapturerInvoker")]
	public interface IAudioDeviceCapturer : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		AudioFormat CapturerFormat {
			[global::Android.Runtime.Register ("getCapturerFormat", "()Lcom/twilio/voice/AudioFormat;", "GetGetCapturerFormatHandler:Com.Twilio.Voice.IAudioDeviceCapturerInvoker, Twilio.Voice.Android")]
			get;
		}

		[global::Android.Runtime.Register ("onInitCapturer", "()Z", "GetOnInitCapturerHandler:Com.Twilio.Voice.IAudioDeviceCapturerInvoker, Twilio.Voice.Android")]
		bool OnInitCapturer ();

		/// <summary>
		/// The JNI signature takes an AudioDeviceContext and returns a Java boolean (Z); the
		/// connector names its handler on the invoker in the Twilio.Voice.Android assembly.
		/// </summary>
		[global::Android.Runtime.Register ("onStartCapturing", "(Lcom/twilio/voice/AudioDeviceContext;)Z", "GetOnStartCapturing_Lcom_twilio_voice_AudioDeviceContext_Handler:Com.Twilio.Voice.IAudioDeviceCapturerInvoker, Twilio.Voice.Android")]
		bool OnStartCapturing (AudioDeviceContext p0);

		[global::Android.Runtime.Register ("onStopCapturing", "()Z", "GetOnStopCapturingHandler:Com.Twilio.Voice.IAudioDeviceCapturerInvoker, Twilio.Voice.Android")]
		bool OnStopCapturing ();

	}
}
