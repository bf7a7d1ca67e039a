/*
 * Exercises the Twilio Voice and Bralatia.Webrtc bindings against JavaSide. Managed listeners,
 * audio devices and native objects receive Java callbacks through JavaSide.Deliver, and
 * Java-created objects are called through their bindings while a JavaLog records the calls. The
 * registration implementors turn callbacks into events whose EventArgs carry P0, P1 and P2, and
 * the Calls listener builds the same EventArgs types so values are compared the same way. Logs are
 * opened only in the tests that count calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;
using Bralatia.Webrtc;
using Com.Twilio.Voice;
using Xunit;

namespace Velteno.Tests
{
	/// <summary>003_Com (Twilio.Voice.Android) on the Mono.Android stand-in: the callbacks Java delivers to it and the Java calls it makes.</summary>
	public class TwilioVoiceTests
	{
		/// <summary>
		/// The JNI signature of a void method taking two strings, used for both onRegistered and
		/// onUnregistered.
		/// </summary>
		const string OnRegistered = "(Ljava/lang/String;Ljava/lang/String;)V";
		/// <summary>
		/// Shared by the registration and the unregistration onError callbacks.
		/// </summary>
		const string OnError = "(Lcom/twilio/voice/RegistrationException;Ljava/lang/String;Ljava/lang/String;)V";

		static T FromJava<T> (string javaClass) where T : class, IJavaObject =>
			Java.Lang.Object.GetObject<T> (JavaSide.NewObject (javaClass), JniHandleOwnership.TransferLocalRef);

		/// <summary>
		/// Implements both listeners and stores each callback's values in Heard in arrival order,
		/// wrapped in the binding's EventArgs types where they exist.
		/// </summary>
		sealed class Calls : Java.Lang.Object, IMessageListener, IStatsListener
		{
			public readonly List<object> Heard = new List<object> ();
			public void OnCallInvite (CallInvite p0) => Heard.Add (new CallInviteEventArgs (p0));
			public void OnCancelledCallInvite (CancelledCallInvite p0, CallException p1) => Heard.Add (new CancelledCallInviteEventArgs (p0, p1));
			public void OnStats (IList<StatsReport> p0) => Heard.Add (p0);
		}

		sealed class Microphone : Java.Lang.Object, IAudioDeviceCapturer, IAudioDeviceRenderer
		{
			/// <summary>
			/// One format object serves as both capturer and renderer format, so tests can check
			/// the same instance comes back.
			/// </summary>
			public readonly AudioFormat Format = FromJava<AudioFormat> ("com/twilio/voice/AudioFormat");
			/// <summary>
			/// The context given by the last start call, reset to null by the matching stop.
			/// </summary>
			public AudioDeviceContext Capturing, Rendering;
			public AudioFormat CapturerFormat => Format;
			public AudioFormat RendererFormat => Format;
			public bool OnInitCapturer () => true;
			public bool OnStartCapturing (AudioDeviceContext p0) { Capturing = p0; return true; }
			public bool OnStopCapturing () { Capturing = null; return true; }
			/// <summary>
			/// Returns false so the test sees a false result cross back to Java.
			/// </summary>
			public bool OnInitRenderer () => false;
			public bool OnStartRendering (AudioDeviceContext p0) { Rendering = p0; return true; }
			public bool OnStopRendering () { Rendering = null; return true; }
		}

		sealed class Native : Java.Lang.Object, ILoggable, IRefCounted
		{
			public readonly List<string> Lines = new List<string> ();
			public readonly List<Logging.Severity> Severities = new List<Logging.Severity> ();
			/// <summary>
			/// Starts at 1; each retain adds one and each release takes one away.
			/// </summary>
			public int References = 1;
			/// <summary>
			/// Each line is stored as tag, colon and message, with its severity kept in a parallel
			/// list.
			/// </summary>
			public void OnLogMessage (string p0, Logging.Severity p1, string p2) { Lines.Add (p2 + ": " + p0); Severities.Add (p1); }
			public void Retain () => References++;
			public void Release () => References--;
		}

		[Fact]
		public void RegistrationAndUnregistrationResultsRaiseTheListenerEvents ()
		{
			using var log = JavaSide.Record ();
			// The string given to each implementor is the sender its event handlers receive.
			var registration = new IRegistrationListenerImplementor ("voice");
			var unregistration = new IUnregistrationListenerImplementor ("voice");
			var heard = new List<EventArgs> ();
			registration.OnRegisteredHandler += (s, e) => { Assert.Equal ("voice", s); heard.Add (e); };
			registration.RegistrationListenerOnErrorHandler += (s, e) => heard.Add (e);
			unregistration.OnUnregisteredHandler += (s, e) => heard.Add (e);
			// __IsEmpty is false once a handler is attached and true for an implementor with none.
			Assert.False (IRegistrationListenerImplementor.__IsEmpty (registration));
			Assert.True (IUnregistrationListenerImplementor.__IsEmpty (new IUnregistrationListenerImplementor ("idle")));

			JavaSide.Deliver (registration, "onRegistered", OnRegistered, "token-1", "fcm-1");
			var failure = JavaSide.NewObject ("com/twilio/voice/RegistrationException");
			// The failure is a raw Java handle; the event receives its managed peer, which ValueOf
			// returns for the check.
			JavaSide.Deliver (registration, "onError", OnError, failure, "token-2", "fcm-1");
			JavaSide.Deliver (unregistration, "onUnregistered", OnRegistered, "token-1", "fcm-1");
			JavaSide.Deliver (unregistration, "onError", OnError, failure, "token-1", "fcm-1");

			var registered = Assert.IsType<RegisteredEventArgs> (heard [0]);
			Assert.Equal (("token-1", "fcm-1"), (registered.P0, registered.P1));
			var error = Assert.IsType<RegistrationListenerOnErrorEventArgs> (heard [1]);
			Assert.Same (JavaSide.ValueOf (failure), error.P0);
			Assert.Equal (("token-2", "fcm-1"), (error.P1, error.P2));
			var unregistered = Assert.IsType<UnregisteredEventArgs> (heard [2]);
			Assert.Equal (("token-1", "fcm-1"), (unregistered.P0, unregistered.P1));
			// Four callbacks arrive but only three events are heard, because the unregistration
			// onError has no handler attached.
			Assert.Equal (3, heard.Count);
			Assert.Equal (4, log.Callbacks.Count);
			// Each implementor creates its Java peer when constructed: one registration and two
			// unregistration implementors, the second being the idle one.
			Assert.Equal (new [] { "mono/com/twilio/voice/RegistrationListenerImplementor", "mono/com/twilio/voice/UnregistrationListenerImplementor", "mono/com/twilio/voice/UnregistrationListenerImplementor" },
				log.Calls.Where (c => c.Kind == "new").Select (c => c.Class));
		}

		[Fact]
		public void AJavaRegistrationListenerIsCalledThroughJni ()
		{
			using var log = JavaSide.Record ();
			var listener = FromJava<IRegistrationListener> ("com/twilio/voice/RegistrationListener");
			var failure = FromJava<RegistrationException> ("com/twilio/voice/RegistrationException");

			listener.OnRegistered ("token-1", "fcm-1");
			// A null argument is passed through to Java unchanged.
			listener.RegistrationListenerOnError (failure, "token-2", null);

			Assert.Equal (new [] { "onRegistered" + OnRegistered, "onError" + OnError }, log.Calls.Select (c => c.Name + c.Signature));
			Assert.All (log.Calls, c => Assert.Same (listener, c.Instance));
			Assert.Equal (new object [] { "token-1", "fcm-1" }, log.Calls [0].Arguments);
			Assert.Equal (new object [] { failure, "token-2", null }, log.Calls [1].Arguments);
		}

		[Fact]
		public void CallInvitesAndTheirCancellationsReachTheMessageListener ()
		{
			using var log = JavaSide.Record ();
			var listener = new Calls ();
			var invite = JavaSide.NewObject ("com/twilio/voice/CallInvite");
			var cancelled = JavaSide.NewObject ("com/twilio/voice/CancelledCallInvite");
			var reason = JavaSide.NewObject ("com/twilio/voice/CallException");

			JavaSide.Deliver (listener, "onCallInvite", "(Lcom/twilio/voice/CallInvite;)V", invite);
			JavaSide.Deliver (listener, "onCancelledCallInvite", "(Lcom/twilio/voice/CancelledCallInvite;Lcom/twilio/voice/CallException;)V", cancelled, reason);
			// The same cancelled invite is delivered again without a reason, giving the same peer
			// and a null exception.
			JavaSide.Deliver (listener, "onCancelledCallInvite", "(Lcom/twilio/voice/CancelledCallInvite;Lcom/twilio/voice/CallException;)V", cancelled, null);

			Assert.Same (JavaSide.ValueOf (invite), Assert.IsType<CallInviteEventArgs> (listener.Heard [0]).P0);
			var withReason = Assert.IsType<CancelledCallInviteEventArgs> (listener.Heard [1]);
			Assert.Same (JavaSide.ValueOf (cancelled), withReason.P0);
			Assert.IsType<CallException> (withReason.P1);
			var withoutReason = Assert.IsType<CancelledCallInviteEventArgs> (listener.Heard [2]);
			Assert.Same (withReason.P0, withoutReason.P0);
			Assert.Null (withoutReason.P1);
			Assert.Equal (3, log.Callbacks.Count);
		}

		[Fact]
		public void CallStatsReachTheStatsListener ()
		{
			var listener = new Calls ();
			var reports = new List<StatsReport> { FromJava<StatsReport> ("com/twilio/voice/StatsReport"), FromJava<StatsReport> ("com/twilio/voice/StatsReport") };

			// Each list is turned into a local JNI handle, and the override receives it back as an
			// IList, empty for the empty list.
			JavaSide.Deliver (listener, "onStats", "(Ljava/util/List;)V", JavaList<StatsReport>.ToLocalJniHandle (reports));
			JavaSide.Deliver (listener, "onStats", "(Ljava/util/List;)V", JavaList<StatsReport>.ToLocalJniHandle (new List<StatsReport> ()));

			Assert.Equal (reports, Assert.IsAssignableFrom<IList<StatsReport>> (listener.Heard [0]));
			Assert.Empty (Assert.IsAssignableFrom<IList<StatsReport>> (listener.Heard [1]));

			// The log starts only here, so the one call made afterwards is the only one recorded.
			using var log = JavaSide.Record ();
			var javaListener = FromJava<IStatsListener> ("com/twilio/voice/StatsListener");
			javaListener.OnStats (reports);
			// The managed list reaches Java as a single argument whose items equal the reports.
			Assert.Equal<object> (reports, Assert.IsAssignableFrom<IEnumerable<object>> (log.Calls.Single ().Arguments.Single ()));
		}

		[Fact]
		public void CustomAudioDevicesAnswerJava ()
		{
			var device = new Microphone ();
			var context = JavaSide.NewObject ("com/twilio/voice/AudioDeviceContext");

			// Deliver returns the managed member's result, so property values and booleans can be
			// checked as Java would see them.
			Assert.Same (device.Format, JavaSide.Deliver (device, "getCapturerFormat", "()Lcom/twilio/voice/AudioFormat;"));
			Assert.Equal (true, JavaSide.Deliver (device, "onInitCapturer", "()Z"));
			Assert.Equal (true, JavaSide.Deliver (device, "onStartCapturing", "(Lcom/twilio/voice/AudioDeviceContext;)Z", context));
			// The context handle reaches the device as its managed peer.
			Assert.Same (JavaSide.ValueOf (context), device.Capturing);
			Assert.Equal (true, JavaSide.Deliver (device, "onStopCapturing", "()Z"));
			Assert.Null (device.Capturing);

			Assert.Same (device.Format, JavaSide.Deliver (device, "getRendererFormat", "()Lcom/twilio/voice/AudioFormat;"));
			Assert.Equal (false, JavaSide.Deliver (device, "onInitRenderer", "()Z"));
			Assert.Equal (true, JavaSide.Deliver (device, "onStartRendering", "(Lcom/twilio/voice/AudioDeviceContext;)Z", context));
			Assert.Same (JavaSide.ValueOf (context), device.Rendering);
			Assert.Equal (true, JavaSide.Deliver (device, "onStopRendering", "()Z"));
			Assert.Null (device.Rendering);
		}

		[Fact]
		public void WebRtcLogMessagesAndReferenceCountsReachManagedCode ()
		{
			using var log = JavaSide.Record ();
			var native = new Native ();
			const string OnLogMessage = "(Ljava/lang/String;Lbralatia/webrtc/Logging$Severity;Ljava/lang/String;)V";

			JavaSide.Deliver (native, "onLogMessage", OnLogMessage, "audio device started", Logging.Severity.LsInfo, "AudioDevice");
			JavaSide.Deliver (native, "onLogMessage", OnLogMessage, "no microphone", Logging.Severity.LsError, "AudioRecord");
			JavaSide.Deliver (native, "retain", "()V");
			JavaSide.Deliver (native, "release", "()V");
			JavaSide.Deliver (native, "release", "()V");

			Assert.Equal (new [] { "AudioDevice: audio device started", "AudioRecord: no microphone" }, native.Lines);
			Assert.Equal (new [] { Logging.Severity.LsInfo, Logging.Severity.LsError }, native.Severities);
			// The count goes from 1 to 2 after retain, then to 1 and 0 after the two releases.
			Assert.Equal (0, native.References);

			var javaLoggable = FromJava<ILoggable> ("bralatia/webrtc/Loggable");
			javaLoggable.OnLogMessage ("call ended", Logging.Severity.LsInfo, "Call");
			// Calling the Java-created loggable is logged as one onLogMessage call, with the
			// severity enum among its arguments.
			var call = log.Calls.Single ();
			Assert.Equal ("onLogMessage" + OnLogMessage, call.Name + call.Signature);
			Assert.Equal (new object [] { "call ended", Logging.Severity.LsInfo, "Call" }, call.Arguments);
		}
	}
}
