/*
 * Binds a Java audio renderer interface for C#: each member's Register attribute ties it to a Java
 * method name and JNI signature plus the handler on the invoker type that routes calls. The three
 * callbacks return a Java boolean ("Z"), and only start rendering receives an argument, an
 * AudioDeviceContext.
 */
using Android.Runtime;

namespace Com.Twilio.Voice
{
	/// <java-name>com/twilio/voice/AudioDeviceRenderer</java-name>
	[Register ("com/twilio/voice/AudioDeviceRenderer", "", "Com.Twilio.Voice.IAudioDeviceRendererInvoker")]
	public interface IAudioDeviceRenderer : IJavaObject {
		/// <java-name>getRendererFormat</java-name>
		AudioFormat RendererFormat {
			// The attribute sits on the get accessor because the property is read-only; the
			// signature returns a Java AudioFormat object, marshalled to its C# wrapper.
			[Register ("getRendererFormat", "()Lcom/twilio/voice/AudioFormat;", "GetGetRendererFormatHandler:Com.Twilio.Voice.IAudioDeviceRendererInvoker, Twilio.Voice.Android")]
			get;
		}

		/// <java-name>onInitRenderer</java-name>
		[Register ("onInitRenderer", "()Z", "GetOnInitRendererHandler:Com.Twilio.Voice.IAudioDeviceRendererInvoker, Twilio.Voice.Android")]
		bool OnInitRenderer ();

		/// <java-name>onStartRendering</java-name>
		[Register ("onStartRendering", "(Lcom/twilio/voice/AudioDeviceContext;)Z", "GetOnStartRendering_Lcom_twilio_voice_AudioDeviceContext_Handler:Com.Twilio.Voice.IAudioDeviceRendererInvoker, Twilio.Voice.Android")]
		bool OnStartRendering (AudioDeviceContext p0);

		/// <java-name>onStopRendering</java-name>
		[Register ("onStopRendering", "()Z", "GetOnStopRenderingHandler:Com.Twilio.Voice.IAudioDeviceRendererInvoker, Twilio.Voice.Android")]
		bool OnStopRendering ();

	}

}
