/*
 * Wraps a Java geometry object of type com/google/common/geometry/S1Interval so managed code can
 * build it, query it and combine it with others. No interval state is kept on the managed side.
 * Every constructor, property and method packs its arguments into a stack-allocated
 * JniArgumentValue array and calls the Java member through the shared static _members table, using
 * a "name.signature" key. Calls that return an interval wrap the returned Java reference in a new
 * or existing managed S1Interval. A reference-typed argument is kept alive with GC.KeepAlive until
 * its JNI call has finished.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S1Interval", DoNotGenerateAcw=true)]
	public sealed class S1Interval : global::Java.Lang.Object, global::Java.Lang.ICloneable {
		/// <summary>
		/// Holds the JNI class lookup and cached method IDs for this Java class. All instances and
		/// static calls share it, and every member below looks up its Java target here with a key
		/// that must match the Java name and JNI signature exactly, for example "getCenter.()D".
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S1Interval", typeof (S1Interval));

		/// <summary>
		/// Gives the raw JNI handle of the Java class itself, not of any instance, for internal
		/// callers that need the class reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the shared member table to the Java.Lang.Object base so base-class operations
		/// resolve methods against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the handle of the bound Java class to the base Java.Lang.Object logic.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Reports the managed peer type recorded in _members, which pairs with the Java class
		/// reported just above.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java reference that already exists, for example from
		/// GetObject below. The transfer value says whether this wrapper takes over that reference
		/// or leaves it with the caller.
		/// </summary>
		internal S1Interval (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/constructor[@name='S1Interval' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/google/common/geometry/S1Interval;)V", "")]
		public unsafe S1Interval (global::Com.Google.Common.Geometry.S1Interval interval) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor was given IntPtr.Zero, so the handle is normally unset here. If
			// one is already present, a Java object is already attached, and creating a second one
			// would orphan it.
			if (Handle != IntPtr.Zero)
				return;

			// The try/finally exists only so that the argument's wrapper stays reachable until the
			// Java constructor has read its handle.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null interval is passed as a zero handle, so the Java constructor receives a
				// Java null. Any check on it happens on the Java side.
				__args [0] = new JniArgumentValue ((object) interval == null ? IntPtr.Zero : ((global::Java.Lang.Object) interval).Handle);
				// Asks the runtime to create the Java instance for the
				// "(Lcom/google/common/geometry/S1Interval;)V" constructor, with the runtime type
				// of this object as a parameter.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/common/geometry/S1Interval;)V", ((object) this).GetType (), __args);
				// Takes ownership of the returned local reference. This must come before the
				// finish step so that the wrapper and the Java object are linked when that step
				// runs.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction with the same signature string and arguments. The
				// signature must match the one given to StartCreateInstance.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/common/geometry/S1Interval;)V", this, __args);
			} finally {
				// Without this, the argument's wrapper could be collected and its handle released
				// while the JNI call was still using it.
				global::System.GC.KeepAlive (interval);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/constructor[@name='S1Interval' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register (".ctor", "(DD)V", "")]
		public unsafe S1Interval (double lo, double hi) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the copy constructor: an already attached Java object is left
			// untouched.
			if (Handle != IntPtr.Zero)
				return;

			// Both endpoints are primitive doubles, so there is no object handle to keep alive and
			// no try/finally is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (lo);
			__args [1] = new JniArgumentValue (hi);
			var __r = _members.InstanceMethods.StartCreateInstance ("(DD)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Pairs with StartCreateInstance above under the "(DD)V" signature; the argument order
			// lo, hi must match the Java constructor.
			_members.InstanceMethods.FinishCreateInstance ("(DD)V", this, __args);
		}

		/// <summary>
		/// Each read crosses into Java; nothing is cached, so the value follows any change to the
		/// Java object.
		/// </summary>
		public unsafe double Center {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='getCenter' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getCenter", "()D", "")]
			get {
				// The "Abstract" invoke form dispatches virtually on the Java instance rather than
				// binding to one exact class's implementation.
				return _members.InstanceMethods.InvokeAbstractDoubleMethod ("getCenter.()D", this, null);
			}
		}

		/// <summary>
		/// Like every property here, this is a live JNI call on each read and not a stored flag.
		/// </summary>
		public unsafe bool IsEmpty {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='isEmpty' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isEmpty", "()Z", "")]
			get {
				// Passes null for the arguments because the Java method takes none.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isEmpty.()Z", this, null);
			}
		}

		/// <summary>
		/// Reads the Java isFull result on each access.
		/// </summary>
		public unsafe bool IsFull {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='isFull' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isFull", "()Z", "")]
			get {
				// Virtual dispatch, as for the other getters.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isFull.()Z", this, null);
			}
		}

		/// <summary>
		/// Reads the Java isInverted result on each access; the inverted test itself lives in Java.
		/// </summary>
		public unsafe bool IsInverted {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='isInverted' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isInverted", "()Z", "")]
			get {
				// No argument array is allocated for this parameterless call.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isInverted.()Z", this, null);
			}
		}

		/// <summary>
		/// Reads the Java validity check. Whatever rule it applies lives in Java, not here.
		/// </summary>
		public unsafe bool IsValid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='isValid' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isValid", "()Z", "")]
			get {
				// Evaluated fresh on every access, like the other boolean properties.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("isValid.()Z", this, null);
			}
		}

		/// <summary>
		/// Reads the Java getLength result; any special value for an empty interval comes from
		/// Java.
		/// </summary>
		public unsafe double Length {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='getLength' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getLength", "()D", "")]
			get {
				// Returns the double exactly as Java produced it, with no conversion on the
				// managed side.
				return _members.InstanceMethods.InvokeAbstractDoubleMethod ("getLength.()D", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='addPoint' and count(parameter)=1 and parameter[1][@type='double']]"
		[global::Android.Runtime.Register ("addPoint", "(D)Lcom/google/common/geometry/S1Interval;", "")]
		public unsafe global::Com.Google.Common.Geometry.S1Interval AddPoint (double p)
		{
			// p is a primitive double, so no GC.KeepAlive wrapper is needed.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p);
			// Returns a JNI local reference to the interval the Java method hands back.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("addPoint.(D)Lcom/google/common/geometry/S1Interval;", this, __args);
			// GetObject takes over the local reference (TransferLocalRef), so it must not be
			// deleted by the caller. Whether the result is a new interval or this one depends on
			// the Java method.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='approxEquals' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register ("approxEquals", "(Lcom/google/common/geometry/S1Interval;)Z", "")]
		public unsafe bool ApproxEquals (global::Com.Google.Common.Geometry.S1Interval y)
		{
			// The try/finally keeps y reachable for the length of the JNI call.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null y becomes a zero handle, so Java sees null; any null check is Java's.
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// The one-argument overload sends no tolerance, so the Java method's own default
				// applies; use the two-argument overload to choose it.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("approxEquals.(Lcom/google/common/geometry/S1Interval;)Z", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (y);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='approxEquals' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S1Interval'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("approxEquals", "(Lcom/google/common/geometry/S1Interval;D)Z", "")]
		public unsafe bool ApproxEquals (global::Com.Google.Common.Geometry.S1Interval y, double maxError)
		{
			// Same pattern as the one-argument overload, with a second primitive slot.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// maxError goes in the second slot to match the "(...;D)Z" signature order.
				__args [1] = new JniArgumentValue (maxError);
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("approxEquals.(Lcom/google/common/geometry/S1Interval;D)Z", this, __args);
				return __rm;
			} finally {
				// Only y needs keeping alive; maxError is a plain double.
				global::System.GC.KeepAlive (y);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='complement' and count(parameter)=0]"
		[global::Android.Runtime.Register ("complement", "()Lcom/google/common/geometry/S1Interval;", "")]
		public unsafe global::Com.Google.Common.Geometry.S1Interval Complement ()
		{
			// No arguments are passed; the Java result comes back as a local reference.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("complement.()Lcom/google/common/geometry/S1Interval;", this, null);
			// Wraps the returned reference with ownership transferred, as AddPoint does.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register ("contains", "(Lcom/google/common/geometry/S1Interval;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S1Interval y)
		{
			// Interval overload of Contains. It shares the Java name "contains" with the double
			// overload below, and the two are told apart only by signature.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null y is sent as a zero handle.
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// The key "contains.(Lcom/google/common/geometry/S1Interval;)Z" selects the
				// interval overload rather than "(D)Z".
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("contains.(Lcom/google/common/geometry/S1Interval;)Z", this, __args);
				return __rm;
			} finally {
				// Keeps y's wrapper alive until after the call.
				global::System.GC.KeepAlive (y);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='double']]"
		[global::Android.Runtime.Register ("contains", "(D)Z", "")]
		public unsafe bool Contains (double p)
		{
			// Point overload of Contains; the signature "(D)Z" picks the Java double variant.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p);
			// Dispatches virtually on this Java instance.
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("contains.(D)Z", this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='empty' and count(parameter)=0]"
		[global::Android.Runtime.Register ("empty", "()Lcom/google/common/geometry/S1Interval;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S1Interval Empty ()
		{
			// Static call: StaticMethods needs no instance, and null means no arguments. Each call
			// goes to Java and is not cached on the managed side.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("empty.()Lcom/google/common/geometry/S1Interval;", null);
			// Wraps whatever Java returns; whether repeated calls share one Java object is decided
			// in Java.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='expanded' and count(parameter)=1 and parameter[1][@type='double']]"
		[global::Android.Runtime.Register ("expanded", "(D)Lcom/google/common/geometry/S1Interval;", "")]
		public unsafe global::Com.Google.Common.Geometry.S1Interval Expanded (double radius)
		{
			// radius is passed as a single double to "expanded.(D)".
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (radius);
			// Invoked on this instance; the returned reference is wrapped on the next line.
			var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("expanded.(D)Lcom/google/common/geometry/S1Interval;", this, __args);
			// Returns the interval Java produced, with ownership of the local reference
			// transferred to the wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='fastContains' and count(parameter)=1 and parameter[1][@type='double']]"
		[global::Android.Runtime.Register ("fastContains", "(D)Z", "")]
		public unsafe bool FastContains (double p)
		{
			// fastContains has the same "(D)Z" shape as Contains(double) but a different Java
			// name, so the two keys never collide in the cache.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p);
			// Virtual dispatch on this Java instance.
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("fastContains.(D)Z", this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='fromPoint' and count(parameter)=1 and parameter[1][@type='double']]"
		[global::Android.Runtime.Register ("fromPoint", "(D)Lcom/google/common/geometry/S1Interval;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S1Interval FromPoint (double p)
		{
			// Static factory taking one double.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p);
			// Called on the class, not on an instance, through StaticMethods.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("fromPoint.(D)Lcom/google/common/geometry/S1Interval;", __args);
			// The local reference is handed to the wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='fromPointPair' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("fromPointPair", "(DD)Lcom/google/common/geometry/S1Interval;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S1Interval FromPointPair (double p1, double p2)
		{
			// p1 and p2 fill the two slots in the order of the "(DD)" signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p1);
			__args [1] = new JniArgumentValue (p2);
			// Static call; the meaning of the argument order is decided by the Java method.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("fromPointPair.(DD)Lcom/google/common/geometry/S1Interval;", __args);
			// Wraps the Java result with ownership transferred.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='full' and count(parameter)=0]"
		[global::Android.Runtime.Register ("full", "()Lcom/google/common/geometry/S1Interval;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S1Interval Full ()
		{
			// Static factory with no arguments, like Empty above.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("full.()Lcom/google/common/geometry/S1Interval;", null);
			// Same wrapping as the other factories.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='hi' and count(parameter)=0]"
		[global::Android.Runtime.Register ("hi", "()D", "")]
		public unsafe double Hi ()
		{
			// Exposed as a method, not a property. Each call reads the value from Java.
			var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod ("hi.()D", this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='interiorContains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register ("interiorContains", "(Lcom/google/common/geometry/S1Interval;)Z", "")]
		public unsafe bool InteriorContains (global::Com.Google.Common.Geometry.S1Interval y)
		{
			// Interval overload; y is kept alive by the finally block.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null y becomes a Java null.
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// The signature key separates this from the double overload below.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("interiorContains.(Lcom/google/common/geometry/S1Interval;)Z", this, __args);
				return __rm;
			} finally {
				// Releases nothing; it only ends the period during which y must stay reachable.
				global::System.GC.KeepAlive (y);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='interiorContains' and count(parameter)=1 and parameter[1][@type='double']]"
		[global::Android.Runtime.Register ("interiorContains", "(D)Z", "")]
		public unsafe bool InteriorContains (double p)
		{
			// Point overload, selected by "(D)Z".
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p);
			// Returns the Java boolean unchanged.
			var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("interiorContains.(D)Z", this, __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='interiorIntersects' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register ("interiorIntersects", "(Lcom/google/common/geometry/S1Interval;)Z", "")]
		public unsafe bool InteriorIntersects (global::Com.Google.Common.Geometry.S1Interval y)
		{
			// Same interval-argument pattern as Intersects further down.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// The Java method name here is interiorIntersects, distinct from intersects.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("interiorIntersects.(Lcom/google/common/geometry/S1Interval;)Z", this, __args);
				return __rm;
			} finally {
				// Keeps y reachable until the call returns.
				global::System.GC.KeepAlive (y);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='intersection' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register ("intersection", "(Lcom/google/common/geometry/S1Interval;)Lcom/google/common/geometry/S1Interval;", "")]
		public unsafe global::Com.Google.Common.Geometry.S1Interval Intersection (global::Com.Google.Common.Geometry.S1Interval y)
		{
			// Returns a new wrapper, so y must stay alive through both the call and the wrapping.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// The return type in the signature is an S1Interval reference, so the
				// object-returning invoke form is used.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("intersection.(Lcom/google/common/geometry/S1Interval;)Lcom/google/common/geometry/S1Interval;", this, __args);
				// The wrapper is built inside the try block, before KeepAlive runs in the finally.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps y reachable until the result has been wrapped.
				global::System.GC.KeepAlive (y);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='intersects' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register ("intersects", "(Lcom/google/common/geometry/S1Interval;)Z", "")]
		public unsafe bool Intersects (global::Com.Google.Common.Geometry.S1Interval y)
		{
			// Boolean counterpart of Intersection.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// Virtual dispatch with y as the only argument.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod ("intersects.(Lcom/google/common/geometry/S1Interval;)Z", this, __args);
				return __rm;
			} finally {
				// y stays alive until the call has finished.
				global::System.GC.KeepAlive (y);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='lo' and count(parameter)=0]"
		[global::Android.Runtime.Register ("lo", "()D", "")]
		public unsafe double Lo ()
		{
			// Mirrors Hi(): one JNI call on each use, with nothing stored.
			var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod ("lo.()D", this, null);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='positiveDistance' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='double']]"
		[global::Android.Runtime.Register ("positiveDistance", "(DD)D", "")]
		public static unsafe double PositiveDistance (double a, double b)
		{
			// Static helper that takes two plain doubles; no interval instance is involved.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (a);
			__args [1] = new JniArgumentValue (b);
			// Returns the Java double directly; the order of a and b follows the "(DD)D"
			// signature.
			var __rm = _members.StaticMethods.InvokeDoubleMethod ("positiveDistance.(DD)D", __args);
			return __rm;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S1Interval']/method[@name='union' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Interval']]"
		[global::Android.Runtime.Register ("union", "(Lcom/google/common/geometry/S1Interval;)Lcom/google/common/geometry/S1Interval;", "")]
		public unsafe global::Com.Google.Common.Geometry.S1Interval Union (global::Com.Google.Common.Geometry.S1Interval y)
		{
			// Same shape as Intersection: one interval in, one interval out.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) y == null ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				// Uses the object-returning invoke form because Java returns an interval
				// reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("union.(Lcom/google/common/geometry/S1Interval;)Lcom/google/common/geometry/S1Interval;", this, __args);
				// Ownership of the returned local reference moves to the wrapper.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Interval> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps y alive through the call and the wrapping.
				global::System.GC.KeepAlive (y);
			}
		}

	}
}
