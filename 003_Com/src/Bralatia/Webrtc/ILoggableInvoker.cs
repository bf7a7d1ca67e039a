/*
 * Connects managed code with a Java Loggable in both directions through onLogMessage(String,
 * Severity, String). The constructor validates the handle and keeps a global reference to the
 * object's class until Dispose. OnLogMessage converts the two strings into temporary Java strings,
 * passes the severity's handle, and deletes the temporaries after the call. Java-side calls enter
 * through a cached static delegate, and n_OnLogMessage copies both strings into managed ones and
 * wraps the severity.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Bralatia.Webrtc {
	/// <summary>
	/// Wraps a Java loggable that has no managed class of its own, and holds the callback Java uses
	/// to hand each log message and its severity to a managed loggable.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("bralatia/webrtc/Loggable", DoNotGenerateAcw=true)]
	internal class ILoggableInvoker : global::Java.Lang.Object, ILoggable {

		/// <summary>
		/// Global reference to the wrapped object's runtime class, used for the method ID lookup
		/// and reported as ThresholdClass. It is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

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

		/// <summary>
		/// Returns the managed ILoggable for a handle, with transfer deciding who owns the
		/// reference afterwards.
		/// </summary>
		public static ILoggable GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ILoggable> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A non-Loggable handle throws here, before the base constructor sees it, with the
			// actual class name in the message.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "bralatia.webrtc.Loggable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			// Resetting to zero makes a repeated Dispose skip the DeleteGlobalRef call.
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ILoggableInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class is fetched as a local reference, made global so it lasts as long as this
			// wrapper, and the local one is then deleted.
			var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
		}

		static Delegate cb_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_Handler ()
		{
			// The delegate is built on first use and held in a static field, so it is reused and
			// not collected while Java can call it.
			if (cb_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_ == null)
				cb_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_OnLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_);
			return cb_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_;
		}

		static void n_OnLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// The trailing ! operators only silence nullable warnings and add no runtime null
			// check.
			ILoggable __this = global::Java.Lang.Object.GetObject<Bralatia.Webrtc.ILoggable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// GetString copies the Java string into a managed string, so p0 and p2 stay valid
			// after the call returns.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			global::Bralatia.Webrtc.Logging.Severity p1 = global::Java.Lang.Object.GetObject<global::Bralatia.Webrtc.Logging.Severity> (native_p1, JniHandleOwnership.DoNotTransfer)!;
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer)!;
			__this.OnLogMessage (p0, p1, p2);
		}
#pragma warning restore 0169

		IntPtr id_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_;
		public unsafe void OnLogMessage (string p0, global::Bralatia.Webrtc.Logging.Severity p1, string p2)
		{
			// Logging$Severity is the JNI name of the nested Severity class. The ID is looked up
			// on class_ref once and cached in this wrapper.
			if (id_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_ == IntPtr.Zero)
				id_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onLogMessage", "(Ljava/lang/String;Lbralatia/webrtc/Logging$Severity;Ljava/lang/String;)V");
			// Each managed string is copied into a new Java string held by a local reference. p1
			// needs no such step because it already wraps a Java object.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			__args [2] = new JValue (native_p2);
			JNIEnv.CallVoidMethod  (Handle, id_onLogMessage_Ljava_lang_String_Lbralatia_webrtc_Logging_Severity_Ljava_lang_String_, __args);
			// Both temporary strings are freed right after the call. Otherwise they would stay in
			// the local reference table until the native frame returns, which a stream of log
			// calls could fill.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p2);
		}

		/// <summary>
		/// The static field initializer runs during type initialization, before any member that
		/// reads _members can be called.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bralatia/webrtc/Loggable", typeof (ILoggableInvoker));
	}
}
