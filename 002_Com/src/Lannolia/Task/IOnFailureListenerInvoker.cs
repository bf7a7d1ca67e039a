/*
 * Lets managed code call onFailure(int) on a Java OnFailureListener, and lets Java call a managed
 * one. Construction validates the handle, then keeps a global reference to the object's class for
 * ThresholdClass and method lookup until Dispose. Outgoing calls cache the method ID per wrapper
 * and pass the single int by value. Incoming calls arrive through a static delegate built on first
 * request.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lannolia.Task {
	/// <summary>
	/// Wraps a Java object that implements com.lannolia.task.OnFailureListener but has no managed class of its own, and holds
	/// the callback Java uses to reach a managed implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/lannolia/task/OnFailureListener", DoNotGenerateAcw=true)]
	internal class IOnFailureListenerInvoker : global::Java.Lang.Object, IOnFailureListener {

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
			// On a mismatch, the exception message carries the handle's actual class name next to
			// the expected interface name, so the wrong object can be identified.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "com.lannolia.task.OnFailureListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Only a nonzero reference is freed, and class_ref is then zeroed, so a repeated
			// Dispose skips the JNI call before the base class runs.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnFailureListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a frame-bound local reference, so it is copied into a global
			// one for the lifetime of this wrapper and the local copy is dropped.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onFailure_I;
#pragma warning disable 0169
		static Delegate GetOnFailure_IHandler ()
		{
			// On the first request this builds the wrapped delegate, and every later request gets
			// the same instance.
			if (cb_onFailure_I == null)
				cb_onFailure_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_OnFailure_I);
			return cb_onFailure_I;
		}

		/// <summary>
		/// Called from Java on a managed implementation. The incoming handles still belong to the
		/// caller's frame, hence DoNotTransfer.
		/// </summary>
		static void n_OnFailure_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnFailureListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Only an int crosses the boundary, so there are no argument references to wrap or
			// release.
			__this.OnFailure (p0);
		}
#pragma warning restore 0169

		IntPtr id_onFailure_I;
		public unsafe void OnFailure (int p0)
		{
			// The method ID is cached per wrapper, and class_ref is used so the ID belongs to the
			// object's real class.
			if (id_onFailure_I == IntPtr.Zero)
				id_onFailure_I = JNIEnv.GetMethodID (class_ref, "onFailure", "(I)V");
			// One slot holds the single int, and the stack buffer only needs to last for this one
			// call.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			JNIEnv.CallVoidMethod (Handle, id_onFailure_I, __args);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/task/OnFailureListener", typeof (IOnFailureListenerInvoker));
	}
}
