/*
 * Fills list cards with post objects: each card shows a title, date, author, a Glide-loaded
 * thumbnail, the post HTML in a WebView, a bookmark button and a comment count, plus banner ads
 * and a periodic interstitial. OnCreateViewHolder inflates a card into an Article holder, which
 * keeps that card's own post state. OnBindListViewHolder fills the holder, posting every view
 * change to the main thread while link parsing, database and network work runs off it. Bind time
 * reads the bookmark state through CheckAddedAsync, and a tap toggles it through AddFavorite; both
 * write the holder's Added flag and the icon tints. The constructor stores the activity and the
 * NewsSlider in static fields, so the static ad helpers use whichever adapter was built last.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Net;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.Gms.Ads;
using Android.Gms.Ads.Interstitial;
using Android.Graphics;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Com.Telerik.Widget.List;
using DE.Hdodenhof.Circleimageview;
using Google.Android.Material.AppBar;
using Google.Android.Material.Card;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.TextView;
using Microsoft.Maui.ApplicationModel;
using Wordpress.Helpers;
using Wordpress.Models;

namespace Wordpress.Activities;

public class NewsSliderAdapter : ListViewAdapter
{
    /// <summary>
    /// Static because the nested interstitial callback needs it to show the ad; each new adapter
    /// overwrites it.
    /// </summary>
    private static NewsSlider _instance;
    /// <summary>
    /// Closes, in reverse order, the html, body, b, p and center tags that the bind's header opens.
    /// </summary>
    private const string Footer = "</p></b></center></body></html>";
    private static FragmentActivity _context;
    /// <summary>
    /// Shared by every card: AddFavorite and CheckAddedAsync reload it on the main thread and
    /// assign it to the tapped or bound button.
    /// </summary>
    private Animation _mRotate;

    public NewsSliderAdapter(FragmentActivity context, IList items, NewsSlider instance) : base(items)
    {
        _instance = instance;
        _context = context;
    }

    /// <summary>
    /// One card's views plus the post state tied to that card, so a recycled holder carries no
    /// other card's data once it is rebound.
    /// </summary>
    private class Article : ListViewHolder
    {
        public readonly MaterialCardView AdsCardView;
        public readonly FloatingActionButton MAddFavorite;
        public readonly MaterialToolbar MToolbar;

        /// <summary>
        /// Each lookup uses view?, so a null view leaves every view property null rather than
        /// throwing here.
        /// </summary>
        public Article(View view) : base(view)
        {
            MThumbnail = view?.FindViewById<ImageView>(Resource.Id.image);
            MAuthorPic = view?.FindViewById<CircleImageView>(Resource.Id.author_pic);
            MTitle = view?.FindViewById<MaterialTextView>(Resource.Id.title);
            MAuthor = view?.FindViewById<MaterialTextView>(Resource.Id.author);
            MPubDate = view?.FindViewById<MaterialTextView>(Resource.Id.date);
            MComments = view?.FindViewById<MaterialTextView>(Resource.Id.comments);
            MWebview = view?.FindViewById<WebView>(Resource.Id.wv);
            MToolbar = view?.FindViewById<MaterialToolbar>(Resource.Id.toolbar);
            MAddFavorite = view?.FindViewById<FloatingActionButton>(Resource.Id.addFavorite);
            AdsCardView = view?.FindViewById<MaterialCardView>(Resource.Id.adsCardView);
        }

        public ImageView MThumbnail { get; }
        public MaterialTextView MTitle { get; }
        public MaterialTextView MAuthor { get; }
        public CircleImageView MAuthorPic { get; }
        public MaterialTextView MComments { get; }
        public MaterialTextView MPubDate { get; }
        public WebView MWebview { get; }

        // The card's own post state, so one card's bind or bookmark never reads another's.
        public bool Added { get; set; }
        /// <summary>
        /// The image URL chosen at bind time; AddFavorite stores this same value, so a bookmark
        /// keeps the picture the card showed.
        /// </summary>
        public ReadOnlyMemory<char>? FeedImg { get; set; }
        /// <summary>
        /// The post body after link parsing; the WebView renders it, and AddFavorite saves it as
        /// the favorite's Content.
        /// </summary>
        public ReadOnlyMemory<char>? MDescription { get; set; }
        /// <summary>
        /// The bookmark handler now attached, so the next bind can detach exactly that delegate.
        /// </summary>
        public EventHandler FavoriteClick { get; set; }
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // attachToRoot is false because the RecyclerView attaches the returned card itself.
        return new Article(LayoutInflater.From(parent?.Context)?.Inflate(Resource.Layout.mini_feed_item, parent,
            false));
    }

    /// <summary>
    /// async void, so the list cannot await it; the outer catch ends the bind quietly on any
    /// exception thrown on this path. The item is read through AbsoluteAdapterPosition rather than
    /// the position argument.
    /// </summary>
    public override async void OnBindListViewHolder(ListViewHolder h, int position)
    {
        try
        {
            // The as cast gives null for any item that is not a RootObject, which is why most
            // reads below use null-conditionals.
            var p = Items[h.AbsoluteAdapterPosition] as RootObject;
            switch (h)
            {
                case Article holder:
                {
                    // All text and font work for the card runs together in one main-thread block;
                    // each field has its own try so one failure does not blank the others.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            holder.MToolbar.Visibility = ViewStates.Gone;
                            holder.MTitle?.SetTypeface(Function.GetFont(_context, "AlMohanad".AsMemory(),
                                p?.Title?.Rendered), TypefaceStyle.Bold);
                            holder.MPubDate?.SetTypeface(Function.GetFont(_context, "AlMohanad".AsMemory(), "fr"),
                                TypefaceStyle.Bold);
                            holder.MAuthor?.SetTypeface(
                                Function.GetFont(_context, "AlMohanad".AsMemory(), p?.Embedded?.Author?[0].Name),
                                TypefaceStyle.Bold);
                        }
                        catch (Exception)
                        {
                            // ignored
                        }

                        try
                        {
                            // A missing or empty title shows "-"; HtmlDecode turns entities such
                            // as &amp; back into characters.
                            holder.MTitle.Text = string.IsNullOrEmpty(p?.Title?.Rendered)
                                ? "-"
                                : WebUtility.HtmlDecode(p.Title?.Rendered);
                        }
                        catch (Exception)
                        {
                            // Used only when setting the title throws, which keeps it apart from
                            // the "-" shown for a missing title.
                            holder.MTitle.Text = "--------------------";
                        }


                        try
                        {
                            // Falls back step by step: relative time first, then the raw date in
                            // invariant culture, then "-" if even that fails.
                            holder.MPubDate.Text = Function.TimeAgo(p.Date).ToString();
                        }
                        catch (Exception)
                        {
                            try
                            {
                                holder.MPubDate.Text = p.Date.ToString(CultureInfo.InvariantCulture);
                            }
                            catch (Exception)
                            {
                                holder.MPubDate.Text = "-";
                            }
                        }


                        try
                        {
                            // The property pattern requires a non-null, non-empty first author
                            // name; anything else, or an exception, shows the admin string
                            // resource.
                            holder.MAuthor.Text = p?.Embedded?.Author?[0].Name is { Length: > 0 }
                                ? WebUtility.HtmlDecode(p.Embedded.Author[0].Name)
                                : _context?.GetString(Resource.String.admin);
                        }
                        catch (Exception)
                        {
                            holder.MAuthor.Text = _context?.GetString(Resource.String.admin);
                        }

                        try
                        {
                            // Removes the handler from the holder's last bind before attaching a
                            // new one. Without this, a recycled card would keep every earlier
                            // post's handler, and one tap would toggle several bookmarks.
                            holder.MAddFavorite.Click -= holder.FavoriteClick;
                            holder.FavoriteClick = (c, e) => { AddFavorite(holder, p); };
                            holder.MAddFavorite.Click += holder.FavoriteClick;
                        }
                        catch (Exception x)
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                Toast.MakeText(_context ?? Platform.AppContext, x.Message, ToastLength.Long)?.Show();
                            });
                        }
                    });

                    try
                    {
                        // Prefers the medium-size URL and otherwise takes the full-size one, which
                        // may itself be null. If any step throws, for example indexing [0] on an
                        // empty media list, the catch tries the media item's own SourceUrl and
                        // then the no_Image resource string.
                        holder.FeedImg = p?.Embedded?.WpFeaturedmedia?[0].MediaDetails?.Sizes?.Medium?.SourceUrl is { Length: > 0 }
                            ? p.Embedded?.WpFeaturedmedia?[0].MediaDetails?.Sizes?.Medium?.SourceUrl.AsMemory()
                            : p?.Embedded?.WpFeaturedmedia?[0].MediaDetails?.Sizes?.Full?.SourceUrl.AsMemory();
                    }
                    catch (Exception )
                    {
                        holder.FeedImg = p?.Embedded?.WpFeaturedmedia?[0].SourceUrl is { Length: > 0 }
                            ? p.Embedded.WpFeaturedmedia[0].SourceUrl.AsMemory()
                            : _context?.GetString(Resource.Drawable.no_Image).AsMemory();
                    }
                    finally
                    {
                        // In finally, so Glide gets a load request whichever branch set FeedImg;
                        // the placeholder and error drawables are both no_Image.
                        try
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                var options = new RequestOptions()
                                    .CenterCrop()
                                    .Placeholder(Resource.Drawable.no_Image)
                                    .Error(Resource.Drawable.no_Image);

                                Glide.With(_context ?? Platform.AppContext)
                                    .Load(holder.FeedImg.ToString())
                                    .Apply(options)
                                    .Into(holder.MThumbnail!);
                            });
                        }
                        catch (Exception ) { }
                    }

                    // Text direction follows the post body's script, so right-to-left content lays
                    // out correctly in the WebView.
                    var dir = Function.IsRtl(p?.Content?.Rendered.AsMemory()) ? "RTL".AsMemory() : "LTR".AsMemory();
                    // White text when the NightMode preference is on, black otherwise.
                    var color = Function.Pref.GetBoolean("NightMode", false)
                        ? "#FFFFFF".AsMemory()
                        : "#000000".AsMemory();
                    // Declares the resource font as an @font-face, applies the color and
                    // direction, and opens the tags that Footer closes.
                    var header = (
                        $"<html><head><style type =\"text/css\">@font-face {{font-family: 'Hacen Algeria Bd'; src: url('file:///{Platform.AppContext.GetString(Resource.Font.al_mohanad)}');}}body{{color:{color};font-family: 'Hacen Algeria Bd';}}</style></head><body dir=\"{dir}\"></br><b><p style='font-family:Hacen Algeria Bd;'><center>")
                        .AsMemory();

                    // Three outcomes: parsed links, the raw HTML if parsing throws, or the
                    // placeholder string when the post has no content.
                    if (p?.Content?.Rendered is not null)
                    {
                        try
                        {
                            // ConfigureAwait(false) lets the rest of the bind continue off the UI
                            // thread, which is why every later view change goes through
                            // BeginInvokeOnMainThread.
                            holder.MDescription = await Parser.ParseLinksAsync(p.Content.Rendered.AsMemory())
                                .ConfigureAwait(false);
                        }
                        catch (Exception)
                        {
                            holder.MDescription = p.Content.Rendered.AsMemory();
                        }
                    }
                    else
                    {
                        holder.MDescription = _context?.GetString(Resource.String.place_holderText).AsMemory();
                    }

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        WvSettings(holder.MWebview);
                        holder.MWebview?.LoadDataWithBaseURL("file:///android_res",
                            header.ToString() + holder.MDescription + Footer, "text/html", "utf-8", null);
                    });

                    // Checks the bookmark state first. ContinueWith then runs after the check
                    // however it ended, fetches the comment count on a worker thread, and writes
                    // the count back on the main thread.
                    await Task.Run(() => CheckAddedAsync(holder, p.Id.ToString())).ContinueWith(c =>
                    {
                        try
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                Task.Run(async () =>
                                {
                                    var count = await GetJson.GetCommentsCount(_context, p?.Id.ToString())
                                        .ConfigureAwait(false);
                                    MainThread.BeginInvokeOnMainThread(() => holder.MComments.Text = count);
                                }).ConfigureAwait(false);
                            });
                        }
                        catch (Exception)
                        {
                            holder.MComments.Text = "00";
                        }
                    }).ConfigureAwait(false);

                    // AddBannerAd is called twice with the same AdView: once with no card, then
                    // again off the UI thread with the card.
                    var mAdView = holder.AdsCardView?.FindViewById<AdView>(Resource.Id.adView);
                    Function.AddBannerAd(mAdView, null);
                    await Task.Run(() => Function.AddBannerAd(mAdView, holder?.AdsCardView)).ConfigureAwait(false);

                    // The interstitial loads only when the stored counter equals 8; every other
                    // bind adds one. Starting from 0, binds one to eight raise it to 8, and the
                    // ninth bind loads the ad, which resets the counter to 1.
                    if (Function.Pref.GetInt("SwipeAdsCount", 0) == 8)
                    {
                        // AddInstertitialAd posts the load to the main thread, so this task mostly
                        // resets the counter. The reset to 1 happens even if starting the load
                        // throws.
                        await Task.Run(() =>
                        {
                            try
                            {
                                AddInstertitialAd();
                            }
                            catch (Exception)
                            {
                            }

                            Function.Pref.Edit()?.PutInt("SwipeAdsCount", 1)?.Apply();
                        }).ConfigureAwait(false);
                    }
                    else
                    {
                        try
                        {
                            // Reads the current count and writes it back plus one; with no stored
                            // value it starts from 0.
                            var editor = Function.Pref?.Edit();
                            editor?.PutInt("SwipeAdsCount",
                                Function.Pref.GetInt("SwipeAdsCount", 0) + 1);
                            editor?.Apply();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    break;
                }
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Posts the load to the main thread with the ad unit id from string resources; nothing is
    /// shown until the callback fires.
    /// </summary>
    private static void AddInstertitialAd()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            InterstitialAd.Load(_context ?? Platform.AppContext,
                _context?.GetString(Resource.String.admob_inter_id),
                new AdRequest.Builder().Build(), new InterstitialCallbackinherit());
        });
    }

    private class InterstitialCallbackinherit : InterstitialCallback
    {
        public override void OnAdLoaded(InterstitialAd interstitialAd)
        {
            // Shows the ad over the NewsSlider stored by the last constructor call.
            interstitialAd.Show(_instance);
            base.OnAdLoaded(interstitialAd);
        }
    }

    /// <summary>
    /// Toggles the bookmark: when the card's Added is false a Favorites record is built and stored, otherwise
    /// the stored row for this post is deleted. The icon and tints change to match.
    /// </summary>
    private async void AddFavorite(System.IDisposable holder, RootObject p)
    {
        // Any exception on this path not caught by an inner try ends up in the catch at the end,
        // which shows its message as a toast.
        try
        {
            try
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    _mRotate = AnimationUtils.LoadAnimation(_context ?? Platform.AppContext,
                        Resource.Animation.deceleration);
                });
            }
            catch (Exception)
            {
            }

            switch (holder)
            {
                case Article h:
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        if (h.MAddFavorite != null) h.MAddFavorite.Animation = _mRotate;
                    });

                    // Added was set by CheckAddedAsync at bind time or by an earlier toggle. It
                    // picks insert or delete, and it changes only after the database call and the
                    // main-thread update.
                    if (!h.Added)
                    {
                        // Image and Content come from the holder, so the stored favorite matches
                        // what the card displayed.
                        var favorites = new Database.Favorites
                        {
                            Title = p?.Title?.Rendered,
                            Image = h.FeedImg.ToString(),
                            Content = h.MDescription.ToString()
                        };
                        // Takes only the first author, the first term of the first term group and
                        // the first category id; an empty list there throws and the outer catch
                        // shows a toast.
                        favorites.Author = p?.Embedded?.Author?[0].Name;
                        favorites.AuthorPic = p?.Embedded?.Author?[0].AvatarUrls?.Small;
                        favorites.Category = p?.Embedded?.WpTerm?[0][0].Name;
                        favorites.CategoryId = p?.Categories?[0].ToString();
                        favorites.PostId = p?.Id.ToString();
                        // Convert.ToDateTime turns the post date into the favorite's published
                        // date.
                        favorites.Published = Convert.ToDateTime(p?.Date);
                        await Database.AddFavoriteAsync(favorites).ConfigureAwait(false);
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            Toast.MakeText(_context ?? Platform.AppContext, Resource.String.added_bookmarks,
                                ToastLength.Long)?.Show();
                        });

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            h.MAddFavorite?.SetImageResource(Resource.Drawable.BookmarkOn);
                            // Bookmarked look: main color on the icon, complFirst behind it; the
                            // else branch swaps these two.
                            h.MAddFavorite.ImageTintList = ColorStateList.ValueOf(
                                Color.ParseColor(_context?.GetString(Resource.Color.main))!);
                            h.MAddFavorite.BackgroundTintList = ColorStateList.ValueOf(
                                Color.ParseColor(_context?.GetString(Resource.Color.complFirst))!);
                            h.Added = true;
                        });
                    }
                    else
                    {
                        try
                        {
                            // The stored row is found by post id, and its key is then used to
                            // delete exactly that row.
                            var getKeyByPost = await Database.GetKeyByPostIdAsync(p?.Id.ToString()).ConfigureAwait(false);

                            await Database.DeleteOneAsync(getKeyByPost).ConfigureAwait(false);

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                Toast.MakeText(_context ?? Platform.AppContext, Resource.String.removed_bookmark,
                                    ToastLength.Long)?.Show();
                            });

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                h.MAddFavorite?.SetImageResource(Resource.Drawable.BookmarkOff);
                                h.MAddFavorite.ImageTintList = ColorStateList.ValueOf(
                                    Color.ParseColor(_context?.GetString(Resource.Color.complFirst))!);
                                h.MAddFavorite.BackgroundTintList = ColorStateList.ValueOf(
                                    Color.ParseColor(_context?.GetString(Resource.Color.main))!);
                                h.Added = false;
                            });
                        }
                        catch (Exception e)
                        {
                            // A failed removal sends the stack trace through SendEmail on a worker
                            // thread; the icon and Added stay as they were.
                            Task.Run(() => Function.SendEmail(_context, " Mom Tips + App Error", e.StackTrace));
                        }
                    }

                    break;
                }
            }
        }
        catch (Exception ex)
        {
            // Reports the failure's message to the user and leaves the card unchanged.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                Toast.MakeText(_context ?? Platform.AppContext, ex.Message, ToastLength.Long)?.Show();
            });
        }
    }

    /// <summary>
    /// A stored count above zero for the post id means it is bookmarked. Added and the icon are set
    /// to match, with the same colors AddFavorite uses for each state.
    /// </summary>
    private async Task CheckAddedAsync(System.IDisposable holder, string postId)
    {
        try
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _mRotate = AnimationUtils.LoadAnimation(_context ?? Platform.AppContext,
                    Resource.Animation.deceleration);
            });
        }
        catch (Exception)
        {
        }

        switch (holder)
        {
            case Article h:
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (h.MAddFavorite != null) h.MAddFavorite.Animation = _mRotate;
                });

                // The database query runs on a worker thread; both branches post their view
                // updates back to the main thread.
                await Task.Run(async () =>
                {
                    if (await Database.CheckExistAsync(postId).ConfigureAwait(false) > 0)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            h.Added = true;
                            h.MAddFavorite?.SetImageResource(Resource.Drawable.BookmarkOn);
                            h.MAddFavorite.BackgroundTintList = ColorStateList.ValueOf(
                                Color.ParseColor(_context?.GetString(Resource.Color.complFirst))!);
                            h.MAddFavorite.ImageTintList = ColorStateList.ValueOf(
                                Color.ParseColor(_context?.GetString(Resource.Color.main))!);
                        });
                    }
                    else
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            h.Added = false;
                            h.MAddFavorite?.SetImageResource(Resource.Drawable.BookmarkOff);
                            h.MAddFavorite.BackgroundTintList = ColorStateList.ValueOf(
                                Color.ParseColor(_context?.GetString(Resource.Color.main))!);
                            h.MAddFavorite.ImageTintList = ColorStateList.ValueOf(
                                Color.ParseColor(_context?.GetString(Resource.Color.complFirst))!);
                        });
                    }
                }).ConfigureAwait(false);
                break;
            }
        }
    }

    /// <summary>
    /// Sets up a card's WebView before each load: zoom, wide viewport with overview mode,
    /// JavaScript and DOM storage.
    /// </summary>
    private static void WvSettings(WebView wv)
    {
        var webSettings = wv?.Settings;
        if (webSettings != null)
        {
            webSettings.BuiltInZoomControls = true;
            webSettings.LoadWithOverviewMode = true;
            webSettings.JavaScriptEnabled = true;
            webSettings.DomStorageEnabled = true;
            webSettings.SetSupportZoom(true);
            webSettings.UseWideViewPort = true;
            webSettings.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.Normal);
            // With initial scale 1, overview mode and the wide viewport together decide how the
            // page fits the card.
            wv?.SetInitialScale(1);
            // The TextSize preference is stored as a string and parsed here; with nothing stored,
            // the default "40" gives size 40.
            webSettings.DefaultFontSize = Convert.ToInt32(Function.Pref?.GetString("TextSize", "40"));
            // Images load unless wifi-only is on and the device is off Wi-Fi: wifi-only off gives
            // true; on with Wi-Fi gives true; on without Wi-Fi gives false.
            webSettings.LoadsImagesAutomatically =
                !Function.Pref.GetBoolean("IWifiOnly", false) || Function.IsWifi();
        }

        // The page background takes the frame_back color resource.
        wv?.SetBackgroundColor(
            Color.ParseColor(Platform.AppContext?.GetString(Resource.Color.frame_back)));
    }
}
