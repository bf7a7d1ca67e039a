/*
 * Lets managed code call a Java object that implements the message listener interface, and lets
 * Java call a managed listener back. The constructor checks the handle against the interface. It
 * then keeps a global reference to the object's own runtime class, which the method lookups and
 * Dispose use. OnCallInvite and OnCancelledCallInvite go from managed code to Java: each finds its
 * method ID once, caches it per instance and calls through JNI. The n_ methods go from Java to
 * managed code: they turn raw handles into managed peers without taking ownership and call the
 * listener. Java reaches them through delegates that the handler getters create once and keep in
 * static fields.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice {
	/// <summary>
	/// Wraps a Java message listener that has no managed class of its own, and holds the callbacks
	/// Java uses to hand call invites and their cancellations to a managed listener.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/twilio/voice/MessageListener", DoNotGenerateAcw=true)]
	internal class IMessageListenerInvoker : global::Java.Lang.Object, IMessageListener {

		/// <summary>
		/// Global reference to the wrapped object's actual Java class, not the interface; it is
		/// created in the constructor and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface's class, resolved through _members; Validate tests handles against it.
		/// </summary>
		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass here is the object's runtime class from class_ref, unlike JniPeerMembers,
		/// which names the interface.
		/// </summary>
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

		public static IMessageListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMessageListener> (handle, transfer);
		}

		/// <summary>
		/// Runs as the base constructor's argument, so a handle whose object does not implement the
		/// interface throws InvalidCastException before the wrapper is built. The message names the
		/// object's real class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.twilio.voice.MessageListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// class_ref is freed before the base dispose and then zeroed, so a second Dispose
			// skips the delete.
			if (class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMessageListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference that is valid only during this native frame,
			// so a global copy is kept and the local one is freed at once.
			var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
		}

		static Delegate cb_onCallInvite_Lcom_twilio_voice_CallInvite_;
#pragma warning disable 0169
		static Delegate GetOnCallInvite_Lcom_twilio_voice_CallInvite_Handler ()
		{
			// Created on first request and reused after that, so every Java call to onCallInvite
			// goes through the same delegate.
			if (cb_onCallInvite_Lcom_twilio_voice_CallInvite_ == null)
				cb_onCallInvite_Lcom_twilio_voice_CallInvite_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnCallInvite_Lcom_twilio_voice_CallInvite_);
			return cb_onCallInvite_Lcom_twilio_voice_CallInvite_;
		}

		/// <summary>
		/// DoNotTransfer leaves both references with Java; the invite arrives as a managed wrapper
		/// and is passed to the target listener's OnCallInvite.
		/// </summary>
		static void n_OnCallInvite_Lcom_twilio_voice_CallInvite_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IMessageListener __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Twilio.Voice.CallInvite p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.CallInvite> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCallInvite (p0);
		}
#pragma warning restore 0169

		IntPtr id_onCallInvite_Lcom_twilio_voice_CallInvite_;
		public unsafe void OnCallInvite (global::Com.Twilio.Voice.CallInvite p0)
		{
			// The method ID is looked up once on the object's runtime class and kept in this
			// instance's field; zero means it has not been looked up yet.
			if (id_onCallInvite_Lcom_twilio_voice_CallInvite_ == IntPtr.Zero)
				id_onCallInvite_Lcom_twilio_voice_CallInvite_ = JNIEnv.GetMethodID (class_ref, "onCallInvite", "(Lcom/twilio/voice/CallInvite;)V");
			// The argument array lives on the stack and only for this call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod  (Handle, id_onCallInvite_Lcom_twilio_voice_CallInvite_, __args);
		}

		static Delegate cb_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_;
#pragma warning disable 0169
		static Delegate GetOnCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_Handler ()
		{
			if (cb_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_ == null)
				cb_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_);
			return cb_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_;
		}

		/// <summary>
		/// The exception is null when Java gives no reason for the cancellation.
		/// </summary>
		static void n_OnCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			IMessageListener __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IMessageListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Twilio.Voice.CancelledCallInvite p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.CancelledCallInvite> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Twilio.Voice.CallException p1 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.CallException> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			__this.OnCancelledCallInvite (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_;
		public unsafe void OnCancelledCallInvite (global::Com.Twilio.Voice.CancelledCallInvite p0, global::Com.Twilio.Voice.CallException p1)
		{
			// Same once-per-instance lookup as OnCallInvite; the signature string must match
			// Java's two-parameter method exactly or GetMethodID fails.
			if (id_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_ == IntPtr.Zero)
				id_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_ = JNIEnv.GetMethodID (class_ref, "onCancelledCallInvite", "(Lcom/twilio/voice/CancelledCallInvite;Lcom/twilio/voice/CallException;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// A null exception is sent as a zero handle, which Java receives as null.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p1).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_onCancelledCallInvite_Lcom_twilio_voice_CancelledCallInvite_Lcom_twilio_voice_CallException_, __args);
		}

		/// <summary>
		/// Binds this wrapper to the interface's JNI name; JniPeerMembers, ThresholdType and
		/// java_class_ref all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/MessageListener", typeof (IMessageListenerInvoker));
	}
}
