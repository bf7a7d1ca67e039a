/*
 * Makes a Java location library callable from C# over JNI. Each managed member turns its arguments
 * into JNI values and calls the matching Java method or field, looked up by a "name.signature" key
 * in a per-class peer-member table. It then converts the result back into a managed wrapper,
 * string or primitive. Accelerator's public surface is all static, and most of its calls return a
 * Java task object. AcceleratorService wraps an Android service whose onBind Java can route to a
 * C# override through a cached callback delegate. AcceleratorStatusCodes mirrors integer
 * constants, and AdCategory reads and writes three string fields held only in the Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lannolia.Context
{
    /// <summary>
    /// <para>Lannolia Fused Location Accelerator manager. </para>
    /// </summary>
    [global::Android.Runtime.Register("com/lannolia/context/Accelerator", DoNotGenerateAcw = true)]
    public sealed class Accelerator : global::Java.Lang.Object
    {
        /// <summary>
        /// Peer-member table for the Java class. Every call below finds its Java member by a key
        /// such as "getVersion.()Ljava/lang/String;", and the method ID is resolved and cached on
        /// first use. A key that no longer matches the Java class fails only when that member is
        /// first called, not when this type loads.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/context/Accelerator", typeof (Accelerator));

        /// <summary>
        /// Raw JNI handle of the Java class, read from the same table. The new modifier hides the
        /// base member, so code asking this type for its class reference gets
        /// com/lannolia/context/Accelerator rather than java.lang.Object.
        /// </summary>
        internal static new IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            // Returns the same table, so base-class machinery that does instance calls or field
            // access resolves members against this Java class.
            get { return _members; }
        }

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            // The runtime uses ThresholdClass and ThresholdType to choose between normal virtual
            // dispatch and a non-virtual call into this class's Java implementation. Both come
            // from the table, so they always agree with JniPeerMembers.
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            // Compared with the object's actual managed type. An exact match means no managed
            // subclass can have overridden a Java method.
            get { return _members.ManagedPeerType; }
        }

		/// <summary>
		/// Runtime path for wrapping a Java Accelerator that already exists. The transfer flag says
		/// whether this wrapper takes over, and later releases, the incoming reference.
		/// </summary>
		internal Accelerator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{ }

		public static unsafe global::Com.Lannolia.Task.ITask Campaigns {
			[global::Android.Runtime.Register ("getCampaigns", "()Lcom/lannolia/task/ITask;", "")]
			get {
				// Each read calls the static Java getter afresh, with a null argument block
				// because it takes none; nothing is cached on the managed side. TransferLocalRef
				// hands the returned local reference to GetObject to take over, and a null Java
				// result gives a zero handle and so a null ITask.
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (_members.StaticMethods.InvokeObjectMethod ("getCampaigns.()Lcom/lannolia/task/ITask;", null).Handle, JniHandleOwnership.TransferLocalRef);
			
			}
		}

		public static unsafe global::Com.Lannolia.Task.ITask CurrentVenues {
			[global::Android.Runtime.Register ("getCurrentVenues", "()Lcom/lannolia/task/ITask;", "")]
			get {
				// Same no-argument static call as Campaigns; only the Java method key differs.
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (_members.StaticMethods.InvokeObjectMethod ("getCurrentVenues.()Lcom/lannolia/task/ITask;", null).Handle, JniHandleOwnership.TransferLocalRef);
			
			}
		}

		public static unsafe global::Com.Lannolia.Task.ITask LastPersona {
			[global::Android.Runtime.Register ("getLastPersona", "()Lcom/lannolia/task/ITask;", "")]
			get {
				// Same pattern again, so each read of this property costs one JNI call.
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (_members.StaticMethods.InvokeObjectMethod ("getLastPersona.()Lcom/lannolia/task/ITask;", null).Handle, JniHandleOwnership.TransferLocalRef);
			
			}
		}

		public static unsafe global::Com.Lannolia.Task.ITask MonitoredCampaigns {
			[global::Android.Runtime.Register ("getMonitoredCampaigns", "()Lcom/lannolia/task/ITask;", "")]
			get {
				// Same no-argument static getter shape; the result is a task wrapper, not a
				// collection.
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (_members.StaticMethods.InvokeObjectMethod ("getMonitoredCampaigns.()Lcom/lannolia/task/ITask;", null).Handle, JniHandleOwnership.TransferLocalRef);
			
			}
		}

		public static unsafe global::Com.Lannolia.Task.ITask VenueInfoAtLocation {
			[global::Android.Runtime.Register ("getVenueInfoAtLocation", "()Lcom/lannolia/task/ITask;", "")]
			get {
				// Takes no location argument; the Java getter is called with a null argument block
				// like the other properties.
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (_members.StaticMethods.InvokeObjectMethod ("getVenueInfoAtLocation.()Lcom/lannolia/task/ITask;", null).Handle, JniHandleOwnership.TransferLocalRef);
			
			}
		}

		public static unsafe string Version {
			[global::Android.Runtime.Register ("getVersion", "()Ljava/lang/String;", "")]
			get {
				// JNIEnv.GetString turns the Java string into a managed string and, because of
				// TransferLocalRef, deletes the local reference; a null Java string comes back as
				// null.
				return JNIEnv.GetString (_members.StaticMethods.InvokeObjectMethod ("getVersion.()Ljava/lang/String;", null).Handle, JniHandleOwnership.TransferLocalRef);
			
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='getCampaignVenueTransition' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("getCampaignVenueTransition", "(Landroid/content/Intent;)I", "")]
		public static unsafe int GetCampaignVenueTransition (global::Android.Content.Intent p0)
		{

			// The try/finally exists so GC.KeepAlive runs after the JNI call even when Java
			// throws. Without it the Intent wrapper could be collected, and its Java reference
			// released, while the call still uses the handle taken from it.
			try {
				// The argument block lives on the stack for this call only. Its slot order must
				// match the parameters in the JNI signature, here a single Intent.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// The Java int is returned unchanged; no translation happens on the managed side.
				var __rm = _members.StaticMethods.InvokeInt32Method ("getCampaignVenueTransition.(Landroid/content/Intent;)I", __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='getErrorCode' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("getErrorCode", "(Landroid/content/Intent;)I", "")]
		public static unsafe int GetErrorCode (global::Android.Content.Intent p0)
		{

			// Same shape as GetCampaignVenueTransition. A null Intent reaches Java as a null
			// reference, and any Java exception surfaces here as a managed exception after the
			// finally block has run.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A JNI int maps to a 32-bit C# int, so the value passes through with no range
				// change.
				var __rm = _members.StaticMethods.InvokeInt32Method ("getErrorCode.(Landroid/content/Intent;)I", __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='getNearbyMonitoredVenues' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("getNearbyMonitoredVenues", "(I)Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask GetNearbyMonitoredVenues (int p0)
		{

			// No try/finally here: the int argument is copied by value into the slot, so there is
			// no handle to delete and no managed object to keep alive.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getNearbyMonitoredVenues.(I)Lcom/lannolia/task/ITask;", __args);
			// Ownership of the returned local reference passes to the wrapper, as in the
			// argument-free getters.
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='getTriggeringCampaignVenue' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("getTriggeringCampaignVenue", "(Landroid/content/Intent;)Lcom/lannolia/context/CampaignVenue;", "")]
		public static unsafe global::Com.Lannolia.Context.CampaignVenue GetTriggeringCampaignVenue (global::Android.Content.Intent p0)
		{

			// Same Intent handling as the other Intent-taking members, but the result is wrapped
			// as CampaignVenue instead of ITask.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getTriggeringCampaignVenue.(Landroid/content/Intent;)Lcom/lannolia/context/CampaignVenue;", __args);
				// The target type comes from the JNI signature's return class. A null Java result
				// gives a zero handle and therefore null.
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Context.CampaignVenue> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='getVenueInfo' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;java.lang.Long&gt;']]"
		[global::Android.Runtime.Register ("getVenueInfo", "(Ljava/util/List;)Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask GetVenueInfo (global::System.Collections.Generic.IList<global::Java.Lang.Long> p0)
		{
			// The managed list has to become a java.util.List before Java can take it.
			// ToLocalJniHandle produces a local reference for it, and a null list gives a zero
			// handle that Java receives as null.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (p0);
			// The try starts after the conversion, so the finally block only deletes a reference
			// that was actually created.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getVenueInfo.(Ljava/util/List;)Lcom/lannolia/task/ITask;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The local reference is deleted even if Java throws, so repeated calls do not
				// pile up references; JNI limits local references per native frame. KeepAlive then
				// protects p0 up to this point.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='hasError' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("hasError", "(Landroid/content/Intent;)Z", "")]
		public static unsafe bool HasError (global::Android.Content.Intent p0)
		{

			// Same Intent marshalling as GetErrorCode; only the return kind differs.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// A JNI boolean arrives as a C# bool through InvokeBooleanMethod.
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("hasError.(Landroid/content/Intent;)Z", __args);
				return __rm;
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='init' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[global::Android.Runtime.Register ("init", "(Landroid/content/Context;)V", "")]
		public static unsafe void Init (global::Android.Content.Context p0)
		{

			// Nothing on the managed side records that Init has run; every other member calls Java
			// directly regardless.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// The call returns nothing; failures can only show up as exceptions thrown from
				// Java.
				_members.StaticMethods.InvokeVoidMethod ("init.(Landroid/content/Context;)V", __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='isMonitoringAllCampaigns' and count(parameter)=0]"
		[global::Android.Runtime.Register ("isMonitoringAllCampaigns", "()Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask IsMonitoringAllCampaigns ()
		{

			// Despite the is-prefix, the Java signature returns an ITask rather than a boolean, so
			// the caller gets a task wrapper, not a ready answer.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("isMonitoringAllCampaigns.()Lcom/lannolia/task/ITask;", null);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='isOptedIn' and count(parameter)=0]"
		[global::Android.Runtime.Register ("isOptedIn", "()Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask IsOptedIn ()
		{

			// Like IsMonitoringAllCampaigns, this reads through a task object, while SetOptedIn
			// below writes the value with a plain void call.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("isOptedIn.()Lcom/lannolia/task/ITask;", null);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='refreshPersona' and count(parameter)=0]"
		[global::Android.Runtime.Register ("refreshPersona", "()Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask RefreshPersona ()
		{

			// No-argument static call; the returned task's local reference is taken over by the
			// wrapper.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("refreshPersona.()Lcom/lannolia/task/ITask;", null);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='requestIPLocation' and count(parameter)=0]"
		[global::Android.Runtime.Register ("requestIPLocation", "()Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask RequestIPLocation ()
		{

			// Same shape as RefreshPersona; only the Java method key differs.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("requestIPLocation.()Lcom/lannolia/task/ITask;", null);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='setKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setKey", "(Ljava/lang/String;)Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask SetKey (string p0)
		{
			// Creates a new Java string local reference before the try block; a null string
			// becomes a zero handle, which Java receives as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The string slot holds a raw handle, not a managed wrapper, which is why this
				// method has no GC.KeepAlive.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("setKey.(Ljava/lang/String;)Lcom/lannolia/task/ITask;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deleted in the finally block whether Java returns or throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='setOptedIn' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setOptedIn", "(Z)V", "")]
		public static unsafe void SetOptedIn (bool p0)
		{

			// The bool is passed directly as a JNI boolean. Since it is a primitive, no cleanup
			// block is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.StaticMethods.InvokeVoidMethod ("setOptedIn.(Z)V", __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='setUserId' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setUserId", "(Ljava/lang/String;)V", "")]
		public static unsafe void SetUserId (string p0)
		{
			// Same string handling as SetKey, but the Java method is void, so nothing comes back.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.StaticMethods.InvokeVoidMethod ("setUserId.(Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='startMonitoringForAllCampaigns' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startMonitoringForAllCampaigns", "()Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask StartMonitoringForAllCampaigns ()
		{

			// No-argument static call that returns a task wrapper.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("startMonitoringForAllCampaigns.()Lcom/lannolia/task/ITask;", null);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='startMonitoringForCampaign' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("startMonitoringForCampaign", "(Ljava/lang/String;)Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask StartMonitoringForCampaign (string p0)
		{
			// String conversion and cleanup follow SetKey; only the Java method key differs.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("startMonitoringForCampaign.(Ljava/lang/String;)Lcom/lannolia/task/ITask;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='stopMonitoringForAllCampaigns' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopMonitoringForAllCampaigns", "()Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask StopMonitoringForAllCampaigns ()
		{

			// Counterpart of StartMonitoringForAllCampaigns, with the same no-argument shape.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("stopMonitoringForAllCampaigns.()Lcom/lannolia/task/ITask;", null);
			return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='Accelerator']/method[@name='stopMonitoringForCampaign' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("stopMonitoringForCampaign", "(Ljava/lang/String;)Lcom/lannolia/task/ITask;", "")]
		public static unsafe global::Com.Lannolia.Task.ITask StopMonitoringForCampaign (string p0)
		{
			// Mirrors StartMonitoringForCampaign, passing the same kind of string argument to a
			// different Java method key.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("stopMonitoringForCampaign.(Ljava/lang/String;)Lcom/lannolia/task/ITask;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lannolia.Task.ITask> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the temporary string reference even when Java throws.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

	/// <summary>
	/// DoNotGenerateAcw=true means the build makes no Java wrapper class for this type itself,
	/// because the Java class already exists. Managed subclasses still get their own, and that is
	/// how Java reaches a C# override of OnBind.
	/// </summary>
	[global::Android.Runtime.Register ("com/lannolia/context/AcceleratorService", DoNotGenerateAcw=true)]
	public class AcceleratorService : global::Android.App.Service
	{
		/// <summary>
		/// Table for com/lannolia/context/AcceleratorService, used by both the static calls and the
		/// instance call in OnBind.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/context/AcceleratorService", typeof (AcceleratorService));

		/// <summary>
		/// Holds the Java-to-managed onBind callback. It is created lazily by
		/// GetOnBind_Landroid_content_Intent_Handler and then reused.
		/// </summary>
		static Delegate cb_onBind_Landroid_content_Intent_;
		internal static new IntPtr class_ref {
			get {
				// Class handle for this service type; as in Accelerator, it hides the base member.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// These threshold values are what let OnBind tell a managed subclass from this exact
			// type.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor the runtime uses when a Java object already exists and needs a
		/// managed peer. It is protected, so managed subclasses can chain to it from their own.
		/// </summary>
		protected AcceleratorService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorService']/constructor[@name='AcceleratorService' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AcceleratorService () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When Java created the object first and the runtime is activating this peer, a handle
			// is already set. Creating a second Java object must then be skipped.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// GetType() is used rather than typeof(AcceleratorService), so that for a managed
			// subclass the subclass's own Java class is created, and Java can route overridden
			// callbacks to it.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// SetHandle binds the new Java object to this instance, and takes over its local
			// reference, before the Java constructor runs in FinishCreateInstance. Callbacks made
			// during construction can then find this peer.
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Two-argument static call; slot 0 is the Context and slot 1 the converted string, in the
		/// order of the JNI signature.
		/// </summary>
		[global::Android.Runtime.Register ("a", "(Landroid/content/Context;Ljava/lang/String;)Z", "")]
		public static unsafe bool A (global::Android.Content.Context p0, string p1)
		{
			// A null p1 becomes a zero handle, passed to Java as null.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeBooleanMethod ("a.(Landroid/content/Context;Ljava/lang/String;)Z", __args);
				// The Java boolean result is returned as is.
				return __rm;
			} finally {
				// The string reference is deleted first; the Context is then kept alive until
				// after the call, since its handle went into slot 0.
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Void static call with the same Context-and-string marshalling as A.
		/// </summary>
		[global::Android.Runtime.Register ("b", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void B (global::Android.Content.Context p0, string p1)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				// No result, so only exceptions from Java can report a failure.
				_members.StaticMethods.InvokeVoidMethod ("b.(Landroid/content/Context;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Shares its marshalling with B; only the Java method key differs.
		/// </summary>
		[global::Android.Runtime.Register ("c", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void C (global::Android.Content.Context p0, string p1)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("c.(Landroid/content/Context;Ljava/lang/String;)V", __args);
			} finally {
				// Same cleanup order as A and B.
				JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Same argument layout as B and C, with its own Java method key.
		/// </summary>
		[global::Android.Runtime.Register ("d", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void D (global::Android.Content.Context p0, string p1)
		{
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.StaticMethods.InvokeVoidMethod ("d.(Landroid/content/Context;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				// Keeps the Context wrapper alive past the JNI call, like the others.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Connector named in the Register attribute on OnBind. The runtime asks it for the native
		/// callback when registering a managed subclass that overrides OnBind. The null check means
		/// the delegate is built on first request and reused afterwards.
		/// </summary>
		static Delegate GetOnBind_Landroid_content_Intent_Handler ()
		{
			if (cb_onBind_Landroid_content_Intent_ == null)
				cb_onBind_Landroid_content_Intent_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_OnBind_Landroid_content_Intent_);
			return cb_onBind_Landroid_content_Intent_;
		}

		/// <summary>
		/// Entry point Java invokes for onBind on a managed subclass instance; it receives raw
		/// handles for the environment, the service and the Intent.
		/// </summary>
		static IntPtr n_OnBind_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer on both references, because they belong to the Java caller's frame and
			// the wrappers must not delete them.
			var __this = global::Java.Lang.Object.GetObject<global::Com.Lannolia.Context.AcceleratorService> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			var p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual OnBind, which reaches the subclass override. ToLocalJniHandle
			// hands Java a new local reference, and a null IBinder becomes a zero handle, seen as
			// null in Java.
			return JNIEnv.ToLocalJniHandle (__this.OnBind (p0));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorService']/method[@name='onBind' and count(parameter)=1 and parameter[1][@type='android.content.Intent']]"
		[global::Android.Runtime.Register ("onBind", "(Landroid/content/Intent;)Landroid/os/IBinder;", "GetOnBind_Landroid_content_Intent_Handler")]
		public override unsafe global::Android.OS.IBinder OnBind (global::Android.Content.Intent p0)
		{

			// Base implementation that calls Java's onBind. It keeps the Intent alive in the
			// finally block like the static members.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// InvokeVirtualObjectMethod dispatches normally when this is exactly
				// AcceleratorService. For a managed subclass it calls this class's Java onBind
				// non-virtually, which stops base.OnBind in an override from bouncing back through
				// n_OnBind into the override.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("onBind.(Landroid/content/Intent;)Landroid/os/IBinder;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Android.OS.IBinder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

	}
	
	/// <summary>
	/// Mirrors the Java class's integer constants. Because they are C# const, their values are
	/// compiled into every caller, so changing one takes effect only after callers are rebuilt.
	/// </summary>
	[global::Android.Runtime.Register ("com/lannolia/context/AcceleratorStatusCodes", DoNotGenerateAcw=true)]
	public sealed class AcceleratorStatusCodes : global::Java.Lang.Object {
		/// <summary>
		/// Table for this class. The constants themselves never touch it; only the instance
		/// machinery below does.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/context/AcceleratorStatusCodes", typeof (AcceleratorStatusCodes));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR']"
		[Register ("ERROR")]
		public const int Error = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_API_KEY_NOT_SET']"
		[Register ("ERROR_API_KEY_NOT_SET")]
		public const int ErrorApiKeyNotSet = (int) 1007;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_CANNOT_DETERMINE_LOCATION']"
		[Register ("ERROR_CANNOT_DETERMINE_LOCATION")]
		public const int ErrorCannotDetermineLocation = (int) 1002;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_OPERATION_ABORTED']"
		[Register ("ERROR_OPERATION_ABORTED")]
		public const int ErrorOperationAborted = (int) 1004;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_PERMISSION_DENIED']"
		[Register ("ERROR_PERMISSION_DENIED")]
		public const int ErrorPermissionDenied = (int) 1006;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_PERSONA_NOT_SET']"
		[Register ("ERROR_PERSONA_NOT_SET")]
		public const int ErrorPersonaNotSet = (int) 1005;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_PERSONA_UNAVAILABLE']"
		[Register ("ERROR_PERSONA_UNAVAILABLE")]
		public const int ErrorPersonaUnavailable = (int) 1003;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_SERVER_UNAVAILABLE']"
		[Register ("ERROR_SERVER_UNAVAILABLE")]
		public const int ErrorServerUnavailable = (int) 1001;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='ERROR_UNAUTHORIZED']"
		[Register ("ERROR_UNAUTHORIZED")]
		public const int ErrorUnauthorized = (int) 1000;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/field[@name='SUCCESS']"
		[Register ("SUCCESS")]
		public const int Success = (int) 0;
		internal static new IntPtr class_ref {
			get {
				// Class handle; the constants can be used without ever resolving it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Same threshold pair as the other types. The class is sealed, so the actual type
			// always equals ThresholdType.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java instance, with the transfer flag deciding ownership of the
		/// incoming reference.
		/// </summary>
		internal AcceleratorStatusCodes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{ }

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lannolia.context']/class[@name='AcceleratorStatusCodes']/constructor[@name='AcceleratorStatusCodes' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AcceleratorStatusCodes () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as AcceleratorService's constructor against creating a second Java object
			// during activation.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// GetType() here is always AcceleratorStatusCodes, since the class is sealed, so this
			// always creates the Java class itself.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor once the handle is bound to this instance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
	
	/// <summary>
	/// Exposes three Java instance fields as properties. The values live only in the Java object;
	/// the managed wrapper stores no copy.
	/// </summary>
	[global::Android.Runtime.Register ("com/lannolia/context/AdCategory", DoNotGenerateAcw=true)]
	public class AdCategory : global::Java.Lang.Object {
		/// <summary>
		/// Field keys below combine the field name and its JNI type, as in
		/// "adWords.Ljava/lang/String;".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lannolia/context/AdCategory", typeof (AdCategory));

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AdCategory']/field[@name='adWords']"
		[Register ("adWords")]
		public string AdWords {
			get {
				// Each read fetches the Java field over JNI and copies it into a new managed
				// string, so a change made on the Java side shows at the next read; a null field
				// reads as null.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("adWords.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// The setter makes a temporary Java string, and null becomes a zero handle, so the
				// field is set to null.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Wrapping native_value in JniObjectReference only lends the handle to
					// SetValue. The Java field keeps its own reference, so deleting the local one
					// in the finally block does not lose the value.
					_members.InstanceFields.SetValue ("adWords.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AdCategory']/field[@name='iabTier1']"
		[Register ("iabTier1")]
		public string IabTier1 {
			get {
				// Same per-read JNI fetch as AdWords, keyed on the iabTier1 field.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("iabTier1.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Same temporary-string store as AdWords; the local reference is released
					// right after.
					_members.InstanceFields.SetValue ("iabTier1.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lannolia.context']/class[@name='AdCategory']/field[@name='iabTier2']"
		[Register ("iabTier2")]
		public string IabTier2 {
			get {
				// Reads the iabTier2 field afresh on each access.
				return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("iabTier2.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// Stores into iabTier2 through a temporary local reference that is deleted in
					// the finally block.
					_members.InstanceFields.SetValue ("iabTier2.Ljava/lang/String;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
		internal static new IntPtr class_ref {
			get {
				// Class handle for com/lannolia/context/AdCategory; it hides the base member.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// The class is not sealed, so a managed subclass makes this differ from the actual
			// type.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Activation constructor that managed subclasses can chain to. The ownership flag decides
		/// whether this peer takes over the incoming reference.
		/// </summary>
		protected AdCategory (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
