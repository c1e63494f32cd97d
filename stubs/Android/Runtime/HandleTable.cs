// Stands in for the JNI references of the Java VM: handle -> Java-side object and its managed peer.
using System.Reflection;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Java.Interop
{
	// Marks a C# class of this assembly as the Java-side class of the given Java name.
	[AttributeUsage (AttributeTargets.Class, Inherited = false)]
	sealed class JavaClassAttribute : Attribute
	{
		public JavaClassAttribute (string name) { Name = name; }
		public string Name { get; }
	}

	static class HandleTable
	{
		sealed class Entry
		{
			public object? Strong;        // a Java object nobody wraps yet
			public WeakReference? Weak;    // a Java object kept alive by its peer (or being its own peer)
			public WeakReference<Java.Lang.Object>? Peer;
			public object? Java => Strong ?? Weak?.Target;
		}

		static readonly object gate = new ();
		static readonly Dictionary<IntPtr, Entry> table = new ();
		static readonly ConditionalWeakTable<object, object> handles = new ();
		static readonly Dictionary<string, IntPtr> classes = new ();
		static long next = 0x1000;
		static Dictionary<string, Type>? javaClasses;

		// A new handle for a Java object; peer is the object itself for stand-in Android types, or null.
		internal static IntPtr Register (object java, Java.Lang.Object? peer)
		{
			lock (gate) {
				if ((next & 0x3ff) == 0)
					Sweep ();
				var h = new IntPtr (next += 4);
				var e = new Entry ();
				if (peer == null)
					e.Strong = java;
				else {
					e.Weak = new WeakReference (java);
					e.Peer = new WeakReference<Java.Lang.Object> (peer);
				}
				table [h] = e;
				handles.AddOrUpdate (java, h);
				return h;
			}
		}

		internal static void Bind (IntPtr handle, Java.Lang.Object peer)
		{
			lock (gate) {
				if (!table.TryGetValue (handle, out var e))
					throw new InvalidOperationException ($"Unknown handle 0x{handle:x}.");
				var java = e.Java;
				if (!ReferenceEquals (java, peer))
					peer.javaSide = java;
				e.Strong = null;
				e.Weak = new WeakReference (java);
				e.Peer = new WeakReference<Java.Lang.Object> (peer);
			}
		}

		internal static void Unbind (IntPtr handle, Java.Lang.Object peer)
		{
			lock (gate) {
				if (table.TryGetValue (handle, out var e) && e.Peer != null && e.Peer.TryGetTarget (out var p) && ReferenceEquals (p, peer)) {
					table.Remove (handle);
					if (e.Java is object j)
						handles.Remove (j);
				}
				peer.javaSide = null;
			}
		}

		internal static object? JavaOf (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return table.TryGetValue (handle, out var e) ? e.Java : null;
		}

		// The handle of a Java-side object, registering it if new.
		internal static IntPtr HandleOf (object? java)
		{
			if (java == null)
				return IntPtr.Zero;
			if (java is Java.Lang.Object o && o.Handle != IntPtr.Zero)
				return o.Handle;
			lock (gate)
				return handles.TryGetValue (java, out var h) && table.ContainsKey ((IntPtr) h) ? (IntPtr) h : Register (java, null);
		}

		internal static IntPtr ClassHandle (string name)
		{
			lock (gate) {
				if (!classes.TryGetValue (name, out var h))
					classes [name] = h = Register (name, null);
				return h;
			}
		}

		// The existing peer of a handle, else a new wrapper of the type registered for its Java class (or of type).
		internal static object? GetObject (IntPtr handle, Type type)
		{
			if (handle == IntPtr.Zero)
				return null;
			object? java;
			lock (gate) {
				if (!table.TryGetValue (handle, out var e))
					throw new ArgumentException ($"Unknown handle 0x{handle:x}.");
				if (e.Peer != null && e.Peer.TryGetTarget (out var peer))
					return peer;
				java = e.Java;
			}
			if (java is Java.Lang.Object self)
				return self;
			var managed = type;
			for (var t = java?.GetType (); t != null; t = t.BaseType)
				if (t.GetCustomAttribute<JavaClassAttribute> () is { } jc && TypeManager.GetJavaToManagedType (jc.Name) is Type m && type.IsAssignableFrom (m)) {
					managed = m;
					break;
				}
			return Activator.CreateInstance (managed, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
		}

		// The Java-side class of a Java name: the [JavaClass] classes of this assembly.
		internal static Type JavaClass (string name)
		{
			lock (gate)
				javaClasses ??= typeof (HandleTable).Assembly.GetTypes ()
					.Select (t => (t, a: t.GetCustomAttribute<JavaClassAttribute> ()))
					.Where (x => x.a != null).ToDictionary (x => x.a!.Name, x => x.t);
			return javaClasses.TryGetValue (name, out var type) ? type : throw new TypeLoadException ($"No Java class {name}.");
		}

		static void Sweep ()
		{
			foreach (var (h, e) in table.ToArray ())
				if (e.Java == null)
					table.Remove (h);
		}
	}
}
