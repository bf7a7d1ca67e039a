/*
 * Lets managed code call retain and release on any Java object implementing the reference-counted
 * interface, and lets Java reach a managed implementation through the static n_ callbacks. The
 * constructor checks the handle's type, then keeps a global reference to the object's own class.
 * Each call looks up its method ID against that class on first use and caches it. Dispose deletes
 * that class reference.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Bralatia.Webrtc {
	/// <summary>
	/// Wraps a Java reference-counted object that has no managed class of its own, and holds the
	/// callbacks Java uses to retain and release a managed one.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("bralatia/webrtc/RefCounted", DoNotGenerateAcw=true)]
	internal class IRefCountedInvoker : global::Java.Lang.Object, IRefCounted {

		/// <summary>
		/// Global reference to the wrapped object's runtime class, not the interface; both method
		/// lookups need it, and it is zero after Dispose.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// The interface's class, used only by Validate for the type test.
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

		public static IRefCounted GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IRefCounted> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor takes the handle, so an object of the wrong type
			// fails with InvalidCastException naming its actual Java class.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "bralatia.webrtc.RefCounted"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Resetting to zero after the delete keeps a second Dispose from freeing the same
			// global reference twice.
			if (class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
			class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IRefCountedInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass gives a local reference valid only in this JNI frame, so it is
			// promoted to a global one and the local one freed at once.
			var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
			class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
			global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
		}

		static Delegate cb_release;
#pragma warning disable 0169
		static Delegate GetReleaseHandler ()
		{
			// Built on the first request and kept in the static field, so later requests get the
			// same delegate.
			if (cb_release == null)
				cb_release = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Release);
			return cb_release;
		}

		static void n_Release (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves the incoming handle owned by the Java caller, so this callback
			// never releases it.
			IRefCounted __this = global::Java.Lang.Object.GetObject<Bralatia.Webrtc.IRefCounted> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Release ();
		}
#pragma warning restore 0169

		IntPtr id_release;
		public unsafe void Release ()
		{
			if (id_release == IntPtr.Zero)
				id_release = JNIEnv.GetMethodID (class_ref, "release", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_release);
		}

		static Delegate cb_retain;
#pragma warning disable 0169
		static Delegate GetRetainHandler ()
		{
			if (cb_retain == null)
				cb_retain = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Retain);
			return cb_retain;
		}

		static void n_Retain (IntPtr jnienv, IntPtr native__this)
		{
			IRefCounted __this = global::Java.Lang.Object.GetObject<Bralatia.Webrtc.IRefCounted> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Retain ();
		}
#pragma warning restore 0169

		IntPtr id_retain;
		public unsafe void Retain ()
		{
			if (id_retain == IntPtr.Zero)
				id_retain = JNIEnv.GetMethodID (class_ref, "retain", "()V");
			JNIEnv.CallVoidMethod  (Handle, id_retain);
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("bralatia/webrtc/RefCounted", typeof (IRefCountedInvoker));
	}
}
