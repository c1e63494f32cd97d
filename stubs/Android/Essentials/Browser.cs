// Stands in for MAUI Essentials' Browser (the opened address is recorded by the host), the connection profiles (the device's Wi-Fi,
// up while it has internet access) and FileSystem.AppDataDirectory (the app's data folder).
using Android.Host;

namespace Microsoft.Maui.ApplicationModel
{
	public static partial class Browser
	{
		public static Task<bool> OpenAsync (string uri)
		{
			Device.Record ("browser: " + uri);
			return Task.FromResult (true);
		}
	}
}

namespace Microsoft.Maui.Networking
{
	public enum ConnectionProfile { WiFi = 4 }

	public static partial class Connectivity
	{
		public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
			NetworkAccess == NetworkAccess.None ? [] : [ConnectionProfile.WiFi];
	}
}

namespace Microsoft.Maui.Storage
{
	public static partial class FileSystem
	{
		// As on a device, the folder is there.
		public static string AppDataDirectory => Directory.CreateDirectory (Device.DataDir).FullName;
	}
}
