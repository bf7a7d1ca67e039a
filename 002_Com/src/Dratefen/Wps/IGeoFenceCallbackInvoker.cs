/*
 * Lets managed code call handleGeoFence on a Java object that implements the GeoFenceCallback
 * interface, and lets Java call a managed implementation. The managed call looks the method up
 * once on the object's own class, passes the two arguments as JNI handles and wraps the returned
 * continuation. Calls from Java go through a cached native delegate that wraps the incoming
 * handles and hands the result back as a local reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Dratefen.Wps {
	/// <summary>
	/// Wraps a Java object that implements com.dratefen.wps.GeoFenceCallback but has no managed class of its own, and holds
	/// the callback Java uses to reach a managed implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/dratefen/wps/GeoFenceCallback", DoNotGenerateAcw=true)]
	internal class IGeoFenceCallbackInvoker : global::Java.Lang.Object, IGeoFenceCallback {

		/// <summary>
		/// Global reference to the wrapped object's actual class. It is taken in the constructor,
		/// used for the method lookup and released in Dispose.
		/// </summary>
		IntPtr class_ref;

		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Rejects a handle whose object is not an instance of the interface before the base
		/// constructor takes it, throwing an InvalidCastException that names both types.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "com.dratefen.wps.GeoFenceCallback"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Frees the class reference once and zeroes it, so a second Dispose does not delete it
			// again.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IGeoFenceCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a reference that is local to the current JNI frame. It is
			// promoted to a global one that outlives the call, and the local one is then freed.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the native delegate on the first request and reuses it afterwards.
		/// </summary>
		static Delegate GetHandleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_Handler ()
		{
			if (cb_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_ == null)
				cb_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_HandleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_);
			return cb_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_;
		}

		/// <summary>
		/// Called from Java on a managed implementation. The incoming handles still belong to the
		/// caller's frame, hence DoNotTransfer.
		/// </summary>
		static IntPtr n_HandleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.IGeoFenceCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Dratefen.Wps.WPSGeoFence p0 = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSGeoFence> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Dratefen.Wps.WPSLocation p1 = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The managed result goes back as a new local reference, which Java receives as the
			// return value.
			return JNIEnv.ToLocalJniHandle (__this.HandleGeoFence (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_;
		public unsafe global::Com.Dratefen.Wps.WPSContinuation HandleGeoFence (global::Com.Dratefen.Wps.WPSGeoFence p0, global::Com.Dratefen.Wps.WPSLocation p1)
		{
			// The method ID is looked up on the first call only, by name and JNI signature, and
			// cached for this instance.
			if (id_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_ == IntPtr.Zero)
				id_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_ = JNIEnv.GetMethodID (class_ref, "handleGeoFence", "(Lcom/dratefen/wps/WPSGeoFence;Lcom/dratefen/wps/WPSLocation;)Lcom/dratefen/wps/WPSContinuation;");
			JValue* __args = stackalloc JValue [2];
			// A null argument is passed as a zero handle, which Java sees as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// TransferLocalRef hands ownership of the returned local reference to the wrapper
			// object.
			return global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSContinuation> (JNIEnv.CallObjectMethod (Handle, id_handleGeoFence_Lcom_dratefen_wps_WPSGeoFence_Lcom_dratefen_wps_WPSLocation_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Peer member data for the Java interface; java_class_ref and JniPeerMembers both read
		/// from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dratefen/wps/GeoFenceCallback", typeof (IGeoFenceCallbackInvoker));
	}
}
