/*
 * Exposes the static members of the Java S2Projections class to managed code: Metric constants,
 * two double constants, static helpers taking face indices, doubles and points, and the nested
 * Projections enum. Each field getter looks up its JNI field ID on first use, stores it in a
 * static IntPtr, and reads the Java static field again on every access. Methods pass primitives by
 * value and points by handle through the static method table, and wrap object results as managed
 * peers. The nested enum has its own member table and class handle, and its members use those
 * instead of the outer ones.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Common.Geometry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']"
	[global::Android.Runtime.Register ("com/google/common/geometry/S2Projections", DoNotGenerateAcw=true)]
	public sealed partial class S2Projections : global::Java.Lang.Object {

		/// <summary>
		/// Cached field ID for AVG_ANGLE_SPAN; IntPtr.Zero means it has not been looked up yet. JNI
		/// field IDs stay valid while the class is loaded, so one lookup serves every later read.
		/// </summary>
		static IntPtr AVG_ANGLE_SPAN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='AVG_ANGLE_SPAN']"
		[Register ("AVG_ANGLE_SPAN")]
		public static global::Com.Google.Common.Geometry.S2.Metric AvgAngleSpan {
			get {
				// The first access resolves the field by its Java name and descriptor. S2$Metric
				// is the JNI spelling of the class Metric nested in S2, bound here as S2.Metric. A
				// wrong name or descriptor surfaces only as an exception on this first read.
				if (AVG_ANGLE_SPAN_jfieldId == IntPtr.Zero)
					AVG_ANGLE_SPAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AVG_ANGLE_SPAN", "Lcom/google/common/geometry/S2$Metric;");
				try {
					// class_ref is the S2Projections class handle from the peer part of this
					// class. GetStaticObjectField returns a local reference, which the next line
					// takes over.
					var __ret = JNIEnv.GetStaticObjectField (class_ref, AVG_ANGLE_SPAN_jfieldId);
					// TransferLocalRef makes the wrapper own and release the local reference,
					// which is why the finally block deletes nothing. A null field value comes
					// back as null.
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Each constant needs its own ID slot because JNI field IDs are per field. Sharing a slot
		/// would make one property read another's field.
		/// </summary>
		static IntPtr AVG_AREA_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='AVG_AREA']"
		[Register ("AVG_AREA")]
		public static global::Com.Google.Common.Geometry.S2.Metric AvgArea {
			get {
				// The lookup uses the Java name AVG_AREA, not the managed name AvgArea. Renaming
				// the property leaves the binding intact, but editing this string breaks it.
				if (AVG_AREA_jfieldId == IntPtr.Zero)
					AVG_AREA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AVG_AREA", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, AVG_AREA_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Zero until AvgDiag is first read, like the other Metric slots.
		/// </summary>
		static IntPtr AVG_DIAG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='AVG_DIAG']"
		[Register ("AVG_DIAG")]
		public static global::Com.Google.Common.Geometry.S2.Metric AvgDiag {
			get {
				// GetStaticFieldID matches name and type together, so this descriptor must be the
				// exact Java field type or the field is not found.
				if (AVG_DIAG_jfieldId == IntPtr.Zero)
					AVG_DIAG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AVG_DIAG", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, AVG_DIAG_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Field ID slot for AVG_EDGE, filled on the first read of AvgEdge.
		/// </summary>
		static IntPtr AVG_EDGE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='AVG_EDGE']"
		[Register ("AVG_EDGE")]
		public static global::Com.Google.Common.Geometry.S2.Metric AvgEdge {
			get {
				if (AVG_EDGE_jfieldId == IntPtr.Zero)
					AVG_EDGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AVG_EDGE", "Lcom/google/common/geometry/S2$Metric;");
				try {
					// Every read crosses into the Java VM again. Code that uses the same metric
					// many times in a loop can read it once into a local.
					var __ret = JNIEnv.GetStaticObjectField (class_ref, AVG_EDGE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for AVG_WIDTH, filled on first read of AvgWidth.
		/// </summary>
		static IntPtr AVG_WIDTH_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='AVG_WIDTH']"
		[Register ("AVG_WIDTH")]
		public static global::Com.Google.Common.Geometry.S2.Metric AvgWidth {
			get {
				if (AVG_WIDTH_jfieldId == IntPtr.Zero)
					AVG_WIDTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "AVG_WIDTH", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, AVG_WIDTH_jfieldId);
					// The wrapper is typed as S2.Metric from the descriptor above. The two must
					// change together if the Java field type ever differs.
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MAX_ANGLE_SPAN, filled on first read.
		/// </summary>
		static IntPtr MAX_ANGLE_SPAN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MAX_ANGLE_SPAN']"
		[Register ("MAX_ANGLE_SPAN")]
		public static global::Com.Google.Common.Geometry.S2.Metric MaxAngleSpan {
			get {
				// Same first-use lookup. Until a getter runs, no field ID exists for that
				// constant, so unused constants cost no lookup.
				if (MAX_ANGLE_SPAN_jfieldId == IntPtr.Zero)
					MAX_ANGLE_SPAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_ANGLE_SPAN", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_ANGLE_SPAN_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MAX_AREA, filled on first read of MaxArea.
		/// </summary>
		static IntPtr MAX_AREA_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MAX_AREA']"
		[Register ("MAX_AREA")]
		public static global::Com.Google.Common.Geometry.S2.Metric MaxArea {
			get {
				if (MAX_AREA_jfieldId == IntPtr.Zero)
					MAX_AREA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_AREA", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_AREA_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MAX_DIAG, filled on first read of MaxDiag.
		/// </summary>
		static IntPtr MAX_DIAG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MAX_DIAG']"
		[Register ("MAX_DIAG")]
		public static global::Com.Google.Common.Geometry.S2.Metric MaxDiag {
			get {
				if (MAX_DIAG_jfieldId == IntPtr.Zero)
					MAX_DIAG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_DIAG", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_DIAG_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for one of the two primitive double constants, alongside MAX_EDGE_ASPECT; every
		/// other constant here is a Metric object.
		/// </summary>
		static IntPtr MAX_DIAG_ASPECT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MAX_DIAG_ASPECT']"
		[Register ("MAX_DIAG_ASPECT")]
		public static double MaxDiagAspect {
			get {
				if (MAX_DIAG_ASPECT_jfieldId == IntPtr.Zero)
					MAX_DIAG_ASPECT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_DIAG_ASPECT", "D");
				// A primitive comes back by value, so unlike the Metric getters there is no local
				// reference to wrap or free, and no try block is needed.
				return JNIEnv.GetStaticDoubleField (class_ref, MAX_DIAG_ASPECT_jfieldId);
			}
		}

		/// <summary>
		/// Slot for MAX_EDGE, filled on first read of MaxEdge.
		/// </summary>
		static IntPtr MAX_EDGE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MAX_EDGE']"
		[Register ("MAX_EDGE")]
		public static global::Com.Google.Common.Geometry.S2.Metric MaxEdge {
			get {
				if (MAX_EDGE_jfieldId == IntPtr.Zero)
					MAX_EDGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_EDGE", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_EDGE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for the second double constant, MAX_EDGE_ASPECT.
		/// </summary>
		static IntPtr MAX_EDGE_ASPECT_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MAX_EDGE_ASPECT']"
		[Register ("MAX_EDGE_ASPECT")]
		public static double MaxEdgeAspect {
			get {
				if (MAX_EDGE_ASPECT_jfieldId == IntPtr.Zero)
					MAX_EDGE_ASPECT_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_EDGE_ASPECT", "D");
				// Read again from Java on each access, like every getter here; the value is never
				// copied into a managed constant.
				return JNIEnv.GetStaticDoubleField (class_ref, MAX_EDGE_ASPECT_jfieldId);
			}
		}

		/// <summary>
		/// Slot for MAX_WIDTH, filled on first read.
		/// </summary>
		static IntPtr MAX_WIDTH_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MAX_WIDTH']"
		[Register ("MAX_WIDTH")]
		public static global::Com.Google.Common.Geometry.S2.Metric MaxWidth {
			get {
				if (MAX_WIDTH_jfieldId == IntPtr.Zero)
					MAX_WIDTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MAX_WIDTH", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MAX_WIDTH_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MIN_ANGLE_SPAN, filled on first read of MinAngleSpan.
		/// </summary>
		static IntPtr MIN_ANGLE_SPAN_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MIN_ANGLE_SPAN']"
		[Register ("MIN_ANGLE_SPAN")]
		public static global::Com.Google.Common.Geometry.S2.Metric MinAngleSpan {
			get {
				if (MIN_ANGLE_SPAN_jfieldId == IntPtr.Zero)
					MIN_ANGLE_SPAN_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_ANGLE_SPAN", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MIN_ANGLE_SPAN_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MIN_AREA, filled on first read.
		/// </summary>
		static IntPtr MIN_AREA_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MIN_AREA']"
		[Register ("MIN_AREA")]
		public static global::Com.Google.Common.Geometry.S2.Metric MinArea {
			get {
				if (MIN_AREA_jfieldId == IntPtr.Zero)
					MIN_AREA_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_AREA", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MIN_AREA_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MIN_DIAG, filled on first read.
		/// </summary>
		static IntPtr MIN_DIAG_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MIN_DIAG']"
		[Register ("MIN_DIAG")]
		public static global::Com.Google.Common.Geometry.S2.Metric MinDiag {
			get {
				if (MIN_DIAG_jfieldId == IntPtr.Zero)
					MIN_DIAG_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_DIAG", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MIN_DIAG_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MIN_EDGE, filled on first read.
		/// </summary>
		static IntPtr MIN_EDGE_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MIN_EDGE']"
		[Register ("MIN_EDGE")]
		public static global::Com.Google.Common.Geometry.S2.Metric MinEdge {
			get {
				if (MIN_EDGE_jfieldId == IntPtr.Zero)
					MIN_EDGE_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_EDGE", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MIN_EDGE_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Slot for MIN_WIDTH, filled on first read of MinWidth.
		/// </summary>
		static IntPtr MIN_WIDTH_jfieldId;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/field[@name='MIN_WIDTH']"
		[Register ("MIN_WIDTH")]
		public static global::Com.Google.Common.Geometry.S2.Metric MinWidth {
			get {
				if (MIN_WIDTH_jfieldId == IntPtr.Zero)
					MIN_WIDTH_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "MIN_WIDTH", "Lcom/google/common/geometry/S2$Metric;");
				try {
					var __ret = JNIEnv.GetStaticObjectField (class_ref, MIN_WIDTH_jfieldId);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2.Metric> (__ret, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='faceUvToXyz' and count(parameter)=3 and parameter[1][@type='int'] and parameter[2][@type='double'] and parameter[3][@type='double']]"
		[Register ("faceUvToXyz", "(IDD)Lcom/google/common/geometry/S2Point;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Point FaceUvToXyz (int face, double u, double v)
		{
			// The descriptor (IDD) means an int followed by two doubles. The argument slots below
			// must keep that order, since JNI does not check it.
			const string __id = "faceUvToXyz.(IDD)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (face);
				__args [1] = new JniArgumentValue (u);
				__args [2] = new JniArgumentValue (v);
				// Static dispatch on the S2Projections class; no instance is involved, which is
				// why this class needs no public constructor.
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='faceXyzToUv' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.google.common.geometry.S2Point']]"
		[Register ("faceXyzToUv", "(ILcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/R2Vector;", "")]
		public static unsafe global::Com.Google.Common.Geometry.R2Vector FaceXyzToUv (int face, global::Com.Google.Common.Geometry.S2Point p)
		{
			// Takes an int and a point and returns a new R2Vector wrapper that owns the returned
			// reference.
			const string __id = "faceXyzToUv.(ILcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/R2Vector;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (face);
				// A null point is sent as a null Java reference; the managed side does not reject
				// it.
				__args [1] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.R2Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps p reachable until Java has finished with its handle.
				GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='getNorm' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getNorm", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Point GetNorm (int face)
		{
			// The face index is passed as a plain int with no managed range check.
			const string __id = "getNorm.(I)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (face);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='getUAxis' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getUAxis", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Point GetUAxis (int face)
		{
			// Marshals like GetNorm; only the Java method named in the ID differs.
			const string __id = "getUAxis.(I)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (face);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='getUNorm' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("getUNorm", "(ID)Lcom/google/common/geometry/S2Point;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Point GetUNorm (int face, double u)
		{
			// The descriptor (ID) means an int face followed by a double, matching the two slots
			// below.
			const string __id = "getUNorm.(ID)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (face);
				__args [1] = new JniArgumentValue (u);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='getVAxis' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register ("getVAxis", "(I)Lcom/google/common/geometry/S2Point;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Point GetVAxis (int face)
		{
			// Marshals like GetUAxis, selecting the Java getVAxis method by its signature string.
			const string __id = "getVAxis.(I)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (face);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='getVNorm' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='double']]"
		[Register ("getVNorm", "(ID)Lcom/google/common/geometry/S2Point;", "")]
		public static unsafe global::Com.Google.Common.Geometry.S2Point GetVNorm (int face, double v)
		{
			// Same shape as GetUNorm: an int face, then one double, with an S2Point wrapper
			// returned.
			const string __id = "getVNorm.(ID)Lcom/google/common/geometry/S2Point;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (face);
				__args [1] = new JniArgumentValue (v);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Point> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='stToUV' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("stToUV", "(D)D", "")]
		public static unsafe double StToUV (double s)
		{
			// Both the argument and the result are Java doubles passed by value, so no references
			// are created or freed.
			const string __id = "stToUV.(D)D";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (s);
				// InvokeDoubleMethod returns the primitive directly, with no wrapping step.
				var __rm = _members.StaticMethods.InvokeDoubleMethod (__id, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='uvToST' and count(parameter)=1 and parameter[1][@type='double']]"
		[Register ("uvToST", "(D)D", "")]
		public static unsafe double UvToST (double u)
		{
			// The reverse-named counterpart of StToUV, marshalled identically: one double in, one
			// double out.
			const string __id = "uvToST.(D)D";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (u);
				var __rm = _members.StaticMethods.InvokeDoubleMethod (__id, __args);
				return __rm;
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='validFaceXyzToUv' and count(parameter)=2 and parameter[1][@type='int'] and parameter[2][@type='com.google.common.geometry.S2Point']]"
		[Register ("validFaceXyzToUv", "(ILcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/R2Vector;", "")]
		public static unsafe global::Com.Google.Common.Geometry.R2Vector ValidFaceXyzToUv (int face, global::Com.Google.Common.Geometry.S2Point p)
		{
			// Marshals identically to FaceXyzToUv. Which Java method runs depends only on this
			// signature string.
			const string __id = "validFaceXyzToUv.(ILcom/google/common/geometry/S2Point;)Lcom/google/common/geometry/R2Vector;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (face);
				__args [1] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.R2Vector> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections']/method[@name='xyzToFace' and count(parameter)=1 and parameter[1][@type='com.google.common.geometry.S2Point']]"
		[Register ("xyzToFace", "(Lcom/google/common/geometry/S2Point;)I", "")]
		public static unsafe int XyzToFace (global::Com.Google.Common.Geometry.S2Point p)
		{
			// Takes one point and returns the Java int unchanged.
			const string __id = "xyzToFace.(Lcom/google/common/geometry/S2Point;)I";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p).Handle);
				// A null p reaches Java as a null reference, just as in the other point-taking
				// helpers.
				var __rm = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __rm;
			} finally {
				GC.KeepAlive (p);
			}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections$Projections']"
		[global::Android.Runtime.Register ("com/google/common/geometry/S2Projections$Projections", DoNotGenerateAcw=true)]
		public sealed partial class Projections : global::Java.Lang.Enum {
			/// <summary>
			/// Inside this nested class, class_ref resolves to the Projections class handle
			/// declared below. The enum constants are therefore looked up on
			/// S2Projections$Projections, not on the outer class.
			/// </summary>
			static IntPtr S2_LINEAR_PROJECTION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections$Projections']/field[@name='S2_LINEAR_PROJECTION']"
			[Register ("S2_LINEAR_PROJECTION")]
			public static global::Com.Google.Common.Geometry.S2Projections.Projections S2LinearProjection {
				// Enum constants are read like any static field, with the enum's own type as the
				// descriptor.
				get {
					if (S2_LINEAR_PROJECTION_jfieldId == IntPtr.Zero)
						S2_LINEAR_PROJECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "S2_LINEAR_PROJECTION", "Lcom/google/common/geometry/S2Projections$Projections;");
					try {
						// Each read fetches the constant's reference again; only the field ID is
						// cached.
						var __ret = JNIEnv.GetStaticObjectField (class_ref, S2_LINEAR_PROJECTION_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Projections.Projections> (__ret, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Slot for S2_QUADRATIC_PROJECTION, filled on first read.
			/// </summary>
			static IntPtr S2_QUADRATIC_PROJECTION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections$Projections']/field[@name='S2_QUADRATIC_PROJECTION']"
			[Register ("S2_QUADRATIC_PROJECTION")]
			public static global::Com.Google.Common.Geometry.S2Projections.Projections S2QuadraticProjection {
				get {
					if (S2_QUADRATIC_PROJECTION_jfieldId == IntPtr.Zero)
						S2_QUADRATIC_PROJECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "S2_QUADRATIC_PROJECTION", "Lcom/google/common/geometry/S2Projections$Projections;");
					try {
						var __ret = JNIEnv.GetStaticObjectField (class_ref, S2_QUADRATIC_PROJECTION_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Projections.Projections> (__ret, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}

			/// <summary>
			/// Slot for S2_TAN_PROJECTION, filled on first read.
			/// </summary>
			static IntPtr S2_TAN_PROJECTION_jfieldId;

			// Metadata.xml XPath field reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections$Projections']/field[@name='S2_TAN_PROJECTION']"
			[Register ("S2_TAN_PROJECTION")]
			public static global::Com.Google.Common.Geometry.S2Projections.Projections S2TanProjection {
				get {
					if (S2_TAN_PROJECTION_jfieldId == IntPtr.Zero)
						S2_TAN_PROJECTION_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "S2_TAN_PROJECTION", "Lcom/google/common/geometry/S2Projections$Projections;");
					try {
						var __ret = JNIEnv.GetStaticObjectField (class_ref, S2_TAN_PROJECTION_jfieldId);
						return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Projections.Projections> (__ret, JniHandleOwnership.TransferLocalRef);
					} finally {
					}
				}
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections$Projections']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/google/common/geometry/S2Projections$Projections;", "")]
			public static unsafe global::Com.Google.Common.Geometry.S2Projections.Projections ValueOf (string name)
			{
				// NewString creates a local Java string holding the name. It is deleted in the
				// finally block whether or not the call succeeds.
				IntPtr native_name = JNIEnv.NewString (name);
				const string __id = "valueOf.(Ljava/lang/String;)Lcom/google/common/geometry/S2Projections$Projections;";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_name);
					// The name is matched exactly, case included. Java's valueOf throws when no
					// constant has that name, and the exception reaches the managed caller.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Google.Common.Geometry.S2Projections.Projections> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					JNIEnv.DeleteLocalRef (native_name);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='S2Projections$Projections']/method[@name='values' and count(parameter)=0]"
			[Register ("values", "()[Lcom/google/common/geometry/S2Projections$Projections;", "")]
			public static unsafe global::Com.Google.Common.Geometry.S2Projections.Projections[] Values ()
			{
				const string __id = "values.()[Lcom/google/common/geometry/S2Projections$Projections;";
				try {
					// values takes no arguments, so null stands in for the argument array.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// JNIEnv.GetArray copies the Java array's elements into a new managed array of
					// wrappers and takes over the array reference. Changing the returned array
					// does not affect the Java enum.
					return (global::Com.Google.Common.Geometry.S2Projections.Projections[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Google.Common.Geometry.S2Projections.Projections));
				} finally {
				}
			}

			/// <summary>
			/// The enum's own member table, separate from the outer class's. It is declared after
			/// the members that use it, but a static field initializer runs before the field is
			/// first used, so this position is harmless.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/google/common/geometry/S2Projections$Projections", typeof (Projections));

			/// <summary>
			/// Handle of the Projections Java class; it hides the outer class_ref inside this
			/// nested type.
			/// </summary>
			internal static IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get {
					return _members;
				}
			}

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
			/// Enum constants come only from Java through this wrapping constructor; managed code
			/// never creates new ones.
			/// </summary>
			internal Projections (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		}

	}
}
