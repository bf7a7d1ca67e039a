/*
 * Managed peer for the Java channel class, with two nested enum peers, one for channel status and
 * one for update reasons. Each type here keeps its own static _members built from its JNI name,
 * with a $ marking a nested Java class, and reads its class handle and peer type from it.
 * UpdateReason exposes the ATTRIBUTES constant by reading the Java static field on each access.
 * None of the constructors is public, so values come only from wrapping Java objects.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='Channel']"
	[global::Android.Runtime.Register ("com/twilio/chat/Channel", DoNotGenerateAcw=true)]
	public sealed class Channel : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='Channel.ChannelStatus']"
		[global::Android.Runtime.Register ("com/twilio/chat/Channel$ChannelStatus", DoNotGenerateAcw=true)]
		public sealed class ChannelStatus : global::Java.Lang.Enum {

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Channel$ChannelStatus", typeof (ChannelStatus));

			/// <summary>
			/// new hides the inherited class_ref so this type answers with its own Java class.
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

			internal ChannelStatus (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='Channel.UpdateReason']"
		[global::Android.Runtime.Register ("com/twilio/chat/Channel$UpdateReason", DoNotGenerateAcw=true)]
		public sealed class UpdateReason : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.twilio.chat']/class[@name='Channel.UpdateReason']/field[@name='ATTRIBUTES']"
			[Register ("ATTRIBUTES")]
			public static global::Com.Twilio.Chat.Channel.UpdateReason Attributes {
				get {
					// The field ID string is the field name, a dot, then its JNI type signature;
					// it must match the Java declaration exactly.
					const string __id = "ATTRIBUTES.Lcom/twilio/chat/Channel$UpdateReason;";
					// GetObjectValue returns a local reference that GetObject takes over through
					// TransferLocalRef, so the caller need not free it.
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel.UpdateReason> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Channel$UpdateReason", typeof (UpdateReason));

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
		/// The outer class's members, separate from the nested types' own, since each maps to a
		/// different Java class.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Channel", typeof (Channel));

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
		/// Internal: channels reach managed code only by wrapping existing Java references.
		/// </summary>
		internal Channel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
