/*
 * Binds the Java S2Polyline class to managed code so instances can be created and queried over
 * JNI. One static JniPeerMembers, keyed by the Java class name, resolves the class and caches
 * constructor and method IDs by their JNI signature strings, and every member here goes through
 * it. Constructors create the Java object and attach it to this peer. Methods copy each argument
 * into a stack-allocated JniArgumentValue array, call the Java method, and convert the result
 * back. Managed object arguments are kept reachable until the call returns, so their Java
 * references stay valid while Java uses them.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']"
	public sealed partial class S2Polyline : global::Java.Lang.Object, global::Com.Google.Common.Geometry.IS2Region {

		/// <summary>
		/// Shared by the whole class, including the getters in the other part. JniPeerType holds
		/// the Java class reference that class_ref and ThresholdClass return, and ManagedPeerType
		/// is the type ThresholdType reports.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2Polyline", typeof (S2Polyline));

		/// <summary>
		/// Raw handle of the Java class reference owned by _members, for code that calls JNIEnv
		/// with a class handle. Callers borrow it and must not delete it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Gives the Java.Lang.Object base this class's member table, so the base's invocation
		/// paths find the cached IDs. It is hidden from debuggers and editors because it is
		/// plumbing, not API.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and managed type this binding
		/// stands for. The runtime uses them to tell this exact binding type apart from a managed
		/// subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The runtime calls this to wrap an existing Java object. transfer decides whether the
		/// given reference is released once the peer holds its own.
		/// </summary>
		internal S2Polyline (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/constructor[@name='S2Polyline' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Polyline']]"
		[Register (".ctor", "(Lcom/google/common/geometry/S2Polyline;)V", "")]
		public unsafe S2Polyline (global::Com.Google.Common.Geometry.S2Polyline src) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The runtime may already have bound a Java object to this peer during construction.
			// In that case nothing is left to create, and returning here avoids making a second
			// Java instance.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null src is sent as a null Java reference; otherwise the existing peer's
				// handle is passed straight through.
				__args [0] = new JniArgumentValue ((src == null) ? IntPtr.Zero : ((global::Java.Lang.Object) src).Handle);
				// StartCreateInstance allocates the Java object for the runtime type. SetHandle
				// binds it to this peer and releases the local reference. FinishCreateInstance
				// then runs the Java constructor if allocation did not already run it. Keep this
				// order, because FinishCreateInstance needs this peer's handle.
				var __result = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/common/geometry/S2Polyline;)V", GetType (), __args);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/common/geometry/S2Polyline;)V", this, __args);
			} finally {
				// Keeps src reachable until Java has used its handle, so a collection cannot
				// finalize the wrapper and drop its reference mid-call.
				GC.KeepAlive (src);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/constructor[@name='S2Polyline' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Point&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe S2Polyline (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Point> vertices) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Turns the managed list into a local reference to a Java List for the constructor
			// argument. Nothing else owns that reference, so it is freed in the finally block.
			IntPtr native_vertices = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Point>.ToLocalJniHandle (vertices);

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_vertices);
				var __result = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", GetType (), __args);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				// Deletes the list reference even when the Java constructor throws, so repeated
				// construction does not fill the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_vertices);
				GC.KeepAlive (vertices);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Point&gt;']]"
		[Register ("isValid", "(Ljava/util/List;)Z", "")]
		public static unsafe bool IsValid (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Point> vertices)
		{
			// Uses the same list conversion as the list constructor, but the call is static, so no
			// peer handle is involved.
			IntPtr native_vertices = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Point>.ToLocalJniHandle (vertices);
			const string __id = "isValid.(Ljava/util/List;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_vertices);
				// Dispatches statically on the Java class; the Java boolean is returned unchanged.
				var __rm = _members.StaticMethods.InvokeBooleanMethod (__id, __args);
				return __rm;
			} finally {
				JNIEnv.DeleteLocalRef (native_vertices);
				GC.KeepAlive (vertices);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Cell']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Cell cell)
		{
			// The signature string is both the cache key for the method ID and the JNI descriptor:
			// one S2Cell argument, boolean result.
			const string __id = "contains.(Lcom/google/common/geometry/S2Cell;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				// The abstract-style invokers always use virtual dispatch on the Java object
				// instead of choosing a nonvirtual call, which suits a sealed binding with no
				// managed overrides.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (cell);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='getNearestEdgeIndex' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("getNearestEdgeIndex", "(Lcom/google/common/geometry/S2Point;)I", "")]
		public unsafe int GetNearestEdgeIndex (global::Com.Google.Common.Geometry.S2Point point)
		{
			const string __id = "getNearestEdgeIndex.(Lcom/google/common/geometry/S2Point;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				// The Java int is returned without translation; the managed side adds no meaning
				// to its value.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (point);
			}
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='interpolate' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("interpolate", "(D)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point Interpolate (double fraction)
		{
			const string __id = "interpolate.(D)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A double is passed by value, so unlike object arguments there is nothing to keep
				// alive after the call.
				__args [0] = new JniArgumentValue (fraction);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// GetObject wraps the returned local reference in a managed S2Point and takes
				// ownership of it. A null Java result comes back as null.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='mayIntersect' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Cell']]"
		[Register ("mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool MayIntersect (global::Com.Google.Common.Geometry.S2Cell cell)
		{
			// This marshals exactly like Contains. Only this signature string selects the other
			// Java method, so the two ID strings must stay distinct.
			const string __id = "mayIntersect.(Lcom/google/common/geometry/S2Cell;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				GC.KeepAlive (cell);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='numVertices' and count(parameter)=0]"
		[Register ("numVertices", "()I", "")]
		public unsafe int NumVertices ()
		{
			const string __id = "numVertices.()I";
			try {
				// With no arguments, null is passed in place of an argument array.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='projectToEdge' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='int']]"
		[Register ("projectToEdge", "(Lcom/google/common/geometry/S2Point;I)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point ProjectToEdge (global::Com.Google.Common.Geometry.S2Point point, int index)
		{
			const string __id = "projectToEdge.(Lcom/google/common/geometry/S2Point;I)Lcom/google/common/geometry/S2Point;";
			try {
				// Two slots in Java parameter order, the point handle and then the int index,
				// matching the descriptor's S2Point followed by I.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((point == null) ? IntPtr.Zero : ((global::Java.Lang.Object) point).Handle);
				__args [1] = new JniArgumentValue (index);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (point);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polyline']/method[@name='vertex' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("vertex", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point Vertex (int k)
		{
			const string __id = "vertex.(I)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// k goes to Java as a plain int; the managed side makes no range check.
				__args [0] = new JniArgumentValue (k);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

	}
}
