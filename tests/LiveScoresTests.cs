/*
 * Runs the live-score and match-sheet screens end to end on the host device and checks them
 * against the match pages the app scrapes. Start seeds shared preferences before launching, so the
 * app sees the seeded day and counters on its first load. Each test then drives the app through
 * Shell commands, and Do settles after each one. Expected values come from loading the same pages
 * with AngleSharp. Row lookups are 1-based through Find's n, and Dispose settles and stops the
 * device after every test.
 */
using System.Net;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Views;
using Android.Widget;
using AngleSharp;
using AngleSharp.Dom;
using AndroidX.SwipeRefreshLayout.Widget;
using Microsoft.Maui.ApplicationModel;
using Wordpress;
using Wordpress.Helpers;
using Xunit;

namespace Tests;

/// <summary>
/// Every test class joins this collection with parallelization off, because they all share one
/// Device, one Shell and one preference store, and runs that overlapped would see each other's
/// state.
/// </summary>
[CollectionDefinition ("app", DisableParallelization = true)]
public class AppCollection { }

// Starts the app's launcher activity on the host with a fresh data folder, drives it with the launcher's commands,
// and reads the live-score pages of the server stand-in to know what the screens should show.
[Collection ("app")]
public abstract class AppTest : IDisposable
{
	/// <summary>
	/// Preferences are written before Device.Launch because the app reads the stored day and
	/// counters as it starts. A null day leaves the key unset, so Day falls back to "now". Each
	/// pref value must be an int or a bool, because anything else fails the (bool) cast.
	/// </summary>
	protected static void Start (string day = null, params (string Key, object Value)[] prefs)
	{
		Device.Init (typeof (Resource).Assembly);
		var edit = Function.Pref.Edit ();
		if (day != null) edit.PutString (AppInfo.Name + "MatchDay", day);
		foreach (var (key, value) in prefs)
			if (value is int i) edit.PutInt (key, i); else edit.PutBoolean (key, (bool) value);
		edit.Apply ();
		Device.Launch ();
		Device.Settle ();
	}

	/// <summary>
	/// Settling before Stop lets queued work finish on the running device instead of spilling into
	/// the next test.
	/// </summary>
	public void Dispose ()
	{
		Device.Settle ();
		Device.Stop ();
	}

	/// <summary>
	/// Settling after the command means callers read the screen only once the command's work is
	/// done. Tests that need to see a load still in progress call Shell.Run directly instead.
	/// </summary>
	protected static string Do (string command)
	{
		var said = Shell.Run (command);
		Device.Settle ();
		return said;
	}

	protected static ISharedPreferences Pref => Function.Pref;
	/// <summary>
	/// The "now" fallback matches what the app is expected to use when Start was given no day.
	/// </summary>
	protected static string Day => Pref.GetString (AppInfo.Name + "MatchDay", "now");
	protected static string Str (int id) => Platform.AppContext.GetString (id);
	/// <summary>
	/// n picks the n-th view carrying that id, counting from 1, which is how one row of the list is
	/// addressed.
	/// </summary>
	protected static T Find<T> (string id, int n = 1) where T : View => (T) Device.Find (id, n);
	protected static string Text (string id, int n = 1) => Find<TextView> (id, n).Text;
	/// <summary>
	/// Only children the recycler has laid out are counted.
	/// </summary>
	protected static int Rows => Find<ViewGroup> ("recyclerView").ChildCount;

	/// <summary>
	/// The page is loaded synchronously through Task.Run(...).Result. The live flag narrows the
	/// selector to cards that also carry live_match. Repeated cards are kept in page order.
	/// </summary>
	protected static List<IElement> Cards (string path, bool live = false) => Task.Run (async () =>
		(await BrowsingContext.New (Configuration.Default.WithDefaultLoader ()).OpenAsync ("https://jdwel.com/" + path))
			.QuerySelectorAll (live ? "li.single_match.live_match" : "li.single_match").ToList ()).Result;

	/// <summary>
	/// Cards whose whole markup repeats are dropped, keeping the first occurrence, so cards A, B, A
	/// give A, B. This is the list the app should show.
	/// </summary>
	protected static List<IElement> Distinct (string path) => Cards (path).DistinctBy (c => c.OuterHtml).ToList ();
	/// <summary>
	/// The text is trimmed and its HTML entities decoded so it compares directly with the decoded
	/// text the app shows.
	/// </summary>
	protected static string Field (IElement e, string selector) => WebUtility.HtmlDecode (e.QuerySelector (selector)?.TextContent.Trim ());
}

public class LiveScoresTests : AppTest
{
	[Fact]
	public void NowListsOnlyLiveMatchesWithTheirMinute ()
	{
		Start ();
		// Duplicates are removed from the live cards just as the app is expected to remove them.
		var live = Cards ("today", live: true).DistinctBy (c => c.OuterHtml).ToList ();
		Assert.NotEmpty (live);
		// The page must also hold matches that are not live, otherwise a row count equal to the
		// live count would prove no filtering.
		Assert.True (Distinct ("today").Count > live.Count);
		Assert.Equal (live.Count, Rows);
		for (int n = 1; n <= Rows; n++)
			Assert.Equal (Field (live [n - 1], "div.status_box.d-inline-block > span") + " دقيقة", Text ("outCome", n));
	}

	[Fact]
	public void StoredDayRowsPutTheAwayTeamAndItsGoalsFirst ()
	{
		Start ("today");
		var cards = Distinct ("today");
		for (int n = 1; n <= cards.Count; n++) {
			var c = cards [n - 1];
			// A card counts as played when its score span lacks the hidden attribute.
			bool played = !c.QuerySelector ("div.middle_column > span").HasAttribute ("hidden");
			// The away team goes into teamOne and the home team into teamTwo, the reverse of the
			// card's order.
			Assert.Equal (Field (c, "div.team.awayteam > span"), Text ("teamOne", n));
			Assert.Equal (Field (c, "div.team.hometeam > span"), Text ("teamTwo", n));
			// Neither name may keep a named or numeric entity such as &amp; or &#39;.
			Assert.DoesNotMatch ("&#?\\w+;", Text ("teamOne", n) + Text ("teamTwo", n));
			// Played rows show " away : home " with the padding spaces, and the rest show the
			// kickoff text from the middle column.
			Assert.Equal (played ? $" {Field (c, "span.awayteam")} : {Field (c, "span.hometeam")} " : Field (c, "div.middle_column > div > span"),
				Text ("matchTime", n));
		}
	}

	[Fact]
	public void RepeatedCardsAreListedOnce ()
	{
		Start ("today");
		// The page must really repeat some cards, or this test would prove nothing.
		Assert.True (Cards ("today").Count > Distinct ("today").Count);
		var rows = Enumerable.Range (1, Rows).Select (n => Text ("teamOne", n) + Text ("teamTwo", n)).ToList ();
		Assert.Equal (Distinct ("today").Count, rows.Count);
		Assert.Equal (rows.Count, rows.Distinct ().Count ());
	}

	[Fact]
	public void PenaltiesAreSwappedAndShownOnlyWhenThere ()
	{
		Start ("yesterday");
		var cards = Distinct ("yesterday");
		// At least one card needs a penalty score so the visible branch is exercised.
		Assert.Contains (cards, c => c.QuerySelector ("div.pen_score.mt-2") != null);
		for (int n = 1; n <= cards.Count; n++) {
			var pen = cards [n - 1].QuerySelector ("div.pen_score.mt-2")?.TextContent.Split ('-');
			var view = Find<TextView> ("penaltiesScore", n);
			Assert.Equal (pen == null ? ViewStates.Gone : ViewStates.Visible, view.Visibility);
			// A card text of "4-3" splits into ["4", "3"] and must show as "3 - 4", which keeps
			// the away-first order of the row.
			if (pen != null) Assert.Equal ($"{pen [1].Trim ()} - {pen [0].Trim ()}", view.Text.Trim ());
		}
	}

	[Fact]
	public void StatusesHaveTheirColours ()
	{
		// Any status missing from this map is expected in blue.
		var colours = new Dictionary<string, Color> { ["انتهت"] = Color.Red, ["تأجلت"] = Color.Yellow, ["عقوبة"] = Color.DarkGray, ["ما بدأت"] = Color.White };
		Start ("today");
		foreach (var day in new [] { "today", "tomorrow" }) {
			// Each day is chosen through the menu, so the check covers reloads and not only the
			// first load.
			Do ("menu menu_" + day);
			Assert.Equal (Distinct (day).Count, Rows);
			for (int n = 1; n <= Rows; n++) {
				var status = Find<TextView> ("outCome", n);
				// Live statuses start the blue, red, green animation.
				Assert.Equal ((colours.GetValueOrDefault (status.Text, Color.Blue)).ToArgb (), status.CurrentTextColor);
			}
		}
	}

	[Fact]
	public void RowsShowTheTeamLogos ()
	{
		Start ("today");
		var c = Distinct ("today") [0];
		// Image holds the address the view was loaded from, so it compares directly with the img
		// src.
		Assert.Equal (c.QuerySelector ("div.team.awayteam > div > img").GetAttribute ("src"), Find<ImageView> ("teamOnePic").Image);
		Assert.Equal (c.QuerySelector ("div.team.hometeam > div > img").GetAttribute ("src"), Find<ImageView> ("teamTwoPic").Image);
	}

	[Fact]
	public void DayMenuStoresAndTicksTheDayAndReloadsOnlyOnAChange ()
	{
		Start ();
		Do ("menu menu_tomorrow");
		Assert.Equal ("tomorrow", Day);
		// The day menu must show the chosen item as ticked.
		Assert.Contains ("[x] menu_tomorrow", Shell.Screen ());
		Assert.Equal (Distinct ("tomorrow").Count, Rows);
		// Shell.Run skips settling so the shimmer is checked while a load would still run. Picking
		// the day already chosen leaves it hidden, which means no reload, while a different day
		// shows it.
		Shell.Run ("menu menu_tomorrow");
		Assert.Equal (ViewStates.Gone, Find<View> ("shimmer_text_container").Visibility);
		Shell.Run ("menu menu_yesterday");
		Assert.Equal (ViewStates.Visible, Find<View> ("shimmer_text_container").Visibility);
	}

	[Fact]
	public void PickedDateIsStoredToastedAndLoaded ()
	{
		Start ();
		Do ("menu menu_date_picker");
		// The picked date is stored as the matches query path, so Day and the page checked below
		// use the same string.
		var day = DateTime.Today.AddDays (1).ToString ("yyyy-MM-dd");
		Do ("date " + day);
		Assert.Equal ($"matches/?date={day}", Day);
		Assert.Contains ("toast: " + day, Device.Records);
		// The picker dialog must be closed once the date is set.
		Assert.Empty (Device.Dialogs);
		Assert.Equal (Distinct ($"matches/?date={day}").Count, Rows);
	}

	[Fact]
	public void OfflineShowsTheNoInternetCard ()
	{
		Start ();
		Do ("network off");
		// The refresh runs with the network already off, so it lands on the error card with its
		// retry button, and the list is hidden.
		Do ("refresh");
		Assert.Equal (ViewStates.Visible, Find<View> ("cardMessage").Visibility);
		Assert.Equal (Str (Resource.String.err_no_internet), Text ("txtMessage"));
		Assert.Equal (ViewStates.Visible, Find<View> ("txtButton").Visibility);
		Assert.Equal (ViewStates.Gone, Find<View> ("recyclerView").Visibility);
	}

	[Fact]
	public void BackOnlineShowsTheSnackbarAndReloads ()
	{
		Start ("today");
		Do ("network off");
		Do ("refresh");
		// Turning the network back on, with no refresh, must bring the snackbar and a reload of
		// the stored day.
		Do ("network on");
		Assert.Contains ("snackbar: " + Str (Resource.String.action_online), Device.Records);
		Assert.Equal (ViewStates.Gone, Find<View> ("cardMessage").Visibility);
		Assert.Equal (ViewStates.Visible, Find<View> ("recyclerView").Visibility);
		Assert.Equal (Distinct ("today").Count, Rows);
	}

	[Fact]
	public void PullToRefreshLoadsTheStoredDayAgain ()
	{
		Start ();
		int live = Rows;
		// The stored day is changed behind the running app, so only a reload that reads
		// preferences again will pick it up.
		Pref.Edit ().PutString (AppInfo.Name + "MatchDay", "today").Apply ();
		Do ("refresh");
		// This relies on today's list being longer than the live list, which the first test
		// asserts.
		Assert.NotEqual (live, Rows);
		Assert.Equal (Distinct ("today").Count, Rows);
		// The spinner must be turned off once the load finishes.
		Assert.False (Find<SwipeRefreshLayout> ("refresher").Refreshing);
	}

	[Fact]
	public void OverlappingLoadsListOneDayOnly ()
	{
		Start ("today");
		// Both loads start without settling, so they overlap. Afterwards the rows must equal one
		// whole day's list in order, never a mix of both.
		Shell.Run ("refresh");
		Shell.Run ("menu menu_yesterday");
		Device.Settle ();
		var rows = Enumerable.Range (1, Rows).Select (n => Text ("teamOne", n) + Text ("teamTwo", n)).ToList ();
		Assert.Contains (new [] { "today", "yesterday" }, day => Distinct (day).Select (c => Field (c, "div.team.awayteam > span") + Field (c, "div.team.hometeam > span")).SequenceEqual (rows));
	}

	[Fact]
	public void DetailsButtonOpensTheMatchSheetWithTheRow ()
	{
		Start ("yesterday");
		// The first row with a visible penalty score is used so the sheet's penalty line is
		// checked.
		int n = Enumerable.Range (1, Rows).First (i => Find<View> ("penaltiesScore", i).Visibility == ViewStates.Visible);
		Do ($"click matchDetails:{n}");
		Assert.Equal (Str (Resource.String.LiveScore), Device.Current.Title);
		Assert.Equal (Text ("teamOne", n), Text ("team_one"));
		Assert.Equal (Text ("teamTwo", n), Text ("team_two"));
		// The sheet stacks the row's time, a shootout label and the penalty score on three lines.
		Assert.Equal ($"{Text ("matchTime", n)}\nركلات الترجيح \n{Text ("penaltiesScore", n)}", Text ("match_time"));
		Assert.Equal (Find<ImageView> ("teamOnePic", n).Image, Find<ImageView> ("team_one_image").Image);
		Assert.Equal (Find<ImageView> ("teamTwoPic", n).Image, Find<ImageView> ("team_two_image").Image);
		Do ("back");
		// Going back restores the main title.
		Assert.Equal (Str (Resource.String.app_name), Device.Current.Title);
	}
}

public class MatchSheetTests : AppTest
{
	[Fact]
	public void LeagueAndDateComeFromTheMatchPageOrDashes ()
	{
		Start ("today");
		var cards = Distinct ("today");
		// Each card's own match page is loaded from its link, keeping card order so page n - 1
		// matches row n.
		var pages = cards.Select (c => Task.Run (async () => await BrowsingContext.New (Configuration.Default.WithDefaultLoader ())
			.OpenAsync (c.QuerySelector ("div.match_tab > a").GetAttribute ("href"))).Result).ToList ();
		// At least one page must lack the league heading so the "--" fallback is covered.
		Assert.Contains (pages, p => p.QuerySelector ("h6.mt-3.mb-0") == null);
		for (int n = 1; n <= cards.Count; n++) {
			Do ($"click matchDetails:{n}");
			Assert.Equal (pages [n - 1].QuerySelector ("h6.mt-3.mb-0")?.TextContent ?? "--", Text ("match_league"));
			Assert.Equal (pages [n - 1].QuerySelector (".match_date")?.TextContent ?? "--", Text ("match_date"));
			Do ("back");
		}
	}

	[Fact]
	public void EveryFifthSheetShowsAnInterstitial ()
	{
		// AdsCount starts at 4. Opening the sheet raises it to 5 without an ad, and the next open,
		// seeing 5, shows the interstitial and stores 1.
		Start ("today", ("AdsCount", 4));
		Do ("click matchDetails");
		Do ("back");
		Assert.Equal (5, Pref.GetInt ("AdsCount", 0));
		Assert.DoesNotContain (Device.Records, r => r.StartsWith ("ad shown"));
		Do ("click matchDetails");
		Assert.Equal (1, Pref.GetInt ("AdsCount", 0));
		Assert.Contains ("ad shown: interstitial " + Str (Resource.String.admob_insertital_id), Device.Records);
	}
}
