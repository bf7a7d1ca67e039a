// Stands in for Mono.Android's Android.Runtime.JavaList, JavaList<T> and JavaDictionary<K,V>: java.util lists and maps marshalled through the in-process Java table.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static Android.Runtime.JavaSide;

namespace Android.Runtime
{
	public static class JavaList
	{
		/// <summary>The list's items: strings as strings, other objects as Java.Lang.Object peers.</summary>
		public static IList FromJniHandle (nint handle, JniHandleOwnership transfer)
		{
			var items = (List<JObject>) Get (handle)?.Value;
			if (items == null)
				return null;
			// The items are copied into a new managed list, so later changes to it don't reach the
			// Java list. Mono.Android instead returns a JavaList that wraps the Java object
			// itself.
			var list = new ArrayList (items.Select (item => ToManaged (item, typeof (Java.Lang.Object))).ToList ());
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteRef (handle);
			return list;
		}
	}

	public static class JavaList<T>
	{
		public static IList<T> FromJniHandle (nint handle, JniHandleOwnership transfer)
		{
			var items = (List<JObject>) Get (handle)?.Value;
			if (items == null)
				return null;
			var list = items.Select (item => (T) ToManaged (item, typeof (T))).ToList ();
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteRef (handle);
			return list;
		}

		public static nint ToLocalJniHandle (IList<T> items) =>
			items == null ? 0 : NewRef (new JObject { Class = "java/util/ArrayList", Value = items.Select (item => ToJava (item)).ToList () });
	}

	public static class JavaDictionary<K, V>
	{
		public static IDictionary<K, V> FromJniHandle (nint handle, JniHandleOwnership transfer)
		{
			var pairs = (List<KeyValuePair<JObject, JObject>>) Get (handle)?.Value;
			if (pairs == null)
				return null;
			var map = pairs.ToDictionary (p => (K) ToManaged (p.Key, typeof (K)), p => (V) ToManaged (p.Value, typeof (V)));
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteRef (handle);
			return map;
		}

		public static nint ToLocalJniHandle (IDictionary<K, V> dictionary) =>
			dictionary == null ? 0 : NewRef (new JObject {
				Class = "java/util/HashMap",
				Value = dictionary.Select (p => new KeyValuePair<JObject, JObject> (ToJava (p.Key), ToJava (p.Value))).ToList (),
			});
	}
}
