// Stands in for the user at the device (like `adb shell input`): commands that click, toggle, type, pick menu items and dates, pull to refresh, switch the network, go back, and print the screen.
using System.Text;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using AndroidX.ViewPager2.Widget;

namespace Android.Host
{
	public static class Shell
	{
		static int printed;

		public const string Help = "click|toggle <id>[:n], type <id> <text>, menu <id>, page <n>, refresh, date <yyyy-MM-dd>, network on|off, back, screen, quit";

		// Runs one command on the main thread; gives what it has to say.
		public static string Run (string line)
		{
			var p = line.Trim ().Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (p.Length == 0) return "";
			string arg = p.Length > 1 ? p [1] : "";
			try {
				switch (p [0]) {
				case "click": return Touch (arg, v => v.PerformClick ());
				case "toggle": return Touch (arg, v => ((CompoundButton) v).Toggle ());
				case "type": return Touch (arg, v => ((TextView) v).Text = p.Length > 2 ? p [2] : "");
				case "menu":
					var item = Device.Current?.Menu?.FindItem (Res.Id ("id", arg));
					if (item == null) return "no menu item " + arg;
					Device.Current.SelectMenuItem (item);
					return "ok";
				case "page":
					Screen<ViewPager2> ().CurrentItem = int.Parse (arg) - 1;
					return "ok";
				case "refresh":
					Screen<SwipeRefreshLayout> ().Pull ();
					return "ok";
				case "date":
					var d = DateTime.ParseExact (arg, "yyyy-MM-dd", null);
					var picker = Device.Dialogs.OfType<DatePickerDialog> ().LastOrDefault ();
					if (picker == null) return "no date picker open";
					picker.DatePicker.UpdateDate (d.Year, d.Month - 1, d.Day);
					picker.Confirm ();
					return "ok";
				case "network":
					Device.SetNetwork (arg == "on");
					return "ok";
				case "back":
					if (Device.Dialogs.Count > 0) Device.Dialogs [^1].Dismiss ();
					else Device.Current?.OnBackPressed ();
					return "ok";
				case "screen": return Screen ();
				default: return "commands: " + Help;
				}
			} catch (Exception e) {
				return $"error: {e.GetType ().Name}: {e.Message}";
			}
		}

		static T Screen<T> () where T : View => Device.Roots.SelectMany (r => r.Tree ()).OfType<T> ().FirstOrDefault ()
			?? throw new InvalidOperationException ($"no {typeof (T).Name} on screen");

		static string Touch (string target, Action<View> act)
		{
			var at = target.Split (':');
			var v = Device.Find (at [0], at.Length > 1 ? int.Parse (at [1]) : 1);
			if (v == null) return "no view " + target;
			// A disabled view is refused here, as a touch on a device would be, whereas on Android
			// View.performClick and CompoundButton.toggle called directly still act on a disabled
			// view.
			if (!v.Enabled) return target + " is disabled";
			act (v);
			return "ok";
		}

		// The top activity (title, menu, view tree), open dialogs, and what was recorded since the last print.
		public static string Screen ()
		{
			var s = new StringBuilder ();
			var a = Device.Current;
			if (a == null) return "no activity\n";
			s.AppendLine ($"activity {a.GetType ().Name} \"{a.Title}\"");
			if (a.Menu?.Size () > 0)
				s.AppendLine ("menu: " + string.Join (" | ", a.Menu.Items.Select (i => $"{(i.IsChecked ? "[x] " : "")}{Res.Name (i.ItemId).Name} \"{i.TitleFormatted}\"")));
			Print (s, a.ContentView, 1);
			foreach (var d in Device.Dialogs) {
				s.AppendLine ($"dialog {d.GetType ().Name}");
				Print (s, d.ContentView, 1);
			}
			lock (Device.Records) {
				if (printed > Device.Records.Count) printed = 0;
				foreach (var r in Device.Records.Skip (printed)) s.AppendLine ("* " + r);
				printed = Device.Records.Count;
			}
			return s.ToString ();
		}

		static void Print (StringBuilder s, View v, int depth)
		{
			if (v == null) return;
			var line = new StringBuilder ().Append (' ', depth * 2).Append (v.GetType ().Name);
			if (v.Id != 0) line.Append (" #" + (Res.Name (v.Id).Name ?? v.Id.ToString ()));
			if (v.Visibility != ViewStates.Visible) line.Append ($" [{v.Visibility.ToString ().ToLowerInvariant ()}]");
			if (!v.Enabled) line.Append (" [disabled]");
			v.Describe (line);
			s.Append (line).AppendLine ();
			if (v is ViewGroup g && v.Visibility == ViewStates.Visible)
				for (int i = 0; i < g.ChildCount; i++) Print (s, g.GetChildAt (i), depth + 1);
		}
	}
}
