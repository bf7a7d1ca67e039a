/*
 * Lets .NET code receive the Java progress callbacks through a managed subclass that overrides
 * OnStarted, OnProgress and OnCompleted. When Java calls one of these methods, the runtime asks
 * for the handler named in the method's Register attribute. That handler returns a cached delegate
 * to a static n_ method. The n_ method finds the managed peer of the Java object and calls the
 * override. The public constructor runs the other way, creating the Java half of a new managed
 * instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {
	/// <summary>
	/// <para>Implement this class to receive a callback when object download progress.</para>
	/// </summary>
	/// <java-name>com/twilio/chat/ProgressListener</java-name>
	[global::Android.Runtime.Register ("com/twilio/chat/ProgressListener", DoNotGenerateAcw=true)]
	public abstract class ProgressListener : global::Java.Lang.Object, global::Com.Twilio.Chat.Internal.IInternalProgressListener {
		/// <summary>
		/// JNI handle of the Java class, read from the shared _members table rather than looked up
		/// again.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One JNI member table for the Java ProgressListener class, shared by all instances; every
		/// Java call and constructor lookup in this class goes through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/ProgressListener", typeof (ProgressListener));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// Together with ThresholdType, pins this binding level to the Java ProgressListener class
		/// and this managed type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object handle; transfer says whether this wrapper takes over the
		/// JNI reference or leaves it with the caller.
		/// </summary>
		protected ProgressListener (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static Delegate cb_onCompleted_Ljava_lang_String_;
		#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on the first request and keeps it in the static field, so later
		/// registrations reuse the same delegate instead of wrapping n_OnCompleted again.
		/// </summary>
		static Delegate GetOnCompleted_Ljava_lang_String_Handler ()
		{
			if (cb_onCompleted_Ljava_lang_String_ == null)
				cb_onCompleted_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnCompleted_Ljava_lang_String_);
			return cb_onCompleted_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point for Java's onCompleted; DoNotTransfer leaves the JNI references to Java,
		/// since both belong to the calling frame.
		/// </summary>
		static void n_OnCompleted_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_mediaSid)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.ProgressListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A null Java string becomes a null mediaSid, which is passed to the override
			// unchanged.
			string mediaSid = JNIEnv.GetString (native_mediaSid, JniHandleOwnership.DoNotTransfer);
			__this.OnCompleted (mediaSid);
		}
		#pragma warning restore 0169

		static Delegate cb_onProgress_J;
		#pragma warning disable 0169
		static Delegate GetOnProgress_JHandler ()
		{
			if (cb_onProgress_J == null)
				cb_onProgress_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_OnProgress_J);
			return cb_onProgress_J;
		}

		/// <summary>
		/// The Java long arrives as a plain value, so no conversion or reference cleanup is needed
		/// before calling OnProgress.
		/// </summary>
		static void n_OnProgress_J (IntPtr jnienv, IntPtr native__this, long bytes)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.ProgressListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnProgress (bytes);
		}
		#pragma warning restore 0169

		static Delegate cb_onStarted;
		#pragma warning disable 0169
		static Delegate GetOnStartedHandler ()
		{
			if (cb_onStarted == null)
				cb_onStarted = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnStarted);
			return cb_onStarted;
		}

		static void n_OnStarted (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Twilio.Chat.ProgressListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnStarted ();
		}
		#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.twilio.chat']/class[@name='ProgressListener']/constructor[@name='ProgressListener' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe ProgressListener () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this instance, and
			// creating another would leave two Java peers.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// GetType() gives the runtime type, so a managed subclass gets its own matching
				// Java type rather than the abstract base. FinishCreateInstance then runs the Java
				// no-argument constructor.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ProgressListener']/method[@name='onCompleted' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("onCompleted", "(Ljava/lang/String;)V", "GetOnCompleted_Ljava_lang_String_Handler")]
		public abstract void OnCompleted (string mediaSid);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ProgressListener']/method[@name='onProgress' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("onProgress", "(J)V", "GetOnProgress_JHandler")]
		public abstract void OnProgress (long bytes);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='ProgressListener']/method[@name='onStarted' and count(parameter)=0]"
		[Register ("onStarted", "()V", "GetOnStartedHandler")]
		public abstract void OnStarted ();
	}
}
