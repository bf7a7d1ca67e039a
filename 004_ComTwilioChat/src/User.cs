/*
 * Exposes a Java chat user object to C# through JNI, together with its nested update-reason enum.
 * Every property and method forwards to one Java method or static field, named by a
 * "name.signature" key and looked up through the shared static _members table. Object results come
 * back as JNI local references; they are handed with TransferLocalRef to a managed wrapper or
 * string converter, which takes ownership of them. Arguments are packed into stack-allocated JNI
 * argument arrays, and GC.KeepAlive keeps managed wrappers reachable until the Java call has
 * returned.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;
namespace Com.Twilio.Chat
{
	[Register("com/twilio/chat/User", DoNotGenerateAcw = true)]
	public sealed class User : Java.Lang.Object, IDisposable
	{
		/// <summary>
		/// One lookup table per type, shared by all instances, that caches JNI method and field IDs
		/// for the "name.signature" keys used below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/twilio/chat/User", typeof(User));

		/// <summary>
		/// The JNI handle of the Java class this type is bound to.
		/// </summary>
		internal static IntPtr class_ref
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType give the base class the Java class handle and managed
		/// type this wrapper is bound to.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer says whether the wrapper takes over the
		/// reference or must make its own.
		/// </summary>
		internal User(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public unsafe JsonAttributes Attributes
		{
			[Register("getAttributes", "()Lcom/twilio/chat/Attributes;", "")]
			get
			{
				// Called as a virtual method on the Java instance; the result is a local reference
				// that the next line must consume.
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod("getAttributes.()Lcom/twilio/chat/Attributes;", this, null);
				// TransferLocalRef lets the returned wrapper own the local reference, so it is not
				// left behind in the JNI frame.
				return Java.Lang.Object.GetObject<JsonAttributes>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string FriendlyName
		{
			[Register("getFriendlyName", "()Ljava/lang/String;", "")]
			get
			{
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod("getFriendlyName.()Ljava/lang/String;", this, null);
				// Converts the Java string to a managed string and releases the local reference in
				// the same step.
				return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		public unsafe string Identity
		{
			[Register("getIdentity", "()Ljava/lang/String;", "")]
			get
			{
				var result = _members.InstanceMethods.InvokeAbstractObjectMethod("getIdentity.()Ljava/lang/String;", this, null);
				return JNIEnv.GetString(result.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// The boolean getters return a JNI primitive, so there is no reference to release.
		/// </summary>
		public unsafe bool IsNotifiable
		{
			[Register("isNotifiable", "()Z", "")]
			get { return _members.InstanceMethods.InvokeAbstractBooleanMethod("isNotifiable.()Z", this, null); }
		}

		public unsafe bool IsOnline
		{
			[Register("isOnline", "()Z", "")]
			get { return _members.InstanceMethods.InvokeAbstractBooleanMethod("isOnline.()Z", this, null); }
		}

		public unsafe bool IsSubscribed
		{
			[Register("isSubscribed", "()Z", "")]
			get { return _members.InstanceMethods.InvokeAbstractBooleanMethod("isSubscribed.()Z", this, null); }
		}

		/// <summary>
		/// Forwards to the Java object's dispose(). Because the class lists IDisposable again,
		/// disposing through the interface, as a using block does, reaches this method.
		/// </summary>
		[Register("dispose", "()V", "")]
		public unsafe void Dispose()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod("dispose.()V", this, null);
		}

		[Register("setAttributes", "(Lcom/twilio/chat/Attributes;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void SetAttributes(JsonAttributes attributes, StatusListener listener)
		{
			// Two slots, one per Java parameter, in the order of the signature; a null managed
			// argument is passed as a zero handle, which Java sees as null.
			JniArgumentValue* args = stackalloc JniArgumentValue[2];
			args[0] = new JniArgumentValue(attributes == null ? IntPtr.Zero : attributes.Handle);
			args[1] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod("setAttributes.(Lcom/twilio/chat/Attributes;Lcom/twilio/chat/StatusListener;)V", this, args);
			// Keeps both wrappers reachable until the Java call has returned, so their handles
			// cannot be released while it runs.
			GC.KeepAlive(attributes);
			GC.KeepAlive(listener);
		}

		[Register("setFriendlyName", "(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V", "")]
		public unsafe void SetFriendlyName(string friendlyName, StatusListener listener)
		{
			// Creates a Java string local reference that this method owns and must delete.
			IntPtr nativeFriendlyName = JNIEnv.NewString(friendlyName);
			try
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[2];
				args[0] = new JniArgumentValue(nativeFriendlyName);
				args[1] = new JniArgumentValue(listener == null ? IntPtr.Zero : listener.Handle);
				_members.InstanceMethods.InvokeAbstractVoidMethod("setFriendlyName.(Ljava/lang/String;Lcom/twilio/chat/StatusListener;)V", this, args);
			}
			finally
			{
				// Runs even if the Java call throws, so the string reference is always freed.
				JNIEnv.DeleteLocalRef(nativeFriendlyName);
				GC.KeepAlive(listener);
			}
		}

		[Register("unsubscribe", "()V", "")]
		public unsafe void Unsubscribe()
		{
			_members.InstanceMethods.InvokeAbstractVoidMethod("unsubscribe.()V", this, null);
		}

		/// <summary>
		/// Wraps the Java enum of reasons for a user update; instances come only from the Java
		/// side.
		/// </summary>
		[Register("com/twilio/chat/User$UpdateReason", DoNotGenerateAcw = true)]
		public sealed class UpdateReason : Java.Lang.Enum
		{
			static readonly JniPeerMembers _members = new XAPeerMembers("com/twilio/chat/User$UpdateReason", typeof(UpdateReason));

			[Register("ATTRIBUTES")]
			public static UpdateReason Attributes
			{
				get
				{
					// Reads the Java static field on every access and wraps the reference it
					// returns.
					var value = _members.StaticFields.GetObjectValue("ATTRIBUTES.Lcom/twilio/chat/User$UpdateReason;");
					return Java.Lang.Object.GetObject<UpdateReason>(value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("FRIENDLY_NAME")]
			public static UpdateReason FriendlyName
			{
				get
				{
					var value = _members.StaticFields.GetObjectValue("FRIENDLY_NAME.Lcom/twilio/chat/User$UpdateReason;");
					return Java.Lang.Object.GetObject<UpdateReason>(value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("REACHABILITY_NOTIFIABLE")]
			public static UpdateReason ReachabilityNotifiable
			{
				get
				{
					var value = _members.StaticFields.GetObjectValue("REACHABILITY_NOTIFIABLE.Lcom/twilio/chat/User$UpdateReason;");
					return Java.Lang.Object.GetObject<UpdateReason>(value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			[Register("REACHABILITY_ONLINE")]
			public static UpdateReason ReachabilityOnline
			{
				get
				{
					var value = _members.StaticFields.GetObjectValue("REACHABILITY_ONLINE.Lcom/twilio/chat/User$UpdateReason;");
					return Java.Lang.Object.GetObject<UpdateReason>(value.Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			internal static IntPtr class_ref
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers
			{
				get { return _members; }
			}

			protected override IntPtr ThresholdClass
			{
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override System.Type ThresholdType
			{
				get { return _members.ManagedPeerType; }
			}

			internal UpdateReason(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
			{
			}

			/// <summary>
			/// The int the Java enum constant reports through getValue().
			/// </summary>
			public unsafe int Value
			{
				[Register("getValue", "()I", "")]
				get { return _members.InstanceMethods.InvokeAbstractInt32Method("getValue.()I", this, null); }
			}

			/// <summary>
			/// Passes the int to the Java static fromInt and wraps whichever constant it returns.
			/// </summary>
			[Register("fromInt", "(I)Lcom/twilio/chat/User$UpdateReason;", "")]
			public static unsafe UpdateReason FromInt(int value)
			{
				JniArgumentValue* args = stackalloc JniArgumentValue[1];
				args[0] = new JniArgumentValue(value);
				var result = _members.StaticMethods.InvokeObjectMethod("fromInt.(I)Lcom/twilio/chat/User$UpdateReason;", args);
				return Java.Lang.Object.GetObject<UpdateReason>(result.Handle, JniHandleOwnership.TransferLocalRef);
			}

			[Register("valueOf", "(Ljava/lang/String;)Lcom/twilio/chat/User$UpdateReason;", "")]
			public static unsafe UpdateReason ValueOf(string name)
			{
				// The name is passed as a Java string that the finally block deletes, whether
				// valueOf returns or throws.
				IntPtr nativeName = JNIEnv.NewString(name);
				try
				{
					JniArgumentValue* args = stackalloc JniArgumentValue[1];
					args[0] = new JniArgumentValue(nativeName);
					JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/twilio/chat/User$UpdateReason;", args);
					return Java.Lang.Object.GetObject<UpdateReason>(result.Handle, JniHandleOwnership.TransferLocalRef);
				}
				finally
				{
					JNIEnv.DeleteLocalRef(nativeName);
				}
			}

			[Register("values", "()[Lcom/twilio/chat/User$UpdateReason;", "")]
			public static unsafe UpdateReason[] Values()
			{
				var result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/twilio/chat/User$UpdateReason;", null);
				// Converts the returned Java array into a managed UpdateReason[] and takes over
				// its local reference.
				return (UpdateReason[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(UpdateReason));
			}
		}
	}
}
