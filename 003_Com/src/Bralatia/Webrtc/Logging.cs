/*
 * Wraps the Java logging class and its nested severity enum, which offers its info and error
 * constants as properties. Each property reads its Java static field on every access and turns the
 * returned local reference into a wrapper that takes ownership of it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Bralatia.Webrtc
{
	/// <summary>
	/// Holds the nested Severity enum that Java passes to a loggable with each log message.
	/// </summary>
	[global::Android.Runtime.Register ("bralatia/webrtc/Logging", DoNotGenerateAcw=true)]
	public sealed class Logging : global::Java.Lang.Object {
		/// <summary>
		/// Ties this wrapper to its Java class; the peer members, the class handle and the managed
		/// peer type all read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("bralatia/webrtc/Logging", typeof (Logging));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Unlike the invokers, this sealed type uses the class held by its static peer members
			// rather than one looked up per instance.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Not public, so code outside this assembly gets instances only from existing Java
		/// references.
		/// </summary>
		internal Logging (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// The level of a log message. Each constant is one Java object, so the same constant always
		/// gives the same wrapper.
		/// </summary>
		[global::Android.Runtime.Register ("bralatia/webrtc/Logging$Severity", DoNotGenerateAcw=true)]
		public sealed class Severity : global::Java.Lang.Enum {
			/// <summary>
			/// Separate from the outer class's members because it names the nested Java class.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("bralatia/webrtc/Logging$Severity", typeof (Severity));

			[global::Android.Runtime.Register ("LS_INFO")]
			public static global::Bralatia.Webrtc.Logging.Severity LsInfo {
				get {
					// The key joins the field name and its type descriptor with a dot; the lookup
					// runs on every get, since nothing is cached here.
					var __v = _members.StaticFields.GetObjectValue ("LS_INFO.Lbralatia/webrtc/Logging$Severity;");
					// TransferLocalRef hands the local reference from the field read to the
					// wrapper, which then owns and releases it.
					return global::Java.Lang.Object.GetObject<global::Bralatia.Webrtc.Logging.Severity> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::Android.Runtime.Register ("LS_ERROR")]
			public static global::Bralatia.Webrtc.Logging.Severity LsError {
				get {
					// Same pattern as LsInfo, for the error constant.
					var __v = _members.StaticFields.GetObjectValue ("LS_ERROR.Lbralatia/webrtc/Logging$Severity;");
					return global::Java.Lang.Object.GetObject<global::Bralatia.Webrtc.Logging.Severity> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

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

			internal Severity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
