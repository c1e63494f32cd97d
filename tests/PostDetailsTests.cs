/*
 * Tests the post detail screen against the posts API, the comments API and a translation endpoint,
 * and reads saved favourites straight from the app's SQLite file. PostTest gives the shared
 * helpers: Init seeds preferences, Launch opens an activity with extras, and Get fetches and
 * deserializes JSON synchronously. Extras builds the same extras the list passes, so each test can
 * remove or alter one of them to reach a fallback.
 */
using System.Net;
using System.Text.RegularExpressions;
using Android.Graphics;
using Android.Host;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AngleSharp.Html.Parser;
using Google.Android.Material.FloatingActionButton;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using SQLite;
using Wordpress;
using Wordpress.Activities;
using Wordpress.Helpers;
using Wordpress.Models;
using Xunit;

namespace Tests;

// Starts the post screens on the host with a fresh data folder; what they should show is read from the WordPress
// and translation stand-ins.
public abstract class PostTest : AppTest
{
	/// <summary>
	/// One shared client serves every fetch across the tests.
	/// </summary>
	static readonly HttpClient Http = new ();

	/// <summary>
	/// Unlike Start this does not launch, so the caller chooses the activity. Values that are
	/// neither int nor bool are stored as strings, so 95 passed as "95" stays text.
	/// </summary>
	protected static void Init (params (string Key, object Value)[] prefs)
	{
		Device.Init (typeof (Resource).Assembly);
		var edit = Function.Pref.Edit ();
		foreach (var (key, value) in prefs)
			_ = value is int i ? edit.PutInt (key, i) : value is bool b ? edit.PutBoolean (key, b) : edit.PutString (key, $"{value}");
		edit.Apply ();
	}

	protected static void Launch (string activity, Dictionary<string, string> extras = null)
	{
		Device.Launch (activity, extras);
		Device.Settle ();
	}

	static T Get<T> (string address) => JsonConvert.DeserializeObject<T> (Http.GetStringAsync (address).Result);
	/// <summary>
	/// Up to 100 posts are fetched with embedded author, media and terms, which the checks read.
	/// </summary>
	protected static List<RootObject> Posts => Get<List<RootObject>> (Str (Resource.String.fba) + "/wp-json/wp/v2/posts?per_page=100&_embed");
	protected static List<Comment> CommentsOf (int id) => Get<List<Comment>> (Str (Resource.String.fba) + $"/wp-json/wp/v2/comments?post={id}&per_page=100");
	/// <summary>
	/// The translated sentences are joined in order to form the whole translation.
	/// </summary>
	protected static string Translate (string text, string lang) => string.Concat (Get<Translation> (Str (Resource.String.translate_api) +
		$"/translate_a/single?client=gtx&sl=auto&tl={lang}&dt=t&dj=1&q={Uri.EscapeDataString (text)}").Sentences.Select (s => s.Trans));
	/// <summary>
	/// Tags are parsed away, leaving the trimmed body text.
	/// </summary>
	protected static string Plain (string html) => new HtmlParser ().ParseDocument (html).Body.TextContent.Trim ();

	/// <summary>
	/// The database is opened on each call and closed after reading, so it shows what the app has
	/// written so far.
	/// </summary>
	protected static List<Database.Favorites> Favorites ()
	{
		using var db = new SQLiteConnection (Path.Combine (FileSystem.AppDataDirectory, "Favorites.db3"));
		return db.Table<Database.Favorites> ().ToList ();
	}

	protected static List<View> Items (string id)
	{
		var list = Find<ViewGroup> (id);
		return Enumerable.Range (0, list.ChildCount).Select (list.GetChildAt).ToList ();
	}

	/// <summary>
	/// The colour string resources are parsed to ARGB so they compare with the buttons' default
	/// tint colours.
	/// </summary>
	protected static void AssertButton (FloatingActionButton fab, int image, int tint, int background)
	{
		Assert.Equal (Str (image), fab.Image);
		Assert.Equal (Color.ParseColor (Str (tint)).ToArgb (), fab.ImageTintList.DefaultColor);
		Assert.Equal (Color.ParseColor (Str (background)).ToArgb (), fab.BackgroundTintList.DefaultColor);
	}
}

public class PostDetailsTests : PostTest
{
	/// <summary>
	/// Every page the app builds ends with this markup.
	/// </summary>
	const string Footer = "</p></b></center></body></html>";

	// A post with a featured image, a named author, and a body holding a link and a plain-text address.
	static RootObject Post (bool arabic) => Posts.First (p => Regex.IsMatch (p.Title.Rendered, @"\p{IsArabic}") == arabic && p.Embedded.WpFeaturedmedia != null
		&& p.Embedded.Author [0].Name.Length > 0 && p.Content.Rendered.Contains ("<a ") && Regex.IsMatch (p.Content.Rendered, @"\shttps?://"));

	/// <summary>
	/// PubDate uses the sortable "s" format, yyyy-MM-ddTHH:mm:ss, and the screen shows it
	/// unchanged.
	/// </summary>
	static Dictionary<string, string> Extras (RootObject p) => new ()
	{
		["Title"] = p.Title.Rendered, ["PostId"] = $"{p.Id}", ["CategoryId"] = $"{p.Categories [0]}", ["Category"] = p.Embedded.WpTerm [0] [0].Name,
		["Author"] = p.Embedded.Author [0].Name, ["AuthorImage"] = p.Embedded.Author [0].AvatarUrls.Small,
		["ImageFeed"] = p.Embedded.WpFeaturedmedia [0].SourceUrl, ["PubDate"] = p.Date.ToString ("s"), ["Description"] = p.Content.Rendered
	};

	static RootObject Open (params (string, object)[] prefs)
	{
		Init (prefs);
		var post = Post (false);
		Launch ("RssDetails", Extras (post));
		return post;
	}

	static string Page => Find<WebView> ("webview").Data;

	[Fact]
	public void PostIsShownWithItsLinksCommentCountAndRelatedPosts ()
	{
		var post = Open ();
		Assert.Equal ((post.Title.Rendered, post.Date.ToString ("s"), post.Embedded.Author [0].Name), (Text ("titleDetails"), Text ("TimeAgo"), Text ("authorName")));
		Assert.Equal ((post.Embedded.WpFeaturedmedia [0].SourceUrl, post.Embedded.Author [0].AvatarUrls.Small), (Find<ImageView> ("bookimage").Image, Find<ImageView> ("authorImage").Image));
		// This is a bare address that follows whitespace, with a trailing period or comma dropped.
		// The app must turn it into a link.
		var url = Regex.Match (post.Content.Rendered, @"(?<=\s)https?://[^\s<]*[^\s<.,]").Value;
		Assert.Contains ($"<a href=\"{url}\">{url}</a>", Page);
		Assert.Contains (Regex.Match (post.Content.Rendered, "<a [^>]+>[^<]*</a>").Value, Page);
		// Day mode gives black body text and left-to-right layout.
		Assert.Matches ("^<html><head>.*body\\{color:#000000;.*<body dir=\"LTR\">", Page);
		Assert.EndsWith (Footer, Page);
		Assert.Equal (CommentsOf (post.Id).Count.ToString ("00"), Text ("commentsCount"));
		// Related posts share the first category and leave out the open post.
		var related = Posts.Where (p => p.Id != post.Id && p.Categories.Contains (post.Categories [0])).Select (p => WebUtility.HtmlDecode (p.Title.Rendered));
		Assert.Equal (ViewStates.Visible, Find<View> ("relatedCard").Visibility);
		Assert.Equal (related, Items ("related_posts_recycler").Select (r => r.FindViewById<TextView> (Resource.Id.title).Text));
	}

	[Fact]
	public void ArabicPostIsRightToLeftInNightModeWithItsFontsAndFallbackImages ()
	{
		Init (("NightMode", true));
		var extras = Extras (Post (true));
		extras.Remove ("ImageFeed");
		extras.Remove ("AuthorImage");
		// A category id one past the largest used means no related posts, so the card must be
		// hidden.
		extras ["CategoryId"] = $"{Posts.SelectMany (p => p.Categories).Max () + 1}";
		Launch ("RssDetails", extras);
		Assert.Equal (("AlMohanad", "Omar", Typeface.Default.FamilyName),
			(Find<TextView> ("titleDetails").Typeface.FamilyName, Find<TextView> ("authorName").Typeface.FamilyName, Find<TextView> ("TimeAgo").Typeface.FamilyName));
		// With both image extras removed, the fallback drawables are shown.
		Assert.Equal ((Str (Resource.Drawable.striped_bg), Str (Resource.Drawable.authorpicture)), (Find<ImageView> ("bookimage").Image, Find<ImageView> ("authorImage").Image));
		Assert.Matches ("body\\{color:#FFFFFF;.*<body dir=\"RTL\">", Page);
		Assert.Equal (ViewStates.Gone, Find<View> ("relatedCard").Visibility);
	}

	[Fact]
	public void PostWithoutBodyShowsTheEmptyText ()
	{
		Init ();
		var extras = Extras (Post (false));
		extras.Remove ("Description");
		Launch ("RssDetails", extras);
		Assert.Equal (Str (Resource.String.empty), Find<WebView> ("webview").Text);
	}

	[Fact]
	public void CommentCountThatCannotBeHadShowsZeros ()
	{
		Init ();
		var extras = Extras (Post (false));
		// "x" cannot be read as a post id, so the count falls back to "00".
		extras ["PostId"] = "x";
		Launch ("RssDetails", extras);
		Assert.Equal ("00", Text ("commentsCount"));
	}

	[Fact]
	public void FavouriteIsAddedWithAllItsFieldsRemovedAndReadBack ()
	{
		var post = Open ();
		Do ("click fab");
		Assert.Contains ("snackbar: " + Str (Resource.String.added), Device.Records);
		// After adding, the button shows the star-off icon and colours.
		AssertButton (Find<FloatingActionButton> ("fab"), Resource.Drawable.ic_star_off_black_24dp, Resource.Color.ic_launcher_background, Resource.Color.colorAccentDark);
		var row = Favorites ().Single ();
		Assert.Equal ((post.Title.Rendered, post.Embedded.WpFeaturedmedia [0].SourceUrl, post.Embedded.Author [0].Name, post.Embedded.Author [0].AvatarUrls.Small,
			post.Embedded.WpTerm [0] [0].Name, $"{post.Categories [0]}", $"{post.Id}", post.Date), (row.Title, row.Image, row.Author, row.AuthorPic, row.Category, row.CategoryId, row.PostId, row.Published));
		// The stored content is the page body between the opening paragraph and the footer.
		Assert.Equal (Regex.Match (Page, "<body[^>]*></br><b><p[^>]*>(.*)" + Regex.Escape (Footer), RegexOptions.Singleline).Groups [1].Value, row.Content);

		// A relaunch must read the saved state back before the second tap removes it.
		Device.Stop ();
		Launch ("RssDetails", Extras (post));
		AssertButton (Find<FloatingActionButton> ("fab"), Resource.Drawable.ic_star_off_black_24dp, Resource.Color.ic_launcher_background, Resource.Color.colorAccentDark);
		Do ("click fab");
		Assert.Contains ("snackbar: " + Str (Resource.String.removed), Device.Records);
		AssertButton (Find<FloatingActionButton> ("fab"), Resource.Drawable.ic_star_24dp, Resource.Color.colorAccent, Resource.Color.colorPrimaryDark);
		Assert.Empty (Favorites ());
	}

	[Fact]
	public void OpenInBrowserAndShareUseThePostsAddress ()
	{
		var post = Open ();
		// The post's address is the site base plus ?p= and its id.
		var address = $"{Str (Resource.String.fba)}/?p={post.Id}";
		Do ("menu openinBrowser");
		Assert.Contains ("browser: " + address, Device.Records);
		Do ("menu shareRss");
		Assert.Contains (Device.Records, r => r.StartsWith ("chooser: " + post.Title.Rendered) && r.Contains (address));
		// Sharing opens a chooser and leaves the detail screen in front.
		Assert.IsType<RssDetails> (Device.Current);
	}

	[Fact]
	public void TextSizeChangesTheFontSizeWhenTheDialogCloses ()
	{
		Open (("TextSize", "95"));
		var settings = Find<WebView> ("webview").Settings;
		Do ("menu textSize");
		Do ("click fontSizePlus");
		Do ("click fontSizePlus");
		// Two steps from 95 reach 100 on the dialog, but the page keeps 95 until the dialog
		// closes.
		Assert.Equal ((95, "100"), (settings.DefaultFontSize, Text ("fontSizeValue")));
		Do ("back");
		Assert.Equal (100, settings.DefaultFontSize);
		// The size is stored as a string, just as Init seeded it.
		Assert.Equal ("100", Pref.GetString ("TextSize", null));
	}

	[Fact]
	public void SpeakerSpeaksTitleAndBodyAndStopsWhenClosed ()
	{
		var post = Open ();
		Do ("menu speaker");
		var spoken = Assert.Single (Device.Records, r => r.StartsWith ("spoken: "));
		// The spoken text is the plain title and plain body joined by ". ".
		Assert.Equal ($"spoken: {Plain (post.Title.Rendered)}. {Plain (post.Content.Rendered)}", spoken);
		Do ("back");
		Assert.Equal ("speech stopped", Device.Records [^1]);
	}

	[Fact]
	public void CommentsSheetListsAuthorsAndTexts ()
	{
		Init ();
		// The post with the most comments is used so the list order is really tested.
		var post = Posts.MaxBy (p => CommentsOf (p.Id).Count);
		Launch ("RssDetails", Extras (post));
		Do ("menu comment");
		var shown = Items ("commentsList").Select (r => (r.FindViewById<TextView> (Resource.Id.commentAuthor).Text, r.FindViewById<TextView> (Resource.Id.commentText).Text));
		Assert.Equal (CommentsOf (post.Id).Select (c => (c.AuthorName, Plain (c.Content.Rendered))), shown);
	}

	[Fact]
	public void TranslateChangesTitleAndBodyAndKeepsMedia ()
	{
		Init ();
		var post = Post (false);
		var extras = Extras (post);
		const string media = "<img src=\"a.png\"><iframe src=\"https://v.example/1\"></iframe>";
		extras ["Description"] += media;
		Launch ("RssDetails", extras);
		// The last plain paragraph is used to check that the body, not only the title, is
		// translated.
		var last = Regex.Matches (post.Content.Rendered, "<p>([^<]*)</p>") [^1].Groups [1].Value;
		foreach (var (lang, dir) in new [] { ("hi", "ltr"), ("fr", "ltr"), ("en", "ltr"), ("es", "ltr"), ("ar", "rtl") }) {
			Do ("menu " + lang);
			Assert.Equal (WebUtility.HtmlDecode (Translate (post.Title.Rendered, lang)), Text ("titleDetails"));
			Assert.Contains ($"<body dir=\"{dir}\">", Page);
			Assert.Contains ($"<p>{WebUtility.HtmlDecode (Translate (last, lang))}</p>", Page);
			// The appended image and iframe must pass through each translation unchanged.
			Assert.Contains (media, Page);
		}
	}

	[Fact]
	public void AdsCountThreeShowsAnAdAndStartsAgainOthersCountUp ()
	{
		// With the counter at 3, opening shows exactly one ad, rewarded or interstitial, and
		// resets it to 1. The next open only raises it to 2.
		var post = Open (("AdsCount", 3));
		bool IsAd (string r) => r == "ad shown: rewarded " + Str (Resource.String.addMob_RewardedAd) || r == "ad shown: interstitial " + Str (Resource.String.addMob_IntertitialAd);
		Assert.Single (Device.Records, IsAd);
		Assert.Equal (1, Pref.GetInt ("AdsCount", 0));
		Device.Stop ();
		Launch ("RssDetails", Extras (post));
		Assert.Single (Device.Records, IsAd);
		Assert.Equal (2, Pref.GetInt ("AdsCount", 0));
	}
}
