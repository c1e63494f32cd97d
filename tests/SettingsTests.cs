/*
 * Checks the settings page, reached by opening the app and switching to page 2: how stored values
 * and defaults are shown and how each control writes its key.
 */
using Android.Host;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Xunit;

namespace Tests;

public class SettingsTests : AppTest
{
	static void Open (params (string, object)[] prefs)
	{
		Start (null, prefs);
		Do ("page 2");
	}

	static bool On (string id) => Find<CompoundButton> (id).Checked;

	[Fact]
	public void DefaultsAreShown ()
	{
		Open ();
		Assert.Equal ("5", Text ("postLimit"));
		Assert.True (On ("notificationsBtn") && On ("notifSoundBtn") && On ("notifVibrateBtn"));
		// With nothing stored, the notification switches start on and the others start off.
		Assert.False (On ("dayNightBtn") || On ("wifiOnly") || On ("bigCardsBtn") || On ("swipeRight"));
	}

	[Fact]
	public void StoredValuesAreShownAndSoundNeedsNotifications ()
	{
		// Sound is stored as on but shows off, because notifications are off.
		Open (("PostLimits", 20), ("IWifiOnly", true), ("ISwipeRight", true), ("INotifications", false), ("INotifSound", true));
		Assert.Equal ("20", Text ("postLimit"));
		Assert.True (On ("wifiOnly") && On ("swipeRight"));
		Assert.False (On ("notificationsBtn") || On ("notifSoundBtn") || On ("notifVibrateBtn") || On ("bigCardsBtn"));
	}

	[Fact]
	public void EachToggleIsStored ()
	{
		Open ();
		// notificationsBtn comes last because turning it off disables the sound and vibration
		// switches.
		foreach (var (id, key) in new [] { ("notifSoundBtn", "INotifSound"), ("notifVibrateBtn", "INotifVibrate"), ("wifiOnly", "IWifiOnly"),
			("bigCardsBtn", "IBigCards"), ("swipeRight", "ISwipeRight"), ("notificationsBtn", "INotifications") }) {
			bool was = On (id);
			Do ("toggle " + id);
			// Reading with the old state as the default means a key that was never written fails
			// the check.
			Assert.Equal (!was, Pref.GetBoolean (key, was));
		}
	}

	[Fact]
	public void NotificationsOffDisablesAndUnticksSoundAndVibration ()
	{
		Open (("INotifSound", true));
		Do ("toggle notificationsBtn");
		Assert.False (Find<View> ("notifSoundBtn").Enabled || Find<View> ("notifVibrateBtn").Enabled);
		Device.Stop ();
		Device.Launch ();
		Do ("page 2");
		Assert.False (On ("notifSoundBtn") || On ("notifVibrateBtn"));
		// Only the display is unticked, and the stored sound flag stays true.
		Assert.True (Pref.GetBoolean ("INotifSound", false));
	}

	[Fact]
	public void PlusAndMinusStepByFiveWithinFiveToHundred ()
	{
		Open (("PostLimits", 95));
		// From 95, two steps reach 100 and go no further.
		Do ("click plusBtn");
		Do ("click plusBtn");
		Assert.Equal ("100", Text ("postLimit"));
		Assert.Equal (100, Pref.GetInt ("PostLimits", 0));
		Do ("type postLimit 10");
		// From 10, two steps down stop at 5.
		Do ("click minusBtn");
		Do ("click minusBtn");
		Assert.Equal ("5", Text ("postLimit"));
		Assert.Equal (5, Pref.GetInt ("PostLimits", 0));
		Do ("type postLimit ");
		// With the field empty, plus must still succeed and give 10.
		Assert.Equal ("ok", Do ("click plusBtn"));
		Assert.Equal ("10", Text ("postLimit"));
		Assert.Equal (10, Pref.GetInt ("PostLimits", 0));
	}

	[Fact]
	public void NightModeIsStoredAndTheActivityRecreated ()
	{
		Open ();
		var before = Device.Current;
		Do ("toggle dayNightBtn");
		Assert.True (Pref.GetBoolean ("NightMode", false));
		// Toggling night mode must destroy the current activity, start a new one and set night
		// mode for the whole app.
		Assert.True (before.IsDestroyed);
		Assert.NotSame (before, Device.Current);
		Assert.Equal (AppCompatDelegate.ModeNightYes, AppCompatDelegate.DefaultNightMode);
		Assert.True (On ("dayNightBtn"));
	}
}
