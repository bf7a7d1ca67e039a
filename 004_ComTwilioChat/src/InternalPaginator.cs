/*
 * Wraps a Java Paginator object so managed code can read one page of results and ask for the next.
 * Each member makes a direct JNI call on the wrapped instance through the shared _members table,
 * with no caching. As a result, HasNextPage, Items and PageSize reflect the Java object at the
 * moment of each access. RequestNextPage hands a callback listener to Java, and Dispose forwards
 * to the Java dispose method.
 */
using System;
using System.Collections;
using Android.Runtime;
using Java.Interop;

namespace Com.Twilio.Chat {

	[global::Android.Runtime.Register ("com/twilio/chat/Paginator", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
	public sealed class InternalPaginator : global::Java.Lang.Object, IDisposable, global::System.IDisposable {

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/twilio/chat/Paginator", typeof (InternalPaginator));

			internal static IntPtr class_ref {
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

		internal InternalPaginator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='hasNextPage' and count(parameter)=0]"
		public unsafe bool HasNextPage {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='hasNextPage' and count(parameter)=0]"
			[Register ("hasNextPage", "()Z", "")]
			get {
				const string __id = "hasNextPage.()Z";
				// The call is dispatched to the Java implementation of hasNextPage on each read.
				var __rm = _members.InstanceMethods.InvokeAbstractBooleanMethod (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='getItems' and count(parameter)=0]"
		public unsafe global::System.Collections.IList Items {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='getItems' and count(parameter)=0]"
			[Register ("getItems", "()Ljava/util/ArrayList;", "")]
			get {
				const string __id = "getItems.()Ljava/util/ArrayList;";
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
				// The returned local reference is passed to JavaList with TransferLocalRef, so the
				// list takes ownership of it. The list wraps the Java ArrayList rather than
				// copying its elements.
				return global::Android.Runtime.JavaList.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='getPageSize' and count(parameter)=0]"
		public unsafe long PageSize {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='getPageSize' and count(parameter)=0]"
			[Register ("getPageSize", "()J", "")]
			get {
				const string __id = "getPageSize.()J";
				// The Java method returns a long (JNI type J), which is why the property is
				// 64-bit.
				var __rm = _members.InstanceMethods.InvokeAbstractInt64Method (__id, this, null);
				return __rm;
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='dispose' and count(parameter)=0]"
		[Register ("dispose", "()V", "")]
		public unsafe void Dispose () {
			// Because the class also lists System.IDisposable, this single method serves both
			// interfaces, so a using block on the paginator ends in the Java dispose call.
			const string __id = "dispose.()V";
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.twilio.chat']/interface[@name='Paginator']/method[@name='requestNextPage' and count(parameter)=1 and parameter[1][@type='com.twilio.chat.CallbackListener<T>']]"
		[Register ("requestNextPage", "(Lcom/twilio/chat/CallbackListener;)V", "")]
		public unsafe void RequestNextPage (global::Com.Twilio.Chat.CallbackListener listener) {
			const string __id = "requestNextPage.(Lcom/twilio/chat/CallbackListener;)V";
			// A one-slot argument array on the stack; a null listener is sent as a zero handle,
			// which Java receives as null.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((listener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) listener).Handle);
			_members.InstanceMethods.InvokeAbstractVoidMethod (__id, this, __args);
			// Keeps the listener wrapper reachable until the JNI call returns, so its Java handle
			// cannot be collected during the call.
			GC.KeepAlive (listener);
		}
	}
}
