/*
 * Carries onComplete(int, Object) in both directions for a Java OnCompleteListener. Managed
 * callers reach Java through OnComplete, which finds the method on the object's own class and
 * passes the int and the object's handle. That class is held as a global reference from
 * construction to Dispose. Java reaches a managed listener through the cached delegate and
 * n_OnComplete_ILjava_lang_Object_, which wraps both references without taking them over.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lannolia.Task {
	/// <summary>
	/// Wraps a Java object that implements com.lannolia.task.OnCompleteListener but has no managed class of its own, and holds
	/// the callback Java uses to reach a managed implementation.
	/// </summary>
	[global::Android.Runtime.Register ("com/lannolia/task/OnCompleteListener", DoNotGenerateAcw=true)]
	internal class IOnCompleteListenerInvoker : global::Java.Lang.Object, IOnCompleteListener {

		/// <summary>
		/// Global reference to the runtime class of the wrapped object. It is zero after Dispose.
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
			// JNI IsInstanceOf accepts any class that implements the interface, so every
			// implementer passes, not only one exact class.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "com.lannolia.task.OnCompleteListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IOnCompleteListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference from GetObjectClass is made global so it outlives this JNI
			// frame. The local one is deleted at once so it does not take up a slot in the local
			// reference table.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_onComplete_ILjava_lang_Object_;
#pragma warning disable 0169
		static Delegate GetOnComplete_ILjava_lang_Object_Handler ()
		{
			// The delegate is created on first request, and the static field keeps it alive while
			// Java may still invoke it.
			if (cb_onComplete_ILjava_lang_Object_ == null)
				cb_onComplete_ILjava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPIL_V) n_OnComplete_ILjava_lang_Object_);
			return cb_onComplete_ILjava_lang_Object_;
		}

		/// <summary>
		/// Called from Java on a managed implementation. The incoming handles still belong to the
		/// caller's frame, hence DoNotTransfer.
		/// </summary>
		static void n_OnComplete_ILjava_lang_Object_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnCompleteListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The int and the wrapped object go straight to the managed listener, and nothing is
			// returned to Java.
			__this.OnComplete (p0, p1);
		}
#pragma warning restore 0169

		IntPtr id_onComplete_ILjava_lang_Object_;
		public unsafe void OnComplete (int p0, global::Java.Lang.Object p1)
		{
			// The method ID is looked up once per wrapper against class_ref and cached, so later
			// calls skip the JNI lookup. The signature (ILjava/lang/Object;)V means an int and an
			// Object in, and void out.
			if (id_onComplete_ILjava_lang_Object_ == IntPtr.Zero)
				id_onComplete_ILjava_lang_Object_ = JNIEnv.GetMethodID (class_ref, "onComplete", "(ILjava/lang/Object;)V");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0);
			// A null p1 is sent as a zero handle, which Java sees as null. Otherwise the existing
			// handle is passed and no new reference is made.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			JNIEnv.CallVoidMethod (Handle, id_onComplete_ILjava_lang_Object_, __args);
		}

		/// <summary>
		/// The field is declared last, but it is read only through properties and methods that run
		/// after static initialization, so its position does not matter.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/task/OnCompleteListener", typeof (IOnCompleteListenerInvoker));
	}
}
