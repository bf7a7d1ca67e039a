/*
 * Wraps a Java S2Point object so that managed code can create one and call its Java methods
 * through JNI. Every call goes through the shared _members table, which finds each Java method by
 * a name-plus-signature string. The static operations pass S2Point arguments as JNI handles and
 * wrap each returned Java object in a managed S2Point. Each virtual method is paired with a cached
 * delegate and a native callback, so that a Java-side call on an instance whose managed subclass
 * overrides the method reaches that override. Managed arguments are kept alive until each Java
 * call returns, so their Java objects stay valid during the call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S2Point", DoNotGenerateAcw=true)]
	public class S2Point : global::Java.Lang.Object, global::Java.Lang.IComparable {

		/// <summary>
		/// Raw JNI handle of the Java class, read from the shared _members table; it stays valid
		/// for as long as that table holds the class reference.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Exposes the per-class member table to the runtime; every method invocation below
		/// resolves through this same instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares the instance's type against this class handle and ThresholdType to
		/// decide whether a call may dispatch virtually or must target this class's own Java
		/// implementation, which keeps managed overrides from calling themselves endlessly.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; both come from _members, so they always describe
		/// the same Java and managed pair.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example when
		/// GetObject returns an S2Point; transfer says whether this wrapper takes over the given
		/// reference.
		/// </summary>
		protected S2Point (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Single binding between the Java class path and this managed type; the path must match
		/// the Java class exactly, or method lookups fail at run time.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/google/common/geometry/S2Point", typeof (S2Point));

		/// <summary>
		/// Java's compareTo receives an untyped object, so the cast forwards to the typed overload;
		/// a non-S2Point argument throws InvalidCastException, while null passes through and
		/// reaches Java as null.
		/// </summary>
		int global::Java.Lang.IComparable.CompareTo (global::Java.Lang.Object p0)
		{
			return CompareTo ((S2Point)p0);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/constructor[@name='S2Point' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe S2Point () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle already exists when the runtime is activating this object for a Java
			// instance created first; creating a second Java object would then orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			// JNI signature of the Java no-argument constructor: no parameters, void result.
			const string __id = "()V";
			try {
				// Passing GetType() rather than the declared class lets a managed subclass get its
				// own Java peer class, so its overrides are reachable from Java.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
				// The new local reference is handed to this wrapper, which turns it into the
				// reference it keeps; after this line the wrapper owns the Java object.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the object allocated above; the handle must already
				// be set, because the runtime maps the Java object back to this wrapper during
				// construction.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/constructor[@name='S2Point' and count(parameter)=3 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='double']]"
		[Register (".ctor", "(DDD)V", "")]
		public unsafe S2Point (double x, double y, double z) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the no-argument constructor: an object already bound to a Java
			// instance keeps that instance and skips creation.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "(DDD)V";
			try {
				// The three doubles go on the stack in the order of the signature "(DDD)V", which
				// means x, y and z as three Java doubles with a void result; reordering these
				// slots swaps the coordinates Java receives.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				__args [2] = new JniArgumentValue (z);
				// The same argument block is passed to both creation steps, because the Java
				// constructor chosen by the signature needs the values when it runs.
				var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='add' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='com.google.common.geometry.S2Point']]"
		[Register ("add", "(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Add (global::Com.Google.Common.Geometry.S2Point p1, global::Com.Google.Common.Geometry.S2Point p2)
		{
			// The finally block exists for the KeepAlive calls, so they run even if the Java call
			// throws.
			try {
				var __args = stackalloc JniArgumentValue [2];
				// A null argument becomes a zero handle, which Java receives as null; any failure
				// that causes is raised on the Java side and surfaces as an exception here.
				__args [0] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [1] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Static call on the Java class, found by name plus full signature; the signature
				// lists two S2Point parameters and an S2Point result, and it must match the Java
				// method exactly.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("add.(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", __args);
				// Takes ownership of the returned local reference and wraps it, reusing an
				// existing managed peer for that Java object if one is registered; a null Java
				// result yields null.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps each managed argument reachable until the call finishes; otherwise the
				// collector could finalize a wrapper and release its Java object while Java is
				// still using the handle.
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Cached delegate for the native callback, filled in on first use by the handler below and
		/// then reused for every later registration.
		/// </summary>
		static Delegate cb_angle_Lcom_google_common_geometry_S2Point_;
#pragma warning disable 0169
		/// <summary>
		/// Found by name through the third string of the Register attribute on Angle, which is why
		/// it looks unused; renaming it breaks the link from Java calls to managed overrides.
		/// </summary>
		static Delegate GetAngle_Lcom_google_common_geometry_S2Point_Handler ()
		{
			// The delegate is built once; JNINativeWrapper wraps the callback so that managed
			// exceptions are handled at the boundary instead of crossing into Java unhandled.
			if (cb_angle_Lcom_google_common_geometry_S2Point_ == null)
				cb_angle_Lcom_google_common_geometry_S2Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_D) n_Angle_Lcom_google_common_geometry_S2Point_);
			return cb_angle_Lcom_google_common_geometry_S2Point_;
		}

		/// <summary>
		/// Entry point when Java calls angle on an object whose managed type overrides Angle: it
		/// turns both handles into managed objects and dispatches virtually.
		/// </summary>
		static double n_Angle_Lcom_google_common_geometry_S2Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_va)
		{
			// DoNotTransfer because Java still owns these references for the duration of the
			// callback; the wrapper found here must not release them.
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Common.Geometry.S2Point va = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_va, JniHandleOwnership.DoNotTransfer);
			// Calling the virtual member means a subclass override runs, and its double goes
			// straight back to Java as the return value.
			return __this.Angle (va);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='angle' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("angle", "(Lcom/google/common/geometry/S2Point;)D", "GetAngle_Lcom_google_common_geometry_S2Point_Handler")]
		public virtual unsafe double Angle (global::Com.Google.Common.Geometry.S2Point va)
		{
			// Managed side of angle: the Java method takes one S2Point and returns a double, as
			// the signature "(L...S2Point;)D" spells out.
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((va == null) ? IntPtr.Zero : ((global::Java.Lang.Object) va).Handle);
				// Virtual invocation lets the Java runtime pick the most derived Java
				// implementation, unless the threshold check above forces a call to this class's
				// own method.
				return _members.InstanceMethods.InvokeVirtualDoubleMethod ("angle.(Lcom/google/common/geometry/S2Point;)D", this, __args);
			} finally {
				// Only the argument needs KeepAlive; this instance is passed to the invoke call,
				// which holds it for the call's duration.
				GC.KeepAlive (va);
			}
		}

		/// <summary>
		/// Cached delegate for the compareTo callback, following the same lazy pattern as the angle
		/// callback.
		/// </summary>
		static Delegate cb_compareTo_Lcom_google_common_geometry_S2Point_;
#pragma warning disable 0169
		static Delegate GetCompareTo_Lcom_google_common_geometry_S2Point_Handler ()
		{
			if (cb_compareTo_Lcom_google_common_geometry_S2Point_ == null)
				cb_compareTo_Lcom_google_common_geometry_S2Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_I) n_CompareTo_Lcom_google_common_geometry_S2Point_);
			return cb_compareTo_Lcom_google_common_geometry_S2Point_;
		}

		/// <summary>
		/// Java sorting and comparison code that calls compareTo on a managed subclass lands here
		/// and is routed to the managed override.
		/// </summary>
		static int n_CompareTo_Lcom_google_common_geometry_S2Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_other)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Common.Geometry.S2Point other = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_other, JniHandleOwnership.DoNotTransfer);
			// The int result follows the usual compareTo contract as Java defines it; this
			// callback passes it through unchanged.
			return __this.CompareTo (other);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("compareTo", "(Lcom/google/common/geometry/S2Point;)I", "GetCompareTo_Lcom_google_common_geometry_S2Point_Handler")]
		public virtual unsafe int CompareTo (global::Com.Google.Common.Geometry.S2Point other)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				// Returns the Java int directly; null for other is sent as a zero handle and
				// handled however the Java method handles null.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("compareTo.(Lcom/google/common/geometry/S2Point;)I", this, __args);
			} finally {
				GC.KeepAlive (other);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='crossProd' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='com.google.common.geometry.S2Point']]"
		[Register ("crossProd", "(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point CrossProd (global::Com.Google.Common.Geometry.S2Point p1, global::Com.Google.Common.Geometry.S2Point p2)
		{
			// Same pattern as Add: both operands become handles, the static Java method builds the
			// result, and a new managed wrapper takes ownership of it.
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [1] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("crossProd.(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='div' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='double']]"
		[Register ("div", "(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Div (global::Com.Google.Common.Geometry.S2Point p, double m)
		{
			// Scalar variant: the S2Point goes in as a handle and the double is passed by value,
			// matching the signature "(L...S2Point;D)".
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				// The double crosses JNI unchanged; any check or special handling of m, including
				// zero, happens in the Java method.
				__args [1] = new JniArgumentValue (m);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("div.(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p);
			}
		}

		/// <summary>
		/// Cached delegate for the dotProd callback, built once by the handler below.
		/// </summary>
		static Delegate cb_dotProd_Lcom_google_common_geometry_S2Point_;
#pragma warning disable 0169
		static Delegate GetDotProd_Lcom_google_common_geometry_S2Point_Handler ()
		{
			if (cb_dotProd_Lcom_google_common_geometry_S2Point_ == null)
				cb_dotProd_Lcom_google_common_geometry_S2Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_D) n_DotProd_Lcom_google_common_geometry_S2Point_);
			return cb_dotProd_Lcom_google_common_geometry_S2Point_;
		}

		/// <summary>
		/// Marshals a Java-side dotProd call into the managed DotProd so that a subclass override
		/// is used.
		/// </summary>
		static double n_DotProd_Lcom_google_common_geometry_S2Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_that)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Common.Geometry.S2Point that = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_that, JniHandleOwnership.DoNotTransfer);
			return __this.DotProd (that);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='dotProd' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("dotProd", "(Lcom/google/common/geometry/S2Point;)D", "GetDotProd_Lcom_google_common_geometry_S2Point_Handler")]
		public virtual unsafe double DotProd (global::Com.Google.Common.Geometry.S2Point that)
		{
			// Same shape as Angle: one S2Point argument is sent as a handle, a double comes back,
			// and the argument is kept alive until the call ends.
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((that == null) ? IntPtr.Zero : ((global::Java.Lang.Object) that).Handle);
				return _members.InstanceMethods.InvokeVirtualDoubleMethod ("dotProd.(Lcom/google/common/geometry/S2Point;)D", this, __args);
			} finally {
				GC.KeepAlive (that);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='fabs' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("fabs", "(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Fabs (global::Com.Google.Common.Geometry.S2Point p)
		{
			// Single-operand static call; the result is a new managed wrapper around the Java
			// object that fabs returns.
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fabs.(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p);
			}
		}

		/// <summary>
		/// Cached delegate for the get callback; its marshal type PPI_D matches two pointers, an
		/// int argument and a double result.
		/// </summary>
		static Delegate cb_get_I;
#pragma warning disable 0169
		static Delegate GetGet_IHandler ()
		{
			if (cb_get_I == null)
				cb_get_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_D) n_Get_I);
			return cb_get_I;
		}

		/// <summary>
		/// The axis arrives as a plain int, so only the instance handle needs converting before
		/// dispatch.
		/// </summary>
		static double n_Get_I (IntPtr jnienv, IntPtr native__this, int axis)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The axis index is passed through as given; range checking is left to the
			// implementation that runs.
			return __this.Get (axis);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='get' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("get", "(I)D", "GetGet_IHandler")]
		public virtual unsafe double Get (int axis)
		{
			// No try/finally here because there is no object argument to keep alive; the int is
			// copied into the argument block.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (axis);
			// For example Get(1) sends the int 1 to Java's get(I)D and returns the double that
			// Java produces.
			return _members.InstanceMethods.InvokeVirtualDoubleMethod ("get.(I)D", this, __args);
		}

		/// <summary>
		/// Cached delegate for largestAbsComponent; PP_I means no arguments beyond the environment
		/// and instance, with an int result.
		/// </summary>
		static Delegate cb_largestAbsComponent;
#pragma warning disable 0169
		static Delegate GetLargestAbsComponentHandler ()
		{
			if (cb_largestAbsComponent == null)
				cb_largestAbsComponent = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_LargestAbsComponent);
			return cb_largestAbsComponent;
		}

		/// <summary>
		/// Java-side calls on a managed subclass come through here so that an override of
		/// LargestAbsComponent is used.
		/// </summary>
		static int n_LargestAbsComponent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.LargestAbsComponent ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='largestAbsComponent' and count(parameter)=0]"
		[Register ("largestAbsComponent", "()I", "GetLargestAbsComponentHandler")]
		public virtual unsafe int LargestAbsComponent ()
		{
			// A null argument array is used because the signature "()I" takes no parameters.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("largestAbsComponent.()I", this, null);
		}

		/// <summary>
		/// Cached delegate for the lessThan callback; the Z in its marshal type and signature
		/// stands for a boolean result.
		/// </summary>
		static Delegate cb_lessThan_Lcom_google_common_geometry_S2Point_;
#pragma warning disable 0169
		static Delegate GetLessThan_Lcom_google_common_geometry_S2Point_Handler ()
		{
			if (cb_lessThan_Lcom_google_common_geometry_S2Point_ == null)
				cb_lessThan_Lcom_google_common_geometry_S2Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_LessThan_Lcom_google_common_geometry_S2Point_);
			return cb_lessThan_Lcom_google_common_geometry_S2Point_;
		}

		/// <summary>
		/// Converts both handles without taking ownership, then dispatches to the possibly
		/// overridden LessThan.
		/// </summary>
		static bool n_LessThan_Lcom_google_common_geometry_S2Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_vb)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Common.Geometry.S2Point vb = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_vb, JniHandleOwnership.DoNotTransfer);
			return __this.LessThan (vb);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='lessThan' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("lessThan", "(Lcom/google/common/geometry/S2Point;)Z", "GetLessThan_Lcom_google_common_geometry_S2Point_Handler")]
		public virtual unsafe bool LessThan (global::Com.Google.Common.Geometry.S2Point vb)
		{
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((vb == null) ? IntPtr.Zero : ((global::Java.Lang.Object) vb).Handle);
				// The Java boolean is converted to a C# bool by the invoke helper.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("lessThan.(Lcom/google/common/geometry/S2Point;)Z", this, __args);
			} finally {
				GC.KeepAlive (vb);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='minus' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='com.google.common.geometry.S2Point']]"
		[Register ("minus", "(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Minus (global::Com.Google.Common.Geometry.S2Point p1, global::Com.Google.Common.Geometry.S2Point p2)
		{
			// Same marshaling as Add and Sub: two handles in, one new wrapped S2Point out, both
			// arguments kept alive.
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [1] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("minus.(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='mul' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='double']]"
		[Register ("mul", "(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Mul (global::Com.Google.Common.Geometry.S2Point p, double m)
		{
			// Same marshaling as Div: an S2Point handle and a double go in, and a newly wrapped
			// S2Point comes out.
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				__args [1] = new JniArgumentValue (m);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("mul.(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='neg' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("neg", "(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Neg (global::Com.Google.Common.Geometry.S2Point p)
		{
			// One-operand static call, marshaled like Fabs and Normalize.
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("neg.(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p);
			}
		}

		/// <summary>
		/// Cached delegate for the norm callback, shared by every registration once built.
		/// </summary>
		static Delegate cb_norm;
#pragma warning disable 0169
		static Delegate GetNormHandler ()
		{
			if (cb_norm == null)
				cb_norm = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_Norm);
			return cb_norm;
		}

		static double n_Norm (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Norm ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='norm' and count(parameter)=0]"
		[Register ("norm", "()D", "GetNormHandler")]
		public virtual unsafe double Norm ()
		{
			// The signature "()D" takes no arguments and returns a double, so no argument block is
			// allocated.
			return _members.InstanceMethods.InvokeVirtualDoubleMethod ("norm.()D", this, null);
		}

		/// <summary>
		/// Cached delegate for norm2, kept in a separate field from norm because each Java method
		/// is registered on its own.
		/// </summary>
		static Delegate cb_norm2;
#pragma warning disable 0169
		static Delegate GetNorm2Handler ()
		{
			if (cb_norm2 == null)
				cb_norm2 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_Norm2);
			return cb_norm2;
		}

		static double n_Norm2 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Norm2 ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='norm2' and count(parameter)=0]"
		[Register ("norm2", "()D", "GetNorm2Handler")]
		public virtual unsafe double Norm2 ()
		{
			// Marshaled the same way as Norm but bound to the Java method named norm2.
			return _members.InstanceMethods.InvokeVirtualDoubleMethod ("norm2.()D", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='normalize' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("normalize", "(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Normalize (global::Com.Google.Common.Geometry.S2Point p)
		{
			// Static call with one S2Point handle; a null input is sent to Java as null, and a
			// null result comes back as a null wrapper.
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("normalize.(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p);
			}
		}

		/// <summary>
		/// Cached delegate for the ortho callback; PP_L means the callback returns an object
		/// handle.
		/// </summary>
		static Delegate cb_ortho;
#pragma warning disable 0169
		static Delegate GetOrthoHandler ()
		{
			if (cb_ortho == null)
				cb_ortho = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Ortho);
			return cb_ortho;
		}

		/// <summary>
		/// Unlike the double-returning callbacks, this one has to hand Java an object, so the
		/// managed result is turned back into a handle.
		/// </summary>
		static IntPtr n_Ortho (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference it can own, and yields a zero
			// handle when the override returns null.
			return JNIEnv.ToLocalJniHandle (__this.Ortho ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='ortho' and count(parameter)=0]"
		[Register ("ortho", "()Lcom/google/common/geometry/S2Point;", "GetOrthoHandler")]
		public virtual unsafe global::Com.Google.Common.Geometry.S2Point Ortho ()
		{
			// Wraps the returned local reference with TransferLocalRef, so the wrapper takes
			// ownership and repeated calls do not pile up local references.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (_members.InstanceMethods.InvokeVirtualObjectMethod ("ortho.()Lcom/google/common/geometry/S2Point;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='sub' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='com.google.common.geometry.S2Point']]"
		[Register ("sub", "(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe static global::Com.Google.Common.Geometry.S2Point Sub (global::Com.Google.Common.Geometry.S2Point p1, global::Com.Google.Common.Geometry.S2Point p2)
		{
			// Marshaled exactly like Minus, but resolved against the Java method named sub, so
			// each name reaches its own Java method.
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [1] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("sub.(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Point;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Cached delegate for the toDegreesString callback, which returns a Java string handle.
		/// </summary>
		static Delegate cb_toDegreesString;
#pragma warning disable 0169
		static Delegate GetToDegreesStringHandler ()
		{
			if (cb_toDegreesString == null)
				cb_toDegreesString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ToDegreesString);
			return cb_toDegreesString;
		}

		/// <summary>
		/// Bridges a Java-side toDegreesString call to the managed override and converts its text
		/// back into a Java string.
		/// </summary>
		static IntPtr n_ToDegreesString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2Point __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString creates a Java string from the managed result; a managed override's string
			// is copied into Java memory here.
			return JNIEnv.NewString (__this.ToDegreesString ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Point']/method[@name='toDegreesString' and count(parameter)=0]"
		[Register ("toDegreesString", "()Ljava/lang/String;", "GetToDegreesStringHandler")]
		public virtual unsafe string ToDegreesString ()
		{
			// GetString converts the returned Java string to a managed one and releases the local
			// reference; a null Java string yields null.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("toDegreesString.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
