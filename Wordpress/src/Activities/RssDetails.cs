/*
 * Shows one feed post on its own screen. The post's title, author, dates, images and HTML
 * description arrive as string extras on the launching Intent. OnCreate binds the views and may
 * show a full-screen ad based on a visit counter kept in preferences. OnPostCreate then parses the
 * description, renders it in a WebView on the main thread, and chains three steps in order: the
 * favourite-state check, the related-posts load and the comment-count load. Menu actions open the
 * post in a browser, share it, change the font size, read it aloud, show comments or translate it.
 * The favourite button toggles a database record.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Gms.Ads;
using Android.Gms.Ads.Initialization;
using Android.Gms.Ads.Interstitial;
using Android.Gms.Ads.Rewarded;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.View.Menu;
using AndroidX.AppCompat.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Cysharp.Text;
using Google.Android.Material.AppBar;
using Google.Android.Material.Card;
using Google.Android.Material.FloatingActionButton;
using Google.Android.Material.Snackbar;
using Microsoft.Maui.ApplicationModel;
using Wordpress.Fragments;
using Wordpress.Helpers;
using DE.Hdodenhof.Circleimageview;
using Com.Telerik.Widget.List;
using WList = Com.Telerik.Widget.List;
using System.Text;

namespace Wordpress.Activities
{
    /// <summary>
    /// Activity without an action bar theme; the toolbar from the layout is installed as the
    /// support action bar instead.
    /// </summary>
    [Activity(Label = "RssDetails", Theme = "@style/Theme.MyTheme.NoActionBar")]
    public class RssDetails : AppCompatActivity, RssDetails.IDialogDismiss,
        IOnInitializationCompleteListener
    {
        /// <summary>
        /// Closes the wrapper elements that _header opens, so every WebView load is _header + body
        /// + Footer.
        /// </summary>
        const string Footer = "</p></b></center></body></html>";
       
        /// <summary>
        /// Holds the post body after link parsing, or the raw description if parsing throws. It is
        /// reused for display, for the saved favourite and as the source text for translation.
        /// </summary>
        ReadOnlyMemory<char> _mDescription;
        /// <summary>
        /// Static so the nested AppBarState listener, which has no reference to the activity, can
        /// enable and disable the button; each new RssDetails overwrites it.
        /// </summary>
        static FloatingActionButton _addFavorite;
        /// <summary>
        /// True while the post is stored as a favourite; it decides whether a FAB click adds or
        /// deletes, and is only written inside main-thread callbacks.
        /// </summary>
        bool _added;
        MaterialCardView _adsCardView;
       
        CircleImageView _authorImage;
        ImageView _feedImage;
        AdView _mAdView;
        /// <summary>
        /// Image URL from the "ImageFeed" extra, or a resource string when that extra is blank; it
        /// is what Glide loads and what is saved with a favourite.
        /// </summary>
        ReadOnlyMemory<char>? _mItemImage;
        /// <summary>
        /// Post id from the "PostId" extra, or "0" when blank, used for related posts, the comment
        /// count, favourites and the post URL.
        /// </summary>
        ReadOnlyMemory<char>? _mPostId;
        AppBarLayout _appBar;
        /// <summary>
        /// HTML prefix built on the main thread in OnPostCreate; TranslateAsync rebuilds it with a
        /// new text direction but reuses _color.
        /// </summary>
        ReadOnlyMemory<char>? _header;
        ReadOnlyMemory<char>? _color;
        static MaterialToolbar _toolbar;
        LinearLayout _mRelatedCard;
        RadListView _mRelatedRecycler;
        /// <summary>
        /// Latest created activity, used by the static ad callbacks as the host to show full-screen
        /// ads on.
        /// </summary>
        static RssDetails _instance;
        Animation _mRotate;
        CoordinatorLayout _rootView;
        /// <summary>
        /// WebView settings, null until WvSettings has run, which is why OnDismisClick checks it.
        /// </summary>
        WebSettings _set;
        WebView _wv;
        /// <summary>
        /// Last loaded rewarded ad, or null after a failed load.
        /// </summary>
        static Android.Gms.Ads.Rewarded.RewardedAd _rewardedAd;

        
        /// <summary>
        /// Called through IDialogDismiss by the FontSize dialog this activity registers itself
        /// with; re-reads "TextSize" so the open WebView picks up the new size without reloading.
        /// The stored value must parse as an integer or Convert.ToInt32 throws.
        /// </summary>
        public void OnDismisClick()
        {
            if (_set != null)
                _set.DefaultFontSize = Convert.ToInt32(Function.Pref?.GetString("TextSize", "40"));
        }
        /// <summary>
        /// Initialization status is ignored.
        /// </summary>
        public void OnInitializationComplete(IInitializationStatus initStatut)
        {
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // Registers the activity with the .NET MAUI platform layer whose MainThread and
                // Browser helpers this class uses; a failure here is swallowed so the layout still
                // gets inflated.
                base.OnCreate(savedInstanceState);
                Microsoft.Maui.ApplicationModel.Platform.Init(this, savedInstanceState);
            }
            catch (Exception ) { }
            // The layout must be set before any FindViewById call below, otherwise every lookup
            // returns null.
            SetContentView(Resource.Layout.DetailsLayout);
            _rootView = FindViewById<CoordinatorLayout>(Resource.Id.rootView);
            _toolbar = FindViewById<MaterialToolbar>(Resource.Id.toolbar);
            SetSupportActionBar(_toolbar);
            SupportActionBar?.SetDisplayHomeAsUpEnabled(true);
            // A blank title stops the collapsing toolbar from showing text, since the post title
            // is shown in its own TextView.
            FindViewById<CollapsingToolbarLayout>(Resource.Id.collapsingToolbar)?.SetTitle("  ");
            _appBar = FindViewById<AppBarLayout>(Resource.Id.appBar);
            _addFavorite = FindViewById<FloatingActionButton>(Resource.Id.fab);
            try
            {
                // Posting the load defers it until OnCreate returns, so _mRotate can still be null
                // for code that runs before then.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    _mRotate = AnimationUtils.LoadAnimation(this, Resource.Animation.FabRotateShow);
                });
            }
            catch (Exception ) { }
            _feedImage = FindViewById<ImageView>(Resource.Id.bookimage);
            _authorImage = FindViewById<CircleImageView>(Resource.Id.authorImage);
            _wv = FindViewById<WebView>(Resource.Id.webview);
            // Lets the FAB be disabled while the app bar is nearly collapsed; see AppBarState.
            _appBar?.AddOnOffsetChangedListener(new AppBarState());
            if (_addFavorite != null)
                _addFavorite.Click += AddFavorite_Click;
            // The related-posts list and card are assumed present in the layout; RelatedPosts
            // fills them later.
            _mRelatedRecycler = FindViewById<RadListView>(Resource.Id.related_posts_recycler)!;
            _mRelatedRecycler.HasFixedSize = true;
            _mRelatedCard = FindViewById<LinearLayout>(Resource.Id.relatedCard)!;
            // Set before any ad is requested so the ad callbacks always have a host activity.
            _instance = this;
            try
            {
                // Title, publish date and author come straight from Intent extras; if any of these
                // steps throws, the remaining ones are skipped and the exception message is shown.
                FindViewById<Android.Widget.TextView>(Resource.Id.titleDetails)?.SetTypeface(Function.GetFont(this, "AlMohanad".AsMemory(), Intent?.GetStringExtra("Title")!), Android.Graphics.TypefaceStyle.Bold);
                FindViewById<Android.Widget.TextView>(Resource.Id.titleDetails)!.Text = Intent?.GetStringExtra("Title");
                try
                {
                    FindViewById<Android.Widget.TextView>(Resource.Id.TimeAgo)?.SetTypeface(Function.GetFont(this, "AlMohanad".AsMemory(), "fr"), Android.Graphics.TypefaceStyle.Bold);
                    FindViewById<Android.Widget.TextView>(Resource.Id.TimeAgo)!.Text = Intent?.GetStringExtra("PubDate");
                }
                catch (Exception ) { FindViewById<Android.Widget.TextView>(Resource.Id.TimeAgo)!.Text = "-"; }
                FindViewById<Android.Widget.TextView>(Resource.Id.authorName)?.SetTypeface(Function.GetFont(this, "Omar".AsMemory(), Intent?.GetStringExtra("Author")!), Android.Graphics.TypefaceStyle.Bold);
                FindViewById<Android.Widget.TextView>(Resource.Id.authorName)!.Text = Intent?.GetStringExtra("Author");
            }
            catch (Exception e)
            {
                // Error display used throughout: a Snackbar on the root view, falling back to a
                // Toast if building the Snackbar throws.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        if (_rootView != null)
                            Snackbar.Make(_rootView, e.Message, Snackbar.LengthShort)?.Show();
                    }
                    catch (Exception ) { Toast.MakeText(this, e.Message, ToastLength.Long)?.Show(); }
                });
            }
            try
            {
                //Ads
                _adsCardView = FindViewById<MaterialCardView>(Resource.Id.idBannerContainer);
                _mAdView = _adsCardView?.FindViewById<AdView>(Resource.Id.adView);
                try
                {
                    // The banner load is started without awaiting it, so creation is not held up
                    // by the ad request.
                    _ = Function.AddBannerAd(_mAdView!, _adsCardView!);
                }
                catch (Exception ) { }
                // "AdsCount" goes up by one each time the screen is created and triggers a
                // full-screen ad when it equals 3, after which it is reset to 1. Starting from 0:
                // opens 1 to 3 store 1, 2 and 3, open 4 shows an ad and stores 1, and open 7 shows
                // the next one, so an ad appears on every third visit after the first.
                if (Function.Pref != null  && Function.Pref?.GetInt("AdsCount",0)==3)
                {
                    _= Task.Run(() =>
                    {
                        try
                        {
                            var random = new Random();
                            // Next(0, 2) excludes the upper bound, so each ad type is chosen with
                            // equal odds.
                            int nmb = random.Next(0, 2); //0 and 1
                            if (nmb == 0)
                                AddRewardedAd();
                            else
                                AddInstertitialAd();
                        }
                        catch (Exception ) { }
                        try
                        {
                            // The counter is reset even if the ad request threw, so a failing ad
                            // does not fire on every visit.
                            var editor = Function.Pref?.Edit();
                            editor?.PutInt("AdsCount", 1);
                            editor?.Apply();
                        }
                        catch (Exception ) { }
                    }).ConfigureAwait(false);
                }
                else
                {
                    try
                    {
                        // Pref is read twice, once to check it and once to read the current count;
                        // the new value is written with Apply, which does not block.
                        var editor = Function.Pref?.Edit();
                        if (Function.Pref != null && editor != null)
                            editor.PutInt("AdsCount", Function.Pref.GetInt("AdsCount", 0) + 1);
                        editor?.Apply();
                    }
                    catch (Exception ) { }
                }
            }
            catch (Exception ) { }
        }

        /// <summary>
        /// Runs after OnCreate has bound the views, so the image views, WebView and related-list
        /// views used here already exist.
        /// </summary>
        protected override async void OnPostCreate(Bundle savedInstanceState)
        {
            base.OnPostCreate(savedInstanceState);
            try
            {
                // A blank image extra falls back to a resource string so Glide always gets a
                // non-empty source; the Error drawable covers URLs that fail to load.
                _mItemImage = string.IsNullOrWhiteSpace(Intent?.GetStringExtra("ImageFeed")) ? GetString(Resource.Drawable.striped_bg).AsMemory() : Intent!.GetStringExtra("ImageFeed")!.AsMemory();
                RequestOptions options = new RequestOptions().CenterCrop().Placeholder(Resource.Drawable.loadingshap).Error(Resource.Drawable.striped_bg);
                RequestOptions profileimage = new RequestOptions().CenterCrop().Placeholder(Resource.Drawable.loadingshap).Error(Resource.Drawable.authorpicture);
                // The feed image is decoded at most 500x500 and centre-cropped; the author picture
                // falls back to a default avatar drawable on error.
                Glide.With(this).Load(_mItemImage.ToString()).Apply(options).Override(500, 500).Into(_feedImage!);
                Glide.With(this).Load(Intent?.GetStringExtra("AuthorImage")).Apply(profileimage).Into(_authorImage!);

                // Trim only turns a null extra into null, so a whitespace-only description still
                // goes through the parser; only a missing extra uses the "empty" string resource.
                if (Intent?.GetStringExtra("Description")?.Trim() != null)
                {
                    try
                    {
                        // With ConfigureAwait(false) the rest of this method may run on a pool
                        // thread, which is why all view work after this point is posted to the
                        // main thread.
                        _mDescription = await Parser.ParseLinksAsync(Intent!.GetStringExtra("Description")!.AsMemory()).ConfigureAwait(false);
                    }
                    catch(Exception)
                    {
                        _mDescription = Intent!.GetStringExtra("Description")!.AsMemory();
                    }
                }
                else
                    _mDescription = GetString(Resource.String.empty).AsMemory();
                // Set here, not in the posted lambda, so the requests below never run before it.
                _mPostId = string.IsNullOrWhiteSpace(Intent?.GetStringExtra("PostId")) ? "0".AsMemory() : Intent!.GetStringExtra("PostId")!.AsMemory();
                    // The WebView can only be configured and loaded on the UI thread; settings are
                    // applied before the content so font size and image loading take effect on
                    // this first load.
                    MainThread.BeginInvokeOnMainThread(() =>
                {
                    WvSettings();
                    // The text direction comes from the raw description rather than the parsed
                    // one; Function.IsRtl decides between "RTL" and "LTR".
                    var dir = Intent != null && Function.IsRtl(Intent.GetStringExtra("Description")!.AsMemory()) ? "RTL" : "LTR";
                    // Text colour follows the "NightMode" preference: white on night mode, black
                    // otherwise.
                    _color = Function.Pref!.GetBoolean("NightMode", false) ? "#FFFFFF".AsMemory() : "#000000".AsMemory();
                    _header = $"<html><head><style type =\"text/css\">@font-face {{font-family: 'Hacen Algeria Bd'; src: url('file:///{GetString(Resource.Drawable.fonts)}');}}body{{color:{_color};font-family: 'Hacen Algeria Bd';}}</style></head><body dir=\"{dir}\"></br><b><p style='font-family:Hacen Algeria Bd;'>".AsMemory();
                    _wv?.LoadDataWithBaseURL("file:///android_res", _header + (string.IsNullOrEmpty(_mDescription.ToString()) ? "<center><H1>" + GetString(Resource.String.empty) + "</H1></center>" : $"{_mDescription}") + Footer, "text/html", "utf-8", null);
                });
                // The three continuations run one after another: favourite state first, then
                // related posts, then the comment count. Each ContinueWith runs even if the step
                // before it faulted.
                await Task.Run(CheckAddedAsync).ContinueWith(_ =>
                {
                    // Related posts load only when a "CategoryId" extra exists and is not "-".
                    if (Intent?.GetStringExtra("CategoryId") != null)
                        if (Intent?.GetStringExtra("CategoryId") != "-")
                            GetJson.RelatedPosts(this, _mRelatedRecycler!, _mRelatedCard!, Intent?.GetStringExtra("CategoryId"), _mPostId.ToString()!).ConfigureAwait(false);
                }).ContinueWith(_ =>
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            // The count is fetched off the UI thread and written back on it; if
                            // starting the task throws, "00" is shown instead.
                            Task.Run(async () =>
                            {
                                String? CommentsCount = await GetJson.GetCommentsCount(this, _mPostId.ToString()!).ConfigureAwait(false);
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    FindViewById<Android.Widget.TextView>(Resource.Id.commentsCount)!.Text = CommentsCount;
                                });
                            }).ConfigureAwait(false);


                        }
                        catch (Exception ) { FindViewById<Android.Widget.TextView>(Resource.Id.commentsCount)!.Text = "00"; }
                    });
                }).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        if (_rootView != null)
                            Snackbar.Make(_rootView, e.Message, Snackbar.LengthShort)?.Show();
                    }
                    catch (Exception ) { Toast.MakeText(this, e.Message, ToastLength.Long)?.Show(); }
                });
            }
        }
        /// <summary>
        /// Configures the WebView for zoomable, wide-viewport reading with JavaScript and DOM
        /// storage on and file and content access off, then applies the user's font size and
        /// image-loading preference.
        /// </summary>
        private void WvSettings()
        {
            _set = _wv?.Settings;
            if (_set != null)
            {
                _set.BuiltInZoomControls = true;
                _set.LoadWithOverviewMode = true;
                _set.JavaScriptEnabled = true;
                _set.AllowFileAccess = false;
                _set.AllowFileAccessFromFileURLs = false;
                _set.AllowUniversalAccessFromFileURLs = false;
                _set.AllowContentAccess = false;
                _set.DomStorageEnabled = true;
                _set.SetSupportZoom(true);
                _set.UseWideViewPort = true;
                _set.SetLayoutAlgorithm(WebSettings.LayoutAlgorithm.Normal);
                // An initial scale of 1 together with LoadWithOverviewMode and UseWideViewPort
                // makes the page start zoomed out to fit its content width.
                _wv?.SetInitialScale(1);
                _set.DefaultFontSize = Convert.ToInt32(Function.Pref?.GetString("TextSize", "40"));
                // With "IWifiOnly" on, images load only when Function.IsWifi returns true at this
                // moment; otherwise they always load.
                _set.LoadsImagesAutomatically  = Function.Pref?.GetBoolean("IWifiOnly", false)== true ? Function.IsWifi() : true;
            }
            // The WebView background matches the primary colour, so no white flash shows before
            // the content draws.
            _wv?.SetBackgroundColor(Color.ParseColor(Resources?.GetString(Resource.Color.colorPrimary)!));
        }
        /// <summary>
        /// Rebuilds the header with the target direction and renders the translated title and body.
        /// The title is translated sentence by sentence through GetJson.TranslateText and the
        /// pieces are joined with no separator; the body goes through
        /// TranslateHandler.ParseMediaAsync. Both results are HTML-decoded before display.
        /// </summary>
        private Task TranslateAsync(ReadOnlyMemory<char> lang, ReadOnlyMemory<char> dir) => Task.Run(async () =>
        {
            _header = $"<html><head><style type =\"text/css\">@font-face {{font-family: 'Hacen Algeria Bd'; src: url('file:///{GetString(Resource.Drawable.fonts)}');}}body{{color:{_color};font-family: 'Hacen Algeria Bd';}}</style></head><body dir=\"{dir}\"></br><b><p style='font-family:Hacen Algeria Bd;'>".AsMemory();
            var sentences = await GetJson.TranslateText(Intent?.GetStringExtra("Title"), lang.ToString()).ConfigureAwait(false);
            var transTitle = sentences.Select(txt => txt.Trans);
            var trans = await TranslateHandler.ParseMediaAsync(_mDescription, lang).ConfigureAwait(false);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                FindViewById<Android.Widget.TextView>(Resource.Id.titleDetails)!.Text = WebUtility.HtmlDecode(ZString.Join("", transTitle));
                // Unlike the first load, this one passes null as the base URL.
                _wv?.LoadDataWithBaseURL(null, _header + WebUtility.HtmlDecode($"{trans}") + Footer, "text/html", "utf-8", null);
            });
        });
        /// <summary>
        /// The banner is destroyed before the base call; any failure is swallowed so the activity
        /// still finishes its teardown.
        /// </summary>
        protected override void OnDestroy()
        {
            try
            {
                _mAdView?.Destroy();
            }
            catch (Exception ) { }
            base.OnDestroy();
        }
        /// <summary>
        /// The banner is resumed and paused along with the activity so it only runs while the
        /// screen is visible.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            try
            {
                _mAdView?.Resume();
            }
            catch (Exception ) { }
        }
        protected override void OnPause()
        {
            base.OnPause();
            try
            {
                _mAdView?.Pause();
            }
            catch (Exception ) { }
        }
        /// <summary>
        /// From Lollipop on, SupportFinishAfterTransition plays the shared-element return
        /// transition before finishing; the banner is then destroyed and disposed.
        /// </summary>
        public override void OnBackPressed()
        {
            try
            {
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
                {
                    SupportFinishAfterTransition();
                }
                else
                {
                    Finish();
                }
                _mAdView?.Destroy();
                _mAdView?.Dispose();
            }
            catch (Exception e)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        if (_rootView != null)
                            Snackbar.Make(_rootView, e.Message, Snackbar.LengthShort)?.Show();
                    }
                    catch (Exception ) { Toast.MakeText(this, e.Message, ToastLength.Long)?.Show(); }
                });
            }

        }
        
        /// <summary>
        /// Toggles the favourite: when _added is false it inserts a record built from the Intent
        /// extras and current fields, otherwise it deletes the record found by post id. The icon,
        /// tints and _added change only after the database call succeeds, and they mirror the
        /// states that CheckAddedAsync sets.
        /// </summary>
        private async void AddFavorite_Click(object sender, EventArgs e)
        {
            try
            {
                // The rotate animation is attached as visual feedback while the database call
                // runs.
                MainThread.BeginInvokeOnMainThread(() => { if (_addFavorite != null) _addFavorite.Animation = _mRotate; });
                if (!_added)
                {
                    // Published comes from Convert.ToDateTime on "PubDate", so a missing date
                    // becomes DateTime.MinValue and an unparseable one throws into the outer
                    // catch, leaving the post unsaved.
                    await Database.AddFavoriteAsync<Database.Favorites>(new Database.Favorites
                    {
                        Title = Intent?.GetStringExtra("Title"),
                        Image = _mItemImage!.ToString(),
                        Content = _mDescription.ToString(),
                        Author = Intent?.GetStringExtra("Author"),
                        Category = Intent?.GetStringExtra("Category"),
                        CategoryId = Intent?.GetStringExtra("CategoryId"),
                        AuthorPic = Intent?.GetStringExtra("AuthorImage"),
                        PostId = _mPostId.ToString(),
                        Published = Convert.ToDateTime(Intent?.GetStringExtra("PubDate"))
                    }).ConfigureAwait(false);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            if (_rootView != null)
                                Snackbar.Make(_rootView, Resource.String.added, Snackbar.LengthShort)?.Show();
                        }
                        catch (Exception ) { Toast.MakeText(this, Resource.String.added, ToastLength.Long)?.Show(); }
                    });

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _addFavorite?.SetImageResource(Resource.Drawable.ic_star_off_black_24dp);
                        _addFavorite!.ImageTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.ic_launcher_background)!));
                        _addFavorite.BackgroundTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.colorAccentDark)!));
                        // _added flips inside the posted callback, after the icon changes, so a
                        // quick second click can still see the old value.
                        _added = true;
                    });
                }
                else
                {
                    try
                    {
                        // The row key is looked up by the "PostId" extra and then deleted.
                        await Database.DeleteOneAsync(await Database.GetKeyByPostIdAsync(Intent?.GetStringExtra("PostId")).ConfigureAwait(false)).ConfigureAwait(false);
                    }
                    catch (Exception ex)
                    {
                        _ = Task.Run(() => { return Function.SendEmail(this, " Mom Tips + App Error", ex.StackTrace); }).ConfigureAwait(false);
                        // The favourite is still saved, so it is neither reported removed nor shown as such.
                        return;
                    }
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        try
                        {
                            if (_rootView != null)
                                Snackbar.Make(_rootView, Resource.String.removed, Snackbar.LengthShort)?.Show();
                        }
                        catch (Exception ) { Toast.MakeText(this, Resource.String.removed, ToastLength.Long)?.Show(); }
                    });
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _addFavorite?.SetImageResource(Resource.Drawable.ic_star_24dp);
                        _addFavorite!.ImageTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.colorAccent)!));
                        _addFavorite.BackgroundTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.colorPrimaryDark)!));
                        _added = false;
                    });
                }
            }
            catch (Exception ex)
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        if (_rootView != null)
                            Snackbar.Make(_rootView, ex.Message, Snackbar.LengthShort)?.Show();
                    }
                    catch (Exception ) { Toast.MakeText(this, ex.Message, ToastLength.Long)?.Show(); }
                });
            }
        }
        /// <summary>
        /// Reads whether the post is already a favourite and sets _added, the icon and the tints to
        /// match. It runs before the related-posts step in OnPostCreate's chain.
        /// </summary>
        private async Task CheckAddedAsync()
        {
            MainThread.BeginInvokeOnMainThread(() => { _addFavorite.Animation = _mRotate; });
            var isValid = await Database.CheckExistAsync(Intent?.GetStringExtra("PostId")).ConfigureAwait(false);
            await Task.Run(() =>
            {
                // CheckExistAsync returns a count; any positive value counts as already added, so
                // duplicate rows still show as one favourite.
                if (isValid > 0)
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _added = true;
                        _addFavorite?.SetImageResource(Resource.Drawable.ic_star_off_black_24dp);
                        _addFavorite!.BackgroundTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.colorAccentDark)!));
                        _addFavorite!.ImageTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.ic_launcher_background)!));
                    });
                else
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        _added = false;
                        _addFavorite?.SetImageResource(Resource.Drawable.ic_star_24dp);
                        _addFavorite!.BackgroundTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.colorPrimaryDark)!));
                        _addFavorite!.ImageTintList = ColorStateList.ValueOf(Color.ParseColor(Resources?.GetString(Resource.Color.colorAccent)!));
                    });
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// SetOptionalIconsVisible on the AppCompat MenuBuilder makes icons show in the overflow
        /// menu as well.
        /// </summary>
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater!.Inflate(Resource.Menu.details_feed_menu, menu);
            if (menu is MenuBuilder menuBuilder)
                menuBuilder.SetOptionalIconsVisible(true);
            return true;
        }
        /// <summary>
        /// Dispatches each menu action; the translation actions start TranslateAsync without
        /// awaiting it, so the handler returns at once.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item?.ItemId)
            {
                case global::Android.Resource.Id.Home:
                    Finish();
                    break;
                case Resource.Id.openinBrowser:
                    // The post URL is the "fba" string resource plus "/?p=" and the post id; with
                    // a missing PostId extra this becomes ".../?p=0".
                    Browser.OpenAsync($"{Resources?.GetString(Resource.String.fba)}/?p={_mPostId}");
                    break;
                case Resource.Id.shareRss:
                    Function.ShareAppFunction(this, 0, $"{Resources?.GetString(Resource.String.fba)}/?p={_mPostId}", Intent?.GetStringExtra("Title")!);
                    break;
                case Resource.Id.textSize:
                    // Registering this activity as the listener lets the dialog call OnDismisClick
                    // when it closes, which reapplies the text size.
                    FontSize fontSize = new FontSize();
                    fontSize.SetListener(this);
                    fontSize.Show(SupportFragmentManager, "dialog");
                    break;
                case Resource.Id.speaker:
                    {
                        // The Speech dialog gets the raw description extra, not the parsed
                        // _mDescription.
                        Bundle bundle = new Bundle();
                        bundle.PutString("postTitle", Intent?.GetStringExtra("Title"));
                        bundle.PutString("postContent", Intent?.GetStringExtra("Description"));
                        Speech speech = new Speech
                        {
                            Arguments = bundle
                        };
                        speech.Show(SupportFragmentManager, speech.Tag!);
                    }
                    break;
                case Resource.Id.comment:
                    {
                        // The comments dialog receives the post id under the "PostID" key.
                        Bundle bundle = new Bundle();
                        bundle.PutString("PostID", _mPostId.ToString());
                        Comments comments = new Comments
                        {
                            Arguments = bundle
                        };
                        comments.Show(SupportFragmentManager, comments.Tag!);
                    }
                    break;
                // Each translation item passes a language code and a text direction; only "ar"
                // uses "rtl".
                case Resource.Id.hi:
                    _ = Task.Run(() => { return TranslateAsync("hi".AsMemory(), "ltr".AsMemory()); }).ConfigureAwait(false);
                    break;
                case Resource.Id.fr:
                    _ = Task.Run(() => { return TranslateAsync("fr".AsMemory(), "ltr".AsMemory()); }).ConfigureAwait(false);
                    break;
                case Resource.Id.en:
                    _ = Task.Run(() => { return TranslateAsync("en".AsMemory(), "ltr".AsMemory()); }).ConfigureAwait(false);
                    break;
                case Resource.Id.es:
                    _ = Task.Run(() => { return TranslateAsync("es".AsMemory(), "ltr".AsMemory()); }).ConfigureAwait(false);
                    break;
                case Resource.Id.ar:
                    _ = Task.Run(() => { return TranslateAsync("ar".AsMemory(), "rtl".AsMemory()); }).ConfigureAwait(false);
                    break;
            }

            // The base result is returned for every item, including those handled above.
            return item != null && base.OnOptionsItemSelected(item);
        }
        /// <summary>
        /// Loads an interstitial on the main thread; the callback shows it as soon as it arrives.
        /// </summary>
        private void AddInstertitialAd()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                InterstitialAd.Load(this, GetString(Resource.String.addMob_IntertitialAd)!, new AdRequest.Builder().Build(), new InterstitialCallbackinherit());
            });
        }
        /// <summary>
        /// Loads a rewarded ad on the main thread; the callback shows it as soon as it arrives.
        /// </summary>
        private void AddRewardedAd()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                RewardedAd.Load(this, GetString(Resource.String.addMob_RewardedAd)!, new AdRequest.Builder().Build(), new RewaredAdCallbackinherit());
            });
        }
        /// <summary>
        /// Stores the loaded ad in the static field and shows it straight away on _instance; a
        /// failed load only clears the field.
        /// </summary>
        class RewaredAdCallbackinherit : RewardedAdLoadCallback
        {
            public override void OnAdFailedToLoad(LoadAdError error)
            {
                _rewardedAd = null;
            }

            public override void OnAdLoaded(RewardedAd ad)
            {
                _rewardedAd = ad;
                _rewardedAd.Show(_instance, new OnUserEarned());
                base.OnAdLoaded(ad);
            }
        }
        /// <summary>
        /// Receives the user-earned-reward event; the reward item is not used.
        /// </summary>
        class OnUserEarned : Java.Lang.Object, IOnUserEarnedRewardListener
        {
            void IOnUserEarnedRewardListener.OnUserEarnedReward(IRewardItem rewardItem)
            {
            }
        }
        /// <summary>
        /// Shows the interstitial on _instance as soon as it loads; load failures fall to the base
        /// callback.
        /// </summary>
        class InterstitialCallbackinherit : InterstitialCallback
        {

            public override void OnAdLoaded(InterstitialAd interstitialAd)
            {
                interstitialAd.Show(_instance);
                base.OnAdLoaded(interstitialAd);
            }
        }
        /// <summary>
        /// verticalOffset is 0 when the app bar is fully expanded and -TotalScrollRange when it is
        /// fully collapsed, so Offset is the collapsible height still showing. For example, with a
        /// range of 600 and an offset of -550, Offset is 50; against a toolbar height of 56 the FAB
        /// is disabled. If either value is null the comparison is false and the FAB stays enabled.
        /// </summary>
        class AppBarState : Java.Lang.Object, AppBarLayout.IOnOffsetChangedListener
        {
            void AppBarLayout.IOnOffsetChangedListener.OnOffsetChanged(AppBarLayout appBarLayout, int verticalOffset)
            {

                int? Offset = appBarLayout?.TotalScrollRange + verticalOffset;
                int? Height = _toolbar?.Height;
                MainThread.InvokeOnMainThreadAsync(Offset < Height  ? new Action(() => { _addFavorite.Enabled = false; })
                                                                    : new Action(() => { _addFavorite.Enabled = true; })); 

            }
        }
        /// <summary>
        /// Callback contract the font-size dialog uses to tell its host it has closed.
        /// </summary>
        public interface IDialogDismiss
        {
            void OnDismisClick();
        }
    }
}
