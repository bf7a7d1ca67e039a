/*
 * Wraps a Java S2Loop object so .NET code can use it. Each constructor creates the Java object
 * through JNI and adopts its handle. Each geometry property and method then calls the Java method
 * named by its JNI signature string: it packs arguments into a stackalloc'd JniArgumentValue array
 * and wraps any object result in a managed peer. All lookups go through the static _members table,
 * which is keyed by the Java class name and caches method IDs. Object arguments are held with
 * GC.KeepAlive until the Java call returns. No geometry is computed on the managed side; every
 * result comes from the Java implementation.
 */
using Android.Runtime;

namespace Com.Google.Common.Geometry
{
    /// <summary>
    /// DoNotGenerateAcw = true ties this type to the existing Java class named in the attribute
    /// instead of a new Java callable wrapper. Because the class is sealed, all behaviour is
    /// whatever the Java class does.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute("com/google/common/geometry/S2Loop", DoNotGenerateAcw = true)]
    public sealed class S2Loop : global::Java.Lang.Object, global::Java.Lang.IComparable, global::Com.Google.Common.Geometry.IS2Region
    {
        /// <summary>
        /// Gives the JNI class handle resolved through _members. ThresholdClass returns the same
        /// handle.
        /// </summary>
        internal static new nint class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Lets the Java.Lang.Object base class reach this type's member table, so the runtime
        /// resolves methods against the S2Loop Java class and not the base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// The runtime compares this class handle with the object's actual Java class when it picks
        /// between virtual and non-virtual dispatch.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override nint ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// This is the managed counterpart of ThresholdClass. Together they mark S2Loop as the
        /// level where bound methods are declared.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java reference that already exists, for example one returned from a call and
        /// passed to GetObject, without creating a new Java object. The transfer value decides
        /// whether this wrapper takes ownership of the reference and releases it later.
        /// </summary>
        internal S2Loop(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Builds the Java loop from a cell. The base call passes IntPtr.Zero with DoNotTransfer so
        /// that no handle exists until the Java constructor has run.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Lcom/google/common/geometry/S2Cell;)V", "")]
        public unsafe S2Loop(global::Com.Google.Common.Geometry.S2Cell cell) : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/google/common/geometry/S2Cell;)V";
            // If the handle is already set, the Java object exists, for example when the runtime
            // activated this peer from Java. Returning here keeps a second Java instance from
            // being created.
            if (Handle != global::System.IntPtr.Zero)
                return;

            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null cell is sent as IntPtr.Zero, which Java receives as null. Its handling of
                // that null is decided on the Java side.
                __args[0] = new global::Java.Interop.JniArgumentValue((cell == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)cell).Handle);
                // StartCreateInstance allocates the Java object for this constructor signature,
                // using the runtime type of this to choose the Java class.
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                // The handle must be attached before FinishCreateInstance runs, so the new Java
                // object is already bound to this managed peer. TransferLocalRef hands the local
                // reference to the wrapper, which keeps its own reference and frees the local one.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor body with the same arguments, completing the two-step
                // creation that StartCreateInstance began.
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Keeps the cell wrapper reachable until the JNI call returns. Otherwise it could
                // be collected, and its Java reference released, while Java is still using the raw
                // handle in __args.
                global::System.GC.KeepAlive(cell);
            }
        }

        /// <summary>
        /// Builds the loop from a cell plus a precomputed lat/lng rectangle. Each argument goes
        /// through the same null-to-IntPtr.Zero conversion and two-step creation as the single-cell
        /// constructor.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Lcom/google/common/geometry/S2Cell;Lcom/google/common/geometry/S2LatLngRect;)V", "")]
        public unsafe S2Loop(global::Com.Google.Common.Geometry.S2Cell cell, global::Com.Google.Common.Geometry.S2LatLngRect bound) : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/google/common/geometry/S2Cell;Lcom/google/common/geometry/S2LatLngRect;)V";
            if (Handle != global::System.IntPtr.Zero)
                return;

            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                __args[0] = new global::Java.Interop.JniArgumentValue((cell == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)cell).Handle);
                // The order of the arguments must match the JNI signature in __id: cell first,
                // then bound.
                __args[1] = new global::Java.Interop.JniArgumentValue((bound == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)bound).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Both wrappers stay alive until the call ends, because __args holds only their
                // raw handles.
                global::System.GC.KeepAlive(cell);
                global::System.GC.KeepAlive(bound);
            }
        }

        /// <summary>
        /// Creates a new Java loop from an existing one through the Java constructor that takes an
        /// S2Loop. How much state is shared between the two loops depends on that Java constructor.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Lcom/google/common/geometry/S2Loop;)V", "")]
        public unsafe S2Loop(global::Com.Google.Common.Geometry.S2Loop src) : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lcom/google/common/geometry/S2Loop;)V";
            if (Handle != global::System.IntPtr.Zero)
                return;

            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null src is passed to Java as a null reference.
                __args[0] = new global::Java.Interop.JniArgumentValue((src == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)src).Handle);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                global::System.GC.KeepAlive(src);
            }
        }

        /// <summary>
        /// Builds the loop from a managed list of points. The list has to become a Java list before
        /// it can be passed through JNI.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "(Ljava/util/List;)V", "")]
        public unsafe S2Loop(global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Point> vertices) : base(global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Ljava/util/List;)V";
            if (Handle != global::System.IntPtr.Zero)
                return;

            // ToLocalJniHandle creates a Java local reference for the list, copying it into a Java
            // list when it is not already one. This happens before the try block, so the finally
            // block always has a reference to delete.
            var native_vertices = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Point>.ToLocalJniHandle(vertices);
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // Unlike the object constructors, the argument here is the raw local list handle
                // rather than a wrapper's Handle.
                __args[0] = new global::Java.Interop.JniArgumentValue(native_vertices);
                var __r = _members.InstanceMethods.StartCreateInstance(__id, ((object)this).GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Frees the temporary local list reference whether construction succeeded or
                // threw. Local references are limited per JNI frame, so skipping this would leak
                // one on every call.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_vertices);
                // Keeps the managed list reachable until the Java constructor returns, because the
                // Java list may be backed by it.
                global::System.GC.KeepAlive(vertices);
            }
        }

        /// <summary>
        /// Returns the double straight from Java's getArea. No wrapper object is created for a
        /// primitive result.
        /// </summary>
        public unsafe double Area
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='getArea' and count(parameter)=0]"
            [global::Android.Runtime.Register("getArea", "()D", "")]
            get
            {
                const string __id = "getArea.()D";
                try
                {
                    // Passing null for the arguments matches the zero-parameter signature "()D".
                    var __rm = _members.InstanceMethods.InvokeAbstractDoubleMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns a single S2AreaCentroid object from Java, so one call gives both values.
        /// </summary>
        public unsafe global::Com.Google.Common.Geometry.S2AreaCentroid AreaAndCentroid
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='getAreaAndCentroid' and count(parameter)=0]"
            [global::Android.Runtime.Register("getAreaAndCentroid", "()Lcom/google/common/geometry/S2AreaCentroid;", "")]
            get
            {
                const string __id = "getAreaAndCentroid.()Lcom/google/common/geometry/S2AreaCentroid;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    // GetObject wraps the returned local reference and takes ownership of it. A
                    // null Java result gives a null managed value.
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2AreaCentroid>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Each read calls Java again and wraps a fresh reference, so repeated reads do not share
        /// one managed wrapper instance.
        /// </summary>
        public unsafe global::Com.Google.Common.Geometry.S2Cap CapBound
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='getCapBound' and count(parameter)=0]"
            [global::Android.Runtime.Register("getCapBound", "()Lcom/google/common/geometry/S2Cap;", "")]
            get
            {
                const string __id = "getCapBound.()Lcom/google/common/geometry/S2Cap;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Uses the same object-result path as CapBound: one JNI call, then the reference is
        /// wrapped with TransferLocalRef.
        /// </summary>
        public unsafe global::Com.Google.Common.Geometry.S2Point Centroid
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='getCentroid' and count(parameter)=0]"
            [global::Android.Runtime.Register("getCentroid", "()Lcom/google/common/geometry/S2Point;", "")]
            get
            {
                const string __id = "getCentroid.()Lcom/google/common/geometry/S2Point;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns the Java isHole result unchanged.
        /// </summary>
        public unsafe bool IsHole
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='isHole' and count(parameter)=0]"
            [global::Android.Runtime.Register("isHole", "()Z", "")]
            get
            {
                const string __id = "isHole.()Z";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Reads Java's isNormalized on every access. Normalize can change the result, so the value
        /// should not be cached on the managed side.
        /// </summary>
        public unsafe bool IsNormalized
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='isNormalized' and count(parameter)=0]"
            [global::Android.Runtime.Register("isNormalized", "()Z", "")]
            get
            {
                const string __id = "isNormalized.()Z";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// This instance check is separate from the static InvokeIsValid, which checks a vertex
        /// list without building a loop.
        /// </summary>
        public unsafe bool IsValid
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='isValid' and count(parameter)=0]"
            [global::Android.Runtime.Register("isValid", "()Z", "")]
            get
            {
                const string __id = "isValid.()Z";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, null);
                    return __rm;
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Uses the same wrapping as the other object-returning properties. A null from Java
        /// reaches the caller as null.
        /// </summary>
        public unsafe global::Com.Google.Common.Geometry.S2LatLngRect RectBound
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='getRectBound' and count(parameter)=0]"
            [global::Android.Runtime.Register("getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;", "")]
            get
            {
                const string __id = "getRectBound.()Lcom/google/common/geometry/S2LatLngRect;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2LatLngRect>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Returns the int from Java's compareTo unchanged. Its sign convention is defined by the
        /// Java method.
        /// </summary>
        [global::Android.Runtime.Register("compareTo", "(Lcom/google/common/geometry/S2Loop;)I", "")]
        public unsafe int CompareTo(global::Com.Google.Common.Geometry.S2Loop other)
        {
            const string __id = "compareTo.(Lcom/google/common/geometry/S2Loop;)I";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // A null other is passed to Java as null.
                __args[0] = new global::Java.Interop.JniArgumentValue((other == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)other).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, __args);
                return __rm;
            }
            finally
            {
                // Keeps other reachable while Java reads its handle.
                global::System.GC.KeepAlive(other);
            }
        }

        /// <summary>
        /// Explicit implementation of Java.Lang.IComparable, so callers that hold the loop through
        /// that interface reach the typed overload.
        /// </summary>
        int global::Java.Lang.IComparable.CompareTo(global::Java.Lang.Object obj)
        {
            // This is a plain C# downcast. A null obj passes through as null, and an object of any
            // other managed type throws InvalidCastException before any JNI call.
            return CompareTo((global::Com.Google.Common.Geometry.S2Loop)obj);
        }

        /// <summary>
        /// Each of the three Contains overloads uses its own JNI signature, so the Java overload is
        /// fixed by the managed parameter type rather than chosen at run time.
        /// </summary>
        [global::Android.Runtime.Register("contains", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
        public unsafe bool Contains(global::Com.Google.Common.Geometry.S2Cell cell)
        {
            const string __id = "contains.(Lcom/google/common/geometry/S2Cell;)Z";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((cell == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)cell).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, __args);
                return __rm;
            }
            finally
            {
                global::System.GC.KeepAlive(cell);
            }
        }

        /// <summary>
        /// Uses the same call pattern as the cell overload, but __id selects the Java
        /// contains(S2Loop) method.
        /// </summary>
        [global::Android.Runtime.Register("contains", "(Lcom/google/common/geometry/S2Loop;)Z", "")]
        public unsafe bool Contains(global::Com.Google.Common.Geometry.S2Loop b)
        {
            const string __id = "contains.(Lcom/google/common/geometry/S2Loop;)Z";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((b == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)b).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, __args);
                return __rm;
            }
            finally
            {
                global::System.GC.KeepAlive(b);
            }
        }

        /// <summary>
        /// The point is passed by handle. S2Point has to be a Java-backed wrapper for this to work.
        /// </summary>
        [global::Android.Runtime.Register("contains", "(Lcom/google/common/geometry/S2Point;)Z", "")]
        public unsafe bool Contains(global::Com.Google.Common.Geometry.S2Point p)
        {
            const string __id = "contains.(Lcom/google/common/geometry/S2Point;)Z";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((p == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, __args);
                return __rm;
            }
            finally
            {
                global::System.GC.KeepAlive(p);
            }
        }

        /// <summary>
        /// Uses a different Java method from Contains(S2Loop). The result is whatever
        /// containsNested returns.
        /// </summary>
        [global::Android.Runtime.Register("containsNested", "(Lcom/google/common/geometry/S2Loop;)Z", "")]
        public unsafe bool ContainsNested(global::Com.Google.Common.Geometry.S2Loop b)
        {
            const string __id = "containsNested.(Lcom/google/common/geometry/S2Loop;)Z";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((b == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)b).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, __args);
                return __rm;
            }
            finally
            {
                global::System.GC.KeepAlive(b);
            }
        }

        /// <summary>
        /// Returns an int rather than a bool. The value comes back unchanged from Java.
        /// </summary>
        [global::Android.Runtime.Register("containsOrCrosses", "(Lcom/google/common/geometry/S2Loop;)I", "")]
        public unsafe int ContainsOrCrosses(global::Com.Google.Common.Geometry.S2Loop b)
        {
            const string __id = "containsOrCrosses.(Lcom/google/common/geometry/S2Loop;)I";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((b == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)b).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, __args);
                return __rm;
            }
            finally
            {
                global::System.GC.KeepAlive(b);
            }
        }

        /// <summary>
        /// Reads the depth that SetDepth writes on the same Java object.
        /// </summary>
        [global::Android.Runtime.Register("depth", "()I", "")]
        public unsafe int Depth()
        {
            const string __id = "depth.()I";
            try
            {
                var __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns the distance as a wrapped S1Angle. The point argument is kept alive until the
        /// call ends.
        /// </summary>
        [global::Android.Runtime.Register("getDistance", "(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S1Angle;", "")]
        public unsafe global::Com.Google.Common.Geometry.S1Angle GetDistance(global::Com.Google.Common.Geometry.S2Point p)
        {
            const string __id = "getDistance.(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S1Angle;";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((p == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)p).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                // Takes ownership of the returned local reference, as the object-valued properties
                // do.
                return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Angle>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                global::System.GC.KeepAlive(p);
            }
        }

        /// <summary>
        /// Calls Java intersects with the other loop's handle. A null b is sent as null.
        /// </summary>
        [global::Android.Runtime.Register("intersects", "(Lcom/google/common/geometry/S2Loop;)Z", "")]
        public unsafe bool Intersects(global::Com.Google.Common.Geometry.S2Loop b)
        {
            const string __id = "intersects.(Lcom/google/common/geometry/S2Loop;)Z";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((b == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)b).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, __args);
                return __rm;
            }
            finally
            {
                global::System.GC.KeepAlive(b);
            }
        }

        /// <summary>
        /// Changes the Java loop in place, so earlier results such as Area or IsHole read before
        /// the call may no longer match.
        /// </summary>
        [global::Android.Runtime.Register("invert", "()V", "")]
        public unsafe void Invert()
        {
            const string __id = "invert.()V";
            try
            {
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, null);
            }
            finally
            {
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Loop']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='java.util.List&lt;S2Point&gt;']]"
        [global::Android.Runtime.Register("isValid", "(Ljava/util/List;)Z", "")]
        public static unsafe bool InvokeIsValid(global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Point> vertices)
        {
            // This is the only static call in the type. It goes through StaticMethods, so no
            // instance handle is needed.
            const string __id = "isValid.(Ljava/util/List;)Z";
            // Converts the list before the try block, so the local reference is always freed in
            // finally.
            var native_vertices = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Point>.ToLocalJniHandle(vertices);
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(native_vertices);
                // Calls the static Java isValid(List) on the class itself rather than on a loop
                // instance.
                var __rm = _members.StaticMethods.InvokeBooleanMethod(__id, __args);
                return __rm;
            }
            finally
            {
                // Frees the temporary Java list reference whether the call returns or throws.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_vertices);
                global::System.GC.KeepAlive(vertices);
            }
        }

        /// <summary>
        /// Returns Java's mayIntersect result for the cell unchanged.
        /// </summary>
        [global::Android.Runtime.Register("mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z", "")]
        public unsafe bool MayIntersect(global::Com.Google.Common.Geometry.S2Cell cell)
        {
            const string __id = "mayIntersect.(Lcom/google/common/geometry/S2Cell;)Z";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue((cell == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object)cell).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod(__id, this, __args);
                return __rm;
            }
            finally
            {
                global::System.GC.KeepAlive(cell);
            }
        }

        /// <summary>
        /// Changes the loop in place through Java's normalize. Read IsNormalized afterwards to see
        /// the new state.
        /// </summary>
        [global::Android.Runtime.Register("normalize", "()V", "")]
        public unsafe void Normalize()
        {
            const string __id = "normalize.()V";
            try
            {
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, null);
            }
            finally
            {
            }
        }

        /// <summary>
        /// The result sets the index range callers use with Vertex.
        /// </summary>
        [global::Android.Runtime.Register("numVertices", "()I", "")]
        public unsafe int NumVertices()
        {
            const string __id = "numVertices.()I";
            try
            {
                var __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Stores the depth on the Java object. Depth reads it back.
        /// </summary>
        [global::Android.Runtime.Register("setDepth", "(I)V", "")]
        public unsafe void SetDepth(int depth)
        {
            const string __id = "setDepth.(I)V";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                // The int goes into the JniArgumentValue as a primitive, so no handle or KeepAlive
                // is needed.
                __args[0] = new global::Java.Interop.JniArgumentValue(depth);
                _members.InstanceMethods.InvokeAbstractVoidMethod(__id, this, __args);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns Java's sign result unchanged.
        /// </summary>
        [global::Android.Runtime.Register("sign", "()I", "")]
        public unsafe int Sign()
        {
            const string __id = "sign.()I";
            try
            {
                var __rm = _members.InstanceMethods.InvokeAbstractInt32Method(__id, this, null);
                return __rm;
            }
            finally
            {
            }
        }

        /// <summary>
        /// There is no range check on the managed side; i is passed to Java as-is.
        /// </summary>
        [global::Android.Runtime.Register("vertex", "(I)Lcom/google/common/geometry/S2Point;", "")]
        public unsafe global::Com.Google.Common.Geometry.S2Point Vertex(int i)
        {
            const string __id = "vertex.(I)Lcom/google/common/geometry/S2Point;";
            try
            {
                var __args = stackalloc global::Java.Interop.JniArgumentValue[1];
                __args[0] = new global::Java.Interop.JniArgumentValue(i);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, __args);
                // Each call wraps a new reference to the returned S2Point.
                return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        /// <summary>
        /// The Register attribute links this constant to the Java field of the same name. Because
        /// it is a C# const, its value is copied into calling assemblies at build time, so changing
        /// it means rebuilding those assemblies.
        /// </summary>
        [global::Android.Runtime.Register("MAX_INTERSECTION_ERROR")]
        public const double MaxIntersectionError = 1e-15;

        /// <summary>
        /// Created once per type and shared by every constructor, property and method. It holds the
        /// JNI class name used for all method lookups, and typeof(S2Loop) as the managed peer type.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/google/common/geometry/S2Loop", typeof(global::Com.Google.Common.Geometry.S2Loop));
    }
}
