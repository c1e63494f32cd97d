// Stands in for Android.Content and Android.OS: contexts, intents, bundles, resources and SharedPreferences kept in an XML file under the app's data folder.
using System.Xml.Linq;
using Android.Content.Res;
using Android.Host;

namespace Android.Content
{
	public enum FileCreationMode { Private = 0 }

	public partial class Context
	{
		public virtual Resources Resources => Resources.Instance;
		public string GetString (int resId) => Resources.GetString (resId);
		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Get (name);
		public virtual void StartActivity (Intent intent) => Device.Start (intent);
	}

	public partial class Intent : Java.Lang.Object
	{
		public Intent (Context context, Type type) { Component = type; }
		public Type Component { get; }
		public Android.OS.Bundle Extras { get; } = new ();
		public Intent PutExtra (string name, string value)
		{
			Extras.PutString (name, value);
			return this;
		}
		public string GetStringExtra (string name) => Extras.GetString (name);
	}

	public partial interface ISharedPreferences
	{
		string GetString (string key, string defValue);
		int GetInt (string key, int defValue);
		bool GetBoolean (string key, bool defValue);
		ISharedPreferencesEditor Edit ();
	}

	public partial interface ISharedPreferencesEditor
	{
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		void Apply ();
	}

	// One store per name, in DataDir/shared_prefs/<name>.xml as Android keeps them.
	sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
	{
		internal static readonly Dictionary<string, SharedPreferences> Open = new ();
		readonly Dictionary<string, object> map = new ();
		readonly string file;

		SharedPreferences (string file)
		{
			this.file = file;
			if (File.Exists (file))
				foreach (var e in XDocument.Load (file).Root.Elements ()) {
					string key = e.Attribute ("name").Value, v = e.Attribute ("value")?.Value;
					map [key] = e.Name.LocalName switch { "int" => int.Parse (v), "boolean" => bool.Parse (v), _ => e.Value };
				}
		}

		internal static SharedPreferences Get (string name)
		{
			var file = Path.Combine (Device.DataDir, "shared_prefs", name + ".xml");
			lock (Open)
				return Open.TryGetValue (file, out var p) ? p : Open [file] = new SharedPreferences (file);
		}

		/// <summary>
		/// A value stored under another type gives the default here, whereas Android's typed
		/// getters throw ClassCastException for it.
		/// </summary>
		T Read<T> (string key, T defValue)
		{
			lock (map) return map.TryGetValue (key, out var v) && v is T t ? t : defValue;
		}

		public string GetString (string key, string defValue) => Read (key, defValue);
		public int GetInt (string key, int defValue) => Read (key, defValue);
		public bool GetBoolean (string key, bool defValue) => Read (key, defValue);
		public ISharedPreferencesEditor Edit () => new Editor (this);

		void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			new XDocument (new XElement ("map", map.Select (kv => kv.Value switch {
				int i => new XElement ("int", new XAttribute ("name", kv.Key), new XAttribute ("value", i)),
				bool b => new XElement ("boolean", new XAttribute ("name", kv.Key), new XAttribute ("value", b ? "true" : "false")),
				var s => new XElement ("string", new XAttribute ("name", kv.Key), s) }))).Save (file);
		}

		sealed class Editor (SharedPreferences prefs) : Java.Lang.Object, ISharedPreferencesEditor
		{
			readonly Dictionary<string, object> changes = new ();
			public ISharedPreferencesEditor PutString (string key, string value) => Put (key, value);
			public ISharedPreferencesEditor PutInt (string key, int value) => Put (key, value);
			public ISharedPreferencesEditor PutBoolean (string key, bool value) => Put (key, value);
			ISharedPreferencesEditor Put (string key, object value)
			{
				changes [key] = value;
				return this;
			}
			/// <summary>
			/// The file is written at once while the map lock is held, whereas Android updates
			/// memory at once and writes the file in the background.
			/// </summary>
			public void Apply ()
			{
				lock (prefs.map) {
					foreach (var kv in changes)
						if (kv.Value == null) prefs.map.Remove (kv.Key); else prefs.map [kv.Key] = kv.Value;
					prefs.Save ();
				}
			}
		}
	}
}

namespace Android.Content.Res
{
	public partial class Resources : Java.Lang.Object
	{
		internal static readonly Resources Instance = new ();

		public string GetString (int id) => global::Android.Host.Res.Value (id) ?? throw new NotFoundException ($"Resource ID #0x{id:x}");

		public class NotFoundException (string message) : Exception (message);
	}
}

namespace Android.OS
{
	public partial class Bundle : Java.Lang.Object
	{
		internal readonly Dictionary<string, object> Map = new ();
		public void PutString (string key, string value) => Map [key] = value;
		public string GetString (string key) => Map.GetValueOrDefault (key) as string;
		public void PutInt (string key, int value) => Map [key] = value;
		public int GetInt (string key, int defaultValue = 0) => Map.GetValueOrDefault (key) is int i ? i : defaultValue;
		public bool ContainsKey (string key) => Map.ContainsKey (key);
	}
}
