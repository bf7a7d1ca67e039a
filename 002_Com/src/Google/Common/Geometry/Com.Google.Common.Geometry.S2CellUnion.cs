/*
 * Wraps a Java S2CellUnion object so managed code can call it over JNI, and lets Java call back
 * into managed subclasses that override its methods. Each outbound member packs its arguments into
 * a stack array of JniArgumentValue. It passes them, with a "name.descriptor" id, to the shared
 * _members table, then turns any returned local reference into a managed wrapper that owns it.
 * Each inbound n_ method maps the Java handles to managed peers and calls the virtual member, so
 * overrides run, and hands object results back as fresh local references. The cb_ fields cache
 * those inbound delegates. The Get...Handler methods named in each Register attribute create them
 * on first request.
 */
using System;
using Android.Runtime;
using Java.Interop;
using System.Collections.Generic;

namespace Com.Google.Common.Geometry
{
	/// <summary>
	/// DoNotGenerateAcw=true tells the Android build not to emit a Java callable wrapper for this
	/// type, because the Java class com/google/common/geometry/S2CellUnion already exists and
	/// instances only wrap it. Implementing IS2Region and IIterable lets the same wrapper be passed
	/// wherever either interface is expected.
	/// </summary>
	[global::Android.Runtime.Register ("com/google/common/geometry/S2CellUnion", DoNotGenerateAcw=true)]
	public class S2CellUnion : global::Java.Lang.Object, global::Com.Google.Common.Geometry.IS2Region, global::Java.Lang.IIterable {
		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']"
		internal static IntPtr class_ref {
			// Returns the JNI class handle held by _members, the same handle ThresholdClass
			// returns, so both always agree on which Java class this type binds.
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// One table of JNI members for the whole class, keyed on the exact JNI class name and the
		/// managed type. Every instance call below resolves its method through it by the
		/// "name.descriptor" id, so a misspelt class name or descriptor makes that lookup fail.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2CellUnion", typeof (S2CellUnion));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Hands the base Java.Lang.Object this class's member table, so inherited plumbing
			// resolves methods against S2CellUnion and not java/lang/Object.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// With ThresholdType, marks the boundary between the bound Java class and its managed
			// type, so the base class can tell a plain wrapper from a managed subclass.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new Java object. transfer says
		/// whether this wrapper takes over the reference (TransferLocalRef) or leaves it with the
		/// caller (DoNotTransfer). Subclasses must keep this constructor so the runtime can build a
		/// peer for a Java object it receives.
		/// </summary>
		protected S2CellUnion (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/constructor[@name='S2CellUnion' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe S2CellUnion () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A subclass constructor or the runtime may already have bound a Java object to this
			// wrapper; creating a second one here would orphan the first, so the constructor
			// returns early.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passing this.GetType() lets the runtime choose the Java class to instantiate: the
			// bound class for a plain S2CellUnion, or a managed subclass's own Java class. "()V"
			// selects the no-argument Java constructor.
			var __ret = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
			// TransferLocalRef gives the new local reference to this wrapper to keep. The handle
			// must be set before FinishCreateInstance, which works on this wrapper's handle.
			SetHandle (__ret.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes construction with the same "()V" descriptor; null arguments match its
			// empty parameter list.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Delegate for Java-to-managed calls of getCapBound. It stays null until
		/// GetGetCapBoundHandler first runs and is then reused.
		/// </summary>
		static Delegate? cb_getCapBound;
#pragma warning disable 0169
		/// <summary>
		/// Named as the connector in the Register attribute on CapBound. The runtime asks for it
		/// when a Java-visible subclass overrides getCapBound, and it wraps n_GetCapBound in a
		/// delegate JNI can call.
		/// </summary>
		static Delegate GetGetCapBoundHandler ()
		{
			// Built on first request only; each later request returns the cached delegate.
			if (cb_getCapBound == null)
				cb_getCapBound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCapBound);
			return cb_getCapBound;
		}

		static IntPtr n_GetCapBound (IntPtr jnienv, IntPtr native__this)
		{
			// Entry point from Java. native__this is looked up as its managed peer with
			// DoNotTransfer because JNI still owns that reference. Reading the virtual CapBound
			// runs any managed override. ToLocalJniHandle gives Java a new local reference to the
			// result, or zero when the result is null.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CapBound);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='getCapBound' and count(parameter)=0]"
		[Register ("getCapBound", "()Lcom/google/common/geometry/S2Cap;", "GetGetCapBoundHandler")]
		public virtual unsafe global::Com.Google.Common.Geometry.S2Cap? CapBound {
			get {
				// Java method name and JNI descriptor joined by a dot: no arguments, returns
				// S2Cap. It must match the Java method exactly for the lookup to find it.
				const string __id = "getCapBound.()Lcom/google/common/geometry/S2Cap;";

				// Virtual dispatch on the Java side, so an override of getCapBound in a Java
				// subclass is the one that runs.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef makes the wrapper own the returned local reference, so no
				// separate DeleteLocalRef is needed. A Java null becomes a null wrapper despite
				// the null-forgiving mark, as the nullable property type allows.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cap> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached inbound delegate for getRectBound, filled on first use by GetGetRectBoundHandler.
		/// </summary>
		static Delegate? cb_getRectBound;
#pragma warning disable 0169
		/// <summary>
		/// Connector named by the Register attribute on RectBound; same lazy pattern as
		/// GetGetCapBoundHandler.
		/// </summary>
		static Delegate GetGetRectBoundHandler ()
		{
			if (cb_getRectBound == null)
				cb_getRectBound = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetRectBound);
			return cb_getRectBound;
		}

		static IntPtr n_GetRectBound (IntPtr jnienv, IntPtr native__this)
		{
			// Same inbound route as n_GetCapBound, but returns the managed RectBound, which may be
			// an override, as a new local reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.RectBound);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='getRectBound' and count(parameter)=0]"
		[Register ("getRectBound", "()Lcom/google/common/geometry/S2LatLngRect;", "GetGetRectBoundHandler")]
		public virtual unsafe global::Com.Google.Common.Geometry.S2LatLngRect? RectBound {
			get {
				// Descriptor: no arguments, returns S2LatLngRect.
				const string __id = "getRectBound.()Lcom/google/common/geometry/S2LatLngRect;";

				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// The returned rectangle is wrapped and owns its local reference; a Java null
				// stays null.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2LatLngRect> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Cached inbound delegate for approxArea.
		/// </summary>
		static Delegate? cb_approxArea;
#pragma warning disable 0169
		static Delegate GetApproxAreaHandler ()
		{
			if (cb_approxArea == null)
				cb_approxArea = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_ApproxArea);
			return cb_approxArea;
		}

		/// <summary>
		/// Primitive result: the double goes back to Java as is, with no handle conversion, unlike
		/// the object-returning handlers above.
		/// </summary>
		static double n_ApproxArea (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ApproxArea ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='approxArea' and count(parameter)=0]"
		[Register ("approxArea", "()D", "GetApproxAreaHandler")]
		public virtual unsafe double ApproxArea ()
		{
			// Descriptor "()D": no arguments, returns a Java double.
			const string __id = "approxArea.()D";

			// InvokeVirtualDoubleMethod matches the "D" return type. The Invoke variant must agree
			// with the descriptor's return letter, so changing one means changing the other.
			var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached inbound delegate for averageBasedArea.
		/// </summary>
		static Delegate? cb_averageBasedArea;
#pragma warning disable 0169
		static Delegate GetAverageBasedAreaHandler ()
		{
			if (cb_averageBasedArea == null)
				cb_averageBasedArea = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_AverageBasedArea);
			return cb_averageBasedArea;
		}

		static double n_AverageBasedArea (IntPtr jnienv, IntPtr native__this)
		{
			// Calls the virtual managed AverageBasedArea so a managed override answers Java
			// callers too.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.AverageBasedArea ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='averageBasedArea' and count(parameter)=0]"
		[Register ("averageBasedArea", "()D", "GetAverageBasedAreaHandler")]
		public virtual unsafe double AverageBasedArea ()
		{
			// Same shape as approxArea: no arguments and a double result; only the Java method
			// name differs.
			const string __id = "averageBasedArea.()D";

			var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached inbound delegate for cellId(int).
		/// </summary>
		static Delegate? cb_cellId_I;
#pragma warning disable 0169
		static Delegate GetCellId_IHandler ()
		{
			if (cb_cellId_I == null)
				cb_cellId_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_CellId_I);
			return cb_cellId_I;
		}

		/// <summary>
		/// The index arrives as a plain JNI int. The managed CellId(i), possibly overridden, gives
		/// the S2CellId that goes back as a new local reference.
		/// </summary>
		static IntPtr n_CellId_I (IntPtr jnienv, IntPtr native__this, int i)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CellId (i));
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='cellId' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("cellId", "(I)Lcom/google/common/geometry/S2CellId;", "GetCellId_IHandler")]
		public virtual unsafe global::Com.Google.Common.Geometry.S2CellId? CellId (int i)
		{
			// Descriptor "(I)Lcom/google/common/geometry/S2CellId;": one int in, an S2CellId out.
			const string __id = "cellId.(I)Lcom/google/common/geometry/S2CellId;";
			// stackalloc puts the argument array on the stack, which is why the method is marked
			// unsafe. Its length must equal the number of parameters in the descriptor, here one.
			var __args = stackalloc JniArgumentValue [1];
			// No range check is made here; the value goes straight to the Java method, so
			// CellId(3) sends 3.
			__args [0] = new JniArgumentValue (i);
			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
			// Wraps the returned S2CellId and takes over its local reference.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// Cached inbound delegate for cellIds.
		/// </summary>
		static Delegate? cb_cellIds;
#pragma warning disable 0169
		static Delegate GetCellIdsHandler ()
		{
			if (cb_cellIds == null)
				cb_cellIds = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_CellIds);
			return cb_cellIds;
		}

		static IntPtr n_CellIds (IntPtr jnienv, IntPtr native__this)
		{
			// JavaList.ToLocalJniHandle turns the managed IList result into a Java list reference
			// for the caller; a null list becomes zero.
			return global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.CellIds ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='cellIds' and count(parameter)=0]"
		[Register ("cellIds", "()Ljava/util/ArrayList;", "GetCellIdsHandler")]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? CellIds ()
		{
			// The descriptor names java/util/ArrayList as the return type, while managed callers
			// see only an IList of S2CellId.
			const string __id = "cellIds.()Ljava/util/ArrayList;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// FromJniHandle with TransferLocalRef wraps the returned Java ArrayList in a JavaList
			// that owns the reference. Reads and writes through this IList therefore go to that
			// Java list over JNI.
			return global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached inbound delegate for clone.
		/// </summary>
		static Delegate? cb_clone;
#pragma warning disable 0169
		static Delegate GetCloneHandler ()
		{
			if (cb_clone == null)
				cb_clone = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Clone);
			return cb_clone;
		}

		static IntPtr n_Clone (IntPtr jnienv, IntPtr native__this)
		{
			// Calls the managed Clone, which may be overridden, and returns its IS2Region result
			// as a new local reference.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Clone ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='clone' and count(parameter)=0]"
		[Register ("clone", "()Lcom/google/common/geometry/S2Region;", "GetCloneHandler")]
		public virtual unsafe global::Com.Google.Common.Geometry.IS2Region? Clone ()
		{
			// The Java clone is declared to return S2Region, so the descriptor uses that type and
			// the managed result is IS2Region. A caller that needs an S2CellUnion must cast.
			const string __id = "clone.()Lcom/google/common/geometry/S2Region;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// GetObject for the interface type yields a wrapper implementing IS2Region that owns
			// the returned local reference. There is no null-forgiving mark here, so callers
			// should expect null.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.IS2Region> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached inbound delegate for the contains(S2Cell) overload; each Java overload has its
		/// own field because each has a different descriptor.
		/// </summary>
		static Delegate? cb_contains_Lcom_google_common_geometry_S2Cell_;
#pragma warning disable 0169
		static Delegate GetContains_Lcom_google_common_geometry_S2Cell_Handler ()
		{
			if (cb_contains_Lcom_google_common_geometry_S2Cell_ == null)
				cb_contains_Lcom_google_common_geometry_S2Cell_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Contains_Lcom_google_common_geometry_S2Cell_);
			return cb_contains_Lcom_google_common_geometry_S2Cell_;
		}

		/// <summary>
		/// The receiver and the cell are both looked up with DoNotTransfer. A zero native_cell
		/// becomes a null cell and is passed on unchanged to the managed Contains.
		/// </summary>
		static bool n_Contains_Lcom_google_common_geometry_S2Cell_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cell)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2Cell? cell = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cell> (native_cell, JniHandleOwnership.DoNotTransfer);
			return __this.Contains (cell);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Cell']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2Cell;)Z", "GetContains_Lcom_google_common_geometry_S2Cell_Handler")]
		public virtual unsafe bool Contains (global::Com.Google.Common.Geometry.S2Cell? cell)
		{
			// The try/finally makes the KeepAlive below run even when the Java call throws.
			try {
				const string __id = "contains.(Lcom/google/common/geometry/S2Cell;)Z";
				var __args = stackalloc JniArgumentValue [1];
				// A null cell is sent as a zero handle, which Java receives as null; otherwise the
				// wrapper's own handle is passed.
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				// Four Contains overloads share the Java name contains. The descriptor alone
				// selects the Java overload, here the one taking S2Cell, and the Z return is read
				// as a C# bool.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps cell reachable until the Java call has returned. Otherwise the garbage
				// collector could finalize the wrapper and release its handle while Java is still
				// using it.
				global::System.GC.KeepAlive (cell);
			}
		}

		/// <summary>
		/// Cached inbound delegate for contains(S2CellId).
		/// </summary>
		static Delegate? cb_contains_Lcom_google_common_geometry_S2CellId_;
#pragma warning disable 0169
		static Delegate GetContains_Lcom_google_common_geometry_S2CellId_Handler ()
		{
			if (cb_contains_Lcom_google_common_geometry_S2CellId_ == null)
				cb_contains_Lcom_google_common_geometry_S2CellId_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Contains_Lcom_google_common_geometry_S2CellId_);
			return cb_contains_Lcom_google_common_geometry_S2CellId_;
		}

		static bool n_Contains_Lcom_google_common_geometry_S2CellId_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The id handle is mapped to its managed peer without taking ownership; the C#
			// overload is chosen by its static type S2CellId.
			global::Com.Google.Common.Geometry.S2CellId? id = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (native_id, JniHandleOwnership.DoNotTransfer);
			return __this.Contains (id);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2CellId;)Z", "GetContains_Lcom_google_common_geometry_S2CellId_Handler")]
		public virtual unsafe bool Contains (global::Com.Google.Common.Geometry.S2CellId? id)
		{
			try {
				const string __id = "contains.(Lcom/google/common/geometry/S2CellId;)Z";
				var __args = stackalloc JniArgumentValue [1];
				// Same null-to-zero mapping as the S2Cell overload. The S2CellId in the descriptor
				// makes JNI pick Java's contains(S2CellId).
				__args [0] = new JniArgumentValue ((id == null) ? IntPtr.Zero : ((global::Java.Lang.Object) id).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps id's handle valid for the whole call.
				global::System.GC.KeepAlive (id);
			}
		}

		/// <summary>
		/// Cached inbound delegate for contains(S2CellUnion).
		/// </summary>
		static Delegate? cb_contains_Lcom_google_common_geometry_S2CellUnion_;
#pragma warning disable 0169
		static Delegate GetContains_Lcom_google_common_geometry_S2CellUnion_Handler ()
		{
			if (cb_contains_Lcom_google_common_geometry_S2CellUnion_ == null)
				cb_contains_Lcom_google_common_geometry_S2CellUnion_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Contains_Lcom_google_common_geometry_S2CellUnion_);
			return cb_contains_Lcom_google_common_geometry_S2CellUnion_;
		}

		static bool n_Contains_Lcom_google_common_geometry_S2CellUnion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_that)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// that is a second S2CellUnion peer, looked up the same way as the receiver; it may
			// even be the receiver itself.
			global::Com.Google.Common.Geometry.S2CellUnion? that = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (native_that, JniHandleOwnership.DoNotTransfer);
			return __this.Contains (that);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellUnion']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2CellUnion;)Z", "GetContains_Lcom_google_common_geometry_S2CellUnion_Handler")]
		public virtual unsafe bool Contains (global::Com.Google.Common.Geometry.S2CellUnion? that)
		{
			try {
				// Descriptor takes another S2CellUnion. Passing this instance as that just sends
				// the same handle twice.
				const string __id = "contains.(Lcom/google/common/geometry/S2CellUnion;)Z";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((that == null) ? IntPtr.Zero : ((global::Java.Lang.Object) that).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (that);
			}
		}

		/// <summary>
		/// Cached inbound delegate for contains(S2Point).
		/// </summary>
		static Delegate? cb_contains_Lcom_google_common_geometry_S2Point_;
#pragma warning disable 0169
		static Delegate GetContains_Lcom_google_common_geometry_S2Point_Handler ()
		{
			if (cb_contains_Lcom_google_common_geometry_S2Point_ == null)
				cb_contains_Lcom_google_common_geometry_S2Point_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Contains_Lcom_google_common_geometry_S2Point_);
			return cb_contains_Lcom_google_common_geometry_S2Point_;
		}

		static bool n_Contains_Lcom_google_common_geometry_S2Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// p keeps its static type S2Point, so the call below resolves to the S2Point overload
			// of Contains and not to another one.
			global::Com.Google.Common.Geometry.S2Point? p = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_p, JniHandleOwnership.DoNotTransfer);
			return __this.Contains (p);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2Point;)Z", "GetContains_Lcom_google_common_geometry_S2Point_Handler")]
		public virtual unsafe bool Contains (global::Com.Google.Common.Geometry.S2Point? p)
		{
			try {
				// The last contains overload, told apart from the other three only by the S2Point
				// parameter in its descriptor.
				const string __id = "contains.(Lcom/google/common/geometry/S2Point;)Z";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps p's wrapper reachable until the Java call ends.
				global::System.GC.KeepAlive (p);
			}
		}

		/// <summary>
		/// Cached inbound delegate for denormalize.
		/// </summary>
		static Delegate? cb_denormalize_IILjava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetDenormalize_IILjava_util_ArrayList_Handler ()
		{
			if (cb_denormalize_IILjava_util_ArrayList_ == null)
				cb_denormalize_IILjava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int, int, IntPtr>) n_Denormalize_IILjava_util_ArrayList_);
			return cb_denormalize_IILjava_util_ArrayList_;
		}

		/// <summary>
		/// The two ints pass through unchanged. native_output is wrapped as a JavaList without
		/// taking ownership, so writes made by a managed override go into the Java ArrayList the
		/// Java caller passed.
		/// </summary>
		static void n_Denormalize_IILjava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, int minLevel, int levelMod, IntPtr native_output)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// A zero native_output yields a null output, which is forwarded as is.
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? output = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.FromJniHandle (native_output, JniHandleOwnership.DoNotTransfer);
			__this.Denormalize (minLevel, levelMod, output);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='denormalize' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
		[Register ("denormalize", "(IILjava/util/ArrayList;)V", "GetDenormalize_IILjava_util_ArrayList_Handler")]
		public virtual unsafe void Denormalize (int minLevel, int levelMod, global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? output)
		{
			const string __id = "denormalize.(IILjava/util/ArrayList;)V";
			// Converted before the try so the finally can delete the local reference this call
			// creates. A null output gives a zero handle, which Java receives as null.
			IntPtr native_output = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (output);
			try {
				// Argument order must follow "(IILjava/util/ArrayList;)V": minLevel, then
				// levelMod, then the list. Denormalize(10, 2, list) fills slots 0, 1 and 2 with
				// 10, 2 and the list handle.
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (minLevel);
				__args [1] = new JniArgumentValue (levelMod);
				__args [2] = new JniArgumentValue (native_output);
				// Void descriptor, so InvokeVirtualVoidMethod is used and no return value is
				// converted.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only a handle made from a non-null list is deleted. Without this, every call
				// would leave a local reference behind, and the JNI local reference table is
				// limited, so long loops would suffer.
				if (output != null) {
					if (native_output != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_output);
				}
				// Keeps output alive past the delete so its Java side stays valid for the whole
				// call.
				global::System.GC.KeepAlive (output);
			}
		}

		/// <summary>
		/// Cached inbound delegate for exactArea.
		/// </summary>
		static Delegate? cb_exactArea;
#pragma warning disable 0169
		static Delegate GetExactAreaHandler ()
		{
			if (cb_exactArea == null)
				cb_exactArea = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, double>) n_ExactArea);
			return cb_exactArea;
		}

		static double n_ExactArea (IntPtr jnienv, IntPtr native__this)
		{
			// Double result from the managed ExactArea, returned to Java directly.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ExactArea ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='exactArea' and count(parameter)=0]"
		[Register ("exactArea", "()D", "GetExactAreaHandler")]
		public virtual unsafe double ExactArea ()
		{
			// Third area query, with the same "()D" shape as approxArea and averageBasedArea.
			const string __id = "exactArea.()D";

			var __rm = _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached inbound delegate for expand(S1Angle, int).
		/// </summary>
		static Delegate? cb_expand_Lcom_google_common_geometry_S1Angle_I;
#pragma warning disable 0169
		static Delegate GetExpand_Lcom_google_common_geometry_S1Angle_IHandler ()
		{
			if (cb_expand_Lcom_google_common_geometry_S1Angle_I == null)
				cb_expand_Lcom_google_common_geometry_S1Angle_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_Expand_Lcom_google_common_geometry_S1Angle_I);
			return cb_expand_Lcom_google_common_geometry_S1Angle_I;
		}

		static void n_Expand_Lcom_google_common_geometry_S1Angle_I (IntPtr jnienv, IntPtr native__this, IntPtr native_minRadius, int maxLevelDiff)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// minRadius is looked up without taking ownership; maxLevelDiff stays a plain int.
			global::Com.Google.Common.Geometry.S1Angle? minRadius = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Angle> (native_minRadius, JniHandleOwnership.DoNotTransfer);
			__this.Expand (minRadius, maxLevelDiff);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='expand' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S1Angle'] and parameter[2][@type='int']]"
		[Register ("expand", "(Lcom/google/common/geometry/S1Angle;I)V", "GetExpand_Lcom_google_common_geometry_S1Angle_IHandler")]
		public virtual unsafe void Expand (global::Com.Google.Common.Geometry.S1Angle? minRadius, int maxLevelDiff)
		{
			try {
				const string __id = "expand.(Lcom/google/common/geometry/S1Angle;I)V";
				// Two slots in descriptor order "(Lcom/google/common/geometry/S1Angle;I)V": the
				// angle handle, or zero when minRadius is null, then maxLevelDiff.
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((minRadius == null) ? IntPtr.Zero : ((global::Java.Lang.Object) minRadius).Handle);
				__args [1] = new JniArgumentValue (maxLevelDiff);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Only the object argument needs KeepAlive; the int is copied into the argument
				// array.
				global::System.GC.KeepAlive (minRadius);
			}
		}

		/// <summary>
		/// Cached inbound delegate for expand(int).
		/// </summary>
		static Delegate? cb_expand_I;
#pragma warning disable 0169
		static Delegate GetExpand_IHandler ()
		{
			if (cb_expand_I == null)
				cb_expand_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Expand_I);
			return cb_expand_I;
		}

		static void n_Expand_I (IntPtr jnienv, IntPtr native__this, int level)
		{
			// No return value; the handler only forwards level to the managed Expand, which may be
			// overridden.
			global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Expand (level);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='expand' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("expand", "(I)V", "GetExpand_IHandler")]
		public virtual unsafe void Expand (int level)
		{
			// The single-int descriptor "(I)V" selects this expand overload over the S1Angle one.
			const string __id = "expand.(I)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (level);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cached inbound delegate for getIntersection(S2CellUnion, S2CellId).
		/// </summary>
		static Delegate? cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_;
#pragma warning disable 0169
		static Delegate GetGetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_Handler ()
		{
			if (cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_ == null)
				cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_);
			return cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_;
		}

		static void n_GetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x, IntPtr native_id)
		{
			// Three handles come in: this, x and id. Each is mapped to its managed peer without
			// taking ownership, and a zero handle stays null.
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2CellUnion? x = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (native_x, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Common.Geometry.S2CellId? id = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (native_id, JniHandleOwnership.DoNotTransfer);
			__this.GetIntersection (x, id);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='getIntersection' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2CellUnion'] and parameter[2][@type='com.google.common.geometry.S2CellId']]"
		[Register ("getIntersection", "(Lcom/google/common/geometry/S2CellUnion;Lcom/google/common/geometry/S2CellId;)V", "GetGetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellId_Handler")]
		public virtual unsafe void GetIntersection (global::Com.Google.Common.Geometry.S2CellUnion? x, global::Com.Google.Common.Geometry.S2CellId? id)
		{
			try {
				// Void call, so nothing comes back to the managed side beyond what the Java method
				// does to this object or its arguments.
				const string __id = "getIntersection.(Lcom/google/common/geometry/S2CellUnion;Lcom/google/common/geometry/S2CellId;)V";
				var __args = stackalloc JniArgumentValue [2];
				// x and id go in declaration order; either may be null and is then sent as a zero
				// handle.
				__args [0] = new JniArgumentValue ((x == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x).Handle);
				__args [1] = new JniArgumentValue ((id == null) ? IntPtr.Zero : ((global::Java.Lang.Object) id).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both arguments are kept alive, since finalizing either wrapper could release its
				// handle before the Java call ends.
				global::System.GC.KeepAlive (x);
				global::System.GC.KeepAlive (id);
			}
		}

		/// <summary>
		/// Cached inbound delegate for getIntersection(S2CellUnion, S2CellUnion).
		/// </summary>
		static Delegate? cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_;
#pragma warning disable 0169
		static Delegate GetGetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_Handler ()
		{
			if (cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_ == null)
				cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_);
			return cb_getIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_;
		}

		static void n_GetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x, IntPtr native_y)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2CellUnion? x = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (native_x, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Common.Geometry.S2CellUnion? y = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (native_y, JniHandleOwnership.DoNotTransfer);
			// The C# overload taking two S2CellUnion values is chosen because y is typed
			// S2CellUnion.
			__this.GetIntersection (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='getIntersection' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2CellUnion'] and parameter[2][@type='com.google.common.geometry.S2CellUnion']]"
		[Register ("getIntersection", "(Lcom/google/common/geometry/S2CellUnion;Lcom/google/common/geometry/S2CellUnion;)V", "GetGetIntersection_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_Handler")]
		public virtual unsafe void GetIntersection (global::Com.Google.Common.Geometry.S2CellUnion? x, global::Com.Google.Common.Geometry.S2CellUnion? y)
		{
			try {
				// Differs from the other getIntersection only by the second parameter type in the
				// descriptor.
				const string __id = "getIntersection.(Lcom/google/common/geometry/S2CellUnion;Lcom/google/common/geometry/S2CellUnion;)V";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((x == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x).Handle);
				__args [1] = new JniArgumentValue ((y == null) ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::System.GC.KeepAlive (x);
				global::System.GC.KeepAlive (y);
			}
		}

		/// <summary>
		/// Cached inbound delegate for getUnion.
		/// </summary>
		static Delegate? cb_getUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_;
#pragma warning disable 0169
		static Delegate GetGetUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_Handler ()
		{
			if (cb_getUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_ == null)
				cb_getUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_);
			return cb_getUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_;
		}

		static void n_GetUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_x, IntPtr native_y)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2CellUnion? x = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (native_x, JniHandleOwnership.DoNotTransfer);
			global::Com.Google.Common.Geometry.S2CellUnion? y = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (native_y, JniHandleOwnership.DoNotTransfer);
			// Forwards both peers to the managed GetUnion; there is no return value to convert.
			__this.GetUnion (x, y);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='getUnion' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2CellUnion'] and parameter[2][@type='com.google.common.geometry.S2CellUnion']]"
		[Register ("getUnion", "(Lcom/google/common/geometry/S2CellUnion;Lcom/google/common/geometry/S2CellUnion;)V", "GetGetUnion_Lcom_google_common_geometry_S2CellUnion_Lcom_google_common_geometry_S2CellUnion_Handler")]
		public virtual unsafe void GetUnion (global::Com.Google.Common.Geometry.S2CellUnion? x, global::Com.Google.Common.Geometry.S2CellUnion? y)
		{
			try {
				// Takes two S2CellUnion arguments and returns void; the descriptor shape matches
				// the second getIntersection overload.
				const string __id = "getUnion.(Lcom/google/common/geometry/S2CellUnion;Lcom/google/common/geometry/S2CellUnion;)V";
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((x == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x).Handle);
				__args [1] = new JniArgumentValue ((y == null) ? IntPtr.Zero : ((global::Java.Lang.Object) y).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both x and y stay reachable until the Java call has finished.
				global::System.GC.KeepAlive (x);
				global::System.GC.KeepAlive (y);
			}
		}

		/// <summary>
		/// Cached inbound delegate for initFromCellIds.
		/// </summary>
		static Delegate? cb_initFromCellIds_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetInitFromCellIds_Ljava_util_ArrayList_Handler ()
		{
			if (cb_initFromCellIds_Ljava_util_ArrayList_ == null)
				cb_initFromCellIds_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitFromCellIds_Ljava_util_ArrayList_);
			return cb_initFromCellIds_Ljava_util_ArrayList_;
		}

		static void n_InitFromCellIds_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cellIds)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming ArrayList is wrapped without taking ownership, so the Java caller keeps
			// its reference.
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.FromJniHandle (native_cellIds, JniHandleOwnership.DoNotTransfer);
			__this.InitFromCellIds (cellIds);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='initFromCellIds' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
		[Register ("initFromCellIds", "(Ljava/util/ArrayList;)V", "GetInitFromCellIds_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void InitFromCellIds (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds)
		{
			const string __id = "initFromCellIds.(Ljava/util/ArrayList;)V";
			// A null cellIds becomes a zero handle, sent as a Java null. Otherwise a local list
			// reference is made that the finally must delete.
			IntPtr native_cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (cellIds);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_cellIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// The delete is tied to a non-null input, so a zero handle is never passed to
				// DeleteLocalRef.
				if (cellIds != null) {
					if (native_cellIds != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_cellIds);
				}
				global::System.GC.KeepAlive (cellIds);
			}
		}

		/// <summary>
		/// Cached inbound delegate for initFromIds.
		/// </summary>
		static Delegate? cb_initFromIds_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetInitFromIds_Ljava_util_ArrayList_Handler ()
		{
			if (cb_initFromIds_Ljava_util_ArrayList_ == null)
				cb_initFromIds_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitFromIds_Ljava_util_ArrayList_);
			return cb_initFromIds_Ljava_util_ArrayList_;
		}

		static void n_InitFromIds_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cellIds)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// This list holds boxed Java longs, so it is wrapped as JavaList of Java.Lang.Long
			// rather than of S2CellId.
			global::System.Collections.Generic.IList<global::Java.Lang.Long>? cellIds = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (native_cellIds, JniHandleOwnership.DoNotTransfer);
			__this.InitFromIds (cellIds);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='initFromIds' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;java.lang.Long&gt;']]"
		[Register ("initFromIds", "(Ljava/util/ArrayList;)V", "GetInitFromIds_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void InitFromIds (global::System.Collections.Generic.IList<global::Java.Lang.Long>? cellIds)
		{
			const string __id = "initFromIds.(Ljava/util/ArrayList;)V";
			// Each element must be a Java.Lang.Long wrapper, for example new Java.Lang.Long(5) for
			// the value 5; plain C# long values do not fit this parameter type.
			IntPtr native_cellIds = global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (cellIds);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_cellIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (cellIds != null) {
					if (native_cellIds != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_cellIds);
				}
				global::System.GC.KeepAlive (cellIds);
			}
		}

		/// <summary>
		/// Cached inbound delegate for initRawCellIds.
		/// </summary>
		static Delegate? cb_initRawCellIds_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetInitRawCellIds_Ljava_util_ArrayList_Handler ()
		{
			if (cb_initRawCellIds_Ljava_util_ArrayList_ == null)
				cb_initRawCellIds_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitRawCellIds_Ljava_util_ArrayList_);
			return cb_initRawCellIds_Ljava_util_ArrayList_;
		}

		static void n_InitRawCellIds_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cellIds)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the Java list of S2CellId with DoNotTransfer, as the other list-taking
			// handlers do.
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.FromJniHandle (native_cellIds, JniHandleOwnership.DoNotTransfer);
			__this.InitRawCellIds (cellIds);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='initRawCellIds' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
		[Register ("initRawCellIds", "(Ljava/util/ArrayList;)V", "GetInitRawCellIds_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void InitRawCellIds (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds)
		{
			const string __id = "initRawCellIds.(Ljava/util/ArrayList;)V";
			// Same list marshaling as InitFromCellIds; only the Java method name in the id
			// differs.
			IntPtr native_cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (cellIds);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_cellIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (cellIds != null) {
					if (native_cellIds != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_cellIds);
				}
				global::System.GC.KeepAlive (cellIds);
			}
		}

		/// <summary>
		/// Cached inbound delegate for initRawIds.
		/// </summary>
		static Delegate? cb_initRawIds_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetInitRawIds_Ljava_util_ArrayList_Handler ()
		{
			if (cb_initRawIds_Ljava_util_ArrayList_ == null)
				cb_initRawIds_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitRawIds_Ljava_util_ArrayList_);
			return cb_initRawIds_Ljava_util_ArrayList_;
		}

		static void n_InitRawIds_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cellIds)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Elements are boxed Java longs, as for initFromIds.
			global::System.Collections.Generic.IList<global::Java.Lang.Long>? cellIds = global::Android.Runtime.JavaList<global::Java.Lang.Long>.FromJniHandle (native_cellIds, JniHandleOwnership.DoNotTransfer);
			__this.InitRawIds (cellIds);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='initRawIds' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;java.lang.Long&gt;']]"
		[Register ("initRawIds", "(Ljava/util/ArrayList;)V", "GetInitRawIds_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void InitRawIds (global::System.Collections.Generic.IList<global::Java.Lang.Long>? cellIds)
		{
			const string __id = "initRawIds.(Ljava/util/ArrayList;)V";
			// Converts the Long list to a local JNI reference; the finally below releases it.
			IntPtr native_cellIds = global::Android.Runtime.JavaList<global::Java.Lang.Long>.ToLocalJniHandle (cellIds);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_cellIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (cellIds != null) {
					if (native_cellIds != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_cellIds);
				}
				global::System.GC.KeepAlive (cellIds);
			}
		}

		/// <summary>
		/// Cached inbound delegate for initRawSwap.
		/// </summary>
		static Delegate? cb_initRawSwap_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetInitRawSwap_Ljava_util_ArrayList_Handler ()
		{
			if (cb_initRawSwap_Ljava_util_ArrayList_ == null)
				cb_initRawSwap_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitRawSwap_Ljava_util_ArrayList_);
			return cb_initRawSwap_Ljava_util_ArrayList_;
		}

		static void n_InitRawSwap_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cellIds)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The list is wrapped without ownership, so a managed override works on the caller's
			// Java ArrayList.
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.FromJniHandle (native_cellIds, JniHandleOwnership.DoNotTransfer);
			__this.InitRawSwap (cellIds);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='initRawSwap' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
		[Register ("initRawSwap", "(Ljava/util/ArrayList;)V", "GetInitRawSwap_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void InitRawSwap (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds)
		{
			const string __id = "initRawSwap.(Ljava/util/ArrayList;)V";
			// The descriptor "(Ljava/util/ArrayList;)V" is the same as the other init methods; JNI
			// tells them apart by name alone.
			IntPtr native_cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (cellIds);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_cellIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (cellIds != null) {
					if (native_cellIds != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_cellIds);
				}
				global::System.GC.KeepAlive (cellIds);
			}
		}

		/// <summary>
		/// Cached inbound delegate for initSwap.
		/// </summary>
		static Delegate? cb_initSwap_Ljava_util_ArrayList_;
#pragma warning disable 0169
		static Delegate GetInitSwap_Ljava_util_ArrayList_Handler ()
		{
			if (cb_initSwap_Ljava_util_ArrayList_ == null)
				cb_initSwap_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitSwap_Ljava_util_ArrayList_);
			return cb_initSwap_Ljava_util_ArrayList_;
		}

		static void n_InitSwap_Ljava_util_ArrayList_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cellIds)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.FromJniHandle (native_cellIds, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual managed InitSwap so an override sees the caller's list.
			__this.InitSwap (cellIds);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='initSwap' and count(parameter)=1 and parameter[1][@type='java.util.ArrayList&lt;com.google.common.geometry.S2CellId&gt;']]"
		[Register ("initSwap", "(Ljava/util/ArrayList;)V", "GetInitSwap_Ljava_util_ArrayList_Handler")]
		public virtual unsafe void InitSwap (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId>? cellIds)
		{
			const string __id = "initSwap.(Ljava/util/ArrayList;)V";
			// Local reference for the list, deleted in the finally when cellIds was not null.
			IntPtr native_cellIds = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (cellIds);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_cellIds);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				if (cellIds != null) {
					if (native_cellIds != IntPtr.Zero)
						JNIEnv.DeleteLocalRef (native_cellIds);
				}
				global::System.GC.KeepAlive (cellIds);
			}
		}

		/// <summary>
		/// Cached inbound delegate for intersects(S2CellId).
		/// </summary>
		static Delegate? cb_intersects_Lcom_google_common_geometry_S2CellId_;
#pragma warning disable 0169
		static Delegate GetIntersects_Lcom_google_common_geometry_S2CellId_Handler ()
		{
			if (cb_intersects_Lcom_google_common_geometry_S2CellId_ == null)
				cb_intersects_Lcom_google_common_geometry_S2CellId_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Intersects_Lcom_google_common_geometry_S2CellId_);
			return cb_intersects_Lcom_google_common_geometry_S2CellId_;
		}

		static bool n_Intersects_Lcom_google_common_geometry_S2CellId_ (IntPtr jnienv, IntPtr native__this, IntPtr native_id)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2CellId? id = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (native_id, JniHandleOwnership.DoNotTransfer);
			// Overload is picked by id's static type S2CellId.
			return __this.Intersects (id);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='intersects' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("intersects", "(Lcom/google/common/geometry/S2CellId;)Z", "GetIntersects_Lcom_google_common_geometry_S2CellId_Handler")]
		public virtual unsafe bool Intersects (global::Com.Google.Common.Geometry.S2CellId? id)
		{
			try {
				const string __id = "intersects.(Lcom/google/common/geometry/S2CellId;)Z";
				var __args = stackalloc JniArgumentValue [1];
				// The descriptor naming S2CellId selects Java's intersects(S2CellId); a null id
				// goes as zero.
				__args [0] = new JniArgumentValue ((id == null) ? IntPtr.Zero : ((global::Java.Lang.Object) id).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (id);
			}
		}

		/// <summary>
		/// Cached inbound delegate for intersects(S2CellUnion).
		/// </summary>
		static Delegate? cb_intersects_Lcom_google_common_geometry_S2CellUnion_;
#pragma warning disable 0169
		static Delegate GetIntersects_Lcom_google_common_geometry_S2CellUnion_Handler ()
		{
			if (cb_intersects_Lcom_google_common_geometry_S2CellUnion_ == null)
				cb_intersects_Lcom_google_common_geometry_S2CellUnion_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Intersects_Lcom_google_common_geometry_S2CellUnion_);
			return cb_intersects_Lcom_google_common_geometry_S2CellUnion_;
		}

		static bool n_Intersects_Lcom_google_common_geometry_S2CellUnion_ (IntPtr jnienv, IntPtr native__this, IntPtr native_union)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The parameter is named union and looked up like any other S2CellUnion peer.
			global::Com.Google.Common.Geometry.S2CellUnion? union = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (native_union, JniHandleOwnership.DoNotTransfer);
			return __this.Intersects (union);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='intersects' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellUnion']]"
		[Register ("intersects", "(Lcom/google/common/geometry/S2CellUnion;)Z", "GetIntersects_Lcom_google_common_geometry_S2CellUnion_Handler")]
		public virtual unsafe bool Intersects (global::Com.Google.Common.Geometry.S2CellUnion? union)
		{
			try {
				const string __id = "intersects.(Lcom/google/common/geometry/S2CellUnion;)Z";
				var __args = stackalloc JniArgumentValue [1];
				// Descriptor takes an S2CellUnion and returns Z, read as a C# bool.
				__args [0] = new JniArgumentValue ((union == null) ? IntPtr.Zero : ((global::Java.Lang.Object) union).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (union);
			}
		}

		/// <summary>
		/// Cached inbound delegate for iterator.
		/// </summary>
		static Delegate? cb_iterator;
#pragma warning disable 0169
		static Delegate GetIteratorHandler ()
		{
			if (cb_iterator == null)
				cb_iterator = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Iterator);
			return cb_iterator;
		}

		static IntPtr n_Iterator (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed Iterator result, possibly overridden, as a new local reference
			// for Java.
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Iterator ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='iterator' and count(parameter)=0]"
		[Register ("iterator", "()Ljava/util/Iterator;", "GetIteratorHandler")]
		public virtual unsafe global::Java.Util.IIterator? Iterator ()
		{
			// Backs the IIterable interface the class declares; the descriptor returns
			// java/util/Iterator.
			const string __id = "iterator.()Ljava/util/Iterator;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
			// Wraps the Java iterator as IIterator that owns its local reference. Each HasNext or
			// Next on it is a further JNI call.
			return global::Java.Lang.Object.GetObject<global::Java.Util.IIterator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		/// <summary>
		/// Cached inbound delegate for leafCellsCovered.
		/// </summary>
		static Delegate? cb_leafCellsCovered;
#pragma warning disable 0169
		static Delegate GetLeafCellsCoveredHandler ()
		{
			if (cb_leafCellsCovered == null)
				cb_leafCellsCovered = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, long>) n_LeafCellsCovered);
			return cb_leafCellsCovered;
		}

		static long n_LeafCellsCovered (IntPtr jnienv, IntPtr native__this)
		{
			// The 64-bit result goes back to Java as a jlong without conversion.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.LeafCellsCovered ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='leafCellsCovered' and count(parameter)=0]"
		[Register ("leafCellsCovered", "()J", "GetLeafCellsCoveredHandler")]
		public virtual unsafe long LeafCellsCovered ()
		{
			// Descriptor "()J": a Java long maps to the 64-bit C# long, so a count such as
			// 3,000,000,000, above int.MaxValue, comes back intact.
			const string __id = "leafCellsCovered.()J";

			// InvokeVirtualInt64Method matches the J return letter.
			var __rm = _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached inbound delegate for mayIntersect(S2Cell).
		/// </summary>
		static Delegate? cb_mayIntersect_Lcom_google_common_geometry_S2Cell_;
#pragma warning disable 0169
		static Delegate GetMayIntersect_Lcom_google_common_geometry_S2Cell_Handler ()
		{
			if (cb_mayIntersect_Lcom_google_common_geometry_S2Cell_ == null)
				cb_mayIntersect_Lcom_google_common_geometry_S2Cell_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_MayIntersect_Lcom_google_common_geometry_S2Cell_);
			return cb_mayIntersect_Lcom_google_common_geometry_S2Cell_;
		}

		static bool n_MayIntersect_Lcom_google_common_geometry_S2Cell_ (IntPtr jnienv, IntPtr native__this, IntPtr native_cell)
		{
			global::Com.Google.Common.Geometry.S2CellUnion __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2Cell? cell = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Cell> (native_cell, JniHandleOwnership.DoNotTransfer);
			// Forwards the S2Cell peer, or null, to the managed MayIntersect.
			return __this.MayIntersect (cell);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='mayIntersect' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Cell']]"
		[Register ("mayIntersect", "(Lcom/google/common/geometry/S2Cell;)Z", "GetMayIntersect_Lcom_google_common_geometry_S2Cell_Handler")]
		public virtual unsafe bool MayIntersect (global::Com.Google.Common.Geometry.S2Cell? cell)
		{
			try {
				// Takes an S2Cell like contains(S2Cell) but names the Java method mayIntersect.
				const string __id = "mayIntersect.(Lcom/google/common/geometry/S2Cell;)Z";
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((cell == null) ? IntPtr.Zero : ((global::Java.Lang.Object) cell).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
				return __rm;
			} finally {
				// Keeps cell valid for the duration of the call.
				global::System.GC.KeepAlive (cell);
			}
		}

		/// <summary>
		/// Cached inbound delegate for normalize.
		/// </summary>
		static Delegate? cb_normalize;
#pragma warning disable 0169
		static Delegate GetNormalizeHandler ()
		{
			if (cb_normalize == null)
				cb_normalize = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_Normalize);
			return cb_normalize;
		}

		static bool n_Normalize (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed Normalize result to Java as a JNI boolean.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Normalize ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='normalize' and count(parameter)=0]"
		[Register ("normalize", "()Z", "GetNormalizeHandler")]
		public virtual unsafe bool Normalize ()
		{
			// Descriptor "()Z": no arguments, returns a Java boolean read into a C# bool.
			const string __id = "normalize.()Z";

			var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			return __rm;
		}

		/// <summary>
		/// Cached inbound delegate for pack; its type is Action because pack returns void.
		/// </summary>
		static Delegate? cb_pack;
#pragma warning disable 0169
		static Delegate GetPackHandler ()
		{
			if (cb_pack == null)
				cb_pack = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Pack);
			return cb_pack;
		}

		static void n_Pack (IntPtr jnienv, IntPtr native__this)
		{
			// Only forwards the call; there is nothing to convert back.
			global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Pack ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='pack' and count(parameter)=0]"
		[Register ("pack", "()V", "GetPackHandler")]
		public virtual unsafe void Pack ()
		{
			// No arguments and void return, so null is passed for the argument array.
			const string __id = "pack.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cached inbound delegate for size.
		/// </summary>
		static Delegate? cb_size;
#pragma warning disable 0169
		static Delegate GetSizeHandler ()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Size);
			return cb_size;
		}

		static int n_Size (IntPtr jnienv, IntPtr native__this)
		{
			// Returns the managed Size result to Java as a JNI int.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellUnion> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.Size ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellUnion']/method[@name='size' and count(parameter)=0]"
		[Register ("size", "()I", "GetSizeHandler")]
		public virtual unsafe int Size ()
		{
			// Descriptor "()I": returns a 32-bit int, unlike leafCellsCovered, which needs J.
			const string __id = "size.()I";

			var __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			return __rm;
		}
	}
}
