// Stands in for the Android half of MAUI Essentials: MainThread (the host's main thread), Platform, AppInfo and Connectivity (switched by the host).
using Android.App;
using Android.Content;
using Android.Host;
using Android.OS;

namespace Microsoft.Maui.ApplicationModel
{
	public static partial class MainThread
	{
		// Runs at once on the main thread; queued for it from any other thread.
		public static void BeginInvokeOnMainThread (Action action)
		{
			if (Device.IsMain) action ();
			else Device.Post (action);
		}

		public static Task InvokeOnMainThreadAsync (Action action)
		{
			var done = new TaskCompletionSource ();
			BeginInvokeOnMainThread (() => {
				try {
					action ();
					done.SetResult ();
				} catch (Exception e) {
					done.SetException (e);
				}
			});
			return done.Task;
		}
	}

	public static partial class Platform
	{
		public static Context AppContext => Application.Context;

		public static void Init (Activity activity, Bundle bundle) { }
	}

	public static partial class AppInfo
	{
		public static string Name => Device.AppInfoName;
	}
}

namespace Microsoft.Maui.Networking
{
	public enum NetworkAccess { None = 1, Internet = 4 }

	public partial class ConnectivityChangedEventArgs : EventArgs
	{
	}

	public static partial class Connectivity
	{
		public static NetworkAccess NetworkAccess { get; internal set; } = NetworkAccess.Internet;

		public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

		internal static void Raise () => ConnectivityChanged?.Invoke (null, new ConnectivityChangedEventArgs ());
	}
}
