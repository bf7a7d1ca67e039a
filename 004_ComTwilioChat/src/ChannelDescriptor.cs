/*
 * Exposes a Java channel-descriptor object to C# by forwarding each property read, and the one
 * method call, through JNI to the matching Java method on the wrapped peer. Every member looks up
 * its Java method by a "name.signature" id in the shared static _members table and invokes it on
 * this instance. The result is then converted into a managed string, wrapper object or long.
 * Nothing is cached, so each property read crosses into Java again.
 */
using Android.Runtime;
using Java.Interop;
using System;

namespace Com.Twilio.Chat {
	/// <summary>
	/// <para>Class encapsulating the basic attributes of a {@link Channel}. Similar to the {@link Channel}, <code>ChannelDescriptor</code> provides access to channel's attributes like {@link com.twilio.chat.ChannelDescriptor#getFriendlyName() FriendlyName}, <code>Sid</code> and allows one to perform lookups for channel's users and messages counts without creating the Channel object itself. </para>
	/// </summary>
	/// <java-name>com/twilio/chat/ChannelDescriptor</java-name>
	[global::Android.Runtime.Register ("com/twilio/chat/ChannelDescriptor", DoNotGenerateAcw=true)]
	public sealed class ChannelDescriptor : global::Java.Lang.Object {
		/// <summary>
		/// Returns the handle of the Java class that _members resolved from
		/// "com/twilio/chat/ChannelDescriptor"; ThresholdClass returns the same handle.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both threshold overrides read from _members, so they stay consistent with class_ref and
		/// JniPeerMembers.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the base class whether to take over
		/// that reference or copy it. With no public constructor, C# code gets instances only by
		/// wrapping references returned from Java.
		/// </summary>
		internal ChannelDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Single lookup table for this type's Java methods; every property and GetChannel resolves
		/// its method id through it, and the runtime initialises it before first use.
		/// </summary>
		static readonly JniPeerMembers _members =             new XAPeerMembers ("com/twilio/chat/ChannelDescriptor", typeof (ChannelDescriptor));

		/// <java-name>getAttributes</java-name>
		public unsafe global::Com.Twilio.Chat.JsonAttributes Attributes {
			[global::Android.Runtime.Register ("getAttributes", "()Lcom/twilio/chat/Attributes;", "")]
			get {
				const string __id = "getAttributes.()Lcom/twilio/chat/Attributes;";
				// The id joins the Java method name with its JNI signature: no arguments and an
				// Attributes return, which GetObject then exposes as JsonAttributes.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// TransferLocalRef hands the local reference returned by the call to the wrapper,
				// so nothing here has to free it.
				return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.JsonAttributes> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>getCreatedBy</java-name>
		public unsafe string CreatedBy {
			[global::Android.Runtime.Register ("getCreatedBy", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getCreatedBy.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// JNIEnv.GetString copies the Java string into a C# string and releases the local
				// reference; a null Java result gives null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>getDateCreated</java-name>
		public unsafe global::Java.Util.Date DateCreated {
			[global::Android.Runtime.Register ("getDateCreated", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getDateCreated.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>getDateUpdated</java-name>
		public unsafe global::Java.Util.Date DateUpdated {
			[global::Android.Runtime.Register ("getDateUpdated", "()Ljava/util/Date;", "")]
			get {
				const string __id = "getDateUpdated.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>getFriendlyName</java-name>
		public unsafe string FriendlyName {
			[global::Android.Runtime.Register ("getFriendlyName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getFriendlyName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>getMembersCount</java-name>
		public unsafe long MembersCount {
			[global::Android.Runtime.Register ("getMembersCount", "()J", "")]
			get {
				const string __id = "getMembersCount.()J";
				// The "()J" signature returns a Java long, which maps straight to C# long with no
				// reference to convert or release.
				var __rm = _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <java-name>getMessagesCount</java-name>
		public unsafe long MessagesCount {
			[global::Android.Runtime.Register ("getMessagesCount", "()J", "")]
			get {
				const string __id = "getMessagesCount.()J";
				var __rm = _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <java-name>getSid</java-name>
		public unsafe string Sid {
			[global::Android.Runtime.Register ("getSid", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getSid.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>getStatus</java-name>
		public unsafe global::Com.Twilio.Chat.Channel.ChannelStatus Status {
			[global::Android.Runtime.Register ("getStatus", "()Lcom/twilio/chat/Channel$ChannelStatus;", "")]
			get {
				const string __id = "getStatus.()Lcom/twilio/chat/Channel$ChannelStatus;";
				// Status comes back as a Java object of the nested Channel$ChannelStatus class,
				// not a C# enum, so it is wrapped like any other object.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel.ChannelStatus> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>getUnconsumedMessagesCount</java-name>
		public unsafe long UnconsumedMessagesCount {
			[global::Android.Runtime.Register ("getUnconsumedMessagesCount", "()J", "")]
			get {
				const string __id = "getUnconsumedMessagesCount.()J";
				var __rm = _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, null);
				return __rm;
			}
		}

		/// <java-name>getUniqueName</java-name>
		public unsafe string UniqueName {
			[global::Android.Runtime.Register ("getUniqueName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getUniqueName.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}


		/// <java-name>getChannel</java-name>
		[global::Android.Runtime.Register ("getChannel", "(Lcom/twilio/chat/CallbackListener;)V", "")]
		public unsafe void GetChannel (global::Com.Twilio.Chat.CallbackListener<global::Com.Twilio.Chat.Channel> listener)
		{
			// The signature ends in V, so the call returns nothing; the channel is delivered later
			// through the listener instead.
			const string __id = "getChannel.(Lcom/twilio/chat/CallbackListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null listener is passed on as a null reference instead of throwing here; the
				// cast to object makes the null test ignore any overloaded equality operator.
				__args [0] = new JniArgumentValue (((object) listener == null) ? IntPtr.Zero : listener.Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Keeps the listener reachable until the Java call returns, so the garbage
				// collector cannot collect its wrapper while Java is still using the raw handle
				// taken from it.
				global::System.GC.KeepAlive (listener);
			}
		}

	}
}
