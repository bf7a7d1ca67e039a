/*
 * Lets .NET code read and change a Java location object through JNI, extending the Location
 * binding with numeric, string and street-address fields and a clone operation. Calls from .NET
 * into Java go through the one static _members table: each property or method builds a
 * "name.signature" key and an argument array, and _members resolves the Java method and invokes
 * it. Calls from Java into .NET take the reverse path. Each Register attribute names a
 * Get...Handler connector, which lazily builds a delegate over a static n_ callback, and that
 * callback finds the managed peer and calls the matching virtual member so a .NET subclass
 * override runs. Getters are public, except IsSpeedInMs, while the setters, apart from
 * StreetAddress's, are protected; the constructors attach the Java handle before finishing
 * construction.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Android.Runtime;
using Java.Interop;

using Java.Lang;
using Java.IO;

namespace Com.Dratefen.Wps {

	/// <summary>
	/// DoNotGenerateAcw means no Java wrapper class is generated for this type, because
	/// com/dratefen/wps/WPSLocation already exists in the library. Only .NET subclasses get
	/// generated Java classes.
	/// </summary>
	[global::Android.Runtime.Register ("com/dratefen/wps/WPSLocation", DoNotGenerateAcw=true)]
	public class WPSLocation : global::Com.Dratefen.Wps.Location {

		/// <summary>
		/// One table shared by every instance. It holds the JNI class reference for the registered
		/// Java class, and it resolves and caches method IDs by the "name.signature" keys that each
		/// member below passes in, so a given Java method is looked up once rather than on every
		/// call.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/dratefen/wps/WPSLocation", typeof (WPSLocation));

		/// <summary>
		/// The new modifier hides the base Location's class_ref, so code in this assembly that asks
		/// WPSLocation for its class gets this class's JNI handle and not the parent's.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hidden from the debugger and from editor completion because it is runtime plumbing
		/// rather than part of the location API.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// This returns this class's member table rather than the base Location's. Lookups made
			// through the JniPeerMembers property then resolve against
			// com/dratefen/wps/WPSLocation.
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this marks WPSLocation as the boundary of this binding for
		/// the Java.Lang.Object runtime, which compares an instance's actual type against it when
		/// deciding how to dispatch calls into Java.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// The managed type registered with _members, which is WPSLocation itself; when
			// GetType() is a .NET subclass, calls through _members are made non-virtually against
			// this class's Java methods.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists, for example when
		/// GetObject meets a WPSLocation returned from Java. The transfer value says whether this
		/// wrapper takes over the JNI reference or only borrows it.
		/// </summary>
		protected WPSLocation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached Java-to-.NET delegate for getBearing; the only assignment is in
		/// GetGetBearingHandler, so it stays null until that connector is first asked for it.
		/// </summary>
		static Delegate cb_getBearing;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on Bearing's getter. In the cast below,
		/// _JniMarshal_PP_D reads as two pointers (the JNIEnv and the Java this reference), then
		/// after the underscore a D for the double return, matching ()D.
		/// </summary>
		static Delegate GetGetBearingHandler ()
		{
			if (cb_getBearing == null)
				cb_getBearing = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetBearing);
			return cb_getBearing;
		}

		/// <summary>
		/// Java calls this when getBearing is invoked on an object whose Java class belongs to a
		/// .NET subclass. It finds the managed peer for native__this and reads the virtual Bearing
		/// property, so the subclass override is what answers Java.
		/// </summary>
		static double n_GetBearing (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this reference belongs to the JNI caller; the wrapper
			// found or made here must not delete it.
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Bearing;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getBearing' and count(parameter)=0]"
		public virtual unsafe double Bearing {
			[Register ("getBearing", "()D", "GetGetBearingHandler")]
			get {
				// Key for _members' method lookup: the Java method name, a dot, then the JNI
				// signature. The compiler does not check it, so a wrong spelling only shows up at
				// run time as a failed method lookup.
				const string __id = "getBearing.()D";
				try {
					// When this object is exactly a WPSLocation, Java's getBearing is called
					// virtually; when it is a .NET subclass, the call goes non-virtually to this
					// class's Java implementation, so a base.Bearing inside an override does not
					// re-enter the override. The null argument pointer means no parameters.
					return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getBearingError;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy connector as the getBearing one, wired to n_GetBearingError and the same
		/// double-returning delegate shape.
		/// </summary>
		static Delegate GetGetBearingErrorHandler ()
		{
			if (cb_getBearingError == null)
				cb_getBearingError = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetBearingError);
			return cb_getBearingError;
		}

		/// <summary>
		/// Reached from Java's getBearingError only for .NET-subclass objects; it returns the
		/// BearingError property of the managed peer.
		/// </summary>
		static double n_GetBearingError (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BearingError;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getBearingError' and count(parameter)=0]"
		public virtual unsafe double BearingError {
			[Register ("getBearingError", "()D", "GetGetBearingErrorHandler")]
			get {
				// The signature's return letter D decides which invoke variant is used below; the
				// double variant must stay paired with it.
				const string __id = "getBearingError.()D";
				try {
					return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getHPE;
#pragma warning disable 0169
		static Delegate GetGetHPEHandler ()
		{
			if (cb_getHPE == null)
				cb_getHPE = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHPE);
			return cb_getHPE;
		}

		/// <summary>
		/// Forwards Java's getHPE to the HPE property of the managed peer, so overriding the
		/// property getter in a subclass changes what Java sees.
		/// </summary>
		static int n_GetHPE (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HPE;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getHPE' and count(parameter)=0]"
		public virtual unsafe int HPE {
			[Register ("getHPE", "()I", "GetGetHPEHandler")]
			get {
				const string __id = "getHPE.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_hasHPE;
#pragma warning disable 0169
		static Delegate GetHasHPEHandler ()
		{
			// Z is JNI's letter for boolean, so this delegate shape returns bool with no other
			// parameters.
			if (cb_hasHPE == null)
				cb_hasHPE = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasHPE);
			return cb_hasHPE;
		}

		/// <summary>
		/// Reads the HasHPE property, not a method, so a subclass overrides the property getter to
		/// change what Java's hasHPE returns.
		/// </summary>
		static bool n_HasHPE (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasHPE;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='hasHPE' and count(parameter)=0]"
		public virtual unsafe bool HasHPE {
			[Register ("hasHPE", "()Z", "GetHasHPEHandler")]
			get {
				const string __id = "hasHPE.()Z";
				try {
					// Answered by Java on its own; this getter does not look at HPE or at any
					// value held on the .NET side.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_hasScore;
#pragma warning disable 0169
		static Delegate GetHasScoreHandler ()
		{
			if (cb_hasScore == null)
				cb_hasScore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasScore);
			return cb_hasScore;
		}

		/// <summary>
		/// Forwards Java's hasScore to the HasScore property of the managed peer.
		/// </summary>
		static bool n_HasScore (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasScore;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='hasScore' and count(parameter)=0]"
		public virtual unsafe bool HasScore {
			[Register ("hasScore", "()Z", "GetHasScoreHandler")]
			get {
				const string __id = "hasScore.()Z";
				try {
					// Each read crosses JNI and nothing is cached here, so two reads can differ if
					// Java-side code changed the object in between.
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_hasServerTimeStamp;
#pragma warning disable 0169
		static Delegate GetHasServerTimeStampHandler ()
		{
			if (cb_hasServerTimeStamp == null)
				cb_hasServerTimeStamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_HasServerTimeStamp);
			return cb_hasServerTimeStamp;
		}

		static bool n_HasServerTimeStamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HasServerTimeStamp;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='hasServerTimeStamp' and count(parameter)=0]"
		public virtual unsafe bool HasServerTimeStamp {
			[Register ("hasServerTimeStamp", "()Z", "GetHasServerTimeStampHandler")]
			get {
				// The Java name here has a capital S in TimeStamp while the getter further down is
				// getServerTimestamp. JNI names are case-sensitive, so each key must keep the
				// exact spelling of its own Java method.
				const string __id = "hasServerTimeStamp.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getHistoricalLocationCount;
#pragma warning disable 0169
		static Delegate GetGetHistoricalLocationCountHandler ()
		{
			if (cb_getHistoricalLocationCount == null)
				cb_getHistoricalLocationCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetHistoricalLocationCount);
			return cb_getHistoricalLocationCount;
		}

		/// <summary>
		/// Forwards Java's getHistoricalLocationCount to the HistoricalLocationCount property of
		/// the managed peer.
		/// </summary>
		static int n_GetHistoricalLocationCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.HistoricalLocationCount;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getHistoricalLocationCount' and count(parameter)=0]"
		public virtual unsafe int HistoricalLocationCount {
			[Register ("getHistoricalLocationCount", "()I", "GetGetHistoricalLocationCountHandler")]
			get {
				const string __id = "getHistoricalLocationCount.()I";
				try {
					// Returns whatever int the Java object holds; no range check happens here, so
					// a negative value passes through unchanged.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getIp;
#pragma warning disable 0169
		static Delegate GetGetIpHandler ()
		{
			// _PP_L: L is JNI's object letter, so this delegate returns a reference handle, here
			// to a Java string.
			if (cb_getIp == null)
				cb_getIp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetIp);
			return cb_getIp;
		}

		/// <summary>
		/// Returns a new JNI local reference to a Java string built from the peer's Ip; Java
		/// receives that reference as getIp's result.
		/// </summary>
		static IntPtr n_GetIp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.Ip);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getIp' and count(parameter)=0]"
		public virtual unsafe string Ip {
			[Register ("getIp", "()Ljava/lang/String;", "GetGetIpHandler")]
			get {
				const string __id = "getIp.()Ljava/lang/String;";
				try {
					// __rm is a local reference to the java.lang.String returned by getIp.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetString copies the Java characters into a .NET string and, with
					// TransferLocalRef, takes ownership of __rm so the local reference is released
					// after the copy.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_isSpeedInMs;
#pragma warning disable 0169
		static Delegate GetIsSpeedInMsHandler ()
		{
			if (cb_isSpeedInMs == null)
				cb_isSpeedInMs = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsSpeedInMs);
			return cb_isSpeedInMs;
		}

		/// <summary>
		/// Forwards Java's isSpeedInMs to the protected IsSpeedInMs property, which a subclass can
		/// override even though outside callers cannot read it.
		/// </summary>
		static bool n_IsSpeedInMs (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsSpeedInMs;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='isSpeedInMs' and count(parameter)=0]"
		protected virtual unsafe bool IsSpeedInMs {
			// Protected, unlike the other getters, so from .NET only subclasses can read it; Java
			// callers still reach an override through n_IsSpeedInMs.
			[Register ("isSpeedInMs", "()Z", "GetIsSpeedInMsHandler")]
			get {
				const string __id = "isSpeedInMs.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getNAP;
#pragma warning disable 0169
		static Delegate GetGetNAPHandler ()
		{
			if (cb_getNAP == null)
				cb_getNAP = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNAP);
			return cb_getNAP;
		}

		/// <summary>
		/// Forwards Java's getNAP to the NAP property of the managed peer.
		/// </summary>
		static int n_GetNAP (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NAP;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getNAP' and count(parameter)=0]"
		public virtual unsafe int NAP {
			[Register ("getNAP", "()I", "GetGetNAPHandler")]
			get {
				const string __id = "getNAP.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getNCell;
#pragma warning disable 0169
		static Delegate GetGetNCellHandler ()
		{
			if (cb_getNCell == null)
				cb_getNCell = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNCell);
			return cb_getNCell;
		}

		/// <summary>
		/// Forwards Java's getNCell to the NCell property of the managed peer.
		/// </summary>
		static int n_GetNCell (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NCell;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getNCell' and count(parameter)=0]"
		public virtual unsafe int NCell {
			[Register ("getNCell", "()I", "GetGetNCellHandler")]
			get {
				const string __id = "getNCell.()I";
				try {
					// Like the other int getters, this reads the Java object afresh on every
					// access.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getNLac;
#pragma warning disable 0169
		static Delegate GetGetNLacHandler ()
		{
			if (cb_getNLac == null)
				cb_getNLac = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNLac);
			return cb_getNLac;
		}

		/// <summary>
		/// Forwards Java's getNLac to the NLac property of the managed peer.
		/// </summary>
		static int n_GetNLac (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NLac;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getNLac' and count(parameter)=0]"
		public virtual unsafe int NLac {
			[Register ("getNLac", "()I", "GetGetNLacHandler")]
			get {
				const string __id = "getNLac.()I";
				try {
					// The key and the Register attribute above both name getNLac with ()I, and
					// both must change together if the Java method changes.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getNSat;
#pragma warning disable 0169
		static Delegate GetGetNSatHandler ()
		{
			if (cb_getNSat == null)
				cb_getNSat = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetNSat);
			return cb_getNSat;
		}

		/// <summary>
		/// Forwards Java's getNSat to the NSat property of the managed peer.
		/// </summary>
		static int n_GetNSat (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NSat;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getNSat' and count(parameter)=0]"
		public virtual unsafe int NSat {
			[Register ("getNSat", "()I", "GetGetNSatHandler")]
			get {
				const string __id = "getNSat.()I";
				try {
					// Int32 call with no arguments, as for the other count-style getters.
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getScore;
#pragma warning disable 0169
		static Delegate GetGetScoreHandler ()
		{
			// _PP_F: F is JNI's float letter, so this delegate returns a 32-bit float for the ()F
			// signature.
			if (cb_getScore == null)
				cb_getScore = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_F) n_GetScore);
			return cb_getScore;
		}

		/// <summary>
		/// Forwards Java's getScore to the Score property of the managed peer.
		/// </summary>
		static float n_GetScore (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Score;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getScore' and count(parameter)=0]"
		public virtual unsafe float Score {
			[Register ("getScore", "()F", "GetGetScoreHandler")]
			get {
				const string __id = "getScore.()F";
				try {
					// Single is .NET's 32-bit float, the match for Java float; Score is a float
					// while the bearing and speed values are doubles.
					return _members.InstanceMethods.InvokeVirtualSingleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getServerTimestamp;
#pragma warning disable 0169
		static Delegate GetGetServerTimestampHandler ()
		{
			if (cb_getServerTimestamp == null)
				cb_getServerTimestamp = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetServerTimestamp);
			return cb_getServerTimestamp;
		}

		/// <summary>
		/// Forwards Java's getServerTimestamp to the ServerTimestamp property of the managed peer.
		/// </summary>
		static long n_GetServerTimestamp (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ServerTimestamp;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getServerTimestamp' and count(parameter)=0]"
		public virtual unsafe long ServerTimestamp {
			[Register ("getServerTimestamp", "()J", "GetGetServerTimestampHandler")]
			get {
				const string __id = "getServerTimestamp.()J";
				try {
					// The Int64 variant matches the J return letter, so the full 64-bit value
					// arrives with no narrowing.
					return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getSpeed;
#pragma warning disable 0169
		static Delegate GetGetSpeedHandler ()
		{
			if (cb_getSpeed == null)
				cb_getSpeed = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetSpeed);
			return cb_getSpeed;
		}

		/// <summary>
		/// Forwards Java's getSpeed to the Speed property of the managed peer.
		/// </summary>
		static double n_GetSpeed (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Speed;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getSpeed' and count(parameter)=0]"
		public virtual unsafe double Speed {
			[Register ("getSpeed", "()D", "GetGetSpeedHandler")]
			get {
				const string __id = "getSpeed.()D";
				try {
					// Double call for the ()D signature, as with Bearing.
					return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getSpeedError;
#pragma warning disable 0169
		static Delegate GetGetSpeedErrorHandler ()
		{
			if (cb_getSpeedError == null)
				cb_getSpeedError = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetSpeedError);
			return cb_getSpeedError;
		}

		/// <summary>
		/// Forwards Java's getSpeedError to the SpeedError property of the managed peer.
		/// </summary>
		static double n_GetSpeedError (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.SpeedError;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getSpeedError' and count(parameter)=0]"
		public virtual unsafe double SpeedError {
			[Register ("getSpeedError", "()D", "GetGetSpeedErrorHandler")]
			get {
				const string __id = "getSpeedError.()D";
				try {
					// Reads the Java value on every access; nothing is cached in this wrapper.
					return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getStreetAddress;
#pragma warning disable 0169
		static Delegate GetGetStreetAddressHandler ()
		{
			if (cb_getStreetAddress == null)
				cb_getStreetAddress = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetStreetAddress);
			return cb_getStreetAddress;
		}

		/// <summary>
		/// Java calls this for getStreetAddress on a .NET-subclass object. It reads the managed
		/// StreetAddress property and returns a new local reference to that object's Java peer.
		/// </summary>
		static IntPtr n_GetStreetAddress (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.StreetAddress);
		}
#pragma warning restore 0169

		/// <summary>
		/// The setter has its own delegate and connector, separate from the getter's, so each
		/// accessor of the property is registered with Java on its own.
		/// </summary>
		static Delegate cb_setStreetAddress_Lcom_dratefen_wps_StreetAddress_;
#pragma warning disable 0169
		static Delegate GetSetStreetAddress_Lcom_dratefen_wps_StreetAddress_Handler ()
		{
			if (cb_setStreetAddress_Lcom_dratefen_wps_StreetAddress_ == null)
				cb_setStreetAddress_Lcom_dratefen_wps_StreetAddress_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetStreetAddress_Lcom_dratefen_wps_StreetAddress_);
			return cb_setStreetAddress_Lcom_dratefen_wps_StreetAddress_;
		}

		/// <summary>
		/// Java-to-.NET path for setStreetAddress. The incoming reference is wrapped with
		/// DoNotTransfer because it belongs to the caller, and is then assigned through the virtual
		/// setter.
		/// </summary>
		static void n_SetStreetAddress_Lcom_dratefen_wps_StreetAddress_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Dratefen.Wps.StreetAddress p0 = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.StreetAddress> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StreetAddress = p0;
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='getStreetAddress' and count(parameter)=0]"
		public virtual unsafe global::Com.Dratefen.Wps.StreetAddress StreetAddress {
			[Register ("getStreetAddress", "()Lcom/dratefen/wps/StreetAddress;", "GetGetStreetAddressHandler")]
			get {
				const string __id = "getStreetAddress.()Lcom/dratefen/wps/StreetAddress;";
				try {
					// __rm is a local reference to the StreetAddress object that Java returns.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// GetObject returns the .NET wrapper for that Java object and, with
					// TransferLocalRef, takes over the local reference.
					return global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.StreetAddress> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			// Unlike the other setters in this class, this one is public, as part of the
			// StreetAddress property.
			[Register ("setStreetAddress", "(Lcom/dratefen/wps/StreetAddress;)V", "GetSetStreetAddress_Lcom_dratefen_wps_StreetAddress_Handler")]
			set {
				const string __id = "setStreetAddress.(Lcom/dratefen/wps/StreetAddress;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value is passed as a zero handle, which Java sees as null; the cast
					// to Java.Lang.Object is what reaches Handle.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps value reachable until the Java call has returned, so it cannot be
					// collected and its handle released while Java is still using the reference in
					// __args.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		static Delegate cb_clone;
#pragma warning disable 0169
		static Delegate GetCloneHandler ()
		{
			if (cb_clone == null)
				cb_clone = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Clone);
			return cb_clone;
		}

		/// <summary>
		/// Java calls this for clone on a .NET-subclass object. It calls the managed Clone and
		/// returns a local reference to the result's Java peer.
		/// </summary>
		static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.Clone ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='clone' and count(parameter)=0]"
		[Register ("clone", "()Lcom/dratefen/wps/WPSLocation;", "GetCloneHandler")]
		public virtual unsafe global::Com.Dratefen.Wps.WPSLocation Clone ()
		{
			const string __id = "clone.()Lcom/dratefen/wps/WPSLocation;";
			try {
				// The Java clone is declared to return WPSLocation, which is the object type the
				// key's signature names.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned reference is wrapped as a WPSLocation, and the wrapper takes
				// ownership of the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_setBearing_D;
#pragma warning disable 0169
		static Delegate GetSetBearing_DHandler ()
		{
			if (cb_setBearing_D == null)
				cb_setBearing_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_V) n_SetBearing_D);
			return cb_setBearing_D;
		}

		/// <summary>
		/// Called from Java's setBearing on a .NET-subclass object. It routes to the protected
		/// virtual SetBearing, so a subclass override gets the value first.
		/// </summary>
		static void n_SetBearing_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBearing (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setBearing' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setBearing", "(D)V", "GetSetBearing_DHandler")]
		protected virtual unsafe void SetBearing (double p0)
		{
			const string __id = "setBearing.(D)V";
			try {
				// A single argument slot on the stack, matching the one D in (D)V. There is no
				// heap allocation, and the slot count must equal the signature's parameter count.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Dispatched like the getters: virtually for a plain WPSLocation, and
				// non-virtually to this class's Java method for a subclass.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setBearingError_D;
#pragma warning disable 0169
		static Delegate GetSetBearingError_DHandler ()
		{
			if (cb_setBearingError_D == null)
				cb_setBearingError_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_V) n_SetBearingError_D);
			return cb_setBearingError_D;
		}

		/// <summary>
		/// Forwards Java's setBearingError to the protected SetBearingError of the managed peer.
		/// </summary>
		static void n_SetBearingError_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetBearingError (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setBearingError' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setBearingError", "(D)V", "GetSetBearingError_DHandler")]
		protected virtual unsafe void SetBearingError (double p0)
		{
			// Protected, like most setters here: outside the class hierarchy these values can only
			// be set through the constructors or from Java.
			const string __id = "setBearingError.(D)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setHPE_I;
#pragma warning disable 0169
		static Delegate GetSetHPE_IHandler ()
		{
			if (cb_setHPE_I == null)
				cb_setHPE_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetHPE_I);
			// _PPI_V: after the two pointers comes one int parameter, and V marks the void return.
			return cb_setHPE_I;
		}

		/// <summary>
		/// Forwards Java's setHPE to the protected SetHPE of the managed peer.
		/// </summary>
		static void n_SetHPE_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetHPE (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setHPE' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setHPE", "(I)V", "GetSetHPE_IHandler")]
		protected virtual unsafe void SetHPE (int p0)
		{
			const string __id = "setHPE.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The int goes into the slot unchanged; no validation is done on the .NET side.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setHistoricalLocationCount_I;
#pragma warning disable 0169
		static Delegate GetSetHistoricalLocationCount_IHandler ()
		{
			if (cb_setHistoricalLocationCount_I == null)
				cb_setHistoricalLocationCount_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetHistoricalLocationCount_I);
			return cb_setHistoricalLocationCount_I;
		}

		/// <summary>
		/// Forwards Java's setHistoricalLocationCount to the protected SetHistoricalLocationCount
		/// of the managed peer.
		/// </summary>
		static void n_SetHistoricalLocationCount_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetHistoricalLocationCount (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setHistoricalLocationCount' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setHistoricalLocationCount", "(I)V", "GetSetHistoricalLocationCount_IHandler")]
		protected virtual unsafe void SetHistoricalLocationCount (int p0)
		{
			const string __id = "setHistoricalLocationCount.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One int slot for the (I)V signature.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setIp_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetIp_Ljava_lang_String_Handler ()
		{
			if (cb_setIp_Ljava_lang_String_ == null)
				cb_setIp_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetIp_Ljava_lang_String_);
			return cb_setIp_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-.NET path for setIp. The Java string is copied into .NET and passed to the
		/// virtual SetIp.
		/// </summary>
		static void n_SetIp_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer: the string reference belongs to the JNI caller, so it is converted
			// here but not deleted.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetIp (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setIp' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setIp", "(Ljava/lang/String;)V", "GetSetIp_Ljava_lang_String_Handler")]
		protected virtual unsafe void SetIp (string p0)
		{
			const string __id = "setIp.(Ljava/lang/String;)V";
			// Created before the try, so the finally below only runs once this local reference
			// exists.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local string reference even when the Java call throws; without this,
				// each call would leave another entry in the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setNAP_I;
#pragma warning disable 0169
		static Delegate GetSetNAP_IHandler ()
		{
			if (cb_setNAP_I == null)
				cb_setNAP_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNAP_I);
			return cb_setNAP_I;
		}

		static void n_SetNAP_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's setNAP to the protected SetNAP of the managed peer.
			__this.SetNAP (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setNAP' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNAP", "(I)V", "GetSetNAP_IHandler")]
		protected virtual unsafe void SetNAP (int p0)
		{
			const string __id = "setNAP.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// One int argument and a void return, dispatched through _members like the other
				// setters.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setNCell_I;
#pragma warning disable 0169
		static Delegate GetSetNCell_IHandler ()
		{
			if (cb_setNCell_I == null)
				cb_setNCell_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNCell_I);
			return cb_setNCell_I;
		}

		static void n_SetNCell_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's setNCell to the protected SetNCell of the managed peer.
			__this.SetNCell (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setNCell' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNCell", "(I)V", "GetSetNCell_IHandler")]
		protected virtual unsafe void SetNCell (int p0)
		{
			const string __id = "setNCell.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Passes the int as given; the key setNCell.(I)V selects the method.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setNLac_I;
#pragma warning disable 0169
		static Delegate GetSetNLac_IHandler ()
		{
			if (cb_setNLac_I == null)
				cb_setNLac_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNLac_I);
			return cb_setNLac_I;
		}

		static void n_SetNLac_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's setNLac to the protected SetNLac of the managed peer.
			__this.SetNLac (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setNLac' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNLac", "(I)V", "GetSetNLac_IHandler")]
		protected virtual unsafe void SetNLac (int p0)
		{
			const string __id = "setNLac.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Same single-int call shape as SetNCell, under a different key.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setNSat_I;
#pragma warning disable 0169
		static Delegate GetSetNSat_IHandler ()
		{
			if (cb_setNSat_I == null)
				cb_setNSat_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetNSat_I);
			return cb_setNSat_I;
		}

		static void n_SetNSat_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's setNSat to the protected SetNSat of the managed peer.
			__this.SetNSat (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setNSat' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("setNSat", "(I)V", "GetSetNSat_IHandler")]
		protected virtual unsafe void SetNSat (int p0)
		{
			const string __id = "setNSat.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Same single-int call shape, under the key setNSat.(I)V.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setScore_F;
#pragma warning disable 0169
		static Delegate GetSetScore_FHandler ()
		{
			// _PPF_V: one float parameter after the two pointers, and a void return.
			if (cb_setScore_F == null)
				cb_setScore_F = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPF_V) n_SetScore_F);
			return cb_setScore_F;
		}

		static void n_SetScore_F (IntPtr jnienv, IntPtr native__this, float p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's setScore to the protected SetScore of the managed peer.
			__this.SetScore (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setScore' and count(parameter)=1 and parameter[1][@type='float']]"
		[Register ("setScore", "(F)V", "GetSetScore_FHandler")]
		protected virtual unsafe void SetScore (float p0)
		{
			const string __id = "setScore.(F)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The float goes through as a 32-bit Java float, matching the F in (F)V.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setServerTimestamp_J;
#pragma warning disable 0169
		static Delegate GetSetServerTimestamp_JHandler ()
		{
			// _PPJ_V: one 64-bit long parameter and a void return.
			if (cb_setServerTimestamp_J == null)
				cb_setServerTimestamp_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetServerTimestamp_J);
			return cb_setServerTimestamp_J;
		}

		static void n_SetServerTimestamp_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's setServerTimestamp to the protected SetServerTimestamp of the
			// managed peer.
			__this.SetServerTimestamp (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setServerTimestamp' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("setServerTimestamp", "(J)V", "GetSetServerTimestamp_JHandler")]
		protected virtual unsafe void SetServerTimestamp (long p0)
		{
			const string __id = "setServerTimestamp.(J)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A .NET long and a Java long are both 64 bits, so any value reaches Java
				// unchanged.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setSpeed_D;
#pragma warning disable 0169
		static Delegate GetSetSpeed_DHandler ()
		{
			if (cb_setSpeed_D == null)
				cb_setSpeed_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_V) n_SetSpeed_D);
			return cb_setSpeed_D;
		}

		static void n_SetSpeed_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards Java's one-argument setSpeed to the matching SetSpeed overload of the
			// managed peer.
			__this.SetSpeed (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setSpeed' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setSpeed", "(D)V", "GetSetSpeed_DHandler")]
		protected virtual unsafe void SetSpeed (double p0)
		{
			const string __id = "setSpeed.(D)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One double slot for the (D)V form of setSpeed.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// A separate field and connector from cb_setSpeed_D. The two Java setSpeed overloads
		/// differ only by signature, so each has its own key, delegate and callback, and overriding
		/// one in a subclass leaves the other alone.
		/// </summary>
		static Delegate cb_setSpeed_DZ;
#pragma warning disable 0169
		static Delegate GetSetSpeed_DZHandler ()
		{
			if (cb_setSpeed_DZ == null)
				cb_setSpeed_DZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPDZ_V) n_SetSpeed_DZ);
			return cb_setSpeed_DZ;
		}

		static void n_SetSpeed_DZ (IntPtr jnienv, IntPtr native__this, double p0, bool p1)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards the two-argument Java setSpeed to the two-argument SetSpeed overload of the
			// managed peer.
			__this.SetSpeed (p0, p1);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setSpeed' and count(parameter)=2 and parameter[1][@type='double'] and parameter[2][@type='boolean']]"
		[Register ("setSpeed", "(DZ)V", "GetSetSpeed_DZHandler")]
		protected virtual unsafe void SetSpeed (double p0, bool p1)
		{
			const string __id = "setSpeed.(DZ)V";
			try {
				// Two slots in parameter order: p0 fills the D and p1 fills the Z of (DZ)V.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setSpeedError_D;
#pragma warning disable 0169
		static Delegate GetSetSpeedError_DHandler ()
		{
			if (cb_setSpeedError_D == null)
				cb_setSpeedError_D = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPD_V) n_SetSpeedError_D);
			return cb_setSpeedError_D;
		}

		static void n_SetSpeedError_D (IntPtr jnienv, IntPtr native__this, double p0)
		{
			// Forwards Java's setSpeedError to the protected SetSpeedError of the managed peer.
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetSpeedError (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setSpeedError' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("setSpeedError", "(D)V", "GetSetSpeedError_DHandler")]
		protected virtual unsafe void SetSpeedError (double p0)
		{
			const string __id = "setSpeedError.(D)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// One double slot for the (D)V signature.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_setWithIP_Z;
#pragma warning disable 0169
		static Delegate GetSetWithIP_ZHandler ()
		{
			if (cb_setWithIP_Z == null)
				cb_setWithIP_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetWithIP_Z);
			return cb_setWithIP_Z;
		}

		static void n_SetWithIP_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Forwards Java's setWithIP to the protected SetWithIP of the managed peer.
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetWithIP (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='setWithIP' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("setWithIP", "(Z)V", "GetSetWithIP_ZHandler")]
		protected virtual unsafe void SetWithIP (bool p0)
		{
			const string __id = "setWithIP.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The bool is stored as the JNI boolean for the Z parameter.
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		static Delegate cb_withIP;
#pragma warning disable 0169
		static Delegate GetWithIPHandler ()
		{
			if (cb_withIP == null)
				cb_withIP = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_WithIP);
			return cb_withIP;
		}

		/// <summary>
		/// Forwards Java's withIP to the virtual WithIP method of the managed peer.
		/// </summary>
		static bool n_WithIP (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Dratefen.Wps.WPSLocation __this = global::Java.Lang.Object.GetObject<global::Com.Dratefen.Wps.WPSLocation> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.WithIP ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/method[@name='withIP' and count(parameter)=0]"
		[Register ("withIP", "()Z", "GetWithIPHandler")]
		public virtual unsafe bool WithIP ()
		{
			const string __id = "withIP.()Z";
			try {
				// Exposed as a public method rather than a property, while SetWithIP stays
				// protected.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/constructor[@name='WPSLocation' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		protected unsafe WPSLocation () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base constructor attaches no Java object. A non-zero Handle here means the
			// runtime has already bound this .NET object to a Java instance, as when Java itself
			// constructs a .NET subclass, so no second Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// StartCreateInstance gets a new Java object for GetType(). For WPSLocation itself
				// it runs the ()V constructor directly; for a .NET subclass it allocates an
				// instance of that subclass's Java class and leaves the constructor call to
				// FinishCreateInstance.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Attaches the handle before the Java constructor may run, so a callback into .NET
				// during construction finds this object; TransferLocalRef lets the wrapper take
				// over the local reference.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes construction; for a .NET subclass this is where the ()V constructor
				// runs on the allocated object.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/constructor[@name='WPSLocation' and count(parameter)=10 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='long'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='double'] and parameter[8][@type='double'] and parameter[9][@type='com.dratefen.wps.StreetAddress'] and parameter[10][@type='java.lang.Object']]"
		[Register (".ctor", "(DDJIIIDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", "")]
		public unsafe WPSLocation (double p0, double p1, long p2, int p3, int p4, int p5, double p6, double p7, global::Com.Dratefen.Wps.StreetAddress p8, global::Java.Lang.Object p9) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same early return as the no-argument constructor: skip creation when the runtime has
			// already attached a handle.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Ten slots in Java parameter order. (DDJIIIDDL...;L...;)V maps p0 and p1 to D, p2
				// to J, p3 to p5 to I, p6 and p7 to D, then p8 to the StreetAddress and p9 to the
				// Object.
				JniArgumentValue* __args = stackalloc JniArgumentValue [10];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (p7);
				// Null objects are passed as zero handles, which Java receives as null.
				__args [8] = new JniArgumentValue ((p8 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p8).Handle);
				__args [9] = new JniArgumentValue ((p9 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p9).Handle);
				// Both calls must use the same signature as the Register attribute, since that
				// string is what picks one of the four Java constructors.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(DDJIIIDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DDJIIIDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps p8 and p9 alive until Java has finished with their references, as in the
				// StreetAddress setter.
				global::System.GC.KeepAlive (p8);
				global::System.GC.KeepAlive (p9);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/constructor[@name='WPSLocation' and count(parameter)=12 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='long'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='double'] and parameter[10][@type='double'] and parameter[11][@type='com.dratefen.wps.StreetAddress'] and parameter[12][@type='java.lang.Object']]"
		[Register (".ctor", "(DDJIIIIIDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", "")]
		public unsafe WPSLocation (double p0, double p1, long p2, int p3, int p4, int p5, int p6, int p7, double p8, double p9, global::Com.Dratefen.Wps.StreetAddress p10, global::Java.Lang.Object p11) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already attached, as in the other constructors.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Twelve slots. The letters D D J I I I I I D D L L give p0 and p1 as double, p2
				// as long, p3 to p7 as int, p8 and p9 as double, p10 as StreetAddress and p11 as
				// Object.
				JniArgumentValue* __args = stackalloc JniArgumentValue [12];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (p7);
				__args [8] = new JniArgumentValue (p8);
				__args [9] = new JniArgumentValue (p9);
				// The two object slots come last, matching the two L entries at the end of the
				// signature.
				__args [10] = new JniArgumentValue ((p10 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p10).Handle);
				__args [11] = new JniArgumentValue ((p11 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p11).Handle);
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(DDJIIIIIDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", GetType (), __args);
				// The handle is attached between the two creation steps, as described for the
				// no-argument constructor.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DDJIIIIIDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps p10 and p11 reachable until after FinishCreateInstance has returned.
				global::System.GC.KeepAlive (p10);
				global::System.GC.KeepAlive (p11);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.dratefen.wps']/class[@name='WPSLocation']/constructor[@name='WPSLocation' and count(parameter)=15 and parameter[1][@type='double'] and parameter[2][@type='double'] and parameter[3][@type='long'] and parameter[4][@type='int'] and parameter[5][@type='int'] and parameter[6][@type='int'] and parameter[7][@type='int'] and parameter[8][@type='int'] and parameter[9][@type='int'] and parameter[10][@type='int'] and parameter[11][@type='boolean'] and parameter[12][@type='double'] and parameter[13][@type='double'] and parameter[14][@type='com.dratefen.wps.StreetAddress'] and parameter[15][@type='java.lang.Object']]"
		[Register (".ctor", "(DDJIIIIIIIZDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", "")]
		public unsafe WPSLocation (double p0, double p1, long p2, int p3, int p4, int p5, int p6, int p7, int p8, int p9, bool p10, double p11, double p12, global::Com.Dratefen.Wps.StreetAddress p13, global::Java.Lang.Object p14) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a handle is already attached, as in the other constructors.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Fifteen slots, the longest form. p0 and p1 are D, p2 is J, p3 to p9 are seven
				// I's, p10 is the one Z, p11 and p12 are D, p13 is the StreetAddress and p14 is
				// the Object. Shifting any slot would send a value under the wrong JNI type.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (p6);
				__args [7] = new JniArgumentValue (p7);
				__args [8] = new JniArgumentValue (p8);
				__args [9] = new JniArgumentValue (p9);
				// The bool p10 fills the single Z position, between the ints and the trailing
				// doubles.
				__args [10] = new JniArgumentValue (p10);
				__args [11] = new JniArgumentValue (p11);
				__args [12] = new JniArgumentValue (p12);
				__args [13] = new JniArgumentValue ((p13 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p13).Handle);
				__args [14] = new JniArgumentValue ((p14 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p14).Handle);
				// The signature string must match the Register attribute exactly, or the lookup
				// will not find this constructor.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(DDJIIIIIIIZDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(DDJIIIIIIIZDDLcom/dratefen/wps/StreetAddress;Ljava/lang/Object;)V", this, __args);
			} finally {
				// Keeps the two object arguments alive until Java has finished constructing the
				// object.
				global::System.GC.KeepAlive (p13);
				global::System.GC.KeepAlive (p14);
			}
		}
	}
}
