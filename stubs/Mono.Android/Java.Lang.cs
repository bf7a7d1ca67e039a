// Stands in for Mono.Android's Java.Lang peers: Object (handle, peer binding, GetObject), Throwable, Exception, RuntimeException, Enum, Long, Integer and the IComparable, IIterable, ICloneable and Annotation.IAnnotation interfaces.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	/// <summary>
	/// Unlike Mono.Android's Object, this stub leaves ToString, Equals and GetHashCode to
	/// System.Object and does not call Java's toString, equals and hashCode.
	/// </summary>
	[Register ("java/lang/Object", DoNotGenerateAcw = true)]
	public class Object : IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		nint handle;

		/// <summary>A managed peer of a new Java object of its own Java class.</summary>
		public Object () => handle = JavaSide.NewPeer (this);

		public Object (nint handle, JniHandleOwnership transfer) => SetHandle (handle, transfer);

		public nint Handle => handle;

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual nint ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

		protected void SetHandle (nint value, JniHandleOwnership transfer) =>
			handle = value == 0 ? 0 : JavaSide.Bind (value, transfer, this);

		public static T GetObject<T> (nint handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			(T) JavaSide.GetObject (handle, transfer, typeof (T));

		public static T GetObject<T> (nint jnienv, nint handle, JniHandleOwnership transfer) where T : class, IJavaObject =>
			(T) JavaSide.GetObject (handle, transfer, typeof (T));

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (handle != 0)
				JavaSide.Unbind (handle, this);
			handle = 0;
		}
	}

	[Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
	public class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Throwable", typeof (Throwable));

		nint handle;

		/// <summary>
		/// Message and InnerException keep the System.Exception defaults here. In Mono.Android,
		/// this constructor reads them from the Java throwable's message and cause.
		/// </summary>
		protected Throwable (nint javaReference, JniHandleOwnership transfer) => SetHandle (javaReference, transfer);

		public nint Handle => handle;

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual nint ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => JniPeerMembers.ManagedPeerType;

		protected void SetHandle (nint value, JniHandleOwnership transfer) =>
			handle = value == 0 ? 0 : JavaSide.Bind (value, transfer, this);

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		protected virtual void Dispose (bool disposing)
		{
			if (handle != 0)
				JavaSide.Unbind (handle, this);
			handle = 0;
		}
	}

	[Register ("java/lang/Exception", DoNotGenerateAcw = true)]
	public class Exception : Throwable
	{
		protected Exception (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
	public class RuntimeException : Exception
	{
		protected RuntimeException (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/Enum", DoNotGenerateAcw = true)]
	public abstract class Enum : Object
	{
		protected Enum (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/Long", DoNotGenerateAcw = true)]
	public sealed class Long : Object
	{
		/// <summary>A java.lang.Long holding the value.</summary>
		public Long (long value) : base (JavaSide.NewObject ("java/lang/Long"), JniHandleOwnership.TransferLocalRef) =>
			JavaSide.Get (Handle).Value = value;

		internal Long (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/Integer", DoNotGenerateAcw = true)]
	public sealed class Integer : Object
	{
		internal Integer (nint javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}

	[Register ("java/lang/Comparable", "", "Java.Lang.IComparableInvoker")]
	public interface IComparable : IJavaObject, IJavaPeerable
	{
		int CompareTo (Object o);
	}

	[Register ("java/lang/Iterable", "", "Java.Lang.IIterableInvoker")]
	public interface IIterable : IJavaObject, IJavaPeerable
	{
		Java.Util.IIterator Iterator ();
	}

	[Register ("java/lang/Cloneable", "", "")]
	public interface ICloneable : IJavaObject, IJavaPeerable
	{
	}
}

namespace Java.Lang.Annotation
{
	[Register ("java/lang/annotation/Annotation", "", "Java.Lang.Annotation.IAnnotationInvoker")]
	public interface IAnnotation : IJavaObject, IJavaPeerable
	{
	}
}
