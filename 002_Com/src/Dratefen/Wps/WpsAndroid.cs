/*
 * Wraps four Java classes for managed code through JNI: an address object with string getters and
 * setters, an authentication value built from two or three strings, a two-constant Java enum, and
 * a geofence whose getters Java can call back into managed overrides. Each type keeps one static
 * JniPeerMembers table for its Java class and calls Java members through it by "name.signature"
 * keys. Strings and arrays are turned into JNI local references before a call and deleted in
 * finally blocks. Java results come back as local references that are handed over with
 * TransferLocalRef, so the wrapper that receives them owns and frees them.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Dratefen.Wps
{
    [Register("com/dratefen/wps/StreetAddress", DoNotGenerateAcw = true)]
    public sealed class StreetAddress : Java.Lang.Object, Java.IO.ISerializable, Java.Lang.ICloneable
    {
        /// <summary>
        /// Static peer table for the Java class; every constructor, method and field call in this
        /// type is looked up through it using the "name.signature" key string.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/dratefen/wps/StreetAddress", typeof(StreetAddress));

        /// <summary>
        /// Raw JNI handle of the Java class; it resolves to the same class as ThresholdClass below.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java reference that already exists instead of creating a new object; transfer
        /// says whether this wrapper takes over and later releases that reference.
        /// </summary>
        internal StreetAddress(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe StreetAddress() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string signature = "()V";
            if (Handle != IntPtr.Zero)
                return;

            // Creation runs in three steps that must stay in this order: allocate the Java object
            // for the runtime type, adopt its local reference as this wrapper's handle, then run
            // the Java constructor, which needs the handle to already be set.
            JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }

        /// <summary>
        /// Calls a no-argument Java method that returns String, identified by its "name.signature"
        /// key, and converts the returned local reference into a managed string while giving up
        /// that reference.
        /// </summary>
        private unsafe string GetStringValue(string methodId)
        {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod(methodId, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Passes one managed string to a void Java method: the string becomes a Java local
        /// reference for the call and is deleted in finally, even if the Java method throws.
        /// </summary>
        private unsafe void SetStringValue(string methodId, string value)
        {
            IntPtr nativeValue = JNIEnv.NewString(value);
            try
            {
                // The argument block lives on the stack and is valid only until this method
                // returns, which covers the synchronous JNI call.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeValue);
                _members.InstanceMethods.InvokeAbstractVoidMethod(methodId, this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        /// <summary>
        /// Each address property pairs a Java getter and setter through the two string helpers; the
        /// Register names and signatures must match the Java methods exactly, or the method lookup
        /// fails at call time.
        /// </summary>
        public string City
        {
            [Register("getCity", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getCity.()Ljava/lang/String;"); }
            [Register("setCity", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setCity.(Ljava/lang/String;)V", value); }
        }

        public string CitySub
        {
            [Register("getCitySub", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getCitySub.()Ljava/lang/String;"); }
            [Register("setCitySub", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setCitySub.(Ljava/lang/String;)V", value); }
        }

        public string CountryCode
        {
            [Register("getCountryCode", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getCountryCode.()Ljava/lang/String;"); }
            [Register("setCountryCode", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setCountryCode.(Ljava/lang/String;)V", value); }
        }

        public string CountryName
        {
            [Register("getCountryName", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getCountryName.()Ljava/lang/String;"); }
            [Register("setCountryName", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setCountryName.(Ljava/lang/String;)V", value); }
        }

        public string County
        {
            [Register("getCounty", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getCounty.()Ljava/lang/String;"); }
            [Register("setCounty", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setCounty.(Ljava/lang/String;)V", value); }
        }

        public string PostalCode
        {
            [Register("getPostalCode", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getPostalCode.()Ljava/lang/String;"); }
            [Register("setPostalCode", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setPostalCode.(Ljava/lang/String;)V", value); }
        }

        public string Province
        {
            [Register("getProvince", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getProvince.()Ljava/lang/String;"); }
            [Register("setProvince", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setProvince.(Ljava/lang/String;)V", value); }
        }

        public string Region
        {
            [Register("getRegion", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getRegion.()Ljava/lang/String;"); }
            [Register("setRegion", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setRegion.(Ljava/lang/String;)V", value); }
        }

        public string StateCode
        {
            [Register("getStateCode", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getStateCode.()Ljava/lang/String;"); }
            [Register("setStateCode", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setStateCode.(Ljava/lang/String;)V", value); }
        }

        public string StateName
        {
            [Register("getStateName", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getStateName.()Ljava/lang/String;"); }
            [Register("setStateName", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setStateName.(Ljava/lang/String;)V", value); }
        }

        public string StreetNumber
        {
            [Register("getStreetNumber", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getStreetNumber.()Ljava/lang/String;"); }
            [Register("setStreetNumber", "(Ljava/lang/String;)V", "")]
            set { SetStringValue("setStreetNumber.(Ljava/lang/String;)V", value); }
        }

        /// <summary>
        /// Calls the Java clone method and wraps the returned reference as a StreetAddress, taking
        /// ownership of the local reference.
        /// </summary>
        [Register("clone", "()Lcom/dratefen/wps/StreetAddress;", "")]
        public unsafe StreetAddress Clone()
        {
            JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("clone.()Lcom/dratefen/wps/StreetAddress;", this, null);
            return Java.Lang.Object.GetObject<StreetAddress>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Reads the Java String[] and copies it into a managed string array; the getter's Java
        /// name is getAddressLine while the setter's is setAddressLines, and each must match its
        /// Java method.
        /// </summary>
        [Register("getAddressLine", "()[Ljava/lang/String;", "")]
        public unsafe string[] GetAddressLine()
        {
            JniObjectReference result = _members.InstanceMethods.InvokeAbstractObjectMethod("getAddressLine.()[Ljava/lang/String;", this, null);
            return (string[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(string));
        }

        /// <summary>
        /// Copies p0 into a new Java String[] and passes it to the Java setter.
        /// </summary>
        [Register("setAddressLines", "([Ljava/lang/String;)V", "")]
        public unsafe void SetAddressLines(string[] p0)
        {
            IntPtr nativeLines = JNIEnv.NewArray(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeLines);
                _members.InstanceMethods.InvokeAbstractVoidMethod("setAddressLines.([Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // After the call, the Java array's contents are copied back into p0 and the local
                // reference is deleted; both happen only when p0 is not null.
                if (p0 != null)
                {
                    JNIEnv.CopyArray(nativeLines, p0);
                    JNIEnv.DeleteLocalRef(nativeLines);
                }
                // Keeps p0 reachable until the native call and the copy-back have finished.
                GC.KeepAlive(p0);
            }
        }
    }

    /// <summary>
    /// Exposes only getters to managed code; its values come from the string arguments passed to
    /// one of the two constructors.
    /// </summary>
    [Register("com/dratefen/wps/WPSAuthentication", DoNotGenerateAcw = true)]
    public sealed class WPSAuthentication : Java.Lang.Object, Java.IO.ISerializable
    {
        /// <summary>
        /// Static peer table used for constructor lookup and for every getter call in this type.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/dratefen/wps/WPSAuthentication", typeof(WPSAuthentication));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        internal WPSAuthentication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public WPSAuthentication(string p0, string p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            CreateInstance("(Ljava/lang/String;Ljava/lang/String;)V", new[] { p0, p1 });
        }

        [Register(".ctor", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public WPSAuthentication(string p0, string p1, string p2) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            CreateInstance("(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", new[] { p0, p1, p2 });
        }

        /// <summary>
        /// Shared constructor body: the number of values must equal the String parameters in
        /// signature. For example, the two-string constructor creates two local references, fills
        /// args[0] and args[1], and selects the two-parameter Java constructor.
        /// </summary>
        private unsafe void CreateInstance(string signature, string[] values)
        {
            IntPtr[] nativeValues = new IntPtr[values.Length];
            for (int i = 0; i < values.Length; i++)
                nativeValues[i] = JNIEnv.NewString(values[i]);

            try
            {
                // The stack block is sized from values.Length, so it always holds exactly one slot
                // per string.
                JniArgumentValue* args = stackalloc JniArgumentValue[values.Length];
                for (int i = 0; i < values.Length; i++)
                    args[i] = new JniArgumentValue(nativeValues[i]);

                // Same allocate, adopt handle, run constructor order as the default constructor,
                // but with the string arguments passed to both the start and finish steps.
                JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), args);
                SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance(signature, this, args);
            }
            finally
            {
                // Every Java string created above is deleted here, whether or not construction
                // succeeded.
                foreach (IntPtr nativeValue in nativeValues)
                    JNIEnv.DeleteLocalRef(nativeValue);
            }
        }

        private unsafe string GetStringValue(string methodId)
        {
            return JNIEnv.GetString(_members.InstanceMethods.InvokeAbstractObjectMethod(methodId, this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Calls the Java hasKey method and returns its boolean result unchanged.
        /// </summary>
        public unsafe bool HasKey
        {
            [Register("hasKey", "()Z", "")]
            get { return _members.InstanceMethods.InvokeAbstractBooleanMethod("hasKey.()Z", this, null); }
        }

        /// <summary>
        /// Key, Realm and Username each call a no-argument Java String getter through
        /// GetStringValue.
        /// </summary>
        public string Key
        {
            [Register("getKey", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getKey.()Ljava/lang/String;"); }
        }

        public string Realm
        {
            [Register("getRealm", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getRealm.()Ljava/lang/String;"); }
        }

        public string Username
        {
            [Register("getUsername", "()Ljava/lang/String;", "")]
            get { return GetStringValue("getUsername.()Ljava/lang/String;"); }
        }
    }

    /// <summary>
    /// Wraps a Java enum whose two constants are read from Java static fields; no public
    /// constructor is exposed, so values come only from these fields, ValueOf or Values.
    /// </summary>
    [Register("com/dratefen/wps/WPSContinuation", DoNotGenerateAcw = true)]
    public sealed class WPSContinuation : Java.Lang.Enum
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/dratefen/wps/WPSContinuation", typeof(WPSContinuation));

        [Register("WPS_CONTINUE")]
        public static WPSContinuation WpsContinue
        {
            get
            {
                // Every access reads the static field again and wraps the result, rather than
                // storing a managed copy in this class.
                JniObjectReference value = _members.StaticFields.GetObjectValue("WPS_CONTINUE.Lcom/dratefen/wps/WPSContinuation;");
                return Java.Lang.Object.GetObject<WPSContinuation>(value.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("WPS_STOP")]
        public static WPSContinuation WpsStop
        {
            get
            {
                JniObjectReference value = _members.StaticFields.GetObjectValue("WPS_STOP.Lcom/dratefen/wps/WPSContinuation;");
                return Java.Lang.Object.GetObject<WPSContinuation>(value.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        internal WPSContinuation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Converts the name to a Java string and calls the enum's static valueOf. Under Java enum
        /// rules, a name that matches no constant makes the Java side throw.
        /// </summary>
        [Register("valueOf", "(Ljava/lang/String;)Lcom/dratefen/wps/WPSContinuation;", "")]
        public static unsafe WPSContinuation ValueOf(string p0)
        {
            IntPtr nativeName = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeName);
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/dratefen/wps/WPSContinuation;", args);
                return Java.Lang.Object.GetObject<WPSContinuation>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // The Java string for the name is deleted whether the lookup returns or throws.
                JNIEnv.DeleteLocalRef(nativeName);
            }
        }

        /// <summary>
        /// Returns a managed array of all constants, in the order the Java enum declares them.
        /// </summary>
        [Register("values", "()[Lcom/dratefen/wps/WPSContinuation;", "")]
        public static unsafe WPSContinuation[] Values()
        {
            JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/dratefen/wps/WPSContinuation;", null);
            return (WPSContinuation[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(WPSContinuation));
        }
    }

    /// <summary>
    /// Not sealed, with protected constructors and virtual getters, so managed subclasses can
    /// override the getters, and Java calls to those getters reach the overrides through the
    /// handler and n_ callback pairs below.
    /// </summary>
    [Register("com/dratefen/wps/WPSGeoFence", DoNotGenerateAcw = true)]
    public class WPSGeoFence : Java.Lang.Object, Java.IO.ISerializable
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/dratefen/wps/WPSGeoFence", typeof(WPSGeoFence));

        /// <summary>
        /// Cached callback delegates, one per overridable Java getter; each is created the first
        /// time its handler is requested and reused after that.
        /// </summary>
        private static Delegate cb_getLatitude;
        private static Delegate cb_getLongitude;
        private static Delegate cb_getPeriod;
        private static Delegate cb_getRadius;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Protected wrapping constructor, used when an existing Java reference is adopted,
        /// including for subclasses.
        /// </summary>
        protected WPSGeoFence(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        protected unsafe WPSGeoFence() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // For a managed subclass, GetType() returns the subclass type, so the Java object is
            // created for that subclass rather than for this base class.
            const string signature = "()V";
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference created = _members.InstanceMethods.StartCreateInstance(signature, GetType(), null);
            SetHandle(created.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(signature, this, null);
        }

        /// <summary>
        /// Named in the third Register argument of the Latitude getter; returns the delegate that
        /// Java's getLatitude is bound to, creating it on first request.
        /// </summary>
        private static Delegate GetGetLatitudeHandler()
        {
            if (cb_getLatitude == null)
                cb_getLatitude = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_D(n_GetLatitude));
            return cb_getLatitude;
        }

        /// <summary>
        /// Native entry point for Java's getLatitude. It finds the managed peer for native__this
        /// with DoNotTransfer, because that reference belongs to the Java caller, then reads the
        /// virtual Latitude so a subclass override runs.
        /// </summary>
        private static double n_GetLatitude(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<WPSGeoFence>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Latitude;
        }

        /// <summary>
        /// Base implementation that calls Java getLatitude. Calling through
        /// InvokeVirtualDoubleMethod lets a subclass override that calls base reach the Java method
        /// rather than being routed back into itself.
        /// </summary>
        public virtual unsafe double Latitude
        {
            [Register("getLatitude", "()D", "GetGetLatitudeHandler")]
            get { return _members.InstanceMethods.InvokeVirtualDoubleMethod("getLatitude.()D", this, null); }
        }

        /// <summary>
        /// Longitude follows the same handler, native callback and virtual getter pattern as
        /// Latitude, with a double return.
        /// </summary>
        private static Delegate GetGetLongitudeHandler()
        {
            if (cb_getLongitude == null)
                cb_getLongitude = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_D(n_GetLongitude));
            return cb_getLongitude;
        }

        /// <summary>
        /// Called from Java; it reads the possibly overridden Longitude from the peer without
        /// taking over the caller's reference.
        /// </summary>
        private static double n_GetLongitude(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<WPSGeoFence>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Longitude;
        }

        public virtual unsafe double Longitude
        {
            [Register("getLongitude", "()D", "GetGetLongitudeHandler")]
            get { return _members.InstanceMethods.InvokeVirtualDoubleMethod("getLongitude.()D", this, null); }
        }

        /// <summary>
        /// The delegate type differs by return type: _JniMarshal_PP_J here, for the Java long
        /// return type J of getPeriod.
        /// </summary>
        private static Delegate GetGetPeriodHandler()
        {
            if (cb_getPeriod == null)
                cb_getPeriod = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_J(n_GetPeriod));
            return cb_getPeriod;
        }

        /// <summary>
        /// Returns the peer's virtual Period as a 64-bit value, matching the Java getter's long
        /// return type.
        /// </summary>
        private static long n_GetPeriod(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<WPSGeoFence>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Period;
        }

        /// <summary>
        /// Base getter that calls Java getPeriod through the 64-bit invoke that matches the ()J
        /// signature.
        /// </summary>
        public virtual unsafe long Period
        {
            [Register("getPeriod", "()J", "GetGetPeriodHandler")]
            get { return _members.InstanceMethods.InvokeVirtualInt64Method("getPeriod.()J", this, null); }
        }

        /// <summary>
        /// Uses _JniMarshal_PP_I because getRadius returns Java int, signature code I.
        /// </summary>
        private static Delegate GetGetRadiusHandler()
        {
            if (cb_getRadius == null)
                cb_getRadius = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_I(n_GetRadius));
            return cb_getRadius;
        }

        /// <summary>
        /// Returns the peer's virtual Radius to the Java caller, dispatching to a managed override
        /// if one exists.
        /// </summary>
        private static int n_GetRadius(IntPtr jnienv, IntPtr native__this)
        {
            return Java.Lang.Object.GetObject<WPSGeoFence>(jnienv, native__this, JniHandleOwnership.DoNotTransfer).Radius;
        }

        public virtual unsafe int Radius
        {
            [Register("getRadius", "()I", "GetGetRadiusHandler")]
            get { return _members.InstanceMethods.InvokeVirtualInt32Method("getRadius.()I", this, null); }
        }
    }
}
