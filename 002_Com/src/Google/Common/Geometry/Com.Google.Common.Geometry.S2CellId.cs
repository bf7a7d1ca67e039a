/*
 * Wraps a Java S2CellId object so .NET code can call it: each property and method packs its
 * arguments into JNI values, invokes the Java member named by its signature string, and converts
 * the Java result back into a managed value or wrapper. All calls go through one static
 * JniPeerMembers instance tied to the Java class, so no cell arithmetic happens on the managed
 * side. Instances come from the constructors, which create a new Java object, or from static
 * factories such as Begin, FromToken and FromLatLng. The constants are C# consts copied into
 * callers at compile time; FaceBits plus PosBits gives 3 + 61 = 64, the width of the long id, and
 * MaxSize equals 1 << MaxLevel, 2^30 = 1073741824.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S2CellId", DoNotGenerateAcw=true)]
	public sealed class S2CellId : global::Java.Lang.Object, global::Java.Lang.IComparable {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/field[@name='FACE_BITS']"
		[Register ("FACE_BITS")]
		public const int FaceBits = (int) 3;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/field[@name='MAX_LEVEL']"
		[Register ("MAX_LEVEL")]
		public const int MaxLevel = (int) 30;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/field[@name='MAX_SIZE']"
		[Register ("MAX_SIZE")]
		public const int MaxSize = (int) 1073741824;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/field[@name='MAX_UNSIGNED']"
		[Register ("MAX_UNSIGNED")]
		public const long MaxUnsigned = unchecked ((long) 0xffffffffffffffff);

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/field[@name='NUM_FACES']"
		[Register ("NUM_FACES")]
		public const int NumFaces = (int) 6;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/field[@name='POS_BITS']"
		[Register ("POS_BITS")]
		public const int PosBits = (int) 61;

		/// <summary>
		/// Hides the base class_ref so JNI lookups for this type resolve to the Java S2CellId class
		/// rather than java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle comes from the peer type held by _members, so it stays valid for as
				// long as that static registration does.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Shared by every instance and static call; the Java class path and managed type given
		/// here must match the Register attribute, or member lookups by signature fail at call
		/// time.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Gendarme.Rules.Performance", "AvoidUninstantiatedInternalClassesRule",
			Justification = "Instantiated by the Xamarin.Android managed runtime.")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Gendarme.Rules.Performance", "AvoidUnusedPrivateFieldsRule",
			Justification = "Field _members handles type registration and instance creation.")]
		new static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2CellId", typeof (S2CellId));


		/// <summary>
		/// Lets the base Java.Lang.Object machinery use this type's registration instead of its own
		/// when it invokes or creates Java members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returns the shared static instance, so no per-object member table is created.
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class this binding stands for, so the base class can compare it against
		/// the runtime type of the wrapped object.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Same handle as class_ref; both read it from the peer type in _members.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// The managed counterpart of ThresholdClass, taken from the peer type registered in
		/// _members.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// Always typeof(S2CellId), the type passed to the XAPeerMembers constructor.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Satisfies Java.Lang.IComparable so the runtime can compare these cells through the Java
		/// interface, by delegating to the typed CompareTo.
		/// </summary>
		int global::Java.Lang.IComparable.CompareTo (global::Java.Lang.Object obj)
		{
			// Casting through object means a null argument passes on as null, while a wrapper of
			// any other Java type throws InvalidCastException before any JNI call is made.
			return CompareTo ((global::Com.Google.Common.Geometry.S2CellId) (object) obj);
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java reference; transfer says whether this
		/// wrapper takes over the JNI reference or leaves its release to the caller.
		/// </summary>
		internal S2CellId (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Read-only and evaluated in Java on every access; the result is not cached on the managed
		/// side.
		/// </summary>
		public unsafe bool IsFace {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='isFace' and count(parameter)=0]"
			[Register ("isFace", "()Z", "")]
			get {
				try {
					// Calls Java isFace with no arguments ("()Z" means it takes nothing and
					// returns a JNI boolean) and returns its value unchanged.
					var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isFace.()Z", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Like IsFace, each read crosses into Java, so callers that test it in a loop pay one JNI
		/// call per test.
		/// </summary>
		public unsafe bool IsLeaf {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='isLeaf' and count(parameter)=0]"
			[Register ("isLeaf", "()Z", "")]
			get {
				try {
					// The "()Z" part of the key must match the Java signature exactly, or the
					// method lookup fails when the property is read.
					var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isLeaf.()Z", this, null);
					return __result;
				} finally {
				}
			}
		}

		/// <summary>
		/// Does not guard any other member; the other methods call into Java whether or not this
		/// reports true.
		/// </summary>
		public unsafe bool IsValid {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='isValid' and count(parameter)=0]"
			[Register ("isValid", "()Z", "")]
			get {
				try {
					// A null args pointer is passed because the Java method takes no parameters.
					var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("isValid.()Z", this, null);
					return __result;
				} finally {
				}
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/constructor[@name='S2CellId' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe S2CellId () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If the base constructor has already bound a Java instance, creation is skipped so
			// that a second Java object is never made for this wrapper.
			if (Handle != IntPtr.Zero)
				return;

			try {
			// Starts creating the Java object through its no-argument constructor, passing the
			// runtime type of this wrapper.
			JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The handle must be set before FinishCreateInstance runs, because that step acts on
			// this wrapper; TransferLocalRef hands ownership of the new local reference to the
			// wrapper.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Completes the construction started above with the same "()V" signature; the two
			// signatures must agree or a different Java constructor would be looked up.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/constructor[@name='S2CellId' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register (".ctor", "(J)V", "")]
		public unsafe S2CellId (long id) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same guard as the no-argument constructor: an already bound handle means the Java
			// object exists and must not be created again.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// One stack slot is enough for the single long; stackalloc memory lives only until
				// this constructor returns, which suffices because the JNI call completes before
				// then.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (id);
				// "(J)V" picks the Java constructor that takes one long, so the id is passed as a
				// 64-bit value with its bits unchanged.
				JniObjectReference __r = _members.InstanceMethods.StartCreateInstance ("(J)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Receives the same argument block as the start call, since both halves of
				// creation refer to the one constructor.
				_members.InstanceMethods.FinishCreateInstance ("(J)V", this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='begin' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("begin", "(I)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId Begin (int level)
		{
			// Static members need no instance, so StaticMethods is used and no wrapper is kept
			// alive.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The level is passed as a JNI int; no range check happens here, so any value
				// reaches Java as given.
				__args [0] = new JniArgumentValue (level);
				var __result = _members.StaticMethods.InvokeObjectMethod ("begin.(I)Lcom/google/common/geometry/S2CellId;", __args);
				// GetObject wraps the returned local reference, reusing an existing managed
				// wrapper for that Java object when one is registered; a null Java result gives
				// null.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='childBegin' and count(parameter)=0]"
		[Register ("childBegin", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId ChildBegin ()
		{
			try {
				// The empty-parameter signature "()" selects the Java overload without a level, as
				// distinct from ChildBegin(int) below.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("childBegin.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='childBegin' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("childBegin", "(I)Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId ChildBegin (int level)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (level);
				// "(I)" in the key chooses the Java overload that takes a level; both overloads
				// share a name, so only the signature string tells them apart.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("childBegin.(I)Lcom/google/common/geometry/S2CellId;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='childEnd' and count(parameter)=0]"
		[Register ("childEnd", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId ChildEnd ()
		{
			try {
				// Mirrors ChildBegin() and uses the same no-argument signature pattern, here for
				// childEnd.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("childEnd.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='childEnd' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("childEnd", "(I)Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId ChildEnd (int level)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (level);
				// The int level travels in the single stack slot, the same packing ChildBegin(int)
				// uses.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("childEnd.(I)Lcom/google/common/geometry/S2CellId;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='childPosition' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("childPosition", "(I)I", "")]
		public unsafe int ChildPosition (int level)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (level);
				// The Java int result is returned directly with no conversion.
				var __result = _members.InstanceMethods.InvokeAbstractInt32Method ("childPosition.(I)I", this, __args);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("compareTo", "(Lcom/google/common/geometry/S2CellId;)I", "")]
		public unsafe int CompareTo (global::Com.Google.Common.Geometry.S2CellId that)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null argument is sent as IntPtr.Zero, which Java receives as a null reference;
				// nothing here rejects null first.
				__args [0] = new JniArgumentValue ((that == null) ? IntPtr.Zero : ((global::Java.Lang.Object) that).Handle);
				// "(Lcom/google/common/geometry/S2CellId;)I" takes a cell and returns an int, so
				// the result follows the Java comparison as is.
				var __result = _members.InstanceMethods.InvokeAbstractInt32Method ("compareTo.(Lcom/google/common/geometry/S2CellId;)I", this, __args);
				return __result;
			} finally {
				// Keeps the argument's wrapper reachable until Java has returned, so its handle
				// cannot be released by garbage collection while the raw handle is still in use.
				global::System.GC.KeepAlive (that);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='contains' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("contains", "(Lcom/google/common/geometry/S2CellId;)Z", "")]
		public unsafe bool Contains (global::Com.Google.Common.Geometry.S2CellId other)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the raw handle of other goes into the argument block, which is why other
				// must be kept alive in the finally block.
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("contains.(Lcom/google/common/geometry/S2CellId;)Z", this, __args);
				return __result;
			} finally {
				// Runs even if the Java call throws, so the wrapper lives until the call has fully
				// finished either way.
				global::System.GC.KeepAlive (other);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='end' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("end", "(I)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId End (int level)
		{
			// Same calling pattern as Begin, with the static Java end method.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (level);
				// The result is an object, so InvokeObjectMethod is used and its reference is
				// wrapped on the next line.
				var __result = _members.StaticMethods.InvokeObjectMethod ("end.(I)Lcom/google/common/geometry/S2CellId;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='face' and count(parameter)=0]"
		[Register ("face", "()I", "")]
		public unsafe int Face ()
		{
			try {
				// Returns the Java int from face as is; no check against NumFaces happens here.
				var __result = _members.InstanceMethods.InvokeAbstractInt32Method ("face.()I", this, null);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='fromFaceIJ' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int']]"
		[Register ("fromFaceIJ", "(III)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId FromFaceIJ (int face, int i, int j)
		{
			try {
				// Three slots are filled in Java parameter order (face, i, j), matching "(III)";
				// swapping them would pass the values into the wrong Java parameters without any
				// error.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (face);
				__args [1] = new JniArgumentValue (i);
				__args [2] = new JniArgumentValue (j);
				var __result = _members.StaticMethods.InvokeObjectMethod ("fromFaceIJ.(III)Lcom/google/common/geometry/S2CellId;", __args);
				// Wraps the new Java cell the same way as the other static factories.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='fromFaceIJSame' and count(parameter)=4 and parameter[1][@type='int'] and parameter[2][@type='int'] and parameter[3][@type='int'] and parameter[4][@type='boolean']]"
		[Register ("fromFaceIJSame", "(IIIZ)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId FromFaceIJSame (int face, int i, int j, bool sameFace)
		{
			try {
				// Four slots: three ints and one boolean, in the order the "(IIIZ)" signature
				// fixes.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (face);
				__args [1] = new JniArgumentValue (i);
				__args [2] = new JniArgumentValue (j);
				// The managed bool becomes a JNI boolean, matching the Z in the signature.
				__args [3] = new JniArgumentValue (sameFace);
				var __result = _members.StaticMethods.InvokeObjectMethod ("fromFaceIJSame.(IIIZ)Lcom/google/common/geometry/S2CellId;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='fromFacePosLevel' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='long'] and parameter[3][@type='int']]"
		[Register ("fromFacePosLevel", "(IJI)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId FromFacePosLevel (int face, long pos, int level)
		{
			try {
				// The signature "(IJI)" puts a long between two ints, so slot 1 must hold the
				// 64-bit pos and not an int.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (face);
				// Passing pos as long keeps all 64 bits; a narrowing here would no longer match
				// the J parameter.
				__args [1] = new JniArgumentValue (pos);
				__args [2] = new JniArgumentValue (level);
				var __result = _members.StaticMethods.InvokeObjectMethod ("fromFacePosLevel.(IJI)Lcom/google/common/geometry/S2CellId;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='fromLatLng' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2LatLng']]"
		[Register ("fromLatLng", "(Lcom/google/common/geometry/S2LatLng;)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId FromLatLng (global::Com.Google.Common.Geometry.S2LatLng ll)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Only the handle of ll is sent; the S2LatLng wrapper must stay alive for the
				// call, which the finally block ensures.
				__args [0] = new JniArgumentValue ((ll == null) ? IntPtr.Zero : ((global::Java.Lang.Object) ll).Handle);
				var __result = _members.StaticMethods.InvokeObjectMethod ("fromLatLng.(Lcom/google/common/geometry/S2LatLng;)Lcom/google/common/geometry/S2CellId;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps ll reachable until Java has read the referenced object.
				global::System.GC.KeepAlive (ll);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='fromPoint' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("fromPoint", "(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId FromPoint (global::Com.Google.Common.Geometry.S2Point p)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The S2Point handle is passed the same way as in FromLatLng, with IntPtr.Zero for
				// null.
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __result = _members.StaticMethods.InvokeObjectMethod ("fromPoint.(Lcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/S2CellId;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Same keep-alive rule as FromLatLng, for the S2Point argument.
				global::System.GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='fromToken' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("fromToken", "(Ljava/lang/String;)Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId FromToken (string token)
		{
			// Creates a Java string from the managed token before the try, so the finally block
			// only deletes a reference that was actually created.
			IntPtr native_token = JNIEnv.NewString (token);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_token);
				var __result = _members.StaticMethods.InvokeObjectMethod ("fromToken.(Ljava/lang/String;)Lcom/google/common/geometry/S2CellId;", __args);
				// Wraps the resulting Java cell; any failure in Java surfaces here as an exception
				// after the token reference has been cleaned up.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Deletes the local string reference whether the call succeeds or throws, so
				// repeated calls do not pile up JNI local references.
				JNIEnv.DeleteLocalRef (native_token);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='getAllNeighbors' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.List&lt;com.google.common.geometry.S2CellId&gt;']]"
		[Register ("getAllNeighbors", "(ILjava/util/List;)V", "")]
		public unsafe void GetAllNeighbors (int nbrLevel, global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId> output)
		{
			// Converts the managed list into a local Java list handle, because the Java method
			// needs a java.util.List to work on.
			IntPtr native_output = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (output);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (nbrLevel);
				__args [1] = new JniArgumentValue (native_output);
				// A void call; any result is whatever Java does to the list it was handed, and no
				// value is returned.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("getAllNeighbors.(ILjava/util/List;)V", this, __args);
			} finally {
				// The local list reference is released after the call so repeated calls do not
				// grow the JNI local reference table.
				JNIEnv.DeleteLocalRef (native_output);
				global::System.GC.KeepAlive (output);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='getEdgeNeighbors' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId[]']]"
		[Register ("getEdgeNeighbors", "([Lcom/google/common/geometry/S2CellId;)V", "")]
		public unsafe void GetEdgeNeighbors (global::Com.Google.Common.Geometry.S2CellId[] neighbors)
		{
			// Copies the managed array into a new Java array of the same length, since Java cannot
			// write into managed memory directly.
			IntPtr native_neighbors = JNIEnv.NewArray (neighbors);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_neighbors);
				// Java receives the copy, so anything it stores lands in the Java array, not yet
				// in neighbors.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("getEdgeNeighbors.([Lcom/google/common/geometry/S2CellId;)V", this, __args);
			} finally {
				// When neighbors is null there is no managed array to update, so the copy back and
				// the delete are both skipped.
				if (neighbors != null) {
					// Copies the Java array's elements back into neighbors; this must run before
					// the local reference is deleted, because the copy reads through that
					// reference.
					JNIEnv.CopyArray (native_neighbors, neighbors);
					JNIEnv.DeleteLocalRef (native_neighbors);
				}

				// Keeps the managed array reachable until the copy back is finished.
				global::System.GC.KeepAlive (neighbors);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='getVertexNeighbors' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='java.util.List&lt;com.google.common.geometry.S2CellId&gt;']]"
		[Register ("getVertexNeighbors", "(ILjava/util/List;)V", "")]
		public unsafe void GetVertexNeighbors (int level, global::System.Collections.Generic.IList<global::Com.Google.Common.Geometry.S2CellId> output)
		{
			// Same list conversion as GetAllNeighbors; the level argument is passed separately as
			// an int.
			IntPtr native_output = global::Android.Runtime.JavaList<global::Com.Google.Common.Geometry.S2CellId>.ToLocalJniHandle (output);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (level);
				__args [1] = new JniArgumentValue (native_output);
				// Signature "(ILjava/util/List;)V": int first, list second, which is the order of
				// the two slots above.
				_members.InstanceMethods.InvokeAbstractVoidMethod ("getVertexNeighbors.(ILjava/util/List;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_output);
				global::System.GC.KeepAlive (output);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='greaterOrEquals' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("greaterOrEquals", "(Lcom/google/common/geometry/S2CellId;)Z", "")]
		public unsafe bool GreaterOrEquals (global::Com.Google.Common.Geometry.S2CellId x)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Null is sent as a Java null here as well; the managed side adds no check.
				__args [0] = new JniArgumentValue ((x == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x).Handle);
				// The comparison is done entirely in Java, so it agrees with the Java compareTo
				// behaviour rather than any managed ordering.
				var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("greaterOrEquals.(Lcom/google/common/geometry/S2CellId;)Z", this, __args);
				return __result;
			} finally {
				global::System.GC.KeepAlive (x);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='greaterThan' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("greaterThan", "(Lcom/google/common/geometry/S2CellId;)Z", "")]
		public unsafe bool GreaterThan (global::Com.Google.Common.Geometry.S2CellId x)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Same packing as GreaterOrEquals; only the Java method name in the key differs.
				__args [0] = new JniArgumentValue ((x == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x).Handle);
				var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("greaterThan.(Lcom/google/common/geometry/S2CellId;)Z", this, __args);
				return __result;
			} finally {
				global::System.GC.KeepAlive (x);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='id' and count(parameter)=0]"
		[Register ("id", "()J", "")]
		public unsafe long Id ()
		{
			try {
				// The id is a signed C# long carrying the Java long's 64 bits unchanged; ids with
				// the top bit set appear negative here.
				var __result = _members.InstanceMethods.InvokeAbstractInt64Method ("id.()J", this, null);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='intersects' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("intersects", "(Lcom/google/common/geometry/S2CellId;)Z", "")]
		public unsafe bool Intersects (global::Com.Google.Common.Geometry.S2CellId other)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((other == null) ? IntPtr.Zero : ((global::Java.Lang.Object) other).Handle);
				// Handle passing and keep-alive work as in Contains.
				var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("intersects.(Lcom/google/common/geometry/S2CellId;)Z", this, __args);
				return __result;
			} finally {
				global::System.GC.KeepAlive (other);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='lessOrEquals' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("lessOrEquals", "(Lcom/google/common/geometry/S2CellId;)Z", "")]
		public unsafe bool LessOrEquals (global::Com.Google.Common.Geometry.S2CellId x)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((x == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x).Handle);
				// Mirrors GreaterOrEquals with the lessOrEquals method.
				var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("lessOrEquals.(Lcom/google/common/geometry/S2CellId;)Z", this, __args);
				return __result;
			} finally {
				global::System.GC.KeepAlive (x);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='lessThan' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2CellId']]"
		[Register ("lessThan", "(Lcom/google/common/geometry/S2CellId;)Z", "")]
		public unsafe bool LessThan (global::Com.Google.Common.Geometry.S2CellId x)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((x == null) ? IntPtr.Zero : ((global::Java.Lang.Object) x).Handle);
				// Mirrors GreaterThan with the lessThan method.
				var __result = _members.InstanceMethods.InvokeAbstractBooleanMethod ("lessThan.(Lcom/google/common/geometry/S2CellId;)Z", this, __args);
				return __result;
			} finally {
				global::System.GC.KeepAlive (x);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='level' and count(parameter)=0]"
		[Register ("level", "()I", "")]
		public unsafe int Level ()
		{
			try {
				// Returns the Java int from level as is.
				var __result = _members.InstanceMethods.InvokeAbstractInt32Method ("level.()I", this, null);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='lowestOnBit' and count(parameter)=0]"
		[Register ("lowestOnBit", "()J", "")]
		public unsafe long LowestOnBit ()
		{
			try {
				// Returns the Java long from lowestOnBit with its bit pattern intact.
				var __result = _members.InstanceMethods.InvokeAbstractInt64Method ("lowestOnBit.()J", this, null);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='lowestOnBitForLevel' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("lowestOnBitForLevel", "(I)J", "")]
		public static unsafe long LowestOnBitForLevel (int level)
		{
			// Static, so it can be called without a cell; the level goes in unchecked.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (level);
				// Uses InvokeInt64Method rather than an abstract variant, because static calls
				// have no instance to dispatch on.
				var __result = _members.StaticMethods.InvokeInt64Method ("lowestOnBitForLevel.(I)J", __args);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='next' and count(parameter)=0]"
		[Register ("next", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId Next ()
		{
			try {
				// Returns a new wrapper each call, or an existing one if the Java object already
				// has one; this cell is not modified by the call.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("next.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='nextWrap' and count(parameter)=0]"
		[Register ("nextWrap", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId NextWrap ()
		{
			try {
				// Same calling pattern as Next, with nextWrap.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("nextWrap.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='none' and count(parameter)=0]"
		[Register ("none", "()Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId None ()
		{
			try {
				// No arguments, so the args pointer is null; the Java cell returned is wrapped
				// like any other result.
				var __result = _members.StaticMethods.InvokeObjectMethod ("none.()Lcom/google/common/geometry/S2CellId;", null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='parent' and count(parameter)=0]"
		[Register ("parent", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId Parent ()
		{
			try {
				// The "()" overload is chosen here; Parent(int) below passes a level and uses the
				// "(I)" overload.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("parent.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='parent' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("parent", "(I)Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId Parent (int level)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (level);
				// "(I)" selects the Java parent overload that takes a level.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("parent.(I)Lcom/google/common/geometry/S2CellId;", this, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='pos' and count(parameter)=0]"
		[Register ("pos", "()J", "")]
		public unsafe long Pos ()
		{
			try {
				// The position comes back as a signed long with the Java bits unchanged.
				var __result = _members.InstanceMethods.InvokeAbstractInt64Method ("pos.()J", this, null);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='prev' and count(parameter)=0]"
		[Register ("prev", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId Prev ()
		{
			try {
				// Same pattern as Next, for prev.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("prev.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='prevWrap' and count(parameter)=0]"
		[Register ("prevWrap", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId PrevWrap ()
		{
			try {
				// Same pattern as NextWrap, for prevWrap.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("prevWrap.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='rangeMax' and count(parameter)=0]"
		[Register ("rangeMax", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId RangeMax ()
		{
			try {
				// Wraps the Java cell returned by rangeMax; the calling cell is left as it was.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("rangeMax.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='rangeMin' and count(parameter)=0]"
		[Register ("rangeMin", "()Lcom/google/common/geometry/S2CellId;", "")]
		public unsafe S2CellId RangeMin ()
		{
			try {
				// Counterpart of RangeMax, for rangeMin.
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("rangeMin.()Lcom/google/common/geometry/S2CellId;", this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='sentinel' and count(parameter)=0]"
		[Register ("sentinel", "()Lcom/google/common/geometry/S2CellId;", "")]
		public static unsafe S2CellId Sentinel ()
		{
			try {
				// Static and argument-free like None; only the Java method name differs.
				var __result = _members.StaticMethods.InvokeObjectMethod ("sentinel.()Lcom/google/common/geometry/S2CellId;", null);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2CellId> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='toFaceIJOrientation' and count(parameter)=3 and parameter[1][@type='com.google.common.geometry.MutableInteger'] and parameter[2][@type='com.google.common.geometry.MutableInteger'] and parameter[3][@type='com.google.common.geometry.MutableInteger']]"
		[Register ("toFaceIJOrientation", "(Lcom/google/common/geometry/MutableInteger;Lcom/google/common/geometry/MutableInteger;Lcom/google/common/geometry/MutableInteger;)I", "")]
		public unsafe int ToFaceIJOrientation (global::Com.Google.Common.Geometry.MutableInteger pi, global::Com.Google.Common.Geometry.MutableInteger pj, global::Com.Google.Common.Geometry.MutableInteger orientation)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// Each MutableInteger is passed by handle, so Java can update the objects the
				// caller holds; null becomes a Java null.
				__args [0] = new JniArgumentValue ((pi == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pi).Handle);
				__args [1] = new JniArgumentValue ((pj == null) ? IntPtr.Zero : ((global::Java.Lang.Object) pj).Handle);
				__args [2] = new JniArgumentValue ((orientation == null) ? IntPtr.Zero : ((global::Java.Lang.Object) orientation).Handle);
				// The int result is returned as is, separately from any values Java writes into
				// the three argument objects.
				var __result = _members.InstanceMethods.InvokeAbstractInt32Method ("toFaceIJOrientation.(Lcom/google/common/geometry/MutableInteger;Lcom/google/common/geometry/MutableInteger;Lcom/google/common/geometry/MutableInteger;)I", this, __args);
				return __result;
			} finally {
				// All three arguments are kept alive until the call is over, since only their raw
				// handles were passed.
				global::System.GC.KeepAlive (pi);
				global::System.GC.KeepAlive (pj);
				global::System.GC.KeepAlive (orientation);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='toLatLng' and count(parameter)=0]"
		[Register ("toLatLng", "()Lcom/google/common/geometry/S2LatLng;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2LatLng ToLatLng ()
		{
			try {
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("toLatLng.()Lcom/google/common/geometry/S2LatLng;", this, null);
				// The returned Java reference is wrapped as S2LatLng, not S2CellId, so the type
				// argument must match the Java return type in the signature.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2LatLng> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='toPoint' and count(parameter)=0]"
		[Register ("toPoint", "()Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point ToPoint ()
		{
			try {
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("toPoint.()Lcom/google/common/geometry/S2Point;", this, null);
				// Wrapped as S2Point, matching the return type in the signature.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='toPointRaw' and count(parameter)=0]"
		[Register ("toPointRaw", "()Lcom/google/common/geometry/S2Point;", "")]
		public unsafe global::Com.Google.Common.Geometry.S2Point ToPointRaw ()
		{
			try {
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("toPointRaw.()Lcom/google/common/geometry/S2Point;", this, null);
				// Same wrapping as ToPoint, for the Java toPointRaw method.
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='toToken' and count(parameter)=0]"
		[Register ("toToken", "()Ljava/lang/String;", "")]
		public unsafe string ToToken ()
		{
			try {
				var __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("toToken.()Ljava/lang/String;", this, null);
				// GetString turns the returned Java string into a managed string and, with
				// TransferLocalRef, releases the local reference; a null Java string gives null.
				return JNIEnv.GetString (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='unsignedLongGreaterThan' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("unsignedLongGreaterThan", "(JJ)Z", "")]
		public static unsafe bool UnsignedLongGreaterThan (long x1, long x2)
		{
			// Two longs packed in order, matching "(JJ)"; swapping them would flip the meaning of
			// the comparison.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Passed as signed 64-bit values with their bits unchanged; MaxUnsigned, for
				// example, arrives in Java as -1.
				__args [0] = new JniArgumentValue (x1);
				__args [1] = new JniArgumentValue (x2);
				// A static boolean call, so InvokeBooleanMethod is used without an instance.
				var __result = _members.StaticMethods.InvokeBooleanMethod ("unsignedLongGreaterThan.(JJ)Z", __args);
				return __result;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2CellId']/method[@name='unsignedLongLessThan' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("unsignedLongLessThan", "(JJ)Z", "")]
		public static unsafe bool UnsignedLongLessThan (long x1, long x2)
		{
			// Same two-long packing as UnsignedLongGreaterThan, with x1 and x2 in signature order.
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (x1);
				__args [1] = new JniArgumentValue (x2);
				// Returns the Java boolean directly with no conversion.
				var __result = _members.StaticMethods.InvokeBooleanMethod ("unsignedLongLessThan.(JJ)Z", __args);
				return __result;
			} finally {
			}
		}

	}
}
