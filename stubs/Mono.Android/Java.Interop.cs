// Stands in for Java.Interop's peer-member API used by generated bindings: JniPeerMembers (instance/static methods and fields), JniType, JniObjectReference, JniArgumentValue, IJavaPeerable, JavaTypeParametersAttribute.
using System;
using Android.Runtime;
using static Android.Runtime.JavaSide;

namespace Java.Interop
{
	public interface IJavaPeerable : IDisposable
	{
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = false)]
	public sealed class JavaTypeParametersAttribute : Attribute
	{
		public JavaTypeParametersAttribute (string [] typeParameters)
		{
			TypeParameters = typeParameters;
		}

		public string [] TypeParameters { get; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference (nint handle) => Handle = handle;

		public nint Handle { get; }
	}

	public sealed class JniType
	{
		internal JniType (string name) => PeerReference = new JniObjectReference (ClassRef (name));

		public JniObjectReference PeerReference { get; }
	}

	public struct JniArgumentValue
	{
		internal readonly long Bits;

		public JniArgumentValue (nint value) => Bits = value;
		public JniArgumentValue (bool value) => Bits = value ? 1 : 0;
		public JniArgumentValue (sbyte value) => Bits = value;
		public JniArgumentValue (int value) => Bits = value;
		public JniArgumentValue (long value) => Bits = value;
		public JniArgumentValue (float value) => Bits = BitConverter.SingleToInt32Bits (value);
		public JniArgumentValue (double value) => Bits = BitConverter.DoubleToInt64Bits (value);
		public JniArgumentValue (IJavaPeerable value) => Bits = value == null ? 0 : ((IJavaObject) value).Handle;
	}

	public class JniPeerMembers
	{
		readonly string name;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			name = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			JniPeerType = new JniType (jniPeerTypeName);
			InstanceMethods = new JniInstanceMethods (this);
			StaticMethods = new JniStaticMethods (this);
			StaticFields = new JniStaticFields (this);
			InstanceFields = new JniInstanceFields ();
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniStaticFields StaticFields { get; }
		public JniInstanceFields InstanceFields { get; }

		static (string Name, string Signature) Split (string encodedMember)
		{
			int dot = encodedMember.IndexOf ('.');
			return (encodedMember.Substring (0, dot), encodedMember.Substring (dot + 1));
		}

		unsafe void Call (string kind, string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
		{
			var (member, signature) = Split (encodedMember);
			Note (kind, name, member, signature, self == null ? null : View (Get (((IJavaObject) self).Handle)), Arguments (signature, i => parameters [i].Bits));
		}

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members) => this.members = members;

			/// <summary>Allocates the Java object: of this class, or of a managed subclass's own Java class.</summary>
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters) =>
				new JniObjectReference (NewObject (declaringType == members.ManagedPeerType ? members.name : ClassNameOf (declaringType)));

			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters) =>
				members.Call ("new", "<init>." + constructorSignature, self, parameters);

			/// <summary>
			/// Every non-void Invoke method here returns a fixed default (false, 0 or an empty
			/// reference) after the call is noted. In Java.Interop these return the value the Java
			/// method gives.
			/// </summary>
			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call ("call", encodedMember, self, parameters);
			public unsafe bool InvokeVirtualBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return false; }
			public unsafe int InvokeVirtualInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe long InvokeVirtualInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe float InvokeVirtualSingleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe double InvokeVirtualDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return default; }
			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => members.Call ("call", encodedMember, self, parameters);
			public unsafe bool InvokeAbstractBooleanMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return false; }
			public unsafe sbyte InvokeAbstractSByteMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe int InvokeAbstractInt32Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe long InvokeAbstractInt64Method (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe double InvokeAbstractDoubleMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return 0; }
			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) { members.Call ("call", encodedMember, self, parameters); return default; }
		}

		public sealed class JniStaticMethods
		{
			readonly JniPeerMembers members;

			internal JniStaticMethods (JniPeerMembers members) => this.members = members;

			/// <summary>
			/// As with the instance methods, the non-void static Invoke methods return only a
			/// default value here. Java.Interop returns the static method's actual result.
			/// </summary>
			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => members.Call ("static", encodedMember, null, parameters);
			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) { members.Call ("static", encodedMember, null, parameters); return false; }
			public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) { members.Call ("static", encodedMember, null, parameters); return 0; }
			public unsafe long InvokeInt64Method (string encodedMember, JniArgumentValue* parameters) { members.Call ("static", encodedMember, null, parameters); return 0; }
			public unsafe double InvokeDoubleMethod (string encodedMember, JniArgumentValue* parameters) { members.Call ("static", encodedMember, null, parameters); return 0; }
			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters) { members.Call ("static", encodedMember, null, parameters); return default; }
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers members;

			internal JniStaticFields (JniPeerMembers members) => this.members = members;

			public JniObjectReference GetObjectValue (string encodedMember)
			{
				var (field, signature) = Split (encodedMember);
				return new JniObjectReference (NewRef ((JObject) Static (members.name, field, signature)));
			}

			public int GetInt32Value (string encodedMember)
			{
				var (field, signature) = Split (encodedMember);
				return (int) Static (members.name, field, signature);
			}

			public void SetValue (string encodedMember, int value) => SetStatic (members.name, Split (encodedMember).Name, value);
		}

		public sealed class JniInstanceFields
		{
			internal JniInstanceFields ()
			{
			}

			public JniObjectReference GetObjectValue (string encodedMember, IJavaPeerable self) =>
				new JniObjectReference (NewRef ((JObject) Field (((IJavaObject) self).Handle, Split (encodedMember).Name)));

			public void SetValue (string encodedMember, IJavaPeerable self, JniObjectReference value) =>
				SetField (((IJavaObject) self).Handle, Split (encodedMember).Name, Get (value.Handle));
		}
	}
}
