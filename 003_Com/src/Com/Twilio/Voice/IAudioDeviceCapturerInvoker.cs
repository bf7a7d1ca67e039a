/*
 * Bridges the Java audio capturer interface both ways. Managed code holding a Java capturer uses
 * the instance members: each looks up its Java method ID against the object's own class on first
 * use, caches it per instance and calls it on the wrapped handle. Java calling a managed capturer
 * comes in through the static n_ methods, which find the managed object for the handle and call
 * the same interface member. The constructor validates the handle and takes the global class
 * reference every lookup needs; Dispose deletes it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice {
	/// <summary>
	/// Wraps a Java audio capturer that has no managed class of its own, and holds the callbacks
	/// Java uses to ask a managed capturer for its format and to init, start and stop it.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/twilio/voice/AudioDeviceCapturer", DoNotGenerateAcw=true)]
	internal class IAudioDeviceCapturerInvoker : global::Java.Lang.Object, IAudioDeviceCapturer {

		/// <summary>
		/// Global reference to the wrapped object's runtime class; all four method-ID lookups use
		/// it, so it stays valid until Dispose sets it back to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class of the capturer interface itself, used by Validate for the instanceof test.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		public static IAudioDeviceCapturer GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAudioDeviceCapturer> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor stores the handle, so an object of the wrong
			// Java type is rejected with InvalidCastException naming its actual class.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.twilio.voice.AudioDeviceCapturer"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset keep a repeated Dispose from deleting the same global
			// reference twice.
			if (class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAudioDeviceCapturerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is promoted to a global one so it outlives this JNI frame,
			// then freed so the local reference table does not fill.
			var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
		}

		static Delegate cb_getCapturerFormat;
#pragma warning disable 0169
		static Delegate GetGetCapturerFormatHandler ()
		{
			// Created on first request and cached, so every later request returns the same
			// delegate.
			if (cb_getCapturerFormat == null)
				cb_getCapturerFormat = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCapturerFormat);
			return cb_getCapturerFormat;
		}

		/// <summary>
		/// The format goes back to Java as a new local reference, which Java releases.
		/// </summary>
		static IntPtr n_GetCapturerFormat (IntPtr jnienv, IntPtr native__this)
		{
			IAudioDeviceCapturer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceCapturer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.CapturerFormat);
		}
#pragma warning restore 0169

		/// <summary>
		/// Zero until the first read of CapturerFormat looks the method up.
		/// </summary>
		IntPtr id_getCapturerFormat;
		public unsafe global::Com.Twilio.Voice.AudioFormat CapturerFormat {
			get {
				if (id_getCapturerFormat == IntPtr.Zero)
					id_getCapturerFormat = JNIEnv.GetMethodID (class_ref, "getCapturerFormat", "()Lcom/twilio/voice/AudioFormat;");
				// CallObjectMethod returns a local reference; TransferLocalRef gives it to the
				// wrapper, which then owns and releases it.
				return global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.AudioFormat> (JNIEnv.CallObjectMethod  (Handle, id_getCapturerFormat), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate cb_onInitCapturer;
#pragma warning disable 0169
		static Delegate GetOnInitCapturerHandler ()
		{
			if (cb_onInitCapturer == null)
				cb_onInitCapturer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnInitCapturer);
			return cb_onInitCapturer;
		}

		static bool n_OnInitCapturer (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the callback borrows the handle from Java and does not release it.
			IAudioDeviceCapturer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceCapturer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.OnInitCapturer ();
		}
#pragma warning restore 0169

		IntPtr id_onInitCapturer;
		public unsafe bool OnInitCapturer ()
		{
			// The descriptor ()Z is a no-argument method returning a Java boolean, read back as a
			// bool.
			if (id_onInitCapturer == IntPtr.Zero)
				id_onInitCapturer = JNIEnv.GetMethodID (class_ref, "onInitCapturer", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_onInitCapturer);
		}

		static Delegate cb_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_;
#pragma warning disable 0169
		static Delegate GetOnStartCapturing_Lcom_twilio_voice_AudioDeviceContext_Handler ()
		{
			if (cb_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_ == null)
				cb_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnStartCapturing_Lcom_twilio_voice_AudioDeviceContext_);
			return cb_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_;
		}

		static bool n_OnStartCapturing_Lcom_twilio_voice_AudioDeviceContext_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAudioDeviceCapturer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceCapturer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The context argument is wrapped without taking ownership, so its reference stays
			// with the Java caller for the call.
			global::Com.Twilio.Voice.AudioDeviceContext p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.AudioDeviceContext> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return __this.OnStartCapturing (p0);
		}
#pragma warning restore 0169

		IntPtr id_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_;
		public unsafe bool OnStartCapturing (global::Com.Twilio.Voice.AudioDeviceContext p0)
		{
			if (id_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_ == IntPtr.Zero)
				id_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_ = JNIEnv.GetMethodID (class_ref, "onStartCapturing", "(Lcom/twilio/voice/AudioDeviceContext;)Z");
			// One JValue slot on the stack for the single argument; it only has to live for this
			// call.
			JValue* __args = stackalloc JValue [1];
			// The JValue built from the wrapper carries the context's JNI handle.
			__args [0] = new JValue (p0);
			return JNIEnv.CallBooleanMethod  (Handle, id_onStartCapturing_Lcom_twilio_voice_AudioDeviceContext_, __args);
		}

		static Delegate cb_onStopCapturing;
#pragma warning disable 0169
		static Delegate GetOnStopCapturingHandler ()
		{
			if (cb_onStopCapturing == null)
				cb_onStopCapturing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnStopCapturing);
			return cb_onStopCapturing;
		}

		static bool n_OnStopCapturing (IntPtr jnienv, IntPtr native__this)
		{
			IAudioDeviceCapturer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceCapturer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.OnStopCapturing ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached like the other IDs; the Java boolean result comes back unchanged.
		/// </summary>
		IntPtr id_onStopCapturing;
		public unsafe bool OnStopCapturing ()
		{
			if (id_onStopCapturing == IntPtr.Zero)
				id_onStopCapturing = JNIEnv.GetMethodID (class_ref, "onStopCapturing", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_onStopCapturing);
		}

		/// <summary>
		/// Declared last, but as a static readonly it is set before any instance is built, and
		/// java_class_ref reads it only when called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/AudioDeviceCapturer", typeof (IAudioDeviceCapturerInvoker));
	}
}
