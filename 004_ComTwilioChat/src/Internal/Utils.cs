/*
 * Exposes static Java helpers from the com/twilio/chat/internal/Utils class to managed code
 * through JNI. Every call resolves its Java method by a name-plus-signature string through the
 * shared _members table, passes object arguments as raw JNI handles, and turns the returned local
 * reference into a managed string, list or dictionary. Each wrapper releases that local reference
 * as part of the conversion. The context, array or object argument is kept reachable until the
 * Java call has returned.
 */
using Android.Runtime;
using Com.Twilio.Chat;
using Com.Twilio.Chat.Internal;
using Java.Lang;
using Java.Util;
using Org.Json;

namespace Com.Twilio.Chat.Internal
{
	[global::Android.Runtime.Register ("com/twilio/chat/internal/Utils", DoNotGenerateAcw=true)]
	public partial class Utils : global::Java.Lang.Object
	{
		/// <summary>
		/// One lookup table per class: the static getters, static methods and constructor all
		/// resolve their Java methods here.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/twilio/chat/internal/Utils", typeof (Utils));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer table, so it names the same
		/// class that _members calls into.
		/// </summary>
		internal static global::System.IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java instance that already exists, and does not create a new one; transfer says
		/// whether this wrapper takes ownership of the incoming reference.
		/// </summary>
		protected Utils (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[Register (".ctor", "()V", "")]
		public unsafe Utils () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			const string __id = "()V";

			// If a handle has already been attached, the Java object exists, and creating a second
			// one would orphan it.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// The three steps must run in this order: create the Java object for the runtime type,
			// adopt its local reference as this wrapper's handle, then finish registration of the
			// managed peer.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		public static unsafe string AndroidSDKVersion {
			[Register ("getAndroidSDKVersion", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getAndroidSDKVersion.()Ljava/lang/String;";
				// A null argument list matches the "()" signature, which takes no arguments; the
				// same pattern is used by the three getters below.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				// TransferLocalRef hands the returned reference to the conversion, which frees it,
				// so the caller gets a plain managed string.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public static unsafe string DeviceManufacturer {
			[Register ("getDeviceManufacturer", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDeviceManufacturer.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public static unsafe string DeviceName {
			[Register ("getDeviceName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDeviceName.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		public static unsafe string DeviceType {
			[Register ("getDeviceType", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getDeviceType.()Ljava/lang/String;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		[Register ("getAppName", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetAppName (global::Android.Content.Context ctx)
		{
			const string __id = "getAppName.(Landroid/content/Context;)Ljava/lang/String;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null context is sent to Java as a zero handle, which Java sees as null;
				// whatever Java then does with it applies.
				__args [0] = new global::Java.Interop.JniArgumentValue ((ctx == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) ctx).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				// Without this, the managed wrapper could be collected during the call, which
				// would invalidate the handle already stored in __args.
				global::System.GC.KeepAlive (ctx);
			}
		}

		[Register ("getAppVersion", "(Landroid/content/Context;)Ljava/lang/String;", "")]
		public static unsafe string GetAppVersion (global::Android.Content.Context ctx)
		{
			const string __id = "getAppVersion.(Landroid/content/Context;)Ljava/lang/String;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((ctx == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) ctx).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (ctx);
			}
		}

		[Register ("toList", "(Lorg/json/JSONArray;)Ljava/util/List;", "")]
		public static unsafe global::System.Collections.Generic.IList<global::Java.Lang.Object> ToList (global::Org.Json.JSONArray array)
		{
			const string __id = "toList.(Lorg/json/JSONArray;)Ljava/util/List;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((array == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) array).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The result stays a Java-backed list, so reads and writes pass through to the
				// underlying java.util.List rather than a copy.
				return global::Android.Runtime.JavaList<global::Java.Lang.Object>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (array);
			}
		}

		[Register ("toMap", "(Lorg/json/JSONObject;)Ljava/util/Map;", "")]
		public static unsafe global::System.Collections.Generic.IDictionary<string, string> ToMap (global::Org.Json.JSONObject @object)
		{
			const string __id = "toMap.(Lorg/json/JSONObject;)Ljava/util/Map;";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((@object == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) @object).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// The returned java.util.Map is wrapped as string keys and values, while Java
				// returns it as a plain Map.
				return global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (@object);
			}
		}
	}
}
