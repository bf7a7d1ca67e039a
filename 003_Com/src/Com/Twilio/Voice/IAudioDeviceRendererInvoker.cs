/*
 * Bridges the Java audio renderer interface both ways. Managed code holding a Java renderer uses
 * the instance members: each finds its Java method ID through the object's own class on first use,
 * keeps it per instance and invokes it on the wrapped handle. Java calling a managed renderer
 * comes through the static n_ methods, which look up the managed object for the handle and call
 * the matching interface member. The constructor validates the handle and takes the global class
 * reference all lookups need; Dispose deletes it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice {
	/// <summary>
	/// Wraps a Java audio renderer that has no managed class of its own, and holds the callbacks
	/// Java uses to ask a managed renderer for its format and to init, start and stop it.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/twilio/voice/AudioDeviceRenderer", DoNotGenerateAcw=true)]
	internal class IAudioDeviceRendererInvoker : global::Java.Lang.Object, IAudioDeviceRenderer {

		/// <summary>
		/// Global reference to the wrapped renderer's runtime class; every method-ID lookup goes
		/// through it, so it must remain valid until Dispose zeroes it.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class of the renderer interface, used by Validate to test the handle's type.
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

		public static IAudioDeviceRenderer GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAudioDeviceRenderer> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor keeps the handle, so a wrong-typed object raises
			// InvalidCastException with its real Java class name instead of becoming a wrapper.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.twilio.voice.AudioDeviceRenderer"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing after the delete means a second Dispose finds nothing to free and skips it.
			if (class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IAudioDeviceRendererInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class comes back as a local reference tied to this JNI frame; a global copy is
			// kept for later lookups and the local one released right away.
			var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
		}

		static Delegate cb_getRendererFormat;
#pragma warning disable 0169
		static Delegate GetGetRendererFormatHandler ()
		{
			// Made on the first request and held in the static field, so all later requests share
			// one delegate.
			if (cb_getRendererFormat == null)
				cb_getRendererFormat = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRendererFormat);
			return cb_getRendererFormat;
		}

		/// <summary>
		/// The format goes back to Java as a new local reference, which Java releases.
		/// </summary>
		static IntPtr n_GetRendererFormat (IntPtr jnienv, IntPtr native__this)
		{
			IAudioDeviceRenderer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.RendererFormat);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stays zero until RendererFormat is first read and the method is looked up.
		/// </summary>
		IntPtr id_getRendererFormat;
		public unsafe global::Com.Twilio.Voice.AudioFormat RendererFormat {
			get {
				if (id_getRendererFormat == IntPtr.Zero)
					id_getRendererFormat = JNIEnv.GetMethodID (class_ref, "getRendererFormat", "()Lcom/twilio/voice/AudioFormat;");
				// The local reference from CallObjectMethod is handed over with TransferLocalRef,
				// so the wrapper owns and frees it.
				return global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.AudioFormat> (JNIEnv.CallObjectMethod  (Handle, id_getRendererFormat), JniHandleOwnership.TransferLocalRef)!;
			}
		}

		static Delegate cb_onInitRenderer;
#pragma warning disable 0169
		static Delegate GetOnInitRendererHandler ()
		{
			if (cb_onInitRenderer == null)
				cb_onInitRenderer = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnInitRenderer);
			return cb_onInitRenderer;
		}

		static bool n_OnInitRenderer (IntPtr jnienv, IntPtr native__this)
		{
			// The Java handle is only borrowed here; DoNotTransfer keeps the callback from
			// releasing it.
			IAudioDeviceRenderer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.OnInitRenderer ();
		}
#pragma warning restore 0169

		IntPtr id_onInitRenderer;
		public unsafe bool OnInitRenderer ()
		{
			// ()Z describes a method with no arguments returning a Java boolean, marshalled to
			// bool.
			if (id_onInitRenderer == IntPtr.Zero)
				id_onInitRenderer = JNIEnv.GetMethodID (class_ref, "onInitRenderer", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_onInitRenderer);
		}

		static Delegate cb_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_;
#pragma warning disable 0169
		static Delegate GetOnStartRendering_Lcom_twilio_voice_AudioDeviceContext_Handler ()
		{
			if (cb_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_ == null)
				cb_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_OnStartRendering_Lcom_twilio_voice_AudioDeviceContext_);
			return cb_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_;
		}

		static bool n_OnStartRendering_Lcom_twilio_voice_AudioDeviceContext_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IAudioDeviceRenderer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wrapped without ownership, so the context reference remains the Java caller's
			// throughout the call.
			global::Com.Twilio.Voice.AudioDeviceContext p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.AudioDeviceContext> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			return __this.OnStartRendering (p0);
		}
#pragma warning restore 0169

		IntPtr id_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_;
		public unsafe bool OnStartRendering (global::Com.Twilio.Voice.AudioDeviceContext p0)
		{
			if (id_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_ == IntPtr.Zero)
				id_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_ = JNIEnv.GetMethodID (class_ref, "onStartRendering", "(Lcom/twilio/voice/AudioDeviceContext;)Z");
			// A single stack-allocated JValue holds the one argument and is needed only for the
			// duration of this call.
			JValue* __args = stackalloc JValue [1];
			// The JValue built from the context wrapper passes its JNI handle to Java.
			__args [0] = new JValue (p0);
			return JNIEnv.CallBooleanMethod  (Handle, id_onStartRendering_Lcom_twilio_voice_AudioDeviceContext_, __args);
		}

		static Delegate cb_onStopRendering;
#pragma warning disable 0169
		static Delegate GetOnStopRenderingHandler ()
		{
			if (cb_onStopRendering == null)
				cb_onStopRendering = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_OnStopRendering);
			return cb_onStopRendering;
		}

		static bool n_OnStopRendering (IntPtr jnienv, IntPtr native__this)
		{
			IAudioDeviceRenderer __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IAudioDeviceRenderer> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.OnStopRendering ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Looked up once like the other IDs; the Java boolean is returned as is.
		/// </summary>
		IntPtr id_onStopRendering;
		public unsafe bool OnStopRendering ()
		{
			if (id_onStopRendering == IntPtr.Zero)
				id_onStopRendering = JNIEnv.GetMethodID (class_ref, "onStopRendering", "()Z");
			return JNIEnv.CallBooleanMethod  (Handle, id_onStopRendering);
		}

		/// <summary>
		/// Placed at the end, yet as a static readonly it is initialised before any instance
		/// exists, and java_class_ref reads it only on demand.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/AudioDeviceRenderer", typeof (IAudioDeviceRendererInvoker));
	}
}
