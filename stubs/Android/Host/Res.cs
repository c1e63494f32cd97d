// Stands in for the Android resource table: ids of the app's Resource class <-> type/name, values and XML files from the copied Resources folder.
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.Host
{
	public static class Res
	{
		public static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<int, (string Type, string Name)> names = new ();
		static readonly Dictionary<(string, string), int> ids = new ();
		static readonly Dictionary<string, string> values = new ();
		static Dictionary<string, Type> registered;

		public static string Dir => Path.Combine (AppContext.BaseDirectory, "Resources");

		internal static void Load (Assembly app)
		{
			names.Clear (); ids.Clear (); values.Clear (); registered = null;
			foreach (var r in app.GetReferencedAssemblies ())
				try { Assembly.Load (r); } catch (Exception) { }
			var resource = app.GetTypes ().First (t => t.Name == "Resource" && t.GetNestedType ("Id") != null);
			foreach (var nested in resource.GetNestedTypes ()) {
				string type = nested.Name switch { "Animation" => "anim", "Attribute" => "attr", "Boolean" => "bool", var n => n.ToLowerInvariant () };
				foreach (var f in nested.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.IsLiteral && f.FieldType == typeof (int))) {
					int id = (int) f.GetRawConstantValue ();
					names [id] = (type, f.Name);
					ids [(type, f.Name)] = id;
				}
			}
			if (Directory.Exists (Path.Combine (Dir, "values")))
				foreach (var file in Directory.GetFiles (Path.Combine (Dir, "values"), "*.xml"))
					foreach (var e in XDocument.Load (file).Root.Elements ())
						values [$"{e.Name.LocalName}/{e.Attribute ("name")?.Value}"] = e.Value;
		}

		public static int Id (string type, string name) => ids.TryGetValue ((type, name), out var id) ? id : 0;

		public static (string Type, string Name) Name (int id) => names.TryGetValue (id, out var n) ? n : (null, null);

		// A string or colour gives its value; a file resource its path ("res/drawable/x.png"), as Android does.
		public static string Value (int id)
		{
			var (type, name) = Name (id);
			if (type == null) return null;
			if (values.TryGetValue ($"{type}/{name}", out var v)) return v;
			var file = Directory.Exists (Path.Combine (Dir, type))
				? Directory.GetFiles (Path.Combine (Dir, type), name + ".*").FirstOrDefault () : null;
			return file == null ? null : $"res/{type}/{Path.GetFileName (file)}";
		}

		// "@string/x" (or "@color/x") gives that value; plain text stays as it is.
		public static string Text (string text) => text?.StartsWith ('@') == true && text.IndexOf ('/') is int slash and > 0
			? values.GetValueOrDefault ($"{text [1..slash]}/{text [(slash + 1)..]}") : text;

		public static XElement Xml (int id)
		{
			var (type, name) = Name (id);
			return XDocument.Load (Path.Combine (Dir, type ?? "?", name + ".xml")).Root;
		}

		// The C# type of a layout element: an Android widget by its plain name, else the type registered for the Java name.
		internal static Type ViewType (string element)
		{
			if (!element.Contains ('.'))
				return new [] { "Android.Widget.", "Android.Views.", "Android.Webkit." }
					.Select (ns => typeof (Res).Assembly.GetType (ns + element)).First (t => t != null);
			registered ??= AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic).SelectMany (a => { try { return a.GetTypes (); } catch (Exception) { return []; } })
				.Select (t => (t, t.GetCustomAttribute<RegisterAttribute> (false)?.Name)).Where (x => x.Name != null)
				.GroupBy (x => x.Name).ToDictionary (g => g.Key, g => g.First ().t);
			return registered [element.Replace ('.', '/')];
		}
	}
}
