/*
 * Wraps any Java object that implements the chat library's Disposable interface, so managed code
 * can call its dispose method. The constructor checks the reference with Validate, then keeps a
 * global reference to the object's own Java class. Dispose() resolves the method ID on that class
 * once and caches it, and Dispose(bool) releases the class reference.
 */
using System;
using Android.Runtime;

namespace Com.Twilio.Chat {

	[global::Android.Runtime.Register ("com/twilio/chat/Disposable", DoNotGenerateAcw=true)]
	internal class IDisposableInvoker : global::Java.Lang.Object, IDisposable {

		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Disposable", typeof (IDisposableInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static IDisposable GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IDisposable> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so a handle of the wrong Java type throws
			// InvalidCastException and is never wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.twilio.chat.Disposable"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IDisposableInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference. It is promoted to a global one so it
			// outlives the current JNI frame, and the local copy is freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_dispose;
		static Delegate GetDisposeHandler ()
		{
			if (cb_dispose == null)
				cb_dispose = JNINativeWrapper.CreateDelegate (new Action<IntPtr, IntPtr> (n_Dispose));
			return cb_dispose;
		}

		/// <summary>
		/// Entry point for calls from Java: it finds the managed wrapper without taking ownership
		/// of the handle and forwards to its Dispose.
		/// </summary>
		static void n_Dispose (IntPtr jnienv, IntPtr native__this)
		{
			IDisposable __this = global::Java.Lang.Object.GetObject<IDisposable> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Dispose ();
		}

		IntPtr id_dispose;
		public void Dispose ()
		{
			// The method ID is looked up only on the first call and reused afterwards.
			if (id_dispose == IntPtr.Zero)
				id_dispose = JNIEnv.GetMethodID (class_ref, "dispose", "()V");
			JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_dispose);
		}
	}
}
