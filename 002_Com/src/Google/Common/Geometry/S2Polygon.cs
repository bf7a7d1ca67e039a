/*
 * Wraps a Java S2Polygon object so managed code can call it through JNI. Each constructor,
 * property and method packs its arguments into a stack-allocated JNI argument array, calls the
 * Java member named by a "name.signature" string through the shared _members table, and turns any
 * returned Java reference into a managed wrapper. Object arguments travel as raw handles, so the
 * calls that take them keep the managed wrappers alive until the Java call returns, and list
 * arguments become temporary Java lists whose local references are deleted afterwards. The class
 * keeps no managed fields of its own; the polygon's data lives in the Java object behind Handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S2Polygon", DoNotGenerateAcw=true)]
	public sealed class S2Polygon : global::Java.Lang.Object, global::Java.Lang.IComparable, global::Com.Google.Common.Geometry.IS2Region {
		/// <summary>
		/// Shared member table for this type, keyed on the Java class name and the managed type.
		/// Every constructor, property and method resolves its Java member through it, so the class
		/// name here must match the one in the Register attribute above.
		/// </summary>
		static readonly JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/google/common/geometry/S2Polygon", typeof (S2Polygon));

		/// <summary>
		/// JNI reference to the Java class, taken from the peer type in _members; ThresholdClass
		/// returns it to the base object.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Returns the shared table so the Java.Lang.Object base resolves members against this
		/// class rather than its own.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle the base object uses alongside ThresholdType; both come from the same
		/// _members table, so they always describe the same class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass, read from the same _members table.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists instead of creating one; transfer says whether
		/// this wrapper takes over the given reference. GetObject calls in this class pass
		/// TransferLocalRef, so the wrapper owns the returned local reference.
		/// </summary>
		internal S2Polygon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/constructor[@name='S2Polygon' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe S2Polygon () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java peer is already attached to this instance, so
			// creating another Java object here would leave two peers; the constructor returns at
			// once.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// JNI signature for a constructor with no parameters; constructors always return void,
			// hence "V".
			const string __id = "()V";
			// StartCreateInstance returns a local reference to the new Java object. The steps
			// Start, SetHandle, Finish must run in this order so the handle is registered before
			// construction completes.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// TransferLocalRef hands the local reference to the wrapper, so this code must not
			// delete it afterwards.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Uses the same signature and arguments as StartCreateInstance; here the argument
			// pointer is null because the constructor has none.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/constructor[@name='S2Polygon' and count(parameter)=1 and parameter[1][@type='S2Loop']]"
		[Register (".ctor", "(Lcom/google/common/geometry/S2Loop;)V", "")]
		public unsafe S2Polygon (global::Com.Google.Common.Geometry.S2Loop? loop) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same rule as the parameterless constructor: skip creation when a Java peer is
			// already attached.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				// One slot because the Java constructor takes one parameter; the array lives only
				// on this stack frame.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null loop is sent as IntPtr.Zero, which Java receives as null; what the Java
				// constructor does with null is decided on the Java side.
				__args [0] = new JniArgumentValue ((loop == null) ? IntPtr.Zero : ((global::Java.Lang.Object) loop).Handle);
				const string __id = "(Lcom/google/common/geometry/S2Loop;)V";
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Without this, the GC could collect loop once its Handle has been read, releasing
				// the Java reference before the Java constructor has used it.
				global::System.GC.KeepAlive (loop);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/constructor[@name='S2Polygon' and count(parameter)=1 and parameter[1][@type='S2Polygon']]"
		[Register (".ctor", "(Lcom/google/common/geometry/S2Polygon;)V", "")]
		public unsafe S2Polygon (global::Com.Google.Common.Geometry.S2Polygon? src) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer is already attached, as in the other constructors.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// src goes across as a raw handle, IntPtr.Zero when null, in the single slot the
				// "(Lcom/google/common/geometry/S2Polygon;)V" signature expects.
				__args [0] = new JniArgumentValue ((src == null) ? IntPtr.Zero : ((global::Java.Lang.Object) src).Handle);
				const string __id = "(Lcom/google/common/geometry/S2Polygon;)V";
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Keeps src reachable until the Java constructor has returned, for the same reason
				// as the loop constructor.
				global::System.GC.KeepAlive (src);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/constructor[@name='S2Polygon' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Loop&gt;']]"
		[Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe S2Polygon (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Loop?>? loops) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The managed list is turned into a Java list local reference before the try block, so
			// the finally block only deletes a reference that was actually made.
			IntPtr native_loops = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Loop?>.ToLocalJniHandle (loops);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The raw list reference is passed directly; unlike object arguments there is no
				// null check here, because the conversion above already produced the value to
				// send.
				__args [0] = new JniArgumentValue (native_loops);
				const string __id = "(Ljava/util/List;)V";
				var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
			} finally {
				// Deletes the temporary Java list reference. Local references are limited per JNI
				// frame, and a managed thread that never returns to Java would otherwise pile them
				// up across repeated calls.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_loops);
				// Keeps the caller's managed list reachable until the Java call has finished with
				// its converted form.
				global::System.GC.KeepAlive (loops);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getArea' and count(parameter)=0]"
		public unsafe double Area {
			// JNI signature "()D" means no parameters and a double result, which is returned as is
			// with no wrapping.
			[Register ("getArea", "()D", "")]
			get {
				const string __id = "getArea.()D";
				// Passes a null argument pointer because the Java getter takes no parameters.
				return _members.InstanceMethods.InvokeAbstractDoubleMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getAreaAndCentroid' and count(parameter)=0]"
		public unsafe global::Com.Google.Common.Geometry.S2AreaCentroid? AreaAndCentroid {
			[Register ("getAreaAndCentroid", "()Lcom/google/common/geometry/S2AreaCentroid;", "")]
			get {
				const string __id = "getAreaAndCentroid.()Lcom/google/common/geometry/S2AreaCentroid;";
				// The call returns a local reference to a Java S2AreaCentroid, not a managed
				// object.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// GetObject takes ownership of that local reference and returns a managed wrapper,
				// or null when Java returned null, which is why the property type is nullable.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2AreaCentroid> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getCapBound' and count(parameter)=0]"
		public unsafe global::Com.Google.Common.Geometry.S2Cap? CapBound {
			[Register ("getCapBound", "()Lcom/google/common/geometry/S2Cap;", "")]
			get {
				const string __id = "getCapBound.()Lcom/google/common/geometry/S2Cap;";
				// Same pattern as AreaAndCentroid: the returned local reference is owned by the
				// S2Cap wrapper built on the next line.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getCentroid' and count(parameter)=0]"
		public unsafe global::Com.Google.Common.Geometry.S2Point? Centroid {
			[Register ("getCentroid", "()Lcom/google/common/geometry/S2Point;", "")]
			get {
				const string __id = "getCentroid.()Lcom/google/common/geometry/S2Point;";
				// The returned S2Point reference is wrapped the same way; a null Java result
				// becomes a null property value.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='isNormalized' and count(parameter)=0]"
		public unsafe bool IsNormalized {
			// "()Z" is a Java boolean with no parameters; it arrives as a managed bool.
			[Register ("isNormalized", "()Z", "")]
			get {
				const string __id = "isNormalized.()Z";
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getNumVertices' and count(parameter)=0]"
		public unsafe int NumVertices {
			// "()I" maps the Java int result straight to a 32-bit managed int.
			[Register ("getNumVertices", "()I", "")]
			get {
				const string __id = "getNumVertices.()I";
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getRectBound' and count(parameter)=0]"
		public unsafe global::Com.Google.Common.Geometry.S2LatLngRect? RectBound {
			[Register ("getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;", "")]
			get {
				const string __id = "getRectBound.()Lcom/google/common/geometry/S2LatLngRect;";
				// Returns a local reference to a Java S2LatLngRect, which the next line wraps and
				// takes ownership of.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2LatLngRect> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='S2Polygon']]"
		int global::Java.Lang.IComparable.CompareTo (global::Java.Lang.Object? obj)
		{
			// Serves callers that only know the Java.Lang.IComparable interface. The cast throws
			// InvalidCastException for a wrapper of any other type before Java is reached, while
			// null passes through and is sent as Java null.
			return CompareTo ((global::Com.Google.Common.Geometry.S2Polygon?) obj);
		}

		/// <summary>
		/// The signature names S2Polygon as the parameter type, so this binds to the Java
		/// compareTo(S2Polygon) overload rather than one taking Object.
		/// </summary>
		[Register ("compareTo", "(Lcom/google/common/geometry/S2Polygon;)I", "")]
		public unsafe int CompareTo (global::Com.Google.Common.Geometry.S2Polygon? other)
		{
			const string __id = "compareTo.(Lcom/google/common/geometry/S2Polygon;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				// The int result comes back unchanged from Java; its sign gives the ordering, with
				// 0 meaning equal.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (other);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='S2Cell']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Cell? cell)
		{
			// The three Contains overloads differ only in this signature string. Example: passing
			// an S2Cell selects "(Lcom/google/common/geometry/S2Cell;)Z", so the managed overload
			// chosen at compile time fixes which Java method runs.
			const string __id = "contains.(Lcom/google/common/geometry/S2Cell;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (cell);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='S2Point']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2Point;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Point? p)
		{
			// The S2Point overload; it is chosen only when the argument's static type is S2Point.
			const string __id = "contains.(Lcom/google/common/geometry/S2Point;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='S2Polygon']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2Polygon;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2Polygon? b)
		{
			// The S2Polygon overload; b is sent as a handle and kept alive until the boolean
			// result returns.
			const string __id = "contains.(Lcom/google/common/geometry/S2Polygon;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((b == null) ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='destructiveUnion' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Polygon&gt;']]"
		[Register ("destructiveUnion", "(Ljava/util/List;)Lcom/google/common/geometry/S2Polygon;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Polygon? DestructiveUnion (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Polygon?>? polygons)
		{
			// Static method: there is no instance argument, and the call goes through
			// StaticMethods against the class in _members.
			const string __id = "destructiveUnion.(Ljava/util/List;)Lcom/google/common/geometry/S2Polygon;";
			// The list of polygons is converted to a Java list before the try block, so the
			// finally block can always delete it.
			IntPtr native_polygons = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Polygon?>.ToLocalJniHandle (polygons);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_polygons);
				// The result is a local reference to a Java S2Polygon, wrapped on the next line; a
				// null Java result becomes null.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Polygon> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the temporary Java list reference whether the call returned or threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polygons);
				global::System.GC.KeepAlive (polygons);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='destructiveUnionSloppy' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Polygon&gt;'] and parameter[2][@type='S1Angle']]"
		[Register ("destructiveUnionSloppy", "(Ljava/util/List;Lcom/google/common/geometry/S1Angle;)Lcom/google/common/geometry/S2Polygon;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Polygon? DestructiveUnionSloppy (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Polygon?>? polygons, global::Com.Google.Common.Geometry.S1Angle? vertexMergeRadius)
		{
			// Two parameters: a java.util.List and an S1Angle, returning an S2Polygon.
			const string __id = "destructiveUnionSloppy.(Ljava/util/List;Lcom/google/common/geometry/S1Angle;)Lcom/google/common/geometry/S2Polygon;";
			IntPtr native_polygons = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Polygon?>.ToLocalJniHandle (polygons);
			try {
				// Two slots, filled in the order the signature lists its parameters; swapping them
				// would pass the list where Java expects the angle.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_polygons);
				// vertexMergeRadius is sent as a handle, or IntPtr.Zero when null.
				__args [1] = new JniArgumentValue ((vertexMergeRadius == null) ? IntPtr.Zero : ((global::Java.Lang.Object) vertexMergeRadius).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Polygon> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_polygons);
				global::System.GC.KeepAlive (polygons);
				// Both the list and the angle wrapper stay reachable until the static call has
				// returned.
				global::System.GC.KeepAlive (vertexMergeRadius);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getDistance' and count(parameter)=1 and parameter[1][@type='S2Point']]"
		[Register ("getDistance", "(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S1Angle;", "")]
		public unsafe global::Com.Google.Common.Geometry.S1Angle? GetDistance (global::Com.Google.Common.Geometry.S2Point? p)
		{
			// Takes an S2Point and returns a new S1Angle wrapper built from the Java result.
			const string __id = "getDistance.(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S1Angle;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				// Called on this instance; the resulting local reference is owned by the wrapper
				// GetObject returns.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Angle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getLastDescendant' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getLastDescendant", "(I)I", "")]
		public unsafe int GetLastDescendant (int k)
		{
			// k is a plain Java int passed by value, so no handle, no try/finally and no KeepAlive
			// are needed.
			const string __id = "getLastDescendant.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (k);
			// The int result is returned unchanged from Java.
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='getParent' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getParent", "(I)I", "")]
		public unsafe int GetParent (int k)
		{
			// Same shape as GetLastDescendant: one int in, one int out, under the "(I)I"
			// signature.
			const string __id = "getParent.(I)I";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (k);
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='init' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Loop&gt;']]"
		[Register ("init", "(Ljava/util/List;)V", "")]
		public unsafe void Init (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Loop?>? loops)
		{
			// Instance call with a list argument and no result; the list is converted to a Java
			// list and released as in the list constructor.
			const string __id = "init.(Ljava/util/List;)V";
			IntPtr native_loops = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Loop?>.ToLocalJniHandle (loops);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_loops);
				// A Java exception from this call is raised as a managed exception, and the
				// finally block still deletes the list reference and keeps loops alive.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_loops);
				global::System.GC.KeepAlive (loops);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='initToIntersection' and count(parameter)=2 and parameter[1][@type='S2Polygon'] and parameter[2][@type='S2Polygon']]"
		[Register ("initToIntersection", "(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;)V", "")]
		public unsafe void InitToIntersection (global::Com.Google.Common.Geometry.S2Polygon? a, global::Com.Google.Common.Geometry.S2Polygon? b)
		{
			// Instance method taking two S2Polygon arguments; a fills the first Java parameter and
			// b the second.
			const string __id = "initToIntersection.(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Each polygon becomes its own handle, and null becomes IntPtr.Zero; the slot
				// order follows the signature.
				__args [0] = new JniArgumentValue ((a == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a).Handle);
				__args [1] = new JniArgumentValue ((b == null) ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Both a and b stay reachable until the void call returns, so neither Java
				// reference can be released while Java is using it.
				global::System.GC.KeepAlive (a);
				global::System.GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='initToIntersectionSloppy' and count(parameter)=3 and parameter[1][@type='S2Polygon'] and parameter[2][@type='S2Polygon'] and parameter[3][@type='S1Angle']]"
		[Register ("initToIntersectionSloppy", "(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S1Angle;)V", "")]
		public unsafe void InitToIntersectionSloppy (global::Com.Google.Common.Geometry.S2Polygon? a, global::Com.Google.Common.Geometry.S2Polygon? b, global::Com.Google.Common.Geometry.S1Angle? vertexMergeRadius)
		{
			// Same as InitToIntersection plus a third S1Angle parameter, so three argument slots
			// are needed.
			const string __id = "initToIntersectionSloppy.(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S1Angle;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((a == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a).Handle);
				__args [1] = new JniArgumentValue ((b == null) ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				// The angle fills slot 2, after the two polygons, matching the order in the
				// signature.
				__args [2] = new JniArgumentValue ((vertexMergeRadius == null) ? IntPtr.Zero : ((global::Java.Lang.Object) vertexMergeRadius).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (a);
				global::System.GC.KeepAlive (b);
				global::System.GC.KeepAlive (vertexMergeRadius);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='initToUnion' and count(parameter)=2 and parameter[1][@type='S2Polygon'] and parameter[2][@type='S2Polygon']]"
		[Register ("initToUnion", "(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;)V", "")]
		public unsafe void InitToUnion (global::Com.Google.Common.Geometry.S2Polygon? a, global::Com.Google.Common.Geometry.S2Polygon? b)
		{
			// Mirrors InitToIntersection with a different Java method name; arguments, ordering
			// and keep-alive rules are the same.
			const string __id = "initToUnion.(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((a == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a).Handle);
				__args [1] = new JniArgumentValue ((b == null) ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (a);
				global::System.GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='initToUnionSloppy' and count(parameter)=3 and parameter[1][@type='S2Polygon'] and parameter[2][@type='S2Polygon'] and parameter[3][@type='S1Angle']]"
		[Register ("initToUnionSloppy", "(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S1Angle;)V", "")]
		public unsafe void InitToUnionSloppy (global::Com.Google.Common.Geometry.S2Polygon? a, global::Com.Google.Common.Geometry.S2Polygon? b, global::Com.Google.Common.Geometry.S1Angle? vertexMergeRadius)
		{
			// Mirrors InitToIntersectionSloppy: two polygons and an S1Angle in signature order,
			// with no result.
			const string __id = "initToUnionSloppy.(Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S2Polygon;Lcom/google/common/geometry/S1Angle;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((a == null) ? IntPtr.Zero : ((global::Java.Lang.Object) a).Handle);
				__args [1] = new JniArgumentValue ((b == null) ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				__args [2] = new JniArgumentValue ((vertexMergeRadius == null) ? IntPtr.Zero : ((global::Java.Lang.Object) vertexMergeRadius).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (a);
				global::System.GC.KeepAlive (b);
				global::System.GC.KeepAlive (vertexMergeRadius);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='intersects' and count(parameter)=1 and parameter[1][@type='S2Polygon']]"
		[Register ("intersects", "(Lcom/google/common/geometry/S2Polygon;)Z", "")]
		public unsafe bool Intersects (global::Com.Google.Common.Geometry.S2Polygon? b)
		{
			// Takes one S2Polygon and returns the Java boolean result; b is kept alive for the
			// duration of the call.
			const string __id = "intersects.(Lcom/google/common/geometry/S2Polygon;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((b == null) ? IntPtr.Zero : ((global::Java.Lang.Object) b).Handle);
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (b);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Loop&gt;']]"
		[Register ("isValid", "(Ljava/util/List;)Z", "")]
		public static unsafe bool IsValid (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Loop?>? loops)
		{
			// Static, so no instance is needed; the loops are converted to a Java list and the
			// boolean result is returned.
			const string __id = "isValid.(Ljava/util/List;)Z";
			IntPtr native_loops = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Loop?>.ToLocalJniHandle (loops);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_loops);
				// Calls through StaticMethods with only the argument array, since a static Java
				// method has no receiver.
				return _members.StaticMethods.InvokeBooleanMethod (__id, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_loops);
				global::System.GC.KeepAlive (loops);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='loop' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("loop", "(I)Lcom/google/common/geometry/S2Loop;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Loop? Loop (int k)
		{
			// k is passed as a Java int; the S2Loop reference returned is wrapped on the next
			// lines.
			const string __id = "loop.(I)Lcom/google/common/geometry/S2Loop;";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (k);
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
			// A null Java result becomes null; otherwise the wrapper takes ownership of the local
			// reference.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Loop> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='mayIntersect' and count(parameter)=1 and parameter[1][@type='S2Cell']]"
		[Register ("mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
		public unsafe bool MayIntersect (global::Com.Google.Common.Geometry.S2Cell? cell)
		{
			// Same argument handling as Contains(S2Cell), but it binds to the Java mayIntersect
			// method.
			const string __id = "mayIntersect.(Lcom/google/common/geometry/S2Cell;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				return _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (cell);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='numLoops' and count(parameter)=0]"
		[Register ("numLoops", "()I", "")]
		public unsafe int NumLoops ()
		{
			// Exposed as a method rather than a property, unlike NumVertices, even though it takes
			// no arguments and returns an int.
			const string __id = "numLoops.()I";
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Polygon']/method[@name='release' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Loop&gt;']]"
		[Register ("release", "(Ljava/util/List;)V", "")]
		public unsafe void Release (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Loop?>? loops)
		{
			// Instance call that passes a list to Java and returns nothing; the list's local
			// reference is deleted and loops kept alive in the finally block.
			const string __id = "release.(Ljava/util/List;)V";
			IntPtr native_loops = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Loop?>.ToLocalJniHandle (loops);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_loops);
				// The call is made on this instance, so Java acts on this polygon's own Java
				// object, with the converted list as its argument.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_loops);
				global::System.GC.KeepAlive (loops);
			}
		}
	}
}
