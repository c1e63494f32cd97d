// The host's launcher (like `am start`): starts the app's launcher activity, or the activity named, with
// intent extras (--extra Key=Value), then runs the commands read from standard input on the main thread.
// Usage: Launcher [ActivityName] [--extra Key=Value]... [--data DIR]
using System.Collections.Concurrent;
using Android.Host;

string name = null, data = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "Wordpress");
var extras = new Dictionary<string, string> ();
for (int i = 0; i < args.Length; i++)
	if (args [i] == "--extra" && i + 1 < args.Length && args [++i].Split ('=', 2) is [var key, var value])
		extras [key] = value;
	else if (args [i] == "--data" && i + 1 < args.Length)
		data = args [++i];
	else
		name = args [i];

Device.Init (typeof (Wordpress.Resource).Assembly, data);
Device.Launch (name, extras);
Console.WriteLine ("commands: " + Shell.Help);
var lines = new BlockingCollection<string> ();
new Thread (() => {
	for (string line; (line = Console.ReadLine ()) != null;)
		lines.Add (line);
	lines.CompleteAdding ();
}) { IsBackground = true }.Start ();
Device.Settle ();
Console.Write (Shell.Screen ());
while (Device.Current != null) {
	Device.Settle ();
	string command;
	while (!lines.TryTake (out command, 20))
		if (lines.IsCompleted) break; else Device.Pump ();
	if (command == null || command.Trim () == "quit") break;
	Console.WriteLine ("> " + command);
	Console.WriteLine (Shell.Run (command).TrimEnd ());
}
Device.Stop ();
