// Stands in for Mono.Android's Android.Runtime.JNIEnv and JValue: strings, references, method and field IDs, calls, arrays and instance creation over the in-process Java table.
using System;
using System.Linq;
using static Android.Runtime.JavaSide;

namespace Android.Runtime
{
	public struct JValue
	{
		internal readonly long Bits;

		public JValue (nint value) => Bits = value;
		public JValue (int value) => Bits = value;
		public JValue (long value) => Bits = value;
		public JValue (IJavaObject value) => Bits = value == null ? 0 : value.Handle;
	}

	public static class JNIEnv
	{
		public static string GetString (nint value, JniHandleOwnership transfer)
		{
			var s = (string) Get (value)?.Value;
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (value);
			return s;
		}

		public static nint NewString (string text) => NewRef (ToJava (text));

		public static void DeleteLocalRef (nint handle) => DeleteRef (handle);

		public static void DeleteGlobalRef (nint handle) => DeleteRef (handle);

		public static nint NewGlobalRef (nint handle) => NewRef (Get (handle));

		public static nint GetObjectClass (nint handle) => ClassRef (Get (handle).Class);

		public static bool IsInstanceOf (nint obj, nint clazz) => JavaSide.IsInstanceOf (obj, clazz);

		public static string GetClassNameFromInstance (nint handle) => Get (handle).Class.Replace ('/', '.');

		public static nint GetMethodID (nint kls, string name, string signature) => NewId ((string) Get (kls).Value, name, signature);

		public static nint GetStaticFieldID (nint kls, string name, string signature) => NewId ((string) Get (kls).Value, name, signature);

		public static nint GetStaticObjectField (nint kls, nint fieldID)
		{
			var f = Id (fieldID);
			return NewRef ((JObject) Static (f.Class, f.Name, f.Signature));
		}

		public static double GetStaticDoubleField (nint kls, nint fieldID)
		{
			var f = Id (fieldID);
			return (double) Static (f.Class, f.Name, f.Signature);
		}

		static unsafe void Call (nint handle, nint methodID, JValue* args)
		{
			var m = Id (methodID);
			Note ("call", m.Class, m.Name, m.Signature, View (Get (handle)), Arguments (m.Signature, i => args [i].Bits));
		}

		public static unsafe void CallVoidMethod (nint jobject, nint jmethod) => Call (jobject, jmethod, null);
		public static unsafe void CallVoidMethod (nint jobject, nint jmethod, JValue* parms) => Call (jobject, jmethod, parms);
		/// <summary>
		/// CallObjectMethod, CallBooleanMethod and CallIntMethod give a fixed 0 or false in this
		/// stub, whatever the Java method would give. In Mono.Android they return the method's
		/// actual result.
		/// </summary>
		public static unsafe nint CallObjectMethod (nint jobject, nint jmethod) { Call (jobject, jmethod, null); return 0; }
		public static unsafe nint CallObjectMethod (nint jobject, nint jmethod, JValue* parms) { Call (jobject, jmethod, parms); return 0; }
		public static unsafe bool CallBooleanMethod (nint jobject, nint jmethod) { Call (jobject, jmethod, null); return false; }
		public static unsafe bool CallBooleanMethod (nint jobject, nint jmethod, JValue* parms) { Call (jobject, jmethod, parms); return false; }
		public static unsafe int CallIntMethod (nint jobject, nint jmethod) { Call (jobject, jmethod, null); return 0; }

		/// <summary>Allocates an object of a generated Java wrapper class; its constructor runs in FinishCreateInstance.</summary>
		public static nint StartCreateInstance (string jniClassName, string signature, params JValue [] constructorParameters) => NewObject (jniClassName);

		public static void FinishCreateInstance (nint instance, string signature, params JValue [] constructorParameters)
		{
			var o = Get (instance);
			Note ("new", o.Class, "<init>", signature, View (o), Arguments (signature, i => constructorParameters [i].Bits));
		}

		public static nint ToLocalJniHandle (IJavaObject value) => value == null ? 0 : NewRef (Get (value.Handle));

		public static nint NewArray<T> (T [] array)
		{
			if (array == null)
				return 0;
			var element = typeof (T);
			var o = new JObject { Class = "[" + Descriptor (element) };
			if (element.IsPrimitive)
				o.Value = array.Clone ();
			else
				o.Value = array.Select (item => ToJava (item)).ToArray ();
			return NewRef (o);
		}

		public static void CopyArray<T> (nint src, T [] dest)
		{
			var value = Get (src).Value;
			if (value is JObject [] items) {
				for (int i = 0; i < dest.Length && i < items.Length; i++)
					dest [i] = (T) ToManaged (items [i], typeof (T));
			} else
				Array.Copy ((Array) value, dest, Math.Min (dest.Length, ((Array) value).Length));
		}

		public static Array GetArray (nint array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			var o = Get (array_ptr);
			if (o == null)
				return null;
			Array result;
			if (o.Value is JObject [] items) {
				result = Array.CreateInstance (element_type, items.Length);
				for (int i = 0; i < items.Length; i++)
					result.SetValue (ToManaged (items [i], element_type), i);
			} else
				result = (Array) ((Array) o.Value).Clone ();
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteLocalRef (array_ptr);
			return result;
		}

		static string Descriptor (Type type) =>
			type == typeof (bool) ? "Z" : type == typeof (sbyte) ? "B" : type == typeof (char) ? "C" : type == typeof (short) ? "S" :
			type == typeof (int) ? "I" : type == typeof (long) ? "J" : type == typeof (float) ? "F" : type == typeof (double) ? "D" :
			"L" + (type == typeof (string) ? "java/lang/String" : ClassNameOf (type)) + ";";
	}
}
