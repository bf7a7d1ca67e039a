/*
 * Connects two Java listener interfaces, one for registration and one for unregistration, to
 * managed code in both directions. For each interface, an invoker wraps a Java object that
 * implements it. Managed calls on the invoker reach that object through JNI method IDs looked up
 * on its runtime class, and static n_ entry points turn Java calls into managed interface calls.
 * For each interface, an implementor is a Java-visible object whose callbacks raise managed
 * EventHandler fields with a stored sender. Invokers hold a global class reference from
 * construction until Dispose, and each string sent to Java is a local reference deleted after the
 * call.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

	namespace Com.Twilio.Voice {
		/// <summary>
		/// Managed proxy for an existing Java object that implements the registration listener;
		/// calls made on it are forwarded over JNI to that object.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/twilio/voice/RegistrationListener", DoNotGenerateAcw=true)]
		internal class IRegistrationListenerInvoker : global::Java.Lang.Object, IRegistrationListener {

			/// <summary>
			/// Global reference to the wrapped object's runtime class. It is taken in the
			/// constructor and released in Dispose. Method IDs are looked up on it, and it is also
			/// returned as ThresholdClass.
			/// </summary>
			IntPtr class_ref;
			
			/// <summary>
			/// Handle of the Java interface type itself rather than the object's class; Validate
			/// uses it for the instance-of check.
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

			/// <summary>
			/// Returns the managed peer for a JNI handle; transfer decides whether the wrapper
			/// takes ownership of that reference.
			/// </summary>
			public static IRegistrationListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IRegistrationListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the base-constructor argument, so it checks the handle before any peer is
			/// built. If the object does not implement the interface, it throws
			/// InvalidCastException naming the object's actual Java class.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.twilio.voice.RegistrationListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class reference and then zeroes it. A second Dispose then skips the
			/// delete instead of freeing the same global reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IRegistrationListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference that is valid only in the current JNI
				// frame. It is promoted to a global reference that lives as long as the wrapper,
				// and the local one is freed so it does not stay in the local reference table.
				var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
			}

			/// <summary>
			/// Delegate shared by all instances. It is built on the first request and reused
			/// afterwards.
			/// </summary>
			static Delegate cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Wraps the static n_ method in a native-callable delegate by casting it to
			/// _JniMarshal_PPLLL_V; later requests return the cached delegate.
			/// </summary>
			static Delegate GetRegistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_RegistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_);
				return cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Entry point for calls from Java, where every argument arrives as a raw JNI handle.
			/// The target and exception are resolved to managed peers and the strings are copied,
			/// all with DoNotTransfer so Java keeps its references. The call then goes through the
			/// interface to whatever managed implementation backs the object.
			/// </summary>
			static void n_RegistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				IRegistrationListener __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IRegistrationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Twilio.Voice.RegistrationException p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.RegistrationException> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
				string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer)!;
				__this.RegistrationListenerOnError (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID for onError, cached per instance and zero until the first call.
			/// </summary>
			IntPtr id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_;
			public unsafe void RegistrationListenerOnError (global::Com.Twilio.Voice.RegistrationException p0, string p1, string p2)
			{
				// Looked up on class_ref, the object's runtime class, using the exact JNI
				// signature of onError; later calls reuse the cached ID.
				if (id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/twilio/voice/RegistrationException;Ljava/lang/String;Ljava/lang/String;)V");
				// The strings are copied into new Java strings whose local references are deleted
				// once the call returns.
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				JValue* __args = stackalloc JValue [3];
				// The exception is passed by its existing handle, so no reference is created or
				// deleted for it; a null exception is sent as a null JNI reference.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				// The argument slots follow the order of the Java signature: the exception first,
				// then the two strings.
				JNIEnv.CallVoidMethod  (Handle, id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}

			/// <summary>
			/// Shared, lazily built delegate for the onRegistered entry point, following the same
			/// pattern as the onError delegate.
			/// </summary>
			static Delegate cb_onRegistered_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnRegistered_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_onRegistered_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_onRegistered_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnRegistered_Ljava_lang_String_Ljava_lang_String_);
				return cb_onRegistered_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Same conversion as the error entry point, with two string arguments and no
			/// exception.
			/// </summary>
			static void n_OnRegistered_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IRegistrationListener __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IRegistrationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
				__this.OnRegistered (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Per-instance cache for the onRegistered method ID.
			/// </summary>
			IntPtr id_onRegistered_Ljava_lang_String_Ljava_lang_String_;
			public unsafe void OnRegistered (string p0, string p1)
			{
				if (id_onRegistered_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_onRegistered_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onRegistered", "(Ljava/lang/String;Ljava/lang/String;)V");
				// Both strings become local references that are freed right after CallVoidMethod.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				JNIEnv.CallVoidMethod  (Handle, id_onRegistered_Ljava_lang_String_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			/// <summary>
			/// Binds the Java interface name to this invoker type; java_class_ref and
			/// JniPeerMembers both read from it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/RegistrationListener", typeof (IRegistrationListenerInvoker));
		}
		
		/// <summary>
		/// Immutable carrier for the three error-callback arguments. They are set once in the
		/// constructor and exposed through read-only properties named by position.
		/// </summary>
		public class RegistrationListenerOnErrorEventArgs : global::System.EventArgs {

			public RegistrationListenerOnErrorEventArgs (global::Com.Twilio.Voice.RegistrationException p0, string p1, string p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Twilio.Voice.RegistrationException p0;
			public global::Com.Twilio.Voice.RegistrationException P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}

			string p2;
			public string P2 {
				get { return p2; }
			}
		}
		
		/// <summary>
		/// Java-visible object registered under its own Java class name. When Java invokes its
		/// listener methods, each one raises the matching managed handler.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/twilio/voice/RegistrationListenerImplementor")]
		internal sealed class IRegistrationListenerImplementor : global::Java.Lang.Object, IRegistrationListener {

			/// <summary>
			/// Passed as the sender to every handler; fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java instance through its no-argument constructor in two steps.
			/// TransferLocalRef gives the wrapper ownership of the new local reference, and
			/// FinishCreateInstance then runs the Java constructor on that handle.
			/// </summary>
			public IRegistrationListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/twilio/voice/RegistrationListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}


#pragma warning disable 0649
			/// <summary>
			/// Null until a subscriber is assigned; while it is null, onError calls from Java are
			/// ignored.
			/// </summary>
			public EventHandler<Com.Twilio.Voice.RegistrationListenerOnErrorEventArgs>? RegistrationListenerOnErrorHandler;
#pragma warning restore 0649

			public void RegistrationListenerOnError (global::Com.Twilio.Voice.RegistrationException p0, string p1, string p2)
			{
				// The field is read into a local first, so clearing it on another thread between
				// the null check and the call cannot cause a null invocation.
				var __h = RegistrationListenerOnErrorHandler;
				if (__h != null)
					__h (sender, new Com.Twilio.Voice.RegistrationListenerOnErrorEventArgs (p0, p1, p2));
			}

#pragma warning disable 0649
			/// <summary>
			/// Handler for successful registration; when it is null, onRegistered does nothing.
			/// </summary>
			public EventHandler<Com.Twilio.Voice.RegisteredEventArgs>? OnRegisteredHandler;
#pragma warning restore 0649

			public void OnRegistered (string p0, string p1)
			{
				// Copies the field to a local before the check, as the error path does, and passes
				// both strings on in RegisteredEventArgs.
				var __h = OnRegisteredHandler;
				if (__h != null)
					__h (sender, new Com.Twilio.Voice.RegisteredEventArgs (p0, p1));
			}

			/// <summary>
			/// Returns true only when neither handler is set, so no callback would reach any
			/// subscriber.
			/// </summary>
			internal static bool __IsEmpty (IRegistrationListenerImplementor value)
			{
				return (value.RegistrationListenerOnErrorHandler == null && value.OnRegisteredHandler == null);
			}
		}
		/// <summary>
		/// Counterpart of the registration invoker for the unregistration listener; its onError
		/// also carries a RegistrationException.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("com/twilio/voice/UnregistrationListener", DoNotGenerateAcw=true)]
		internal class IUnregistrationListenerInvoker : global::Java.Lang.Object, IUnregistrationListener {

			/// <summary>
			/// Global class reference with the same lifetime rules as in the registration invoker:
			/// acquired in the constructor and released once in Dispose.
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

			public static IUnregistrationListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IUnregistrationListener> (handle, transfer);
			}

			/// <summary>
			/// Throws InvalidCastException before base construction when the object does not
			/// implement the unregistration interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.twilio.voice.UnregistrationListener"));
				return handle;
			}

			/// <summary>
			/// Zeroes class_ref after deleting it, so repeated disposal does not delete the global
			/// reference twice.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IUnregistrationListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// Keeps a global reference to the object's class and frees the temporary local
				// reference at once.
				var class_local_ref = global::Android.Runtime.JNIEnv.GetObjectClass (Handle);
				class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef (class_local_ref);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (class_local_ref);
			}

			/// <summary>
			/// Lazily built delegate for the unregistration error entry point, shared across
			/// instances.
			/// </summary>
			static Delegate cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetUnregistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_UnregistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_);
				return cb_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Resolves the target, exception and strings without taking ownership of the Java
			/// references, then calls the managed UnregistrationListenerOnError.
			/// </summary>
			static void n_UnregistrationListenerOnError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				IUnregistrationListener __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IUnregistrationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				global::Com.Twilio.Voice.RegistrationException p0 = global::Java.Lang.Object.GetObject<global::Com.Twilio.Voice.RegistrationException> (native_p0, JniHandleOwnership.DoNotTransfer)!;
				string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
				string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer)!;
				__this.UnregistrationListenerOnError (p0, p1, p2);
			}
#pragma warning restore 0169

			IntPtr id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_;
			public unsafe void UnregistrationListenerOnError (global::Com.Twilio.Voice.RegistrationException p0, string p1, string p2)
			{
				// Looks up onError on this object's own runtime class the first time and keeps the
				// ID for later calls.
				if (id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onError", "(Lcom/twilio/voice/RegistrationException;Ljava/lang/String;Ljava/lang/String;)V");
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				JValue* __args = stackalloc JValue [3];
				// A null exception is sent as a null reference, and a non-null one is sent by its
				// existing handle with no new reference.
				__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod  (Handle, id_onError_Lcom_twilio_voice_RegistrationException_Ljava_lang_String_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}

			/// <summary>
			/// Shared delegate for the onUnregistered entry point, created on first request.
			/// </summary>
			static Delegate cb_onUnregistered_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnUnregistered_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_onUnregistered_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_onUnregistered_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_OnUnregistered_Ljava_lang_String_Ljava_lang_String_);
				return cb_onUnregistered_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Copies both Java strings into managed strings before dispatching to the managed
			/// OnUnregistered.
			/// </summary>
			static void n_OnUnregistered_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				IUnregistrationListener __this = global::Java.Lang.Object.GetObject<Com.Twilio.Voice.IUnregistrationListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer)!;
				__this.OnUnregistered (p0, p1);
			}
#pragma warning restore 0169

			IntPtr id_onUnregistered_Ljava_lang_String_Ljava_lang_String_;
			public unsafe void OnUnregistered (string p0, string p1)
			{
				// Looks up the onUnregistered method ID once per instance, using its two-string
				// signature.
				if (id_onUnregistered_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_onUnregistered_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onUnregistered", "(Ljava/lang/String;Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// The two new string references are deleted only after the Java method returns.
				JNIEnv.CallVoidMethod  (Handle, id_onUnregistered_Ljava_lang_String_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
			/// <summary>
			/// Binds the Java unregistration interface name to this invoker type; Validate and
			/// JniPeerMembers depend on it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/voice/UnregistrationListener", typeof (IUnregistrationListenerInvoker));
		}
		
		/// <summary>
		/// Read-only carrier for the unregistration error arguments, in the same order as the Java
		/// callback.
		/// </summary>
		public class UnregistrationListenerOnErrorEventArgs : global::System.EventArgs {

			public UnregistrationListenerOnErrorEventArgs (global::Com.Twilio.Voice.RegistrationException p0, string p1, string p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			global::Com.Twilio.Voice.RegistrationException p0;
			public global::Com.Twilio.Voice.RegistrationException P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}

			string p2;
			public string P2 {
				get { return p2; }
			}
		}
		
		/// <summary>
		/// Java-visible unregistration listener whose callbacks raise managed handlers with the
		/// stored sender.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/twilio/voice/UnregistrationListenerImplementor")]
		internal sealed class IUnregistrationListenerImplementor : global::Java.Lang.Object, IUnregistrationListener {

			object sender;

			/// <summary>
			/// Allocates the Java object, takes ownership of its local reference, then completes
			/// construction with the no-argument constructor before storing the sender.
			/// </summary>
			public IUnregistrationListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/twilio/voice/UnregistrationListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}


#pragma warning disable 0649
			/// <summary>
			/// Handler for unregistration errors; when it is null, the callback has no effect.
			/// </summary>
			public EventHandler<Com.Twilio.Voice.UnregistrationListenerOnErrorEventArgs>? UnregistrationListenerOnErrorHandler;
#pragma warning restore 0649

			public void UnregistrationListenerOnError (global::Com.Twilio.Voice.RegistrationException p0, string p1, string p2)
			{
				// Uses a local copy of the handler, so the null check and the invocation see the
				// same value.
				var __h = UnregistrationListenerOnErrorHandler;
				if (__h != null)
					__h (sender, new Com.Twilio.Voice.UnregistrationListenerOnErrorEventArgs (p0, p1, p2));
			}

#pragma warning disable 0649
			public EventHandler<Com.Twilio.Voice.UnregisteredEventArgs>? OnUnregisteredHandler;
#pragma warning restore 0649

			public void OnUnregistered (string p0, string p1)
			{
				// Raises OnUnregisteredHandler with UnregisteredEventArgs built from both strings,
				// or does nothing when the handler is unset.
				var __h = OnUnregisteredHandler;
				if (__h != null)
					__h (sender, new Com.Twilio.Voice.UnregisteredEventArgs (p0, p1));
			}

			/// <summary>
			/// Returns true only when both unregistration handler fields are null.
			/// </summary>
			internal static bool __IsEmpty (IUnregistrationListenerImplementor value)
			{
				return (value.UnregistrationListenerOnErrorHandler == null && value.OnUnregisteredHandler == null);
			}
		}
	}

#pragma warning restore 1591
