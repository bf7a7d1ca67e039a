// Stands in for the Java VM behind Mono.Android's JNI bridge: the table of Java objects that handles name, the record of Java calls, and delivery of Java callbacks to managed peers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Android.Runtime
{
	/// <summary>One call made from managed code into Java.</summary>
	public sealed class JavaCall
	{
		internal JavaCall (string kind, string javaClass, string name, string signature, object instance, object[] arguments)
		{
			Kind = kind;
			Class = javaClass;
			Name = name;
			Signature = signature;
			Instance = instance;
			Arguments = arguments;
		}

		/// <summary>"new", "call" (instance method) or "static".</summary>
		public string Kind { get; }
		public string Class { get; }
		public string Name { get; }
		public string Signature { get; }
		/// <summary>The managed peer (or Java value) the method or constructor ran on; null for static calls.</summary>
		public object Instance { get; }
		/// <summary>The arguments as Java received them: primitives, strings, lists, maps and arrays as values, objects as their managed peers.</summary>
		public object[] Arguments { get; }

		public override string ToString () => $"{Kind} {Class}.{Name}{Signature} ({string.Join (", ", Arguments.Select (JavaSide.Show))})";
	}

	/// <summary>One Java callback delivered to a managed peer.</summary>
	public sealed class JavaCallback
	{
		internal JavaCallback (object target, string name, string signature, object[] arguments, object result)
		{
			Target = target;
			Name = name;
			Signature = signature;
			Arguments = arguments;
			Result = result;
		}

		public object Target { get; }
		public string Name { get; }
		public string Signature { get; }
		public object[] Arguments { get; }
		public object Result { get; }

		public override string ToString () => $"{Target.GetType ().Name}.{Name}{Signature} ({string.Join (", ", Arguments.Select (JavaSide.Show))}) -> {JavaSide.Show (Result)}";
	}

	/// <summary>The calls and callbacks of the code that runs while it is the current log (it flows with async calls).</summary>
	public sealed class JavaLog : IDisposable
	{
		readonly JavaLog previous;

		internal JavaLog (JavaLog previous) => this.previous = previous;

		public List<JavaCall> Calls { get; } = new List<JavaCall> ();
		public List<JavaCallback> Callbacks { get; } = new List<JavaCallback> ();

		public void Dispose () => JavaSide.current.Value = previous;
	}

	/// <summary>
	/// The Java side of this process. A handle is a key of an in-process table of Java objects; a local or global
	/// reference is a new key to the same object. Java methods do nothing but get recorded, and answer their return
	/// type's default.
	/// </summary>
	public static class JavaSide
	{
		internal sealed class JObject
		{
			public string Class;
			// string, boxed primitive, primitive array, JObject[], List<JObject>, List<KeyValuePair<JObject, JObject>>; a class object holds its name
			public object Value;
			public object Peer;
			public Dictionary<string, object> Fields;

			public override string ToString () => "<" + Class + ">";
		}

		internal static readonly AsyncLocal<JavaLog> current = new AsyncLocal<JavaLog> ();
		static readonly object gate = new object ();
		static readonly Dictionary<nint, JObject> refs = new Dictionary<nint, JObject> ();
		static readonly Dictionary<nint, (string Class, string Name, string Signature)> ids = new Dictionary<nint, (string, string, string)> ();
		static readonly Dictionary<string, JObject> classes = new Dictionary<string, JObject> ();
		static readonly Dictionary<string, object> statics = new Dictionary<string, object> ();
		static long next = 0x1000;

		/// <summary>Makes a new log current for this flow of calls; disposing it restores the previous one.</summary>
		public static JavaLog Record () => current.Value = new JavaLog (current.Value);

		/// <summary>A new Java object of the class, with no managed peer, as Java would hand it over (a local reference).</summary>
		public static nint NewObject (string javaClass) => NewRef (new JObject { Class = javaClass });

		public static string ClassOf (nint handle) => Get (handle)?.Class;

		/// <summary>What the handle holds, seen from managed code (see JavaCall.Arguments).</summary>
		public static object ValueOf (nint handle) => View (Get (handle));

		/// <summary>
		/// Java calls method name+signature on the object: the [Register (name, signature, connector)] on the peer's
		/// class, its bases or its interfaces names the static Get…Handler that gives the marshalling delegate, which
		/// is invoked with (jnienv, handle, args…). Strings and peers are passed as new local references.
		/// Returns what the method returned (objects as values or peers).
		/// </summary>
		public static object Deliver (object target, string name, string signature, params object[] args)
		{
			nint handle = target is IJavaObject p ? p.Handle : (nint) target;
			var peer = Get (handle)?.Peer ?? throw new InvalidOperationException ($"0x{handle:x} has no managed peer to call back");
			var handler = FindHandler (peer.GetType (), name, signature)
				?? throw new MissingMethodException ($"No [Register (\"{name}\", \"{signature}\", connector)] on {peer.GetType ()}");
			var parameters = handler.GetType ().GetMethod ("Invoke").GetParameters ();
			if (parameters.Length != args.Length + 2)
				throw new ArgumentException ($"{name}{signature} takes {parameters.Length - 2} arguments");
			var values = new object [parameters.Length];
			var locals = new List<nint> ();
			values [0] = (nint) 1;
			values [1] = handle;
			for (int i = 0; i < args.Length; i++) {
				var type = parameters [i + 2].ParameterType;
				if (type == typeof (nint) && !(args [i] is nint)) {
					var local = args [i] == null ? 0 : NewRef (ToJava (args [i]));
					if (local != 0)
						locals.Add (local);
					values [i + 2] = local;
				} else
					values [i + 2] = type == typeof (nint) ? args [i] : Convert.ChangeType (args [i], type);
			}
			object result;
			try {
				result = handler.DynamicInvoke (values);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			} finally {
				foreach (var local in locals)
					DeleteRef (local);
			}
			if (result is nint returned) {
				result = View (Get (returned));
				DeleteRef (returned);
			}
			current.Value?.Callbacks.Add (new JavaCallback (peer, name, signature, args.Select (a => a is nint h ? ValueOf (h) : a).ToArray (), result));
			return result;
		}

		static Delegate FindHandler (Type type, string name, string signature)
		{
			var types = new List<Type> ();
			for (var t = type; t != null; t = t.BaseType)
				types.Add (t);
			types.AddRange (type.GetInterfaces ());
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (var t in types) {
				foreach (var member in t.GetMethods (all)) {
					var reg = member.GetCustomAttribute<RegisterAttribute> (false);
					if (reg == null || reg.Name != name || reg.Signature != signature || string.IsNullOrEmpty (reg.Connector))
						continue;
					var parts = reg.Connector.Split (':', 2);
					var owner = parts.Length == 1 ? t : FindType (parts [1]);
					var getter = owner?.GetMethod (parts [0], BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)
						?? throw new MissingMethodException ($"Connector {reg.Connector} not found");
					return (Delegate) getter.Invoke (null, null);
				}
			}
			return null;
		}

		static Type FindType (string assemblyQualifiedName)
		{
			var parts = assemblyQualifiedName.Split (',', 2);
			var assembly = AppDomain.CurrentDomain.GetAssemblies ().FirstOrDefault (a => a.GetName ().Name == parts [1].Trim ());
			return assembly?.GetType (parts [0].Trim ()) ?? Type.GetType (assemblyQualifiedName);
		}

		internal static nint NewRef (JObject o)
		{
			if (o == null)
				return 0;
			lock (gate) {
				var handle = (nint) (++next);
				refs [handle] = o;
				return handle;
			}
		}

		internal static JObject Get (nint handle)
		{
			if (handle == 0)
				return null;
			lock (gate)
				return refs.TryGetValue (handle, out var o) ? o : throw new ArgumentException ($"JNI handle 0x{handle:x} is not a live reference");
		}

		internal static void DeleteRef (nint handle)
		{
			lock (gate)
				refs.Remove (handle);
		}

		internal static nint ClassRef (string name)
		{
			lock (gate) {
				if (!classes.TryGetValue (name, out var c))
					classes [name] = c = new JObject { Class = "java/lang/Class", Value = name };
				return NewRef (c);
			}
		}

		internal static nint NewId (string javaClass, string name, string signature)
		{
			lock (gate) {
				var id = (nint) (++next);
				ids [id] = (javaClass, name, signature);
				return id;
			}
		}

		internal static (string Class, string Name, string Signature) Id (nint id)
		{
			lock (gate)
				return ids [id];
		}

		/// <summary>The Java class a managed type stands for: its own [Register] name, or one made from its name (as for a generated Java wrapper).</summary>
		internal static string ClassNameOf (Type type) =>
			type.GetCustomAttribute<RegisterAttribute> (false)?.Name
				?? (type.Namespace ?? "").ToLowerInvariant ().Replace ('.', '/') + "/" + type.Name;

		/// <summary>A new Java object bound to a managed peer; gives its global reference.</summary>
		internal static nint NewPeer (object peer) => NewRef (new JObject { Class = ClassNameOf (peer.GetType ()), Peer = peer });

		/// <summary>Binds a peer to the object a handle names and gives the peer's own reference.</summary>
		internal static nint Bind (nint handle, JniHandleOwnership transfer, object peer)
		{
			var o = Get (handle);
			lock (gate)
				o.Peer ??= peer;
			var own = NewRef (o);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteRef (handle);
			return own;
		}

		internal static void Unbind (nint handle, object peer)
		{
			lock (gate) {
				if (refs.TryGetValue (handle, out var o) && o.Peer == peer)
					o.Peer = null;
				refs.Remove (handle);
			}
		}

		/// <summary>The managed peer of a handle: the one bound to it, else a new one made by the type's (nint, JniHandleOwnership) constructor (an interface's or abstract class's through its XInvoker).</summary>
		internal static object GetObject (nint handle, JniHandleOwnership transfer, Type type)
		{
			var o = Get (handle);
			if (o == null)
				return null;
			if (o.Peer != null && type.IsInstanceOfType (o.Peer)) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					DeleteRef (handle);
				return o.Peer;
			}
			var concrete = type;
			if (type.IsInterface || type.IsAbstract)
				concrete = type.Assembly.GetType (type.FullName + "Invoker")
					?? throw new InvalidCastException ($"No invoker type for {type} to wrap a {o.Class}");
			var ctor = concrete.GetConstructor (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new [] { typeof (nint), typeof (JniHandleOwnership) }, null)
				?? throw new MissingMethodException ($"{concrete} has no (IntPtr, JniHandleOwnership) constructor");
			try {
				return ctor.Invoke (new object [] { handle, transfer });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		internal static bool IsInstanceOf (nint obj, nint clazz)
		{
			var o = Get (obj);
			var name = (string) Get (clazz).Value;
			if (o.Class == name || name == "java/lang/Object")
				return true;
			if (o.Peer == null)
				return false;
			var type = o.Peer.GetType ();
			return type.GetInterfaces ().Concat (Bases (type)).Any (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == name);
		}

		static IEnumerable<Type> Bases (Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				yield return t;
		}

		/// <summary>The Java object for a managed value: a string, or a peer's object.</summary>
		internal static JObject ToJava (object value) => value switch {
			null => null,
			string s => new JObject { Class = "java/lang/String", Value = s },
			IJavaObject p => Get (p.Handle),
			_ => throw new NotSupportedException ($"{value.GetType ()} does not marshal to Java"),
		};

		/// <summary>The managed value for a Java object: a string, or the peer of the given type.</summary>
		internal static object ToManaged (JObject value, Type type)
		{
			if (value == null)
				return null;
			if (type == typeof (string) || (value.Value is string && !typeof (IJavaObject).IsAssignableFrom (type)))
				return (string) value.Value;
			return GetObject (NewRef (value), JniHandleOwnership.TransferLocalRef, type);
		}

		internal static object View (JObject o) => o?.Value switch {
			null => o?.Peer ?? o,
			JObject [] items => items.Select (View).ToArray (),
			List<JObject> items => items.Select (View).ToList (),
			List<KeyValuePair<JObject, JObject>> pairs => pairs.ToDictionary (p => View (p.Key), p => View (p.Value)),
			Array primitives => primitives.Clone (),
			var value => value,
		};

		internal static string Show (object value) => value switch {
			null => "null",
			string s => "\"" + s + "\"",
			IDictionary d => "{" + string.Join (", ", d.Keys.Cast<object> ().Select (k => Show (k) + ": " + Show (d [k]))) + "}",
			IEnumerable e => "[" + string.Join (", ", e.Cast<object> ().Select (Show)) + "]",
			_ => value.ToString (),
		};

		internal static void Note (string kind, string javaClass, string name, string signature, object instance, object[] arguments) =>
			current.Value?.Calls.Add (new JavaCall (kind, javaClass, name, signature, instance, arguments));

		/// <summary>Reads JNI arguments by the parameter types of a JNI signature.</summary>
		internal static object[] Arguments (string signature, Func<int, long> bits)
		{
			var types = ParameterTypes (signature);
			var values = new object [types.Count];
			for (int i = 0; i < types.Count; i++) {
				long b = bits (i);
				values [i] = types [i] [0] switch {
					'Z' => (object) ((b & 0xff) != 0),
					'B' => (sbyte) b,
					'C' => (char) b,
					'S' => (short) b,
					'I' => (int) b,
					'J' => b,
					'F' => BitConverter.Int32BitsToSingle ((int) b),
					'D' => BitConverter.Int64BitsToDouble (b),
					_ => View (Get ((nint) b)),
				};
			}
			return values;
		}

		internal static List<string> ParameterTypes (string signature)
		{
			var types = new List<string> ();
			int i = 1;
			while (i < signature.Length && signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				i = signature [i] == 'L' ? signature.IndexOf (';', i) + 1 : i + 1;
				types.Add (signature.Substring (start, i - start));
			}
			return types;
		}

		/// <summary>A static field's value: what was set, else for an object field a Java object of the field's class made once (as a class's constants are), else the default.</summary>
		internal static object Static (string javaClass, string name, string signature)
		{
			lock (gate) {
				if (!statics.TryGetValue (javaClass + "." + name, out var value))
					statics [javaClass + "." + name] = value = signature [0] switch {
						'L' when signature != "Ljava/lang/String;" => new JObject { Class = signature.Substring (1, signature.Length - 2) },
						'I' => 0,
						'D' => 0d,
						_ => null,
					};
				return value;
			}
		}

		internal static void SetStatic (string javaClass, string name, object value)
		{
			lock (gate)
				statics [javaClass + "." + name] = value;
		}

		internal static object Field (nint self, string name)
		{
			var o = Get (self);
			lock (gate)
				return o.Fields != null && o.Fields.TryGetValue (name, out var value) ? value : null;
		}

		internal static void SetField (nint self, string name, object value)
		{
			var o = Get (self);
			lock (gate)
				(o.Fields ??= new Dictionary<string, object> ()) [name] = value;
		}
	}
}
