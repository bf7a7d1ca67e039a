/*
 * Exposes a Java region coverer to .NET: an instance is created with no arguments, set up through
 * its level and cell-count setters, and then asked for a covering or interior covering of a
 * region. A result comes back either as a new S2CellUnion or through a caller-supplied union or
 * list passed as a second argument. Every call packs its arguments into a stack array of JNI
 * values, sends them through the static _members table, and in a finally block frees any temporary
 * Java list and keeps the argument wrappers reachable until Java returns. IS2RegionInvoker wraps a
 * Java object that implements the region interface and caches its class and method IDs per
 * instance, so region calls made from .NET reach the Java implementation.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Google.Common.Geometry
{

// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']"
[Register("com/google/common/geometry/S2RegionCoverer", DoNotGenerateAcw=true)]
public sealed class S2RegionCoverer : Java.Lang.Object
{
	/// <summary>
	/// JNI handle of the Java class, read from _members; it hides the base member of the same name.
	/// </summary>
	internal new static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

	/// <summary>
	/// Hands the base class this type's member table for inherited calls.
	/// </summary>
	public override global::Java.Interop.JniPeerMembers JniPeerMembers {
		get { return _members; }
	}

	/// <summary>
	/// Java class and managed type this binding reports as its own to the base class when it
	/// dispatches calls.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return _members.JniPeerType.PeerReference.Handle; }
	}

	protected override global::System.Type ThresholdType {
		get { return _members.ManagedPeerType; }
	}

	/// <summary>
	/// Internal, so only code in this assembly can wrap an existing handle; transfer decides who
	/// owns that reference.
	/// </summary>
	internal S2RegionCoverer (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/constructor[@name='S2RegionCoverer' and count(parameter)=0]"
	[Register (".ctor", "()V", "")]
	public unsafe S2RegionCoverer ()
		: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// A set handle means the managed object is being attached to a Java object that already
		// exists, so no new one is built.
		if (Handle != IntPtr.Zero)
			return;

		// The no-argument constructor needs no argument array, so null is passed to both create
		// calls.
		var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
		// The handle is bound before FinishCreateInstance so Java callbacks during construction
		// can find this peer.
		SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
		_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
	}

	// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/field[@name='DEFAULT_MAX_CELLS']"
	[Register ("DEFAULT_MAX_CELLS")]
	public const int DefaultMaxCells = (int) 8;

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='getCovering' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Region']]"
	[Register ("getCovering", "(Lcom/google/common/geometry/S2Region;)Lcom/google/common/geometry/S2CellUnion;", "")]
	public unsafe S2CellUnion GetCovering (IS2Region region)
	{
		// try/finally keeps the KeepAlive call running even when the Java call throws.
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null region becomes a Java null. A region that is not a Java.Lang.Object throws
			// InvalidCastException from the cast before Java is called.
			__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getCovering.(Lcom/google/common/geometry/S2Region;)Lcom/google/common/geometry/S2CellUnion;", this, __args);
			// The returned S2CellUnion adopts the local reference, so none is deleted here.
			return Java.Lang.Object.GetObject<Com.Google.Common.Geometry.S2CellUnion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			// Keeps the region wrapper reachable until the call ends, so its handle is not
			// released while Java is still using it.
			GC.KeepAlive (region);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='getCovering' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Region'] and parameter[2][@type='com.google.common.geometry.S2CellUnion']]"
	[Register ("getCovering", "(Lcom/google/common/geometry/S2Region;Lcom/google/common/geometry/S2CellUnion;)V", "")]
	public unsafe void GetCovering (IS2Region region, S2CellUnion covering)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
			// A null union is passed as a Java null rather than rejected here.
			__args [1] = new JniArgumentValue (covering == null ? IntPtr.Zero : covering.Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("getCovering.(Lcom/google/common/geometry/S2Region;Lcom/google/common/geometry/S2CellUnion;)V", this, __args);
		} finally {
			GC.KeepAlive (region);
			GC.KeepAlive (covering);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='getCovering' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Region'] and parameter[2][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
	[Register ("getCovering", "(Lcom/google/common/geometry/S2Region;Ljava/util/ArrayList;)V", "")]
	public unsafe void GetCovering (IS2Region region, IList<S2CellId> covering)
	{
		// The list is converted before the try, so if the conversion throws there is no handle yet
		// for the finally block to delete.
		IntPtr native_covering = Android.Runtime.JavaList<S2CellId>.ToLocalJniHandle (covering);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
			__args [1] = new JniArgumentValue (native_covering);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("getCovering.(Lcom/google/common/geometry/S2Region;Ljava/util/ArrayList;)V", this, __args);
		} finally {
			// Frees the temporary Java list. Local references are a limited per-thread JNI
			// resource, so skipping this would leak one on every call.
			JNIEnv.DeleteLocalRef (native_covering);
			GC.KeepAlive (region);
			// Keeps the managed list reachable for the whole call, as with the region.
			GC.KeepAlive (covering);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='getInteriorCovering' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Region']]"
	[Register ("getInteriorCovering", "(Lcom/google/common/geometry/S2Region;)Lcom/google/common/geometry/S2CellUnion;", "")]
	public unsafe S2CellUnion GetInteriorCovering (IS2Region region)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
			// Same call pattern as the one-argument GetCovering; only the Java method name
			// differs.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getInteriorCovering.(Lcom/google/common/geometry/S2Region;)Lcom/google/common/geometry/S2CellUnion;", this, __args);
			return Java.Lang.Object.GetObject<Com.Google.Common.Geometry.S2CellUnion> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		} finally {
			GC.KeepAlive (region);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='getInteriorCovering' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Region'] and parameter[2][@type='com.google.common.geometry.S2CellUnion']]"
	[Register ("getInteriorCovering", "(Lcom/google/common/geometry/S2Region;Lcom/google/common/geometry/S2CellUnion;)V", "")]
	public unsafe void GetInteriorCovering (IS2Region region, S2CellUnion covering)
	{
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
			__args [1] = new JniArgumentValue (covering == null ? IntPtr.Zero : covering.Handle);
			// As with GetCovering, the union is passed as a second argument and nothing is
			// returned.
			_members.InstanceMethods.InvokeAbstractVoidMethod ("getInteriorCovering.(Lcom/google/common/geometry/S2Region;Lcom/google/common/geometry/S2CellUnion;)V", this, __args);
		} finally {
			GC.KeepAlive (region);
			GC.KeepAlive (covering);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='getInteriorCovering' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Region'] and parameter[2][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
	[Register ("getInteriorCovering", "(Lcom/google/common/geometry/S2Region;Ljava/util/ArrayList;)V", "")]
	public unsafe void GetInteriorCovering (IS2Region region, IList<S2CellId> interior)
	{
		// Same temporary Java list handling as the list overload of GetCovering: built before the
		// try and deleted in the finally block.
		IntPtr native_interior = Android.Runtime.JavaList<S2CellId>.ToLocalJniHandle (interior);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
			__args [1] = new JniArgumentValue (native_interior);
			_members.InstanceMethods.InvokeAbstractVoidMethod ("getInteriorCovering.(Lcom/google/common/geometry/S2Region;Ljava/util/ArrayList;)V", this, __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_interior);
			GC.KeepAlive (region);
			GC.KeepAlive (interior);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='getSimpleCovering' and count(parameter)=4 and parameter[1][@type='com.google.common.geometry.S2Region'] and parameter[2][@type='com.google.common.geometry.S2Point'] and parameter[3][@type='int'] and parameter[4][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
	[Register ("getSimpleCovering", "(Lcom/google/common/geometry/S2Region;Lcom/google/common/geometry/S2Point;ILjava/util/ArrayList;)V", "")]
	public static unsafe void GetSimpleCovering (IS2Region region, S2Point start, int level, IList<S2CellId> output)
	{
		// Static, so no coverer instance is involved and none of an instance's level or cell
		// settings apply to this call.
		IntPtr native_output = Android.Runtime.JavaList<S2CellId>.ToLocalJniHandle (output);
		try {
			JniArgumentValue* __args = stackalloc JniArgumentValue [4];
			__args [0] = new JniArgumentValue (region == null ? IntPtr.Zero : ((Java.Lang.Object) region).Handle);
			__args [1] = new JniArgumentValue (start == null ? IntPtr.Zero : start.Handle);
			// The level is passed unchecked; whether it is in range is left to the Java method.
			__args [2] = new JniArgumentValue (level);
			__args [3] = new JniArgumentValue (native_output);
			// Calls a static method through _members.StaticMethods, so there is no receiver
			// argument.
			_members.StaticMethods.InvokeVoidMethod ("getSimpleCovering.(Lcom/google/common/geometry/S2Region;Lcom/google/common/geometry/S2Point;ILjava/util/ArrayList;)V", __args);
		} finally {
			JNIEnv.DeleteLocalRef (native_output);
			GC.KeepAlive (region);
			GC.KeepAlive (start);
			// All three reference arguments are kept alive until the call returns; level is a
			// primitive and needs no such step.
			GC.KeepAlive (output);
		}
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='levelMod' and count(parameter)=0]"
	[Register ("levelMod", "()I", "")]
	public unsafe int LevelMod ()
	{
		// Each getter asks Java for the current value on every call; nothing is cached on the
		// managed side.
		return _members.InstanceMethods.InvokeAbstractInt32Method ("levelMod.()I", this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='maxCells' and count(parameter)=0]"
	[Register ("maxCells", "()I", "")]
	public unsafe int MaxCells ()
	{
		return _members.InstanceMethods.InvokeAbstractInt32Method ("maxCells.()I", this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='maxLevel' and count(parameter)=0]"
	[Register ("maxLevel", "()I", "")]
	public unsafe int MaxLevel ()
	{
		return _members.InstanceMethods.InvokeAbstractInt32Method ("maxLevel.()I", this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='minLevel' and count(parameter)=0]"
	[Register ("minLevel", "()I", "")]
	public unsafe int MinLevel ()
	{
		return _members.InstanceMethods.InvokeAbstractInt32Method ("minLevel.()I", this, null);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='setLevelMod' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("setLevelMod", "(I)V", "")]
	public unsafe void SetLevelMod (int levelMod)
	{
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (levelMod);
		// Each setter passes its value unchecked and changes only the Java object's state, which
		// later covering calls on this instance then read.
		_members.InstanceMethods.InvokeAbstractVoidMethod ("setLevelMod.(I)V", this, __args);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='setMaxCells' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("setMaxCells", "(I)V", "")]
	public unsafe void SetMaxCells (int maxCells)
	{
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (maxCells);
		_members.InstanceMethods.InvokeAbstractVoidMethod ("setMaxCells.(I)V", this, __args);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='setMaxLevel' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("setMaxLevel", "(I)V", "")]
	public unsafe void SetMaxLevel (int maxLevel)
	{
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (maxLevel);
		_members.InstanceMethods.InvokeAbstractVoidMethod ("setMaxLevel.(I)V", this, __args);
	}

	// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2RegionCoverer']/method[@name='setMinLevel' and count(parameter)=1 and parameter[1][@type='int']]"
	[Register ("setMinLevel", "(I)V", "")]
	public unsafe void SetMinLevel (int minLevel)
	{
		JniArgumentValue* __args = stackalloc JniArgumentValue [1];
		__args [0] = new JniArgumentValue (minLevel);
		_members.InstanceMethods.InvokeAbstractVoidMethod ("setMinLevel.(I)V", this, __args);
	}

	/// <summary>
	/// One static member table caches the class handle and method IDs for every member above.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2RegionCoverer", typeof (S2RegionCoverer));

	/// <summary>
	/// Nested managed class with a Compare method that orders wrapper objects; it carries no
	/// Register attribute.
	/// </summary>
	public class QueueEntriesComparator : Java.Lang.Object
	{
		public int Compare (Java.Lang.Object lhs, Java.Lang.Object rhs)
		{
			QueueEntriesComparator left = lhs as QueueEntriesComparator;
			QueueEntriesComparator right = rhs as QueueEntriesComparator;
			// Same reference, or both null, gives 0; a null side sorts first; otherwise the two
			// handle values decide. For example, handles 0x10 and 0x20 give a negative result.
			return left == right ? 0 : left == null ? -1 : right == null ? 1 : left.Handle.CompareTo (right.Handle);
		}

		/// <summary>
		/// Calls the base default constructor.
		/// </summary>
		public QueueEntriesComparator ()
		{
		}
	}

}

/// <summary>
/// Wraps a Java object known only through the region interface, so .NET code can call its bounds
/// and cell tests.
/// </summary>
[Register ("com/google/common/geometry/S2Region", DoNotGenerateAcw = true)]
internal class IS2RegionInvoker : Java.Lang.Object, IS2Region {
	/// <summary>
	/// Member table for the interface class; it backs the instance-of check and the managed type
	/// reported to the base class.
	/// </summary>
	static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2Region", typeof (IS2RegionInvoker));

	/// <summary>
	/// Global reference to the concrete Java class of the wrapped object, owned by this instance
	/// and freed in Dispose.
	/// </summary>
	IntPtr class_ref;

	/// <summary>
	/// Returns an existing or new wrapper for the handle, typed as the interface.
	/// </summary>
	public static IS2Region GetObject (IntPtr handle, JniHandleOwnership transfer)
	{
		return Java.Lang.Object.GetObject<IS2Region> (handle, transfer);
	}

	/// <summary>
	/// Runs inside the base constructor call, so a handle that does not implement the interface
	/// throws before any wrapper holds it.
	/// </summary>
	static IntPtr Validate (IntPtr handle)
	{
		if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
			throw new InvalidCastException ($"Unable to convert instance of type '{JNIEnv.GetClassNameFromInstance (handle)}' to type 'com.google.common.geometry.S2Region'.");
		return handle;
	}

	protected override void Dispose (bool disposing)
	{
		// The field is zeroed after deletion, so a second Dispose does not delete the same global
		// reference again.
		if (this.class_ref != IntPtr.Zero)
			JNIEnv.DeleteGlobalRef (this.class_ref);
		this.class_ref = IntPtr.Zero;
		base.Dispose (disposing);
	}

	/// <summary>
	/// Class handle of the interface itself; Validate uses it for the instance-of check.
	/// </summary>
	static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

	public override global::Java.Interop.JniPeerMembers JniPeerMembers => _members;

	/// <summary>
	/// The concrete class of the object, not the interface, is reported as this wrapper's own.
	/// </summary>
	protected override IntPtr ThresholdClass => class_ref;

	protected override global::System.Type ThresholdType => _members.ManagedPeerType;

	public IS2RegionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
	{
		// GetObjectClass returns a local reference, which would not stay valid across calls. It is
		// promoted to a global reference and then freed right away.
		IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
		this.class_ref = JNIEnv.NewGlobalRef (local_ref);
		JNIEnv.DeleteLocalRef (local_ref);
	}

	/// <summary>
	/// Delegates for Java-to-managed calls are built on first request and then reused.
	/// </summary>
	static Delegate cb_getCapBound;
	static Delegate GetGetCapBoundHandler ()
	{
		if (cb_getCapBound == null)
			cb_getCapBound = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCapBound);
		return cb_getCapBound;
	}

	static IntPtr n_GetCapBound (IntPtr jnienv, IntPtr native__this)
	{
		// Finds the managed region for the Java this, reads CapBound, and returns the result as a
		// new local reference; the cast lets ToLocalJniHandle take the wrapper.
		return JNIEnv.ToLocalJniHandle((global::Android.Runtime.IJavaObject)global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.IS2Region> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).CapBound);
	}

	/// <summary>
	/// Method ID cached per instance; zero means it has not been looked up yet. It is resolved
	/// against class_ref, the object's concrete class.
	/// </summary>
	IntPtr id_getCapBound;
	public global::Com.Google.Common.Geometry.S2Cap CapBound {
		get {
			if (id_getCapBound == IntPtr.Zero)
				id_getCapBound = JNIEnv.GetMethodID (class_ref, "getCapBound", "()Lcom/google/common/geometry/S2Cap;");
			// CallObjectMethod returns a local reference, which the S2Cap wrapper adopts.
			return global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.S2Cap> (JNIEnv.CallObjectMethod  (Handle, id_getCapBound), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate cb_getRectBound;
	static Delegate GetGetRectBoundHandler ()
	{
		if (cb_getRectBound == null)
			cb_getRectBound = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetRectBound);
		return cb_getRectBound;
	}

	static IntPtr n_GetRectBound (IntPtr jnienv, IntPtr native__this)
	{
		// Same path as n_GetCapBound, but reads RectBound.
		return JNIEnv.ToLocalJniHandle((global::Android.Runtime.IJavaObject)global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.IS2Region> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).RectBound);
	}

	IntPtr id_getRectBound;
	public global::Com.Google.Common.Geometry.S2LatLngRect RectBound {
		get {
			if (id_getRectBound == IntPtr.Zero)
				id_getRectBound = JNIEnv.GetMethodID (class_ref, "getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;");
			// Same lookup-then-call steps as CapBound, with the S2LatLngRect result wrapper taking
			// the local reference.
			return global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.S2LatLngRect> (JNIEnv.CallObjectMethod  (Handle, id_getRectBound), JniHandleOwnership.TransferLocalRef);
		}
	}

	static Delegate cb_contains_Lcom_google_common_geometry_S2Cell_;
	static Delegate GetContains_Lcom_google_common_geometry_S2Cell_Handler ()
	{
		if (cb_contains_Lcom_google_common_geometry_S2Cell_ == null)
			cb_contains_Lcom_google_common_geometry_S2Cell_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_Contains_Lcom_google_common_geometry_S2Cell_);
		return cb_contains_Lcom_google_common_geometry_S2Cell_;
	}

	static bool n_Contains_Lcom_google_common_geometry_S2Cell_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		// Neither lookup takes ownership of a reference, since both belong to the calling Java
		// frame.
		global::Com.Google.Common.Geometry.IS2Region __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.IS2Region> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		global::Com.Google.Common.Geometry.S2Cell p0 = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.S2Cell> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Dispatches through the interface, so the managed implementation decides the answer.
		bool __ret = __this.Contains (p0);
		return __ret;
	}

	IntPtr id_contains_Lcom_google_common_geometry_S2Cell_;
	public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Cell p0)
	{
		// The ID is looked up on first use and reused on later calls.
		if (id_contains_Lcom_google_common_geometry_S2Cell_ == IntPtr.Zero)
			id_contains_Lcom_google_common_geometry_S2Cell_ = JNIEnv.GetMethodID (class_ref, "contains", "(Lcom/google/common/geometry/S2Cell;)Z");
		JValue* __args = stackalloc JValue [1];
		// Uses the older JValue argument form rather than JniArgumentValue; the cell is passed
		// through its Java handle.
		__args [0] = new JValue (p0);
		var __rm = JNIEnv.CallBooleanMethod (Handle, id_contains_Lcom_google_common_geometry_S2Cell_, __args);
		return __rm;
	}

	static Delegate cb_mayIntersect_Lcom_google_common_geometry_S2Cell_;
	static Delegate GetMayIntersect_Lcom_google_common_geometry_S2Cell_Handler ()
	{
		if (cb_mayIntersect_Lcom_google_common_geometry_S2Cell_ == null)
			cb_mayIntersect_Lcom_google_common_geometry_S2Cell_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_MayIntersect_Lcom_google_common_geometry_S2Cell_);
		return cb_mayIntersect_Lcom_google_common_geometry_S2Cell_;
	}

	static bool n_MayIntersect_Lcom_google_common_geometry_S2Cell_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
	{
		global::Com.Google.Common.Geometry.IS2Region __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.IS2Region> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
		global::Com.Google.Common.Geometry.S2Cell p0 = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.S2Cell> (native_p0, JniHandleOwnership.DoNotTransfer);
		// Same lookup and dispatch steps as the contains callback, but calls MayIntersect.
		bool __ret = __this.MayIntersect (p0);
		return __ret;
	}

	IntPtr id_mayIntersect_Lcom_google_common_geometry_S2Cell_;
	public unsafe bool MayIntersect (global::Com.Google.Common.Geometry.S2Cell p0)
	{
		// Cached per instance like the other method IDs, so each wrapper looks this up only once.
		if (id_mayIntersect_Lcom_google_common_geometry_S2Cell_ == IntPtr.Zero)
			id_mayIntersect_Lcom_google_common_geometry_S2Cell_ = JNIEnv.GetMethodID (class_ref, "mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z");
		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		var __rm = JNIEnv.CallBooleanMethod (Handle, id_mayIntersect_Lcom_google_common_geometry_S2Cell_, __args);
		return __rm;
	}

}
}
