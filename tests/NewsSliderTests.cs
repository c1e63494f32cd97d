/*
 * Checks the news slider against the newest posts from the posts API: the card fields, the
 * per-card bookmark button and the swipe ad counter. Init seeds preferences without launching, and
 * Launch starts the named activity. Device.Records keeps toasts and ads across Stop within a test,
 * so counts taken after a relaunch include earlier ones.
 */
using System.Net;
using System.Text.RegularExpressions;
using Android.Host;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Google.Android.Material.FloatingActionButton;
using Wordpress;
using Wordpress.Helpers;
using Xunit;

namespace Tests;

public class NewsSliderTests : PostTest
{
	static string Show (View card, int id) => card.FindViewById<TextView> (id).Text;

	[Fact]
	public void NewestPostsAreBoundIntoCards ()
	{
		// PostLimits caps the slider at four cards, which should be the four newest posts in date
		// order.
		Init (("PostLimits", 4));
		Launch ("NewsSlider");
		var posts = Posts.OrderByDescending (p => p.Date).Take (4).ToList ();
		var cards = Items ("newsList");
		Assert.Equal (posts.Count, cards.Count);
		foreach (var (p, card) in posts.Zip (cards)) {
			// An empty title shows "-", and an empty author name falls back to the admin string.
			Assert.Equal (string.IsNullOrEmpty (p.Title.Rendered) ? "-" : WebUtility.HtmlDecode (p.Title.Rendered), Show (card, Resource.Id.title));
			Assert.Equal (p.Embedded.Author [0].Name is { Length: > 0 } name ? name : Str (Resource.String.admin), Show (card, Resource.Id.author));
			// The age is in whole years, so 800 days gives "2 years ago" and 400 days gives "1
			// year ago".
			Assert.Matches ($"^{(int) ((DateTime.Now - p.Date).TotalDays / 365)} years? ago$", Show (card, Resource.Id.date));
			// A post without featured media shows the no_Image drawable.
			Assert.Equal (p.Embedded.WpFeaturedmedia?[0].MediaDetails.Sizes.Medium.SourceUrl ?? Str (Resource.Drawable.no_Image), card.FindViewById<ImageView> (Resource.Id.image).Image);
			// Comment counts use two digits, so 7 shows as "07".
			Assert.Equal (CommentsOf (p.Id).Count.ToString ("00"), Show (card, Resource.Id.comments));
			Assert.Equal (ViewStates.Gone, card.FindViewById<View> (Resource.Id.toolbar).Visibility);
			var dir = Regex.IsMatch (p.Content.Rendered, @"\p{IsArabic}") ? "RTL" : "LTR";
			// The body is wrapped in a fixed page whose direction is RTL when the content holds
			// any Arabic letter and LTR otherwise.
			Assert.Matches ($"(?s)^<html><head>.*<body dir=\"{dir}\"></br><b><p[^>]*><center>.*<a href=\"http.*</p></b></center></body></html>$", card.FindViewById<WebView> (Resource.Id.wv).Data);
		}
	}

	[Fact]
	public void BookmarkIsToggledPerCardAndReadBack ()
	{
		Init ();
		Launch ("NewsSlider");
		// Card 2 shows the second newest post.
		var post = Posts.OrderByDescending (p => p.Date).ElementAt (1);
		FloatingActionButton Button (int n) => Find<FloatingActionButton> ("addFavorite", n);
		Do ("click addFavorite:2");
		Assert.Equal ("toast: " + Str (Resource.String.added_bookmarks), Device.Records [^1]);
		AssertButton (Button (2), Resource.Drawable.BookmarkOn, Resource.Color.main, Resource.Color.complFirst);
		var row = Assert.Single (Favorites ());
		// The stored row must carry this post's id, title, author, first term name and date.
		Assert.Equal (($"{post.Id}", post.Title.Rendered, post.Embedded.Author [0].Name, post.Embedded.WpTerm [0] [0].Name, post.Date), (row.PostId, row.Title, row.Author, row.Category, row.Published));
		// Image and body are the tapped card's own, not those of the card bound last.
		Assert.Equal (Find<ImageView> ("image", 2).Image, row.Image);
		Assert.Equal (Regex.Match (Find<WebView> ("wv", 2).Data, "(?s)<center>(.*)</p></b></center></body></html>$").Groups [1].Value, row.Content);
		// Another card's saved state does not turn this tap into a removal.
		Do ("click addFavorite:1");
		Assert.Equal ("toast: " + Str (Resource.String.added_bookmarks), Device.Records [^1]);
		Do ("click addFavorite:2");
		Assert.Equal ("toast: " + Str (Resource.String.removed_bookmark), Device.Records [^1]);
		AssertButton (Button (2), Resource.Drawable.BookmarkOff, Resource.Color.complFirst, Resource.Color.main);
		// Only the newest post, from card 1, is left saved.
		Assert.Equal ($"{Posts.OrderByDescending (p => p.Date).First ().Id}", Assert.Single (Favorites ()).PostId);

		// After a restart, both buttons must be restored from the database.
		Device.Stop ();
		Launch ("NewsSlider");
		AssertButton (Button (1), Resource.Drawable.BookmarkOn, Resource.Color.main, Resource.Color.complFirst);
		AssertButton (Button (2), Resource.Drawable.BookmarkOff, Resource.Color.complFirst, Resource.Color.main);
	}

	[Fact]
	public void InterstitialAtTheNinthBindThenTheCountStartsAgain ()
	{
		// Each launch binds one card because PostLimits is 1. The counter goes 7 to 8 with no ad,
		// then at 8 the ad shows and the counter resets to 1, then it goes to 2 with no new ad.
		Init (("PostLimits", 1), ("SwipeAdsCount", 7));
		var ad = "ad shown: interstitial " + Str (Resource.String.admob_inter_id);
		foreach (var (count, ads) in new [] { (8, 0), (1, 1), (2, 1) }) {
			Launch ("NewsSlider");
			Assert.Equal (count, Pref.GetInt ("SwipeAdsCount", 0));
			Assert.Equal (ads, Device.Records.Count (r => r == ad));
			Device.Stop ();
		}
	}
}
