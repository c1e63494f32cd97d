// Stands in for Android.Runtime of Mono.Android: Register, handle ownership, peers, type registrations.
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property
		| AttributeTargets.Field | AttributeTargets.Constructor, AllowMultiple = false, Inherited = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name) { Name = name; }
		/// <summary>
		/// The signature and connector are dropped here, whereas Mono.Android keeps them as
		/// properties of the attribute.
		/// </summary>
		public RegisterAttribute (string name, string signature, string connector) : this (name) { }
		public string Name { get; }
		public bool DoNotGenerateAcw { get; set; }
	}

	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType) { }
	}

	public static class JNIEnv
	{
		/// <summary>
		/// This gives the object's own handle, whereas Mono.Android hands back a new JNI local
		/// reference to it.
		/// </summary>
		public static IntPtr ToLocalJniHandle (IJavaObject? value) => value == null ? IntPtr.Zero : value.Handle;
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// The delegate is returned unchanged, whereas Mono.Android wraps it so that managed
		/// exceptions are passed to the Java side.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}

	public static class ResourceIdManager
	{
		// Ids are the designer's constants; nothing to update.
		public static void UpdateIdValues () { }
	}

	public static class TypeManager
	{
		static readonly Dictionary<string, List<Converter<string, Type?>>> packages = new ();
		static readonly HashSet<Assembly> registered = new ();
		static bool started;

		public static void RegisterPackages (string[] packages, Converter<string, Type?>[] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++) {
					if (!TypeManager.packages.TryGetValue (packages [i], out var list))
						TypeManager.packages [packages [i]] = list = new ();
					list.Add (lookups [i]);
				}
		}

		// mappings: "java/Name:Managed.Name" sorted by the Java name; nested managed types use '/'.
		public static string? LookupTypeMapping (string[] mappings, string javaType)
		{
			int lo = 0, hi = mappings.Length - 1;
			while (lo <= hi) {
				int mid = (lo + hi) / 2;
				string m = mappings [mid];
				int colon = m.IndexOf (':');
				int cmp = string.CompareOrdinal (m.Substring (0, colon), javaType);
				if (cmp == 0)
					return m.Substring (colon + 1).Replace ('/', '+');
				if (cmp < 0)
					lo = mid + 1;
				else
					hi = mid - 1;
			}
			return null;
		}

		// The managed type registered for a Java class name, or null.
		internal static Type? GetJavaToManagedType (string javaClass)
		{
			Start ();
			int slash = javaClass.LastIndexOf ('/');
			string package = slash < 0 ? "" : javaClass.Substring (0, slash);
			Converter<string, Type?>[] lookups;
			lock (packages) {
				if (!packages.TryGetValue (package, out var list))
					return null;
				lookups = list.ToArray ();
			}
			foreach (var lookup in lookups)
				if (lookup (javaClass) is Type t)
					return t;
			return null;
		}

		// As the runtime does when it starts: every assembly's __TypeRegistrations.RegisterPackages (), now and on load.
		static void Start ()
		{
			lock (registered) {
				if (started)
					return;
				started = true;
				AppDomain.CurrentDomain.AssemblyLoad += (_, e) => Register (e.LoadedAssembly);
			}
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
				Register (a);
		}

		static void Register (Assembly assembly)
		{
			lock (registered)
				if (!registered.Add (assembly))
					return;
			var m = assembly.GetType ("Java.Interop.__TypeRegistrations", false)
				?.GetMethod ("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			m?.Invoke (null, null);
		}
	}
}
