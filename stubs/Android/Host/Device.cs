// Stands in for the Android device and its system services: the main thread's looper, the activity stack, the data folder and what the system shows (toasts, snackbars, ads, opened pages).
using System.Collections.Concurrent;
using DiagnosticListener = System.Diagnostics.DiagnosticListener;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Microsoft.Maui.Networking;

namespace Android.Host
{
	public static class Device
	{
		static readonly BlockingCollection<Action> queue = new ();
		static Thread main;
		static long inflight;
		static int baseline = int.MaxValue; // the fewest pool threads seen at work: the process's own
		static bool watching;
		static readonly List<Activity> stack = new ();

		public static string DataDir { get; private set; }
		public static Assembly App { get; private set; }
		public static List<string> Records { get; } = new ();
		public static List<Dialog> Dialogs { get; } = new ();
		public static Activity Current => stack.LastOrDefault ();
		public static bool IsMain => Thread.CurrentThread == main;

		// Makes the calling thread the main thread, with a fresh data folder (a new temp folder when none is given).
		public static void Init (Assembly app, string dataDir = null)
		{
			main = Thread.CurrentThread;
			baseline = Math.Min (baseline, BusyThreads);
			SynchronizationContext.SetSynchronizationContext (new Looper ());
			while (queue.TryTake (out _)) { }
			App = app;
			DataDir = dataDir ?? Directory.CreateTempSubdirectory ("app-data").FullName;
			lock (Records) Records.Clear ();
			stack.Clear ();
			Dialogs.Clear ();
			SharedPreferences.Open.Clear ();
			Connectivity.NetworkAccess = NetworkAccess.Internet;
			Res.Load (app);
			Application.Context = new Application ();
			if (!watching) {
				watching = true;
				DiagnosticListener.AllListeners.Subscribe (new Observer<DiagnosticListener> (l => {
					if (l.Name == "HttpHandlerDiagnosticListener")
						l.Subscribe (new Observer<KeyValuePair<string, object>> (e => {
							if (e.Key.EndsWith (".Start")) Interlocked.Increment (ref inflight);
							else if (e.Key.EndsWith (".Stop")) Interlocked.Decrement (ref inflight);
						}));
				}));
			}
		}

		// Starts the app's launcher activity, or the activity class named (short or full name), with string extras.
		public static Activity Launch (string name = null, IDictionary<string, string> extras = null)
		{
			var type = App.GetTypes ().First (t => typeof (Activity).IsAssignableFrom (t) && (name == null
				? t.GetCustomAttribute<ActivityAttribute> ()?.MainLauncher == true : t.Name == name || t.FullName == name));
			var intent = new Intent (Application.Context, type);
			foreach (var kv in extras ?? new Dictionary<string, string> ())
				intent.PutExtra (kv.Key, kv.Value);
			return Start (intent);
		}

		public static Activity Start (Intent intent, Bundle saved = null, int at = -1)
		{
			var a = (Activity) Activator.CreateInstance (intent.Component);
			a.Intent = intent;
			a.Title = Res.Text (intent.Component.GetCustomAttribute<ActivityAttribute> ()?.Label) ?? AppInfoName;
			var prev = at < 0 ? Current : null;
			prev?.MoveTo (2);
			if (at < 0) stack.Add (a); else stack.Insert (at, a);
			a.MoveTo (3, saved);
			prev?.MoveTo (1);
			return a;
		}

		internal static string AppInfoName => Res.Text (App?.GetTypes ().Select (t => t.GetCustomAttribute<ActivityAttribute> ())
			.FirstOrDefault (x => x?.MainLauncher == true)?.Label) ?? App?.GetName ().Name;

		internal static void Finish (Activity a)
		{
			if (!stack.Contains (a)) return;
			bool top = a == Current;
			a.MoveTo (0);
			stack.Remove (a);
			if (top) Current?.MoveTo (3);
		}

		// As Android does: the activity is destroyed and a new one of its class is made with its intent and saved state.
		internal static void Recreate (Activity a) => Post (() => {
			int at = stack.IndexOf (a);
			if (at < 0) return;
			var saved = new Bundle ();
			a.SaveState (saved);
			a.MoveTo (0);
			stack.Remove (a);
			Start (a.Intent, saved, at);
		});

		public static void Record (string what)
		{
			lock (Records) Records.Add (what);
		}

		public static void Post (Action action) => queue.Add (action);

		// Runs what is queued for the main thread now; true when anything ran.
		public static bool Pump (int waitMs = 0)
		{
			bool ran = false;
			while (queue.TryTake (out var action, ran ? 0 : waitMs)) {
				ran = true;
				try {
					action ();
				} catch (Exception e) {
					Record ($"crash: {e.GetType ().Name}: {e.Message}");
				}
			}
			return ran;
		}

		static int BusyThreads
		{
			get
			{
				ThreadPool.GetMaxThreads (out int max, out _);
				ThreadPool.GetAvailableThreads (out int available, out _);
				return max - available;
			}
		}

		// Pumps until, for quietMs, nothing was queued, no HTTP request was open and no background work ran.
		public static void Settle (int quietMs = 300, int timeoutMs = 15000)
		{
			var end = Environment.TickCount64 + timeoutMs;
			var quietSince = Environment.TickCount64;
			while (Environment.TickCount64 < end) {
				int busy = BusyThreads;
				baseline = Math.Min (baseline, busy);
				if (Pump (20) || busy > baseline || ThreadPool.PendingWorkItemCount > 0 || Interlocked.Read (ref inflight) > 0)
					quietSince = Environment.TickCount64;
				else if (Environment.TickCount64 - quietSince >= quietMs) return;
			}
		}

		public static void SetNetwork (bool on)
		{
			Connectivity.NetworkAccess = on ? NetworkAccess.Internet : NetworkAccess.None;
			Connectivity.Raise ();
		}

		// Finishes every activity, top first.
		public static void Stop ()
		{
			while (Dialogs.Count > 0) Dialogs [^1].Dismiss ();
			while (Current != null) Finish (Current);
		}

		// Views on screen: the open dialogs (top first), then the top activity's content.
		public static IEnumerable<View> Roots => Dialogs.AsEnumerable ().Reverse ().Select (d => d.ContentView)
			.Append (Current?.ContentView).Where (v => v != null);

		// The n-th view (1-based) with the id of that name, searching the top of the screen first.
		public static View Find (string idName, int n = 1)
		{
			int id = Res.Id ("id", idName);
			return Roots.SelectMany (r => r.Tree ()).Where (v => v.Id == id && id != 0).Skip (n - 1).FirstOrDefault ();
		}

		sealed class Looper : SynchronizationContext
		{
			public override void Post (SendOrPostCallback d, object state) => Device.Post (() => d (state));
			public override void Send (SendOrPostCallback d, object state) => Device.Post (() => d (state));
		}

		sealed class Observer<T> (Action<T> next) : IObserver<T>
		{
			public void OnNext (T value) => next (value);
			public void OnError (Exception error) { }
			public void OnCompleted () { }
		}
	}
}
