/*
 * Lets managed code call tilingCallback on a Java object known only as a TilingListener, and lets
 * Java call a managed implementation of the same method. The constructor checks the handle against
 * the listener type, then keeps the object's own class in a global reference until Dispose.
 * Outgoing calls pass two ints and turn the Java result into a WPSContinuation. Incoming calls
 * arrive through a static delegate built on first request.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Dratefen.Wps {
	/// <summary>
	/// Wraps a Java object that implements com.dratefen.wps.TilingListener but has no managed class of its own, and holds
	/// the callback Java uses to reach a managed implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/dratefen/wps/TilingListener", DoNotGenerateAcw=true)]
	internal class ITilingListenerInvoker : global::Java.Lang.Object, ITilingListener {

		/// <summary>
		/// Global reference to the wrapped object's actual class, not the interface. It is nonzero
		/// from construction until Dispose.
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

		static IntPtr Validate (IntPtr handle)
		{
			// Validate runs before the base constructor, so a handle of the wrong class throws
			// here before any wrapper owns it.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "com.dratefen.wps.TilingListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroing the field after the delete keeps a second Dispose from freeing the same
			// global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ITilingListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass yields a local reference that dies with the current JNI frame. Making
			// it global lets later calls reuse the class, and the local one is then released.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_tilingCallback_II;
#pragma warning disable 0169
		static Delegate GetTilingCallback_IIHandler ()
		{
			// The delegate is built once and kept in a static field, so it stays reachable for as
			// long as Java may call it.
			if (cb_tilingCallback_II == null)
				cb_tilingCallback_II = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPII_L) n_TilingCallback_II);
			return cb_tilingCallback_II;
		}

		/// <summary>
		/// Called from Java on a managed implementation. The incoming handles still belong to the
		/// caller's frame, hence DoNotTransfer.
		/// </summary>
		static IntPtr n_TilingCallback_II (IntPtr jnienv, IntPtr native__this, int p0, int p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.ITilingListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle hands Java a local reference to the managed result, which becomes
			// the method's return value.
			return JNIEnv.ToLocalJniHandle (__this.TilingCallback (p0, p1));
		}
#pragma warning restore 0169

		IntPtr id_tilingCallback_II;
		public unsafe global::Com.Dratefen.Wps.WPSContinuation TilingCallback (int p0, int p1)
		{
			// The lookup uses class_ref, so the ID comes from the object's real class. It is
			// cached per wrapper and looked up only on the first call.
			if (id_tilingCallback_II == IntPtr.Zero)
				id_tilingCallback_II = JNIEnv.GetMethodID (class_ref, "tilingCallback", "(II)Lcom/dratefen/wps/WPSContinuation;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			__args [1] = new JValue (p1);
			// CallObjectMethod returns a local reference, and TransferLocalRef hands it to the
			// returned wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSContinuation> (JNIEnv.CallObjectMethod (Handle, id_tilingCallback_II, __args), JniHandleOwnership.TransferLocalRef);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dratefen/wps/TilingListener", typeof (ITilingListenerInvoker));
	}
}
