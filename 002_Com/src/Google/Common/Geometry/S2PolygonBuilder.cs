/*
 * Exposes a Java polygon-assembly class and its nested Java enum of option values to managed code,
 * forwarding every call through JNI. A caller builds an instance, with or without one of the four
 * enum constants, feeds it points, loops or polygons through the Add methods, then collects the
 * result through one of the Assemble methods. The Java object holds all accumulated state; the
 * managed object carries only its handle. Each outgoing call packs arguments into a stack array of
 * JNI values, invokes by signature string, turns any returned local reference into a managed peer,
 * and frees or keeps alive what it handed over. The static n_ methods and their cached delegates
 * run the other way, letting Java reach managed overrides of the virtual methods.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S2PolygonBuilder", DoNotGenerateAcw=true)]
public class S2PolygonBuilder : global::Java.Lang.Object {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S2PolygonBuilder$Options", DoNotGenerateAcw=true)]
	public sealed class Options : global::Java.Lang.Enum {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/field[@name='DIRECTED_UNION']"
		[Register ("DIRECTED_UNION")]
		public static global::Com.Google.Common.Geometry.S2PolygonBuilder.Options DirectedUnion {
			get {
				// Each read fetches the Java static field again rather than caching it. The key
				// joins the Java field name and its JNI type signature with a dot, and both halves
				// must match the Java declaration or the lookup fails at run time.
				var __v = _members.StaticFields.GetObjectValue ("DIRECTED_UNION.Lcom/google/common/geometry/S2PolygonBuilder$Options;");
				// TransferLocalRef hands the field's local reference to the new managed peer,
				// which then owns it, so this getter deletes nothing itself.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder.Options> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/field[@name='DIRECTED_XOR']"
		[Register ("DIRECTED_XOR")]
		public static global::Com.Google.Common.Geometry.S2PolygonBuilder.Options DirectedXor {
			get {
				// Same lookup as DirectedUnion; only the field name before the dot differs.
				var __v = _members.StaticFields.GetObjectValue ("DIRECTED_XOR.Lcom/google/common/geometry/S2PolygonBuilder$Options;");
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder.Options> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/field[@name='UNDIRECTED_UNION']"
		[Register ("UNDIRECTED_UNION")]
		public static global::Com.Google.Common.Geometry.S2PolygonBuilder.Options UndirectedUnion {
			get {
				// Same lookup pattern; the field name must be spelled exactly as the Java
				// constant, in upper case with underscores.
				var __v = _members.StaticFields.GetObjectValue ("UNDIRECTED_UNION.Lcom/google/common/geometry/S2PolygonBuilder$Options;");
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder.Options> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/field[@name='UNDIRECTED_XOR']"
		[Register ("UNDIRECTED_XOR")]
		public static global::Com.Google.Common.Geometry.S2PolygonBuilder.Options UndirectedXor {
			get {
				// Last of the four constants bound here; a constant added on the Java side would
				// need its own getter in this form.
				var __v = _members.StaticFields.GetObjectValue ("UNDIRECTED_XOR.Lcom/google/common/geometry/S2PolygonBuilder$Options;");
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder.Options> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Binds Options to its Java class by JNI name, with a dollar sign marking the nested
		/// class. Every field, method and constructor lookup in Options goes through this one
		/// object.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2PolygonBuilder$Options", typeof (Options));

		/// <summary>
		/// Raw JNI class handle taken from _members; being internal, only code in this assembly can
		/// reach it.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps an existing Java enum object. The transfer argument says whether this peer takes
		/// over the given reference or leaves it with the caller. GetObject in the constant getters
		/// needs this constructor to build a peer for a returned handle.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2026:RequiresUnreferencedCode",                 Justification = "Constructor safe when PeerReference is provided.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Trimming", "IL2067:UnrecognizedReflectionPattern",             Justification = "Reflection references System.Enum.")]
		internal Options (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Returns this class's own member table, so the base class's invoke helpers look up
		/// methods on the Options Java class rather than on the Java enum base class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base object which Java class and managed type
		/// this wrapper was declared for, letting it tell an exact instance apart from a managed
		/// subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Both accessors act on the Java enum constant this peer wraps; the value lives entirely
		/// on the Java side.
		/// </summary>
		public unsafe global::Com.Google.Common.Geometry.S1Angle MergeDistance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='getMergeDistance' and count(parameter)=0]"
			[Register ("getMergeDistance", "()Lcom/google/common/geometry/S1Angle;", "")]
			get {
				// Calls the Java getter as a plain virtual call with no arguments, so the
				// constant's own Java implementation answers.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("getMergeDistance.()Lcom/google/common/geometry/S1Angle;", this, null);
				// The returned S1Angle reference becomes a managed peer that takes ownership of
				// the local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S1Angle> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='setMergeDistance' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S1Angle']]"
			[Register ("setMergeDistance", "(Lcom/google/common/geometry/S1Angle;)V", "")]
			set {
				try {
					// Room for one JNI argument, allocated on the stack for this call only.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null managed angle is passed as a null Java reference; what Java then does
					// with it depends on the Java setter.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeAbstractVoidMethod ("setMergeDistance.(Lcom/google/common/geometry/S1Angle;)V", this, __args);
				} finally {
					// Only the raw handle crossed into Java, so the managed angle is kept
					// reachable until the call returns; otherwise collection could release that
					// handle mid-call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		public unsafe bool UndirectedEdges {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='getUndirectedEdges' and count(parameter)=0]"
			[Register ("getUndirectedEdges", "()Z", "")]
			get {
				// Reads a JNI boolean straight into a bool; no object references are involved, so
				// nothing needs deleting or keeping alive.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("getUndirectedEdges.()Z", this, null);
			}
		}

		public unsafe bool Validate {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='getValidate' and count(parameter)=0]"
			[Register ("getValidate", "()Z", "")]
			get {
				// Same plain boolean read as UndirectedEdges.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("getValidate.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='setValidate' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setValidate", "(Z)V", "")]
			set {
				// A bool is a value type, so unlike MergeDistance's setter this one needs no
				// try/finally or KeepAlive.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeAbstractVoidMethod ("setValidate.(Z)V", this, __args);
			}
		}

		public unsafe bool XorEdges {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='getXorEdges' and count(parameter)=0]"
			[Register ("getXorEdges", "()Z", "")]
			get {
				// Read-only here: there is no setter, so the managed side cannot change this flag
				// directly.
				return _members.InstanceMethods.InvokeAbstractBooleanMethod ("getXorEdges.()Z", this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/google/common/geometry/S2PolygonBuilder$Options;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2PolygonBuilder.Options ValueOf (string name)
		{
			// Builds a Java string from the managed name as a local reference, which this method
			// owns and must delete.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				// Java's enum valueOf matches the exact constant name, so "DIRECTED_UNION" finds
				// DirectedUnion while "DirectedUnion" matches nothing, and Java then throws
				// IllegalArgumentException, which surfaces as a managed Java exception.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/google/common/geometry/S2PolygonBuilder$Options;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder.Options> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Runs whether valueOf returned or threw, so the string's local reference is freed
				// on both paths.
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder.Options']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/google/common/geometry/S2PolygonBuilder$Options;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2PolygonBuilder.Options[] Values ()
		{
			// Java's values() returns a new array on each call, so callers can change the result
			// without affecting the constants.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/google/common/geometry/S2PolygonBuilder$Options;", null);
			// GetArray takes over the array's local reference and builds a managed array of peers,
			// one per Java constant, in declaration order.
			return (global::Com.Google.Common.Geometry.S2PolygonBuilder.Options[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Google.Common.Geometry.S2PolygonBuilder.Options));
		}

	}

		/// <summary>
		/// Member table for the outer builder class; every builder call below looks up its Java
		/// method through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2PolygonBuilder", typeof (S2PolygonBuilder));

		/// <summary>
		/// Internal JNI class handle of the builder, read from the same member table.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the builder's own member table so inherited helpers resolve methods on this
			// Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Declared Java class, compared against the runtime type to detect managed subclasses.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// Declared managed type, the other half of that subclass check.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java builder that already exists, for example one returned from Java; no new
		/// Java object is created.
		/// </summary>
		protected S2PolygonBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Cached delegate for the AddEdge callback, built at most once and then reused.
		/// </summary>
		static Delegate cb_addEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of AddEdge's Register attribute; the runtime asks it for a
		/// delegate when it registers native methods for a managed subclass's Java class.
		/// </summary>
		static Delegate GetAddEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_Handler ()
		{
			// Builds the delegate only on the first request; JNINativeWrapper wraps n_AddEdge so
			// that managed exceptions are handled at the JNI boundary.
			if (cb_addEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_ == null)
				cb_addEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_AddEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_);
			return cb_addEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_;
		}

		/// <summary>
		/// Entry point Java calls when a managed subclass overrides AddEdge and Java code invokes
		/// addEdge on that object.
		/// </summary>
		static void n_AddEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_v0, IntPtr native_v1)
		{
			// DoNotTransfer because this and the two point references belong to the Java caller's
			// frame; the managed peers only borrow them.
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2Point v0 = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_v0, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2Point v1 = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_v1, JniHandleOwnership.DoNotTransfer)!;
			// Dispatches virtually, so the subclass's override runs, not the base method.
			__this.AddEdge (v0, v1);
		}
#pragma warning restore 0169

		static Delegate cb_addLoop_Lcom_google_common_geometry_S2Loop_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for AddLoop, same lazy pattern: the delegate is created on first use and then
		/// cached.
		/// </summary>
		static Delegate GetAddLoop_Lcom_google_common_geometry_S2Loop_Handler ()
		{
			if (cb_addLoop_Lcom_google_common_geometry_S2Loop_ == null)
				cb_addLoop_Lcom_google_common_geometry_S2Loop_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddLoop_Lcom_google_common_geometry_S2Loop_);
			return cb_addLoop_Lcom_google_common_geometry_S2Loop_;
		}

		/// <summary>
		/// Java-to-managed entry for addLoop; the loop reference stays owned by Java.
		/// </summary>
		static void n_AddLoop_Lcom_google_common_geometry_S2Loop_ (IntPtr jnienv, IntPtr native__this, IntPtr native_loop)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2Loop loop = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Loop> (native_loop, JniHandleOwnership.DoNotTransfer)!;
			// Virtual call, reaching any managed override of AddLoop.
			__this.AddLoop (loop);
		}
#pragma warning restore 0169

		static Delegate cb_addPolygon_Lcom_google_common_geometry_S2Polygon_;
#pragma warning disable 0169
		/// <summary>
		/// Connector for AddPolygon, lazily cached like the others.
		/// </summary>
		static Delegate GetAddPolygon_Lcom_google_common_geometry_S2Polygon_Handler ()
		{
			if (cb_addPolygon_Lcom_google_common_geometry_S2Polygon_ == null)
				cb_addPolygon_Lcom_google_common_geometry_S2Polygon_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_AddPolygon_Lcom_google_common_geometry_S2Polygon_);
			return cb_addPolygon_Lcom_google_common_geometry_S2Polygon_;
		}

		/// <summary>
		/// Java-to-managed entry for addPolygon, borrowing both references.
		/// </summary>
		static void n_AddPolygon_Lcom_google_common_geometry_S2Polygon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_polygon)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2Polygon polygon = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Polygon> (native_polygon, JniHandleOwnership.DoNotTransfer)!;
			__this.AddPolygon (polygon);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the two-list AssembleLoops callback.
		/// </summary>
		static Delegate cb_assembleLoops_Ljava_util_List_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetAssembleLoops_Ljava_util_List_Ljava_util_List_Handler ()
		{
			// The marshal type's name encodes two object arguments and a boolean result, matching
			// the Java signature.
			if (cb_assembleLoops_Ljava_util_List_Ljava_util_List_ == null)
				cb_assembleLoops_Ljava_util_List_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_AssembleLoops_Ljava_util_List_Ljava_util_List_);
			return cb_assembleLoops_Ljava_util_List_Ljava_util_List_;
		}

		static bool n_AssembleLoops_Ljava_util_List_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_loops, IntPtr native_unusedEdges)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Wraps the caller's Java list as a JavaList without taking ownership, so an override
			// that adds loops writes straight into the Java caller's list.
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Loop> loops = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Loop>.FromJniHandle (native_loops, JniHandleOwnership.DoNotTransfer)!;
			// Same wrapping for the unused-edges list.
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Edge> unusedEdges = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Edge>.FromJniHandle (native_unusedEdges, JniHandleOwnership.DoNotTransfer)!;
			// The override's boolean goes back to Java unchanged as the method result.
			bool __ret = __this.AssembleLoops (loops, unusedEdges);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_assemblePolygon;
#pragma warning disable 0169
		static Delegate GetAssemblePolygonHandler ()
		{
			// Connector for the no-argument AssemblePolygon, whose marshal type returns an object
			// handle.
			if (cb_assemblePolygon == null)
				cb_assemblePolygon = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_AssemblePolygon);
			return cb_assemblePolygon;
		}

		static IntPtr n_AssemblePolygon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// ToLocalJniHandle makes a fresh local reference to the returned polygon so Java
			// receives a reference it owns as the return value.
			return JNIEnv.ToLocalJniHandle (__this.AssemblePolygon ());
		}
#pragma warning restore 0169

		static Delegate cb_assemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_;
#pragma warning disable 0169
		static Delegate GetAssemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_Handler ()
		{
			// Connector for the two-argument AssemblePolygon overload, separate from the
			// no-argument one because its JNI signature differs.
			if (cb_assemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_ == null)
				cb_assemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_Z) n_AssemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_);
			return cb_assemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_;
		}

		static bool n_AssemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_ (IntPtr jnienv, IntPtr native__this, IntPtr native_polygon, IntPtr native_unusedEdges)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The polygon argument is borrowed from Java, so an override fills the Java caller's
			// object rather than a copy.
			global::Com.Google.Common.Geometry.S2Polygon polygon = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Polygon> (native_polygon, JniHandleOwnership.DoNotTransfer)!;
			// Unused edges are wrapped over the Java list, as in n_AssembleLoops.
			global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Edge> unusedEdges = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Edge>.FromJniHandle (native_unusedEdges, JniHandleOwnership.DoNotTransfer)!;
			bool __ret = __this.AssemblePolygon (polygon, unusedEdges);
			return __ret;
		}
#pragma warning restore 0169

		static Delegate cb_dump;
#pragma warning disable 0169
		static Delegate GetDumpHandler ()
		{
			// Connector for the protected Dump method.
			if (cb_dump == null)
				cb_dump = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Dump);
			return cb_dump;
		}

		static void n_Dump (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Lets a managed override of Dump run when Java calls dump on this object.
			__this.Dump ();
		}
#pragma warning restore 0169

		static Delegate cb_dumpEdges_Lcom_google_common_geometry_S2Point_;
#pragma warning disable 0169
		static Delegate GetDumpEdges_Lcom_google_common_geometry_S2Point_Handler ()
		{
			// Connector for DumpEdges, taking one point argument.
			if (cb_dumpEdges_Lcom_google_common_geometry_S2Point_ == null)
				cb_dumpEdges_Lcom_google_common_geometry_S2Point_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_DumpEdges_Lcom_google_common_geometry_S2Point_);
			return cb_dumpEdges_Lcom_google_common_geometry_S2Point_;
		}

		static void n_DumpEdges_Lcom_google_common_geometry_S2Point_ (IntPtr jnienv, IntPtr native__this, IntPtr native_v0)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Com.Google.Common.Geometry.S2Point v0 = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (native_v0, JniHandleOwnership.DoNotTransfer)!;
			// Virtual call into any managed override of DumpEdges.
			__this.DumpEdges (v0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/constructor[@name='S2PolygonBuilder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe S2PolygonBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached to this peer, so creating
			// another would leave two Java objects for one managed peer.
			if (Handle != IntPtr.Zero)
				return;

			// Passing GetType() lets a managed subclass get its own Java class instead of the base
			// class; this step allocates the Java object without running its constructor yet.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The handle is stored before the Java constructor runs, so calls from that
			// constructor into overridden methods can find this managed peer.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the object already attached above.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/constructor[@name='S2PolygonBuilder' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2PolygonBuilder.Options']]"
		[Register (".ctor", "(Lcom/google/common/geometry/S2PolygonBuilder$Options;)V", "")]
		public unsafe S2PolygonBuilder (global::Com.Google.Common.Geometry.S2PolygonBuilder.Options options) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null options value is passed as a null Java reference; which options Java then
				// applies is decided by the Java constructor.
				__args [0] = new JniArgumentValue ((options == null) ? IntPtr.Zero : ((global::Java.Lang.Object) options).Handle);
				// Same start-then-finish sequence as the no-argument constructor, using the
				// constructor signature that takes an Options value.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/google/common/geometry/S2PolygonBuilder$Options;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/google/common/geometry/S2PolygonBuilder$Options;)V", this, __args);
			} finally {
				// Keeps the managed Options peer reachable until the Java constructor has used its
				// handle.
				global::System.GC.KeepAlive (options);
			}
		}

		/// <summary>
		/// Cached delegate for the options callback.
		/// </summary>
		static Delegate cb_options;
#pragma warning disable 0169
		/// <summary>
		/// The method is exposed as InvokeOptions because C# does not allow a member to share the
		/// name of the nested Options type.
		/// </summary>
		static Delegate GetInvokeOptionsHandler ()
		{
			if (cb_options == null)
				cb_options = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_InvokeOptions);
			return cb_options;
		}

		static IntPtr n_InvokeOptions (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Google.Common.Geometry.S2PolygonBuilder __this = global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Returns a new local reference to the Options value from any managed override, for
			// Java to own.
			return JNIEnv.ToLocalJniHandle (__this.InvokeOptions ());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='addEdge' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Point'] and parameter[2][@type='com.google.common.geometry.S2Point']]"
		[Register ("addEdge", "(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)V", "GetAddEdge_Lcom_google_common_geometry_S2Point_Lcom_google_common_geometry_S2Point_Handler")]
		public virtual unsafe void AddEdge (global::Com.Google.Common.Geometry.S2Point v0, global::Com.Google.Common.Geometry.S2Point v1)
		{
			try {
				// Two stack slots, one per point, in the order of the Java signature.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// A null point is sent as a null Java reference; whether Java accepts it is
				// decided by the Java method.
				__args [0] = new JniArgumentValue ((v0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) v0).Handle);
				__args [1] = new JniArgumentValue ((v1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) v1).Handle);
				// If this object is a managed subclass, the helper calls the Java method
				// non-virtually, so an override that calls base.AddEdge reaches the Java code
				// instead of looping back through n_AddEdge.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addEdge.(Lcom/google/common/geometry/S2Point;Lcom/google/common/geometry/S2Point;)V", this, __args);
			} finally {
				// Both points stay reachable until the Java call has returned, since only their
				// handles were passed.
				global::System.GC.KeepAlive (v0);
				global::System.GC.KeepAlive (v1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='addLoop' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Loop']]"
		[Register ("addLoop", "(Lcom/google/common/geometry/S2Loop;)V", "GetAddLoop_Lcom_google_common_geometry_S2Loop_Handler")]
		public virtual unsafe void AddLoop (global::Com.Google.Common.Geometry.S2Loop loop)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((loop == null) ? IntPtr.Zero : ((global::Java.Lang.Object) loop).Handle);
				// Hands the loop's handle to Java's addLoop on this builder.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addLoop.(Lcom/google/common/geometry/S2Loop;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (loop);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='addPolygon' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Polygon']]"
		[Register ("addPolygon", "(Lcom/google/common/geometry/S2Polygon;)V", "GetAddPolygon_Lcom_google_common_geometry_S2Polygon_Handler")]
		public virtual unsafe void AddPolygon (global::Com.Google.Common.Geometry.S2Polygon polygon)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((polygon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) polygon).Handle);
				// Adds the polygon to the builder's accumulated Java state; nothing is returned.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("addPolygon.(Lcom/google/common/geometry/S2Polygon;)V", this, __args);
			} finally {
				global::System.GC.KeepAlive (polygon);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='assembleLoops' and count(parameter)=2 and parameter[1][@type='java.util.List&lt;com.google.common.geometry.S2Loop&gt;'] and parameter[2][@type='java.util.List&lt;com.google.common.geometry.S2Edge&gt;']]"
		[Register ("assembleLoops", "(Ljava/util/List;Ljava/util/List;)Z", "GetAssembleLoops_Ljava_util_List_Ljava_util_List_Handler")]
		public virtual unsafe bool AssembleLoops (global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Loop> loops, global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Edge> unusedEdges)
		{
			// Each managed list is converted to a local JNI reference for java.util.List before
			// the call; both are deleted in the finally block.
			IntPtr native_loops = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Loop>.ToLocalJniHandle (loops);
			IntPtr native_unusedEdges = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Edge>.ToLocalJniHandle (unusedEdges);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_loops);
				__args [1] = new JniArgumentValue (native_unusedEdges);
				// The boolean result comes directly from Java; loops and unused edges are produced
				// through the two list arguments rather than through the return value.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("assembleLoops.(Ljava/util/List;Ljava/util/List;)Z", this, __args);
				return __rm;
			} finally {
				// Local references are deleted after the call whether it returned or threw, so
				// repeated calls do not build up local references.
				JNIEnv.DeleteLocalRef (native_loops);
				JNIEnv.DeleteLocalRef (native_unusedEdges);
				// Keeps the managed lists reachable until cleanup is done.
				global::System.GC.KeepAlive (loops);
				global::System.GC.KeepAlive (unusedEdges);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='assemblePolygon' and count(parameter)=0]"
		[Register ("assemblePolygon", "()Lcom/google/common/geometry/S2Polygon;", "GetAssemblePolygonHandler")]
		public virtual unsafe global::Com.Google.Common.Geometry.S2Polygon AssemblePolygon ()
		{
			// Takes ownership of the returned local reference and wraps it as a managed S2Polygon.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Polygon> (_members.InstanceMethods.InvokeVirtualObjectMethod ("assemblePolygon.()Lcom/google/common/geometry/S2Polygon;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='assemblePolygon' and count(parameter)=2 and parameter[1][@type='com.google.common.geometry.S2Polygon'] and parameter[2][@type='java.util.List&lt;com.google.common.geometry.S2Edge&gt;']]"
		[Register ("assemblePolygon", "(Lcom/google/common/geometry/S2Polygon;Ljava/util/List;)Z", "GetAssemblePolygon_Lcom_google_common_geometry_S2Polygon_Ljava_util_List_Handler")]
		public virtual unsafe bool AssemblePolygon (global::Com.Google.Common.Geometry.S2Polygon polygon, global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2Edge> unusedEdges)
		{
			// Only the edge list needs converting; the polygon is already a Java object and passes
			// by its own handle.
			IntPtr native_unusedEdges = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2Edge>.ToLocalJniHandle (unusedEdges);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((polygon == null) ? IntPtr.Zero : ((global::Java.Lang.Object) polygon).Handle);
				__args [1] = new JniArgumentValue (native_unusedEdges);
				// Fills the given polygon on the Java side and returns Java's success flag.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod ("assemblePolygon.(Lcom/google/common/geometry/S2Polygon;Ljava/util/List;)Z", this, __args);
				return __rm;
			} finally {
				// Frees the converted list reference; the polygon's handle was borrowed and is not
				// deleted.
				JNIEnv.DeleteLocalRef (native_unusedEdges);
				global::System.GC.KeepAlive (polygon);
				global::System.GC.KeepAlive (unusedEdges);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='dump' and count(parameter)=0]"
		[Register ("dump", "()V", "GetDumpHandler")]
		protected virtual unsafe void Dump ()
		{
			// Protected, so only this class and its subclasses can call it; it takes no arguments
			// and returns nothing.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("dump.()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='dumpEdges' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("dumpEdges", "(Lcom/google/common/geometry/S2Point;)V", "GetDumpEdges_Lcom_google_common_geometry_S2Point_Handler")]
		protected virtual unsafe void DumpEdges (global::Com.Google.Common.Geometry.S2Point v0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null point becomes a null Java reference, as in AddEdge.
				__args [0] = new JniArgumentValue ((v0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) v0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("dumpEdges.(Lcom/google/common/geometry/S2Point;)V", this, __args);
			} finally {
				// Keeps the point reachable until dumpEdges has returned.
				global::System.GC.KeepAlive (v0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2PolygonBuilder']/method[@name='options' and count(parameter)=0]"
		[Register ("options", "()Lcom/google/common/geometry/S2PolygonBuilder$Options;", "GetInvokeOptionsHandler")]
		public virtual unsafe global::Com.Google.Common.Geometry.S2PolygonBuilder.Options InvokeOptions ()
		{
			// Fetches the builder's Options value and wraps the returned local reference, taking
			// ownership of it.
			return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2PolygonBuilder.Options> (_members.InstanceMethods.InvokeVirtualObjectMethod ("options.()Lcom/google/common/geometry/S2PolygonBuilder$Options;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
