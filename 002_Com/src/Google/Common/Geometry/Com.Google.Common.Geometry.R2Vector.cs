/*
 * Exposes a Java two-dimensional vector class to .NET through a JNI binding, where every
 * constructor and method forwards to the Java member named in its Register attribute. All calls go
 * through the shared static _members table, which resolves Java members from "name.signature"
 * strings. Arguments are packed into a stack-allocated JniArgumentValue array. The static methods
 * Add, Mul and the two-argument DotProd call Java statics, and Add and Mul wrap the returned Java
 * object as an R2Vector. Reference arguments become raw handles, with null sent as a zero handle,
 * and are kept reachable until the Java call has returned.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']"
	[global::Android.Runtime.Register ("com/google/common/geometry/R2Vector", DoNotGenerateAcw=true)]
	public sealed class R2Vector : global::Java.Lang.Object {
		
		/// <summary>
		/// Returns the JNI handle of the Java class resolved by _members; the new modifier hides
		/// the base class's member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object machinery this class's own member table, so its
			// lookups resolve against the R2Vector Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Both threshold overrides report this binding's Java class handle and managed type,
			// taken from _members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists; transfer decides whether this wrapper takes
		/// ownership of that handle or leaves it with the caller.
		/// </summary>
		internal R2Vector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/constructor[@name='R2Vector' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe R2Vector () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Java creation runs only when no Java object is attached yet, so an already-bound
			// wrapper is never given a second Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The order is create, bind, finish: SetHandle with TransferLocalRef makes this
				// wrapper own the new local reference before FinishCreateInstance runs for the
				// "()V" constructor.
				var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/constructor[@name='R2Vector' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register (".ctor", "(DD)V", "")]
		public unsafe R2Vector (double x, double y) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the no-argument constructor: an existing handle means there is nothing
			// left to create.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The two doubles go in signature order, x first and then y, to match "(DD)V"; a
				// reordering here would swap the coordinates on the Java side.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x);
				__args [1] = new JniArgumentValue (y);
				var __o = _members.InstanceMethods.StartCreateInstance ("(DD)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DD)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/constructor[@name='R2Vector' and count(parameter)=1 and parameter[1][@type='double[]']]"
		[global::Android.Runtime.Register (".ctor", "([D)V", "")]
		public unsafe R2Vector (double[] coord) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the other constructors, checked before any Java array is allocated.
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed coord values into a new Java double[] whose handle is passed to
			// the "([D)V" constructor.
			IntPtr native_coord = global::Android.Runtime.JNIEnv.NewArray (coord);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_coord);
				var __o = _members.InstanceMethods.StartCreateInstance ("([D)V", GetType (), __args);
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("([D)V", this, __args);
			} finally {
					// After the call, the Java array's contents are copied back into coord, so
					// anything the Java constructor wrote into it becomes visible to the caller,
					// and the local array reference is then freed. Both steps are skipped when
					// coord is null, and KeepAlive holds coord reachable until this point.
					if (coord != null) {
						global::Android.Runtime.JNIEnv.CopyArray (native_coord, coord);
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_coord);
					}
					global::System.GC.KeepAlive (coord);
			}
		}

/// <summary>
/// One table per class, keyed by the Java class path; every member string passed to it must match
/// the Java name and JNI signature exactly, or the lookup fails at call time.
/// </summary>
static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/R2Vector", typeof (R2Vector));

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='add' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.R2Vector'] and parameter[2][@type='com.google.common.geometry.R2Vector']]"
		[global::Android.Runtime.Register ("add", "(Lcom/google/common/geometry/R2Vector;Lcom/google/common/geometry/R2Vector;)Lcom/google/common/geometry/R2Vector;", "")]
		public static unsafe global::Com.Google.Common.Geometry.R2Vector Add (global::Com.Google.Common.Geometry.R2Vector p1, global::Com.Google.Common.Geometry.R2Vector p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null p1 or p2 is sent as a zero handle, which Java sees as null; this wrapper
				// does not check for null arguments.
				__args [0] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [1] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("add.(Lcom/google/common/geometry/R2Vector;Lcom/google/common/geometry/R2Vector;)Lcom/google/common/geometry/R2Vector;", __args);
				// The returned local reference is handed to GetObject with TransferLocalRef, so
				// the resulting wrapper owns it and no separate delete is needed.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.R2Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps the argument wrappers from being collected, which could release their Java
				// references, while their raw handles are still in use by the call.
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='crossProd' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.R2Vector']]"
		[global::Android.Runtime.Register ("crossProd", "(Lcom/google/common/geometry/R2Vector;)D", "")]
		public unsafe double CrossProd (global::Com.Google.Common.Geometry.R2Vector that)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (that == null ? IntPtr.Zero : ((global::Java.Lang.Object) that).Handle);
				// The double comes back directly from a virtual call on this wrapper's Java
				// object, so no result wrapping or reference cleanup is needed.
				return _members.InstanceMethods.InvokeAbstractDoubleMethod ("crossProd.(Lcom/google/common/geometry/R2Vector;)D", this, __args);
			} finally {
				global::System.GC.KeepAlive (that);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='dotProd' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.R2Vector']]"
		[global::Android.Runtime.Register ("dotProd", "(Lcom/google/common/geometry/R2Vector;)D", "")]
		public unsafe double DotProd (global::Com.Google.Common.Geometry.R2Vector that)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (that == null ? IntPtr.Zero : ((global::Java.Lang.Object) that).Handle);
				// The instance overload calls Java dotProd on this object; the static overload
				// below takes both vectors explicitly and has a different JNI signature.
				return _members.InstanceMethods.InvokeAbstractDoubleMethod ("dotProd.(Lcom/google/common/geometry/R2Vector;)D", this, __args);
			} finally {
				global::System.GC.KeepAlive (that);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='dotProd' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.R2Vector'] and parameter[2][@type='com.google.common.geometry.R2Vector']]"
		[global::Android.Runtime.Register ("dotProd", "(Lcom/google/common/geometry/R2Vector;Lcom/google/common/geometry/R2Vector;)D", "")]
		public static unsafe double DotProd (global::Com.Google.Common.Geometry.R2Vector p1, global::Com.Google.Common.Geometry.R2Vector p2)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [1] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// Routed through StaticMethods rather than InstanceMethods, so no receiver object
				// is involved and both operands are plain arguments.
				return _members.StaticMethods.InvokeDoubleMethod ("dotProd.(Lcom/google/common/geometry/R2Vector;Lcom/google/common/geometry/R2Vector;)D", __args);
			} finally {
				global::System.GC.KeepAlive (p1);
				global::System.GC.KeepAlive (p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='get' and count(parameter)=1 and parameter[1][@type='int']]"
		[global::Android.Runtime.Register ("get", "(I)D", "")]
		public unsafe double Get (int index)
		{
			// The index is passed unchecked as a Java int, so any handling of out-of-range values
			// comes from the Java get method.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (index);
			return _members.InstanceMethods.InvokeAbstractDoubleMethod ("get.(I)D", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='lessThan' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.R2Vector']]"
		[global::Android.Runtime.Register ("lessThan", "(Lcom/google/common/geometry/R2Vector;)Z", "")]
		public unsafe bool LessThan (global::Com.Google.Common.Geometry.R2Vector vb)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (vb == null ? IntPtr.Zero : ((global::Java.Lang.Object) vb).Handle);
				// The Java boolean result is returned as a .NET bool; a null vb reaches Java as
				// null.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("lessThan.(Lcom/google/common/geometry/R2Vector;)Z", this, __args);
			} finally {
				global::System.GC.KeepAlive (vb);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='mul' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.R2Vector'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("mul", "(Lcom/google/common/geometry/R2Vector;D)Lcom/google/common/geometry/R2Vector;", "")]
		public static unsafe global::Com.Google.Common.Geometry.R2Vector Mul (global::Com.Google.Common.Geometry.R2Vector p, double m)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p == null ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				__args [1] = new JniArgumentValue (m);
				// The vector handle and the scalar m are packed in signature order, and the
				// product is returned as a newly wrapped R2Vector that owns its local reference.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("mul.(Lcom/google/common/geometry/R2Vector;D)Lcom/google/common/geometry/R2Vector;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.R2Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='norm2' and count(parameter)=0]"
		[global::Android.Runtime.Register ("norm2", "()D", "")]
		public unsafe double Norm2 ()
		{
			// No arguments are needed, so a null argument pointer is passed instead of a stack
			// array.
			return _members.InstanceMethods.InvokeAbstractDoubleMethod ("norm2.()D", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='x' and count(parameter)=0]"
		[global::Android.Runtime.Register ("x", "()D", "")]
		public unsafe double X ()
		{
			// X and Y are methods rather than cached fields, so each call crosses into Java; a
			// caller reading a coordinate repeatedly can store the value.
			return _members.InstanceMethods.InvokeAbstractDoubleMethod ("x.()D", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='R2Vector']/method[@name='y' and count(parameter)=0]"
		[global::Android.Runtime.Register ("y", "()D", "")]
		public unsafe double Y ()
		{
			// Reads the Java y() result on every call, the same way X does for x().
			return _members.InstanceMethods.InvokeAbstractDoubleMethod ("y.()D", this, null);
		}

	}
}
