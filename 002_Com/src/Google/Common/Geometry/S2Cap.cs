/*
 * Wraps the Java class com/google/common/geometry/S2Cap and exposes it as an IS2Region to .NET
 * code. Instances come only from Java references, either through the handle constructor or from
 * static factories such as Empty, Full and the FromAxis methods. Every getter and method marshals
 * its arguments into a stackalloc'd JniArgumentValue array and invokes the Java method named in
 * its __id through the shared static _members table. Object results are wrapped with
 * TransferLocalRef. Argument wrappers are pinned alive with GC.KeepAlive until the call returns.
 */
using Android.Runtime;
using Java.Interop;
using Java.Lang;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Com.Google.Common.Geometry
{
	[global::Android.Runtime.Register("com/google/common/geometry/S2Cap", DoNotGenerateAcw=true)]
	public sealed class S2Cap : global::Java.Lang.Object, global::Com.Google.Common.Geometry.IS2Region {
		/// <summary>
		/// Exposes the JNI class handle held by _members, so that other bindings can refer to the
		/// Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType report the Java class and managed type this binding's
		/// members belong to, both taken from the same _members table.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[EditorBrowsable (EditorBrowsableState.Advanced)]
		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The only constructor; there is no public way to create a cap from .NET except through
		/// the static factory methods below.
		/// </summary>
		internal S2Cap (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Each __id below joins the Java method name to its JNI descriptor; a method cannot be
		/// found if either part differs from the Java signature.
		/// </summary>
		public unsafe global::Com.Google.Common.Geometry.S2Cap CapBound {
			[Register ("getCapBound", "()Lcom/google/common/geometry/S2Cap;", "")]
			get {
				const string __id = "getCapBound.()Lcom/google/common/geometry/S2Cap;";
				// InvokeAbstractObjectMethod is used for instance calls, so the call dispatches
				// through the Java object's own method rather than being bound to this class.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe bool IsEmpty {
			[Register ("isEmpty", "()Z", "")]
			get {
				const string __id = "isEmpty.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public unsafe bool IsFull {
			[Register ("isFull", "()Z", "")]
			get {
				const string __id = "isFull.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public unsafe bool IsValid {
			[Register ("isValid", "()Z", "")]
			get {
				const string __id = "isValid.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		public unsafe global::Com.Google.Common.Geometry.S2LatLngRect RectBound {
			[Register ("getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;", "")]
			get {
				const string __id = "getRectBound.()Lcom/google/common/geometry/S2LatLngRect;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2LatLngRect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Every reference-type parameter in this class is nullable, and a null is sent to Java as
		/// a null reference; what Java then does with it is decided on the Java side.
		/// </summary>
		[Register ("addCap", "(Lcom/google/common/geometry/S2Cap;)Lcom/google/common/geometry/S2Cap;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Cap AddCap (global::Com.Google.Common.Geometry.S2Cap? other)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				const string __id = "addCap.(Lcom/google/common/geometry/S2Cap;)Lcom/google/common/geometry/S2Cap;";
				// The returned cap is a separate Java object wrapped anew, so callers should use
				// the return value instead of expecting this instance to change.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The finally block runs even if the Java call throws, so other stays reachable
				// for the whole duration of the JNI call in every case.
				global::System.GC.KeepAlive (other);
			}
		}

		[Register ("addPoint", "(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Cap;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Cap AddPoint (global::Com.Google.Common.Geometry.S2Point? p)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				const string __id = "addPoint.(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2Cap;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		[Register ("angle", "()Lcom/google/common/geometry/S1Angle;", "")]
		public unsafe global::Com.Google.Common.Geometry.S1Angle Angle ()
		{
			const string __id = "angle.()Lcom/google/common/geometry/S1Angle;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Angle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Area is a method here and returns a raw double with no wrapping; no local reference is
		/// created for primitive results.
		/// </summary>
		[Register ("area", "()D", "")]
		public unsafe double Area ()
		{
			const string __id = "area.()D";
			var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
			return __rm;
		}

		[Register ("axis", "()Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point Axis ()
		{
			const string __id = "axis.()Lcom/google/common/geometry/S2Point;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		[Register ("complement", "()Lcom/google/common/geometry/S2Cap;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Cap Complement ()
		{
			const string __id = "complement.()Lcom/google/common/geometry/S2Cap;";
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Contains has three overloads, told apart on the Java side only by the parameter type in
		/// the descriptor: S2Cap, S2Cell or S2Point.
		/// </summary>
		[Register ("contains", "(Lcom/google/common/geometry/S2Cap;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Cap? other)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				const string __id = "contains.(Lcom/google/common/geometry/S2Cap;)Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (other);
			}
		}

		[Register ("contains", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Cell? cell)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				const string __id = "contains.(Lcom/google/common/geometry/S2Cell;)Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (cell);
			}
		}

		[Register ("contains", "(Lcom/google/common/geometry/S2Point;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Point? p)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				const string __id = "contains.(Lcom/google/common/geometry/S2Point;)Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		/// <summary>
		/// Static factories call through StaticMethods with no instance, so they work before any
		/// S2Cap exists.
		/// </summary>
		[Register ("empty", "()Lcom/google/common/geometry/S2Cap;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Cap Empty ()
		{
			const string __id = "empty.()Lcom/google/common/geometry/S2Cap;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Both axis and angle are object arguments, and each gets its own KeepAlive in the finally
		/// block.
		/// </summary>
		[Register ("fromAxisAngle", "(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S1Angle;)Lcom/google/common/geometry/S2Cap;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Cap FromAxisAngle (global::Com.Google.Common.Geometry.S2Point? axis, global::Com.Google.Common.Geometry.S1Angle? angle)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((axis == null) ? IntPtr.Zero : ((global::Java.Lang.Object) axis).Handle);
				__args [1] = new JniArgumentValue ((angle == null) ? IntPtr.Zero : ((global::Java.Lang.Object) angle).Handle);
				const string __id = "fromAxisAngle.(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S1Angle;)Lcom/google/common/geometry/S2Cap;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (axis);
				global::System.GC.KeepAlive (angle);
			}
		}

		[Register ("fromAxisArea", "(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Cap;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Cap FromAxisArea (global::Com.Google.Common.Geometry.S2Point? axis, double area)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((axis == null) ? IntPtr.Zero : ((global::Java.Lang.Object) axis).Handle);
				// Primitive doubles go into the argument array by value and need no KeepAlive,
				// which is why only axis is kept alive here.
				__args [1] = new JniArgumentValue (area);
				const string __id = "fromAxisArea.(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Cap;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (axis);
			}
		}

		[Register ("fromAxisHeight", "(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Cap;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Cap FromAxisHeight (global::Com.Google.Common.Geometry.S2Point? axis, double height)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((axis == null) ? IntPtr.Zero : ((global::Java.Lang.Object) axis).Handle);
				__args [1] = new JniArgumentValue (height);
				const string __id = "fromAxisHeight.(Lcom/google/common/geometry/S2Point;D)Lcom/google/common/geometry/S2Cap;";
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (axis);
			}
		}

		[Register ("full", "()Lcom/google/common/geometry/S2Cap;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Cap Full ()
		{
			const string __id = "full.()Lcom/google/common/geometry/S2Cap;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// The value returned by Height can be passed to FromAxisHeight, just as Area can be passed
		/// to FromAxisArea.
		/// </summary>
		[Register ("height", "()D", "")]
		public unsafe double Height ()
		{
			const string __id = "height.()D";
			var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
			return __rm;
		}

		[Register ("interiorContains", "(Lcom/google/common/geometry/S2Point;)Z", "")]
		public unsafe bool InteriorContains (global::Com.Google.Common.Geometry.S2Point? p)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				const string __id = "interiorContains.(Lcom/google/common/geometry/S2Point;)Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		[Register ("interiorIntersects", "(Lcom/google/common/geometry/S2Cap;)Z", "")]
		public unsafe bool InteriorIntersects (global::Com.Google.Common.Geometry.S2Cap? other)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				const string __id = "interiorIntersects.(Lcom/google/common/geometry/S2Cap;)Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (other);
			}
		}

		/// <summary>
		/// This is the only method in the class that takes an array, so it alone needs separate
		/// native memory handling around the call.
		/// </summary>
		[Register ("intersects", "(Lcom/google/common/geometry/S2Cell;[Lcom/google/common/geometry/S2Point;)Z", "")]
		public unsafe bool Intersects (global::Com.Google.Common.Geometry.S2Cell? cell, global::Com.Google.Common.Geometry.S2Point[]? vertices)
		{
			// NewArray creates a Java array holding the vertex handles before the try block, so
			// the finally block can always refer to it.
			var native_vertices = global::Android.Runtime.JNIEnv.NewArray (vertices);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				__args [1] = new JniArgumentValue (native_vertices);
				const string __id = "intersects.(Lcom/google/common/geometry/S2Cell;[Lcom/google/common/geometry/S2Point;)Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				if (vertices != null) {
					// CopyArray writes the Java array's contents back into vertices, so any
					// elements changed by the Java method show up in the managed array.
					global::Android.Runtime.JNIEnv.CopyArray (native_vertices, vertices);
					// The local reference to the temporary Java array is deleted here because
					// nothing else owns it; this happens only when vertices was non-null.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_vertices);
				}
				global::System.GC.KeepAlive (cell);
				// Both cell and vertices are kept alive past the call because JNI used handles
				// taken from them.
				global::System.GC.KeepAlive (vertices);
			}
		}

		/// <summary>
		/// MayIntersect takes only the cell, unlike Intersects, which also needs the vertices
		/// array.
		/// </summary>
		[Register ("mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool MayIntersect (global::Com.Google.Common.Geometry.S2Cell? cell)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				const string __id = "mayIntersect.(Lcom/google/common/geometry/S2Cell;)Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (cell);
			}
		}

		/// <summary>
		/// Created once per type and shared by all instances and static calls; every method lookup
		/// above goes through it by Java class name.
		/// </summary>
		static readonly JniPeerMembers _members =			new XAPeerMembers ("com/google/common/geometry/S2Cap", typeof (S2Cap));
	}
}
