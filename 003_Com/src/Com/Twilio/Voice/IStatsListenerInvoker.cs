/*
 * Wraps a Java object that implements the stats listener interface so managed code can call
 * onStats on it, and carries the path by which Java calls a managed listener's OnStats. It uses
 * the same scheme as the message listener wrapper. The constructor validates the handle and keeps
 * a global reference to the object's runtime class, the method ID is found once per instance, and
 * the handler delegate is made once and cached statically. Lists cross the boundary through
 * JavaList conversions.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Voice {
	/// <summary>
	/// Wraps a Java stats listener that has no managed class of its own, and holds the callback
	/// Java uses to hand a call's stats reports to a managed listener.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/twilio/voice/StatsListener", DoNotGenerateAcw=true)]
	internal class IStatsListenerInvoker : global::Java.Lang.Object, IStatsListener {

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

		public static IStatsListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IStatsListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor; a handle whose object is not a StatsListener throws
		/// InvalidCastException naming its real class.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.twilio.voice.StatsListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the global class reference once; zeroing it makes a second Dispose skip this
			// delete.
			if (class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IStatsListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is swapped for a global one so it outlives this native
			// frame.
			var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
		}

		static Delegate cb_onStats_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetOnStats_Ljava_util_List_Handler ()
		{
			if (cb_onStats_Ljava_util_List_ == null)
				cb_onStats_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnStats_Ljava_util_List_);
			return cb_onStats_Ljava_util_List_;
		}

		/// <summary>
		/// The Java list is copied into a managed list of report wrappers; the list stays Java's.
		/// </summary>
		static void n_OnStats_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IStatsListener __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IStatsListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The Java list handle is read without taking ownership, so Java keeps its reference.
			var p0 = global::Android.Runtime.JavaList<global::Com.Twilio.Voice.StatsReport>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnStats (p0);
		}
#pragma warning restore 0169

		IntPtr id_onStats_Ljava_util_List_;
		public unsafe void OnStats (global::System.Collections.Generic.IList<global::Com.Twilio.Voice.StatsReport> p0)
		{
			// A zero ID means onStats has not been looked up yet on this instance.
			if (id_onStats_Ljava_util_List_ == IntPtr.Zero)
				id_onStats_Ljava_util_List_ = JNIEnv.GetMethodID (class_ref, "onStats", "(Ljava/util/List;)V");
			// The managed list becomes a local JNI reference. It must stay valid until
			// CallVoidMethod returns, and it is freed right after so local references do not pile
			// up.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Twilio.Voice.StatsReport>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (Handle, id_onStats_Ljava_util_List_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/StatsListener", typeof (IStatsListenerInvoker));
	}
}
