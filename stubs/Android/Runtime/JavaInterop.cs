// Stands in for Java.Interop: peer members, argument values, references and the JNI calls the bindings make.
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
	public readonly struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle) { Handle = handle; }
		public IntPtr Handle { get; }
	}

	[StructLayout (LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[FieldOffset (0)] internal bool z;
		[FieldOffset (0)] internal int i;
		[FieldOffset (0)] internal long j;
		[FieldOffset (0)] internal float f;
		[FieldOffset (0)] internal IntPtr l;

		public JniArgumentValue (bool value) { this = default; z = value; }
		public JniArgumentValue (int value) { this = default; i = value; }
		public JniArgumentValue (long value) { this = default; j = value; }
		public JniArgumentValue (float value) { this = default; f = value; }
		public JniArgumentValue (IntPtr value) { this = default; l = value; }
	}

	public sealed class JniType
	{
		internal JniType (string name)
		{
			PeerReference = new JniObjectReference (HandleTable.ClassHandle (name));
		}
		public JniObjectReference PeerReference { get; }
	}

	public class JniPeerMembers
	{
		JniType? type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType (JniPeerTypeName);
		public JniInstanceMethods InstanceMethods { get; }
	}

	// Calls on the Java-side object of a handle, by Java name, with arguments read by the JNI signature.
	public sealed unsafe class JniInstanceMethods
	{
		readonly JniPeerMembers members;

		internal JniInstanceMethods (JniPeerMembers members) { this.members = members; }

		public JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
		{
			var cls = HandleTable.JavaClass (members.JniPeerTypeName);
			var (kinds, _) = Parse (constructorSignature);
			var args = Read (kinds, parameters);
			var ctor = (ConstructorInfo) Pick (cls.GetConstructors (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance), args, cls + constructorSignature);
			return new JniObjectReference (HandleTable.Register (Call (() => ctor.Invoke (args)), null));
		}

		public void FinishCreateInstance (string constructorSignature, IJavaObject self, JniArgumentValue* parameters)
		{
			if (self is Java.Lang.Object o && o.Handle != IntPtr.Zero)
				HandleTable.Bind (o.Handle, o);
		}

		public void InvokeVirtualVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Invoke (encodedMember, self, parameters);
		public void InvokeAbstractVoidMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => Invoke (encodedMember, self, parameters);
		public bool InvokeVirtualBooleanMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, self, parameters)!;
		public bool InvokeAbstractBooleanMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (bool) Invoke (encodedMember, self, parameters)!;
		public int InvokeAbstractInt32Method (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (int) Invoke (encodedMember, self, parameters)!;
		public long InvokeVirtualInt64Method (string encodedMember, IJavaObject self, JniArgumentValue* parameters) => (long) Invoke (encodedMember, self, parameters)!;
		public JniObjectReference InvokeVirtualObjectMethod (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
			=> new JniObjectReference (HandleTable.HandleOf (Invoke (encodedMember, self, parameters)));

		static object? Invoke (string encodedMember, IJavaObject self, JniArgumentValue* parameters)
		{
			int dot = encodedMember.IndexOf ('.');
			string name = encodedMember.Substring (0, dot);
			var (kinds, _) = Parse (encodedMember.Substring (dot + 1));
			var target = HandleTable.JavaOf (self.Handle)
				?? throw new InvalidOperationException ($"No Java object for handle 0x{self.Handle:x} ({self.GetType ()}).");
			var args = Read (kinds, parameters);
			var methods = target.GetType ().GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Where (m => m.Name == name).ToArray ();
			var method = Pick (methods, args, target.GetType () + "." + encodedMember);
			return Call (() => method.Invoke (target, args));
		}

		static object? Call (Func<object?> call)
		{
			try {
				return call ();
			} catch (TargetInvocationException e) when (e.InnerException != null) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		// "(Landroid/content/Context;IZ)V" -> kinds "LIZ", return 'V'.
		static (string kinds, char ret) Parse (string signature)
		{
			var kinds = new System.Text.StringBuilder ();
			int i = 1;
			while (signature [i] != ')') {
				bool array = false;
				while (signature [i] == '[') {
					array = true;
					i++;
				}
				char c = signature [i];
				if (c == 'L')
					i = signature.IndexOf (';', i);
				kinds.Append (array ? 'L' : c);
				i++;
			}
			return (kinds.ToString (), signature [i + 1]);
		}

		/// <summary>
		/// Only Z, I, J and F are read as primitives here. Any other letter, including byte, char,
		/// short and double, is read as an object handle, whereas JNI passes those as primitive
		/// values.
		/// </summary>
		static object?[] Read (string kinds, JniArgumentValue* p)
		{
			var args = new object? [kinds.Length];
			for (int i = 0; i < kinds.Length; i++)
				args [i] = kinds [i] switch {
					'Z' => p [i].z,
					'I' => p [i].i,
					'J' => p [i].j,
					'F' => p [i].f,
					_ => HandleTable.JavaOf (p [i].l),
				};
			return args;
		}

		/// <summary>
		/// This picks the first member whose parameter count matches and whose parameter types
		/// accept the argument values, with null fitting any reference type. JNI instead binds the
		/// exact signature, so where two overloads both accept the values, the one chosen here can
		/// differ from the one Java would call.
		/// </summary>
		static MethodBase Pick (MethodBase[] candidates, object?[] args, string what)
		{
			foreach (var m in candidates) {
				var ps = m.GetParameters ();
				if (ps.Length == args.Length && ps.Select ((p, i) => args [i] == null ? !p.ParameterType.IsValueType : p.ParameterType.IsInstanceOfType (args [i])).All (ok => ok))
					return m;
			}
			throw new MissingMethodException ($"Java method not found: {what}");
		}
	}
}
