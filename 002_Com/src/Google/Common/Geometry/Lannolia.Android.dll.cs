/*
 * Wraps the Java class com/google/common/geometry/S2Cell for .NET on Android. Each public
 * constructor, method and property getter forwards to the Java member named by its Register
 * attribute, using the shared _members table. Arguments go to Java as raw JNI handles or primitive
 * values in stack-allocated argument arrays. Object results come back as JNI local references that
 * GetObject turns into managed wrappers, taking ownership of those references. GC.KeepAlive keeps
 * each managed argument reachable until its call returns, and Subdivide is the only member that
 * copies data back from Java into a caller's array.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry {
	[global::Android.Runtime.Register ("com/google/common/geometry/S2Cell", DoNotGenerateAcw=true)]
	public sealed class S2Cell : global::Java.Lang.Object, global::Com.Google.Common.Geometry.IS2Region {
		/// <summary>
		/// JNI handle of the Java class, read from _members; ThresholdClass returns the same value.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared member table, so code in the Java.Lang.Object base resolves class and
		/// method IDs through the same cache as this class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the Java.Lang.Object base which Java class and which
		/// managed type this wrapper is bound to.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists, such as one returned by GetObject;
		/// transfer states whether the wrapper takes over javaReference or leaves it with the
		/// caller.
		/// </summary>
		internal S2Cell (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once per type and shared by every member. Its JNI class name must match the
		/// Register attribute on the class, or member lookups resolve against the wrong class.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new global::Android.Runtime.XAPeerMembers ("com/google/common/geometry/S2Cell", typeof (global::Com.Google.Common.Geometry.S2Cell));

		[global::Android.Runtime.Register (".ctor", "(Lcom/google/common/geometry/S2CellId;)V", "")]
		public unsafe S2Cell (global::Com.Google.Common.Geometry.S2CellId id) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor may already have bound a handle to this instance. In that case
			// the Java object exists, and returning early avoids creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null id becomes IntPtr.Zero, so Java receives null. The cast to
				// Java.Lang.Object is there to read the JNI handle from the wrapper.
				__args [0] = new global::Java.Interop.JniArgumentValue ((id == null) ? IntPtr.Zero : ((global::Java.Lang.Object) id).Handle);
				// StartCreateInstance and FinishCreateInstance must use the same signature.
				// SetHandle runs between them so this wrapper owns the new reference before
				// construction finishes. TransferLocalRef lets the wrapper take over the local
				// reference and release it.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/common/geometry/S2CellId;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/common/geometry/S2CellId;)V", this, __args);
			} finally {
				// Keeps the id wrapper alive until Java has used its raw handle. Otherwise the
				// wrapper could be collected and its reference released in the middle of the call.
				global::System.GC.KeepAlive (id);
			}
		}

		/// <summary>
		/// Follows the same creation sequence as the S2CellId constructor, with an S2LatLng
		/// argument and its matching signature.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/google/common/geometry/S2LatLng;)V", "")]
		public unsafe S2Cell (global::Com.Google.Common.Geometry.S2LatLng ll) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((ll == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ll).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/common/geometry/S2LatLng;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/common/geometry/S2LatLng;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (ll);
			}
		}

		/// <summary>
		/// Follows the same creation sequence again, this time for an S2Point argument.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Lcom/google/common/geometry/S2Point;)V", "")]
		public unsafe S2Cell (global::Com.Google.Common.Geometry.S2Point p) : base (IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/common/geometry/S2Point;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/common/geometry/S2Point;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		[global::Android.Runtime.Register ("approxArea", "()D", "")]
		public unsafe double ApproxArea ()
		{
			// The method ID is cached under "name.signature". The string must match the Java
			// method exactly, or the lookup fails when the method is first called.
			const string __id = "approxArea.()D";

			try {
				// Calls the Java method through virtual dispatch on this object. A null argument
				// pointer means the Java method takes no parameters.
				var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		[global::Android.Runtime.Register ("averageArea", "()D", "")]
		public unsafe double AverageArea ()
		{
			const string __id = "averageArea.()D";

			try {
				var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Static overload: it needs no instance and goes through StaticMethods rather than
		/// InstanceMethods.
		/// </summary>
		[global::Android.Runtime.Register ("averageArea", "(I)D", "")]
		public static unsafe double AverageArea (int level)
		{
			const string __id = "averageArea.(I)D";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (level);
				var __rm = _members.StaticMethods.InvokeDoubleMethod (__id, __args);
				return __rm;
			} finally {
			}
		}

		[global::Android.Runtime.Register ("clone", "()Lcom/google/common/geometry/S2Region;", "")]
		public unsafe global::Com.Google.Common.Geometry.IS2Region Clone ()
		{
			const string __id = "clone.()Lcom/google/common/geometry/S2Region;";

			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned local reference is handed to GetObject, which owns it from then on.
				// The result is typed as the IS2Region interface, as in the Java signature.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.IS2Region> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		[global::Android.Runtime.Register ("contains", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Cell cell)
		{
			const string __id = "contains.(Lcom/google/common/geometry/S2Cell;)Z";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null cell is passed to Java as null. How Java handles that is left to the Java
				// method.
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (cell);
			}
		}

		[global::Android.Runtime.Register ("contains", "(Lcom/google/common/geometry/S2Point;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Point p)
		{
			// Overload chosen by argument type. The JNI signature separates it from the S2Cell
			// version, and both share the same dispatch path.
			const string __id = "contains.(Lcom/google/common/geometry/S2Point;)Z";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		[global::Android.Runtime.Register ("exactArea", "()D", "")]
		public unsafe double ExactArea ()
		{
			const string __id = "exactArea.()D";

			try {
				var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		[global::Android.Runtime.Register ("face", "()I", "")]
		public unsafe int Face ()
		{
			const string __id = "face.()I";

			try {
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Static factory. Its three arguments must stay in the order of the (IBI) signature: face
		/// as int, pos as sbyte for Java byte, level as int.
		/// </summary>
		[global::Android.Runtime.Register ("fromFacePosLevel", "(IBI)Lcom/google/common/geometry/S2Cell;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Cell FromFacePosLevel (int face, sbyte pos, int level)
		{
			const string __id = "fromFacePosLevel.(IBI)Lcom/google/common/geometry/S2Cell;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (face);
				__args [1] = new JniArgumentValue (pos);
				__args [2] = new JniArgumentValue (level);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// Wraps the returned Java S2Cell; GetObject takes over the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cell> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// k is passed to Java as an int with no range check on the managed side.
		/// </summary>
		[global::Android.Runtime.Register ("getEdge", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point GetEdge (int k)
		{
			const string __id = "getEdge.(I)Lcom/google/common/geometry/S2Point;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (k);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same calling pattern as GetEdge, aimed at the Java getEdgeRaw method.
		/// </summary>
		[global::Android.Runtime.Register ("getEdgeRaw", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point GetEdgeRaw (int k)
		{
			const string __id = "getEdgeRaw.(I)Lcom/google/common/geometry/S2Point;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (k);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same pattern as GetEdge: one int argument and a wrapped S2Point result.
		/// </summary>
		[global::Android.Runtime.Register ("getVertex", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point GetVertex (int k)
		{
			const string __id = "getVertex.(I)Lcom/google/common/geometry/S2Point;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (k);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Same pattern as GetVertex, aimed at getVertexRaw.
		/// </summary>
		[global::Android.Runtime.Register ("getVertexRaw", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point GetVertexRaw (int k)
		{
			const string __id = "getVertexRaw.(I)Lcom/google/common/geometry/S2Point;";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (k);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Returns the cell's Java S2CellId, wrapped through GetObject.
		/// </summary>
		[global::Android.Runtime.Register ("id", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2CellId Id ()
		{
			const string __id = "id.()Lcom/google/common/geometry/S2CellId;";

			try {
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Returns sbyte because the Java return type is byte (B), which is signed 8-bit.
		/// </summary>
		[global::Android.Runtime.Register ("level", "()B", "")]
		public unsafe sbyte Level ()
		{
			const string __id = "level.()B";

			try {
				var __rm = _members.InstanceMethods.InvokeAbstractSByteMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		/// <summary>
		/// Like Contains(S2Cell), this sends the cell's handle, or null, and keeps the wrapper
		/// alive until the call returns.
		/// </summary>
		[global::Android.Runtime.Register ("mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool MayIntersect (global::Com.Google.Common.Geometry.S2Cell cell)
		{
			const string __id = "mayIntersect.(Lcom/google/common/geometry/S2Cell;)Z";

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (cell);
			}
		}

		/// <summary>
		/// Also a Java byte result, so it comes back as sbyte.
		/// </summary>
		[global::Android.Runtime.Register ("orientation", "()B", "")]
		public unsafe sbyte Orientation ()
		{
			const string __id = "orientation.()B";

			try {
				var __rm = _members.InstanceMethods.InvokeAbstractSByteMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

		[global::Android.Runtime.Register ("subdivide", "([Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool Subdivide (global::Com.Google.Common.Geometry.S2Cell[] children)
		{
			const string __id = "subdivide.([Lcom/google/common/geometry/S2Cell;)Z";
			// Copies the managed array into a new Java array of S2Cell references, which the Java
			// method receives in place of the managed array.
			IntPtr native_children = JNIEnv.NewArray (children);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_children);
				// The boolean result comes straight from Java. Any elements the Java side writes
				// are visible only in native_children until they are copied back.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// The copy-back sits in finally, so whatever Java wrote into the array reaches the
				// caller's children even if the call throws. With a null children array, nothing
				// is copied and no local reference is deleted.
				if (children != null) {
					// Overwrites each element of children with a wrapper for what the Java array
					// holds after the call.
					JNIEnv.CopyArray (native_children, children);
					// Frees the local reference NewArray created. Without this, repeated calls on
					// the same thread would build up local references.
					JNIEnv.DeleteLocalRef (native_children);
				}
				global::System.GC.KeepAlive (children);
			}
		}

		/// <summary>
		/// The Java getter is exposed as a property. There is no try/finally because no argument
		/// has to be kept alive. Each read makes a new JNI call.
		/// </summary>
		public unsafe global::Com.Google.Common.Geometry.S2Cap CapBound {
			[global::Android.Runtime.Register ("getCapBound", "()Lcom/google/common/geometry/S2Cap;", "")]
			get {
				const string __id = "getCapBound.()Lcom/google/common/geometry/S2Cap;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Each read calls getCenter again and wraps the result; the value is not cached on the
		/// managed side.
		/// </summary>
		public unsafe global::Com.Google.Common.Geometry.S2Point Center {
			[global::Android.Runtime.Register ("getCenter", "()Lcom/google/common/geometry/S2Point;", "")]
			get {
				const string __id = "getCenter.()Lcom/google/common/geometry/S2Point;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Same getter pattern as Center, aimed at getCenterRaw.
		/// </summary>
		public unsafe global::Com.Google.Common.Geometry.S2Point CenterRaw {
			[global::Android.Runtime.Register ("getCenterRaw", "()Lcom/google/common/geometry/S2Point;", "")]
			get {
				const string __id = "getCenterRaw.()Lcom/google/common/geometry/S2Point;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Returns the Java R2Vector from getCenterUV, wrapped through GetObject.
		/// </summary>
		public unsafe global::Com.Google.Common.Geometry.R2Vector CenterUV {
			[global::Android.Runtime.Register ("getCenterUV", "()Lcom/google/common/geometry/R2Vector;", "")]
			get {
				const string __id = "getCenterUV.()Lcom/google/common/geometry/R2Vector;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.R2Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Java boolean getter exposed as a read-only property. The value comes straight from the
		/// JNI call.
		/// </summary>
		public unsafe bool IsLeaf {
			[global::Android.Runtime.Register ("isLeaf", "()Z", "")]
			get {
				const string __id = "isLeaf.()Z";
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		/// <summary>
		/// Returns the Java S2LatLngRect from getRectBound, wrapped with GetObject.
		/// </summary>
		public unsafe global::Com.Google.Common.Geometry.S2LatLngRect RectBound {
			[global::Android.Runtime.Register ("getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;", "")]
			get {
				const string __id = "getRectBound.()Lcom/google/common/geometry/S2LatLngRect;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2LatLngRect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
