/*
 * Managed peer for the Java message class, with a nested peer for its update reason enum. Each
 * type keeps its own _members keyed by its JNI name, with $ marking the nested class.
 * UpdateReason.Body reads the Java BODY static field on every access and wraps it.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='Message']"
	[global::Android.Runtime.Register ("com/twilio/chat/Message", DoNotGenerateAcw=true)]
	public sealed class Message : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='Message.UpdateReason']"
		[global::Android.Runtime.Register ("com/twilio/chat/Message$UpdateReason", DoNotGenerateAcw=true)]
		public sealed class UpdateReason : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='Message.UpdateReason']/field[@name='BODY']"
			[Register ("BODY")]
			public static global::Com.Twilio.Chat.Message.UpdateReason Body {
				get {
					// Field name, a dot, then the JNI type of the field; a mismatch with the Java
					// declaration makes the lookup fail.
					const string __id = "BODY.Lcom/twilio/chat/Message$UpdateReason;";
					// GetObject takes over the returned local reference through TransferLocalRef.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Message.UpdateReason> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Message$UpdateReason", typeof (UpdateReason));

			/// <summary>
			/// Hides the inherited class_ref so this enum reports its own Java class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal UpdateReason (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		/// <summary>
		/// Binds the outer class to its JNI name; ThresholdClass and ThresholdType read from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Message", typeof (Message));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Internal: here a message is only ever a wrapper of an existing Java object.
		/// </summary>
		internal Message (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
