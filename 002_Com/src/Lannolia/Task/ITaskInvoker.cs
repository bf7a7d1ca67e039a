/*
 * Lets managed code call a Java object that implements the `com/lannolia/task/ITask` interface,
 * and lets Java code call back into a managed `ITask`. The constructor checks that the handle is
 * an instance of that interface, then keeps a global reference to the object's actual runtime
 * class. Each property or method looks up its JNI method ID against that class the first time it
 * is used, caches it, and calls through `JNIEnv`. The static `n_` methods go the other way: they
 * turn raw JNI handles into managed objects and forward to the managed `ITask`, with a
 * `Get...Handler` method caching the delegate for each one. `Dispose` releases the global class
 * reference.
 */
using System;
using System.Runtime.CompilerServices;

using Android.Runtime;

using Java.Interop;

namespace Com.Lannolia.Task {
	/// <summary>
	/// Binds this class to the Java name `com/lannolia/task/ITask`. `DoNotGenerateAcw` stops the
	/// build from producing a Java callable wrapper, because this class only wraps Java objects
	/// that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/lannolia/task/ITask", DoNotGenerateAcw=true)]
	internal class ITaskInvoker : global::Java.Lang.Object, ITask {

		/// <summary>
		/// Global JNI reference to the runtime class of the wrapped instance, which may be a
		/// concrete class rather than the interface. It is set in the constructor, every method ID
		/// is resolved against it, and `Dispose` deletes it and sets it back to zero.
		/// </summary>
		IntPtr class_ref;

		/// <summary>
		/// Class reference of the `ITask` interface itself, taken from the shared `_members`.
		/// `Validate` uses it for the instance-of check.
		/// </summary>
		static IntPtr java_class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands back the single static `_members` instance, so every invoker object shares the
			// same peer metadata.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Returns the per-instance runtime class rather than the interface class, so
			// base-class member lookups resolve against the concrete Java type.
			get { return class_ref; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps or finds the managed peer for a raw handle. `transfer` says whether the peer takes
		/// over the JNI reference or leaves it to the caller.
		/// </summary>
		public static ITask GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ITask> (handle, transfer);
		}

		/// <summary>
		/// Runs inside the base-constructor argument, before any base-class setup, so an unsuitable
		/// handle is rejected before a peer is created for it.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			// The error message names the handle's actual Java class, which helps to tell which
			// object was passed in by mistake.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				        JNIEnv.GetClassNameFromInstance (handle), "com.lannolia.task.ITask"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The check plus the reset to `IntPtr.Zero` below keep a second `Dispose` call from
			// deleting the same global reference twice.
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			// The base class is disposed last, so `class_ref` is released while this object's
			// state is still intact.
			base.Dispose (disposing);
		}

		/// <summary>
		/// `Validate` runs before the base constructor, so by the time this body runs, `Handle` is
		/// known to implement `ITask`.
		/// </summary>
		public ITaskInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// `GetObjectClass` returns a local reference, which lives only in the current JNI
			// frame. It is promoted to a global reference so that later calls from any thread can
			// use it, and then the local reference is deleted so it does not build up.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		/// <summary>
		/// One delegate shared by all instances, created on first request and kept after that so
		/// the runtime can register it as the native implementation of `isComplete`.
		/// </summary>
		static Delegate cb_isComplete;
		/// <summary>
		/// A method ID is cached per instance because it is looked up against this instance's own
		/// runtime class.
		/// </summary>
		IntPtr id_isComplete;
#pragma warning disable 0169
		/// <summary>
		/// Creates the callback delegate only on the first call; later calls return the cached one.
		/// </summary>
		static Delegate GetIsCompleteHandler ()
		{
			if (cb_isComplete == null)
				cb_isComplete = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsComplete);
			return cb_isComplete;
		}

		/// <summary>
		/// Entry point for Java-to-managed calls. `DoNotTransfer` means the wrapper for
		/// `native__this` does not take ownership of a reference it was only lent for this call.
		/// </summary>
		static bool n_IsComplete (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsComplete;
		}
#pragma warning restore 0169

		public bool IsComplete {
			get {
				// Zero means the ID has not been looked up yet. For example, the first read of
				// `IsComplete` resolves `isComplete` with signature `()Z` (no arguments, returns
				// boolean), and later reads reuse the ID.
				if (id_isComplete == IntPtr.Zero)
					id_isComplete = JNIEnv.GetMethodID (class_ref, "isComplete", "()Z");
				// Calls the Java method on the wrapped instance; the JNI boolean comes back as a
				// managed `bool`.
				return JNIEnv.CallBooleanMethod (Handle, id_isComplete);
			}
		}

		static Delegate cb_getResult;
		IntPtr id_getResult;
#pragma warning disable 0169
		static Delegate GetGetResultHandler ()
		{
			if (cb_getResult == null)
				cb_getResult = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetResult);
			return cb_getResult;
		}

		static IntPtr n_GetResult (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java expects a JNI reference it can own, so the managed result is returned as a new
			// local handle instead of a borrowed one.
			return JNIEnv.ToLocalJniHandle (__this.Result);
		}
#pragma warning restore 0169

		public global::Java.Lang.Object Result {
			get {
				if (id_getResult == IntPtr.Zero)
					id_getResult = JNIEnv.GetMethodID (class_ref, "getResult", "()Ljava/lang/Object;");
				// `TransferLocalRef` hands the local reference returned by `CallObjectMethod` to
				// the wrapper, so it is released there and not leaked in this frame.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (JNIEnv.CallObjectMethod (Handle, id_getResult), JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_getStatusCode;
		IntPtr id_getStatusCode;
#pragma warning disable 0169
		static Delegate GetGetStatusCodeHandler ()
		{
			if (cb_getStatusCode == null)
				cb_getStatusCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetStatusCode);
			return cb_getStatusCode;
		}

		static int n_GetStatusCode (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the managed implementation's `StatusCode`; the `int` goes back to Java
			// unchanged.
			return __this.StatusCode;
		}
#pragma warning restore 0169

		public int StatusCode {
			get {
				if (id_getStatusCode == IntPtr.Zero)
					id_getStatusCode = JNIEnv.GetMethodID (class_ref, "getStatusCode", "()I");
				// `()I` resolves a no-argument Java method that returns an `int`.
				return JNIEnv.CallIntMethod (Handle, id_getStatusCode);
			}
		}

		static Delegate cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_;
		/// <summary>
		/// The two `setOnCompleteListener` overloads have different JNI signatures, so each keeps
		/// its own cached method ID and callback delegate.
		/// </summary>
		IntPtr id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_;
#pragma warning disable 0169
		static Delegate GetSetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Handler ()
		{
			if (cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_ == null)
				cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_);
			return cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_;
		}

		/// <summary>
		/// Called from Java. It wraps both the task and the listener handle without taking
		/// ownership, then returns the managed method's result to Java as a fresh local reference.
		/// </summary>
		static IntPtr n_SetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lannolia.Task.IOnCompleteListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnCompleteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetOnCompleteListener (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns the `ITask` that the Java method returns, wrapped in a managed peer. Whether
		/// that is the same Java object as this one depends on the Java implementation.
		/// </summary>
		public unsafe global::Com.Lannolia.Task.ITask SetOnCompleteListener (global::Com.Lannolia.Task.IOnCompleteListener p0)
		{
			if (id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_ == IntPtr.Zero)
				id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_ = JNIEnv.GetMethodID (class_ref, "setOnCompleteListener", "(Lcom/lannolia/task/OnCompleteListener;)Lcom/lannolia/task/ITask;");
			// The one argument goes in a stack-allocated `JValue` array, which is valid only for
			// the length of this call.
			JValue* __args = stackalloc JValue [1];
			// A null listener is passed to Java as a null reference. A non-null listener is cast
			// to `Java.Lang.Object` to reach its handle, so a listener that is not a Java-backed
			// object throws `InvalidCastException`.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (JNIEnv.CallObjectMethod (Handle, id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_;
		IntPtr id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_;
#pragma warning disable 0169
		static Delegate GetSetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_Handler ()
		{
			if (cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_ == null)
				cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_);
			return cb_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_;
		}

		/// <summary>
		/// Same as the one-argument callback, but it also wraps a `Looper` handle, so the managed
		/// implementation gets both the listener and the looper to deliver on.
		/// </summary>
		static IntPtr n_SetOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lannolia.Task.IOnCompleteListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnCompleteListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Looper p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Looper> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetOnCompleteListener (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// Overload that also passes a `Looper`; its JNI signature takes two object arguments and
		/// returns `ITask`.
		/// </summary>
		public unsafe global::Com.Lannolia.Task.ITask SetOnCompleteListener (global::Com.Lannolia.Task.IOnCompleteListener p0, global::Android.OS.Looper p1)
		{
			if (id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_ == IntPtr.Zero)
				id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_ = JNIEnv.GetMethodID (class_ref, "setOnCompleteListener", "(Lcom/lannolia/task/OnCompleteListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;");
			// Two slots: the listener at index 0 and the looper at index 1, in the order of the
			// Java signature.
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// A null `Looper` becomes a null Java reference, like a null listener.
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (JNIEnv.CallObjectMethod (Handle, id_setOnCompleteListener_Lcom_lannolia_task_OnCompleteListener_Landroid_os_Looper_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_;
		/// <summary>
		/// Cached ID for the one-argument `setOnFailureListener`, resolved against `class_ref` on
		/// first use.
		/// </summary>
		IntPtr id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_;
#pragma warning disable 0169
		static Delegate GetSetOnFailureListener_Lcom_lannolia_task_OnFailureListener_Handler ()
		{
			if (cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_ == null)
				cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOnFailureListener_Lcom_lannolia_task_OnFailureListener_);
			return cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_;
		}

		/// <summary>
		/// Java-to-managed bridge for the one-argument failure listener. It wraps the listener
		/// without taking ownership and returns the resulting task as a new local reference.
		/// </summary>
		static IntPtr n_SetOnFailureListener_Lcom_lannolia_task_OnFailureListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lannolia.Task.IOnFailureListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnFailureListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetOnFailureListener (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Registers a failure listener on the Java task and wraps the returned task. Argument
		/// handling matches `SetOnCompleteListener`.
		/// </summary>
		public unsafe global::Com.Lannolia.Task.ITask SetOnFailureListener (global::Com.Lannolia.Task.IOnFailureListener p0)
		{
			if (id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_ == IntPtr.Zero)
				id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_ = JNIEnv.GetMethodID (class_ref, "setOnFailureListener", "(Lcom/lannolia/task/OnFailureListener;)Lcom/lannolia/task/ITask;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (JNIEnv.CallObjectMethod (Handle, id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_;
		IntPtr id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_;
#pragma warning disable 0169
		static Delegate GetSetOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_Handler ()
		{
			if (cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_ == null)
				cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_);
			return cb_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_;
		}

		/// <summary>
		/// Java-to-managed bridge for the failure listener plus `Looper` overload.
		/// </summary>
		static IntPtr n_SetOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lannolia.Task.IOnFailureListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnFailureListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Looper p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Looper> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetOnFailureListener (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// Failure-listener overload with a `Looper`. Its arguments are laid out as in the
		/// two-argument `SetOnCompleteListener`.
		/// </summary>
		public unsafe global::Com.Lannolia.Task.ITask SetOnFailureListener (global::Com.Lannolia.Task.IOnFailureListener p0, global::Android.OS.Looper p1)
		{
			if (id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_ == IntPtr.Zero)
				id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_ = JNIEnv.GetMethodID (class_ref, "setOnFailureListener", "(Lcom/lannolia/task/OnFailureListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (JNIEnv.CallObjectMethod (Handle, id_setOnFailureListener_Lcom_lannolia_task_OnFailureListener_Landroid_os_Looper_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_;
		/// <summary>
		/// Cached ID for the one-argument `setOnSuccessListener`. It stays zero until the first
		/// call.
		/// </summary>
		IntPtr id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_;
#pragma warning disable 0169
		static Delegate GetSetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Handler ()
		{
			if (cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_ == null)
				cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_SetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_);
			return cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_;
		}

		/// <summary>
		/// Java-to-managed bridge for the one-argument success listener.
		/// </summary>
		static IntPtr n_SetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lannolia.Task.IOnSuccessListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnSuccessListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetOnSuccessListener (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Registers a success listener on the Java task and returns the wrapped task that Java
		/// returns.
		/// </summary>
		public unsafe global::Com.Lannolia.Task.ITask SetOnSuccessListener (global::Com.Lannolia.Task.IOnSuccessListener p0)
		{
			if (id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_ == IntPtr.Zero)
				id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_ = JNIEnv.GetMethodID (class_ref, "setOnSuccessListener", "(Lcom/lannolia/task/OnSuccessListener;)Lcom/lannolia/task/ITask;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (JNIEnv.CallObjectMethod (Handle, id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_, __args), JniHandleOwnership.TransferLocalRef);
		}

		static Delegate cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_;
		IntPtr id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_;
#pragma warning disable 0169
		static Delegate GetSetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_Handler ()
		{
			if (cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_ == null)
				cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_);
			return cb_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_;
		}

		/// <summary>
		/// Java-to-managed bridge for the success listener plus `Looper` overload.
		/// </summary>
		static IntPtr n_SetOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Lannolia.Task.ITask __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lannolia.Task.IOnSuccessListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.IOnSuccessListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Looper p1 = global::Java.Lang.Object.GetObject<global::Android.OS.Looper> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.SetOnSuccessListener (p0, p1));
		}
#pragma warning restore 0169

		/// <summary>
		/// Success-listener overload with a `Looper`. A null `Looper` is passed as a null Java
		/// reference.
		/// </summary>
		public unsafe global::Com.Lannolia.Task.ITask SetOnSuccessListener (global::Com.Lannolia.Task.IOnSuccessListener p0, global::Android.OS.Looper p1)
		{
			if (id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_ == IntPtr.Zero)
				id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_ = JNIEnv.GetMethodID (class_ref, "setOnSuccessListener", "(Lcom/lannolia/task/OnSuccessListener;Landroid/os/Looper;)Lcom/lannolia/task/ITask;");
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			// The returned local reference is given to the new wrapper, as in the other setters.
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (JNIEnv.CallObjectMethod (Handle, id_setOnSuccessListener_Lcom_lannolia_task_OnSuccessListener_Landroid_os_Looper_, __args), JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Static peer metadata keyed by the interface's JNI name. It is created when the type is
		/// initialized and backs `java_class_ref`, `JniPeerMembers` and `ThresholdType`.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/task/ITask", typeof (ITaskInvoker));
	}
}
