/*
 * Exposes a Java members collection to C# by forwarding each property and method through JNI to
 * the Java object this wrapper holds. Every call follows the same path: it builds a
 * "name.signature" key, packs the arguments into a stack-allocated JNI array, invokes the Java
 * method virtually through the shared _members table, and then releases or keeps alive whatever it
 * passed. Returned Java objects come back as local references, and ownership of each one is handed
 * to a managed wrapper. Methods that take a StatusListener pass it straight to Java, so any result
 * reaches the caller through that listener rather than through a return value.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']"
	[global::Android.Runtime.Register ("com/twilio/chat/Members", DoNotGenerateAcw=true)]
	public sealed class Members : global::Java.Lang.Object, global::System.IDisposable {
		// This type is final in Java, and lacks a default constructor, so there's nothing to do here.

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Gives the runtime this type's own member table, so lookups by the __id keys below
			// resolve against this Java class.
			get { return _members; }
		}

		/// <summary>
		/// One table shared by all instances; it caches the Java class reference and the method IDs
		/// found from each "name.signature" key, so each method is looked up by JNI once, not on
		/// every call.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/twilio/chat/Members", typeof (Members));

		internal static new IntPtr class_ref {
			get {
				// Handle of the Java class reference held by the shared table; it is not tied to
				// any one instance.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			// Reports this Java class to the base object, together with ThresholdType below, so
			// the base knows which class and managed type this wrapper stands for.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists; transfer says whether this wrapper takes
		/// over that reference or copies it. Being internal, it is reached through the runtime, for
		/// example by GetObject, and not by outside callers.
		/// </summary>
		internal Members (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='getChannel' and count(parameter)=0]"
		public unsafe global::Com.Twilio.Chat.Channel Channel {
			[Register ("getChannel", "()Lcom/twilio/chat/Channel;", "")]
			get {
				const string __id = "getChannel.()Lcom/twilio/chat/Channel;";
					// Calls the Java getter virtually with no arguments (null array), so an
					// override in a Java subclass would run.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The result is a JNI local reference; TransferLocalRef lets GetObject take
					// ownership of it, so it must not be freed again here.
					return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Channel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='getMembersList' and count(parameter)=0]"
		public unsafe global::System.Collections.Generic.IList<global::Com.Twilio.Chat.Member> MembersList {
			[Register ("getMembersList", "()Ljava/util/List;", "")]
			get {
				const string __id = "getMembersList.()Ljava/util/List;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// The returned java.util.List handle is wrapped as an IList of Member, and
					// ownership of the local reference passes to that wrapper.
					return global::Android.Runtime.JavaList<global::Com.Twilio.Chat.Member>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='add' and count(parameter)=2 and parameter[1][@type='com.twilio.chat.Member'] and parameter[2][@type='com.twilio.chat.StatusListener']]"
		[Register ("add", "(Lcom/twilio/chat/Member;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void Add (global::Com.Twilio.Chat.Member member, global::Com.Twilio.Chat.StatusListener listener)
		{
			const string __id = "add.(Lcom/twilio/chat/Member;Lcom/twilio/chat/StatusListener;)V";
			// Two slots on the stack, in the order of the Java signature: member first, then
			// listener.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// A null member is sent as IntPtr.Zero, which Java receives as null.
			__args [0] = new JniArgumentValue (member == null ? IntPtr.Zero : ((global::Java.Lang.Object) member).Handle);
			__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// Keeps the managed wrappers reachable until the Java call has returned, so their
			// handles cannot be released while Java is still using them.
			GC.KeepAlive (member);
			GC.KeepAlive (listener);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='addByIdentity' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.twilio.chat.StatusListener']]"
		[Register ("addByIdentity", "(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void AddByIdentity (string identity, global::Com.Twilio.Chat.StatusListener listener)
		{
			const string __id = "addByIdentity.(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V";
			// Creates a Java string as a local reference; it has to be deleted once the call ends,
			// which the finally block does.
			IntPtr native_identity = JNIEnv.NewString (identity);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_identity);
			__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Runs even when the Java call throws, so the local reference to the string does
				// not leak.
				JNIEnv.DeleteLocalRef (native_identity);
				GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='dispose' and count(parameter)=0]"
		[Register ("dispose", "()V", "")]
		public unsafe void Dispose ()
		{
			const string __id = "dispose.()V";
				// Calls the Java dispose method on the wrapped object with no arguments.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='getMember' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getMember", "(Ljava/lang/String;)Lcom/twilio/chat/Member;", "")]
		public unsafe global::Com.Twilio.Chat.Member GetMember (string identity)
		{
			const string __id = "getMember.(Ljava/lang/String;)Lcom/twilio/chat/Member;";
			// Java copy of identity, used only for this call; deleted in the finally block below.
			IntPtr native_identity = JNIEnv.NewString (identity);
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (native_identity);
			try {
				// Looks up a single member by identity; the Java result arrives as a local
				// reference.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				// GetObject takes over the local reference, so the finally block frees only the
				// identity string and never this result.
				return global::Java.Lang.Object.GetObject<global::Com.Twilio.Chat.Member> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_identity);
			}
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='invite' and count(parameter)=2 and parameter[1][@type='com.twilio.chat.Member'] and parameter[2][@type='com.twilio.chat.StatusListener']]"
		[Register ("invite", "(Lcom/twilio/chat/Member;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void Invite (global::Com.Twilio.Chat.Member member, global::Com.Twilio.Chat.StatusListener listener)
		{
			const string __id = "invite.(Lcom/twilio/chat/Member;Lcom/twilio/chat/StatusListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Same packing as Add: member, then listener, with null wrappers sent as IntPtr.Zero.
			__args [0] = new JniArgumentValue (member == null ? IntPtr.Zero : ((global::Java.Lang.Object) member).Handle);
			__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Only the Java method name differs from Add; the signature and argument order are
				// the same.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// Both wrappers stay alive until after the invite call returns.
			GC.KeepAlive (member);
			GC.KeepAlive (listener);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='inviteByIdentity' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.twilio.chat.StatusListener']]"
		[Register ("inviteByIdentity", "(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void InviteByIdentity (string identity, global::Com.Twilio.Chat.StatusListener listener)
		{
			const string __id = "inviteByIdentity.(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V";
			// The identity string follows the same lifetime as in AddByIdentity: created here,
			// deleted in finally.
			IntPtr native_identity = JNIEnv.NewString (identity);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_identity);
			__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Frees the string before the method returns or an exception leaves it; the
				// listener's keep-alive sits in the same block, so it also covers the failure
				// path.
				JNIEnv.DeleteLocalRef (native_identity);
				GC.KeepAlive (listener);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='remove' and count(parameter)=2 and parameter[1][@type='com.twilio.chat.Member'] and parameter[2][@type='com.twilio.chat.StatusListener']]"
		[Register ("remove", "(Lcom/twilio/chat/Member;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void Remove (global::Com.Twilio.Chat.Member member, global::Com.Twilio.Chat.StatusListener listener)
		{
			const string __id = "remove.(Lcom/twilio/chat/Member;Lcom/twilio/chat/StatusListener;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			// Member goes in slot 0 and listener in slot 1, matching the Java remove signature.
			__args [0] = new JniArgumentValue (member == null ? IntPtr.Zero : ((global::Java.Lang.Object) member).Handle);
			__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
				// Virtual call into Java; any outcome of the removal is reported to the listener,
				// not returned here.
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// The wrappers must outlive the JNI call, or their handles could be released in the
			// middle of it.
			GC.KeepAlive (member);
			GC.KeepAlive (listener);
		}


		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/class[@name='Members']/method[@name='removeByIdentity' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.twilio.chat.StatusListener']]"
		[Register ("removeByIdentity", "(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void RemoveByIdentity (string identity, global::Com.Twilio.Chat.StatusListener listener)
		{
			const string __id = "removeByIdentity.(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V";
			// Local Java string for the identity; its reference is released in the finally block
			// below.
			IntPtr native_identity = JNIEnv.NewString (identity);
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (native_identity);
			__args [1] = new JniArgumentValue (listener == null ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			try {
				_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			} finally {
				// Deletes the local reference whether removeByIdentity returns or throws, then
				// keeps the listener alive through the call.
				JNIEnv.DeleteLocalRef (native_identity);
				GC.KeepAlive (listener);
			}
		}

	}
}
