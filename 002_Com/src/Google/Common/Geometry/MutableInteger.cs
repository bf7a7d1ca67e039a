/*
 * Wraps a Java mutable int holder so .NET code can create one, change it and read it back. Each
 * public virtual method sends its call through the shared static _members table to the Java method
 * with the same JNI name and signature. Calls also run the other way: every method has a static n_
 * callback and a lazily built delegate, so Java can reach a managed subclass that overrides it. No
 * field on the managed side stores the value; it exists only in the Java object behind Handle.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Google.Common.Geometry
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']"
	[Register("com/google/common/geometry/MutableInteger", DoNotGenerateAcw = true)]
	public class MutableInteger : Java.Lang.Object
	{
		/// <summary>
		/// JNI handle of the Java class, read from _members; `new` hides the base member of the
		/// same name.
		/// </summary>
		internal new static IntPtr class_ref
		{
			get
			{
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether this peer takes over the
		/// passed reference or leaves it with the caller.
		/// </summary>
		protected MutableInteger(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{

		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/constructor[@name='MutableInteger' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register(".ctor", "(I)V", "")]
		public unsafe MutableInteger(int i) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when this managed peer is being attached to a Java object
			// created elsewhere, so building a second Java instance here would orphan one of them.
			if (Handle != IntPtr.Zero)
				return;

			// One JNI argument slot on the stack; it lives only for this constructor call, which
			// is long enough for the two create calls below.
			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(i);
			// The runtime type of this object is passed rather than typeof(MutableInteger), so a
			// managed subclass is created against its own Java class.
			var __r = _members.InstanceMethods.StartCreateInstance("(I)V", ((object)this).GetType(), __args);
			// The peer must hold the new handle before FinishCreateInstance runs, so that any Java
			// callback made during construction finds this managed object.
			SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance("(I)V", this, __args);
		}


		/// <summary>
		/// Delegate for Java-to-managed calls of add; it stays null until first requested and is
		/// then reused for every later request.
		/// </summary>
		static Delegate cb_add_I;
#pragma warning disable 0169
		/// <summary>
		/// Named by the Register attribute on Add; the runtime asks for it when a managed override
		/// of Add must be callable from Java.
		/// </summary>
		static Delegate GetAdd_IHandler()
		{
			if (cb_add_I == null)
				cb_add_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_Add_I);
			return cb_add_I;
		}

		/// <summary>
		/// Entry point from Java: it finds the existing managed peer without taking ownership of
		/// native__this, then calls Add virtually so an override runs.
		/// </summary>
		static void n_Add_I(IntPtr jnienv, IntPtr native__this, int amount)
		{
			Com.Google.Common.Geometry.MutableInteger __this = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.MutableInteger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Add(amount);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/method[@name='add' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("add", "(I)V", "GetAdd_IHandler")]
		public virtual unsafe void Add(int amount)
		{
			// The "name.signature" string is the key _members uses to look up and cache the Java
			// method ID.
			const string __id = "add.(I)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(amount);
			// Virtual invocation, so an override in a Java subclass runs instead of the base
			// method.
			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
		}

		static Delegate cb_decrement;
#pragma warning disable 0169
		static Delegate GetDecrementHandler()
		{
			if (cb_decrement == null)
				cb_decrement = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Decrement);
			return cb_decrement;
		}

		static void n_Decrement(IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Common.Geometry.MutableInteger __this = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.MutableInteger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Decrement();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/method[@name='decrement' and count(parameter)=0]"
		[Register("decrement", "()V", "GetDecrementHandler")]
		public virtual unsafe void Decrement()
		{
			const string __id = "decrement.()V";

			// No parameters, so a null argument pointer is passed.
			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
		}

		static Delegate cb_increment;
#pragma warning disable 0169
		static Delegate GetIncrementHandler()
		{
			if (cb_increment == null)
				cb_increment = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>)n_Increment);
			return cb_increment;
		}

		static void n_Increment(IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Common.Geometry.MutableInteger __this = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.MutableInteger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Increment();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/method[@name='increment' and count(parameter)=0]"
		[Register("increment", "()V", "GetIncrementHandler")]
		public virtual unsafe void Increment()
		{
			const string __id = "increment.()V";

			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, null);
		}

		static Delegate cb_intValue;
#pragma warning disable 0169
		static Delegate GetIntValueHandler()
		{
			if (cb_intValue == null)
				cb_intValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, int>)n_IntValue);
			return cb_intValue;
		}

		static int n_IntValue(IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Common.Geometry.MutableInteger __this = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.MutableInteger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The int result goes straight back to Java; primitives need no handle conversion.
			return __this.IntValue();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/method[@name='intValue' and count(parameter)=0]"
		[Register("intValue", "()I", "GetIntValueHandler")]
		public virtual unsafe int IntValue()
		{
			const string __id = "intValue.()I";

			return _members.InstanceMethods.InvokeVirtualInt32Method(__id, this, null);
		}

		static Delegate cb_integerValue;
#pragma warning disable 0169
		static Delegate GetIntegerValueHandler()
		{
			if (cb_integerValue == null)
				cb_integerValue = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_IntegerValue);
			return cb_integerValue;
		}

		static IntPtr n_IntegerValue(IntPtr jnienv, IntPtr native__this)
		{
			Com.Google.Common.Geometry.MutableInteger __this = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.MutableInteger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The boxed result is turned into a new local reference, because Java expects a JNI
			// handle, not a managed object.
			return JNIEnv.ToLocalJniHandle(__this.IntegerValue());
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/method[@name='integerValue' and count(parameter)=0]"
		[Register("integerValue", "()Ljava/lang/Integer;", "GetIntegerValueHandler")]
		public virtual unsafe Java.Lang.Integer IntegerValue()
		{
			const string __id = "integerValue.()Ljava/lang/Integer;";

			var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
			// TransferLocalRef lets the returned wrapper adopt the local reference, so none is
			// deleted here; the ! operator only silences the nullable warning and checks nothing.
			return global::Java.Lang.Object.GetObject<Java.Lang.Integer>(__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		static Delegate cb_setValue_I;
#pragma warning disable 0169
		static Delegate GetSetValue_IHandler()
		{
			if (cb_setValue_I == null)
				cb_setValue_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_SetValue_I);
			return cb_setValue_I;
		}

		static void n_SetValue_I(IntPtr jnienv, IntPtr native__this, int value)
		{
			Com.Google.Common.Geometry.MutableInteger __this = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.MutableInteger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.SetValue(value);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/method[@name='setValue' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("setValue", "(I)V", "GetSetValue_IHandler")]
		public virtual unsafe void SetValue(int value)
		{
			const string __id = "setValue.(I)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(value);
			// The value is passed as is; any range rule belongs to the Java method.
			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
		}

		static Delegate cb_subtract_I;
#pragma warning disable 0169
		static Delegate GetSubtract_IHandler()
		{
			if (cb_subtract_I == null)
				cb_subtract_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>)n_Subtract_I);
			return cb_subtract_I;
		}

		static void n_Subtract_I(IntPtr jnienv, IntPtr native__this, int amount)
		{
			Com.Google.Common.Geometry.MutableInteger __this = global::Java.Lang.Object.GetObject<Com.Google.Common.Geometry.MutableInteger>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.Subtract(amount);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.google.common.geometry']/class[@name='MutableInteger']/method[@name='subtract' and count(parameter)=1 and parameter[1][@type='int']]"
		[Register("subtract", "(I)V", "GetSubtract_IHandler")]
		public virtual unsafe void Subtract(int amount)
		{
			const string __id = "subtract.(I)V";

			JniArgumentValue* __args = stackalloc JniArgumentValue[1];
			__args[0] = new JniArgumentValue(amount);
			// Same packing as Add; only the Java method name differs.
			_members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
		}

		/// <summary>
		/// One table per type holds the class handle and the cached method IDs; every member above
		/// depends on it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers("com/google/common/geometry/MutableInteger", typeof(MutableInteger));

		/// <summary>
		/// Hands the base class this type's member table, so inherited calls resolve against
		/// com/google/common/geometry/MutableInteger.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers
		{
			get { return _members; }
		}

		/// <summary>
		/// Tells the base class which Java class counts as this binding's own when it dispatches
		/// calls.
		/// </summary>
		protected override IntPtr ThresholdClass
		{
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of ThresholdClass; the two describe the same class.
		/// </summary>
		protected override global::System.Type ThresholdType
		{
			get { return _members.ManagedPeerType; }
		}
	}
}
