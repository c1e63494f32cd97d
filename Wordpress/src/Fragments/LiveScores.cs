/*
 * Scrapes football match cards from a web page for a chosen match day and shows them in a
 * RecyclerView, along with a shimmer placeholder, a message card and a banner ad. OnCreateView
 * stores the views in static fields so that the static loaders and the nested menu and date-picker
 * classes can reach the current views. OnStart, pull-to-refresh, a connectivity change, a menu
 * pick and a date pick each call LiveScoresData. LiveScoresData checks the connection, and
 * GetLiveScores reads the "MatchDay" preference, parses up to 20 cards with AngleSharp and returns
 * LiveScoreModel items for GetJson.UpdateUi. The menu and the date picker write that preference
 * before reloading, so the preference is the only state that selects the day.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using Android;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Facebook.Shimmer;
using Google.Android.Material.TextView;
using Microsoft.Maui.ApplicationModel;
using Wordpress.Helpers;
using Wordpress.ViewPager2;
using Colors = Android.Graphics.Color;
using Debug = System.Diagnostics.Debug;
using LinearLayout = Android.Widget.LinearLayout;
using Snackbar = Google.Android.Material.Snackbar.Snackbar;
using TextView = Android.Widget.TextView;
using Toast = Android.Widget.Toast;

namespace Wordpress.Fragments;

public class LiveScores : AndroidX.Fragment.App.Fragment, SwipeRefreshLayout.IOnRefreshListener
{
    /// <summary>
    /// Holds the result of the latest fetch; GetLiveScores replaces the whole list instead of
    /// appending to it.
    /// </summary>
    public static List<LiveScoreModel> LiveScoreList = [];
    private static LinearLayout _cardMessage;

    private AdView _mAdView;

    private static RecyclerView _mRecyclerView;
    private static readonly CancellationTokenSource cancelManager = new();
    private RelativeLayout _rootView;
    private static ShimmerFrameLayout _shimmerText;
    private static MaterialTextView _txtMessage, _txtButton;
    /// <summary>
    /// Set in OnCreate and read by the static loaders and the nested classes for strings, fonts,
    /// toasts and the fragment manager.
    /// </summary>
    private static AndroidX.Fragment.App.FragmentActivity _activity;
    /// <summary>
    /// Holds the elements from the latest query, capped at 20; it is static, so every instance
    /// shares it.
    /// </summary>
    private static IEnumerable<IElement> LeagueCards;
    private SwipeRefreshLayout _swipeRefreshLayout;

    public static LiveScores NewInstance()
    {
        // Creates the fragment with an empty argument bundle; nothing in this class reads the
        // arguments.
        return new LiveScores { Arguments = new Bundle() };
    }

    public override void OnCreate(Bundle savedInstanceState)
    {
        try
        {
            base.OnCreate(savedInstanceState);
            // MAUI runs this action at once when called on the main thread, so the activity is
            // stored before the ads SDK is initialized with it.
            MainThread.BeginInvokeOnMainThread(() => { _activity = RequireActivity(); });
            Android.Gms.Ads.MobileAds.Initialize(_activity);
        }
        catch (Exception)
        {
        }
    }

    public override async void OnStart()
    {
        base.OnStart();
        try
        {
            // Runs on every start, so returning to the fragment reloads the list; the views are
            // passed so that RunTask can switch the shimmer, list and message card around the
            // load.
            await GetJson.RunTask(async () => await LiveScoresData(), _shimmerText, _mRecyclerView, _cardMessage)
                .ConfigureAwait(false);
        }
        catch (Exception)
        {
        }
    }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
        Bundle savedInstanceState)
    {
        // Inflates with no parent, so the view is attached only when the fragment manager adds the
        // returned view.
        View inflate = inflater?.Inflate(Resource.Layout.live_scores_fragment, null);
        _rootView = inflate?.FindViewById<RelativeLayout>(Resource.Id.mainLayer);
        _mRecyclerView = inflate?.FindViewById<RecyclerView>(Resource.Id.recyclerView);
        _mAdView = inflate?.FindViewById<AdView>(Resource.Id.banner);
        _shimmerText = inflate?.FindViewById<ShimmerFrameLayout>(Resource.Id.shimmer_text_container);
        _cardMessage = inflate?.FindViewById<LinearLayout>(Resource.Id.cardMessage);
        _txtMessage = inflate?.FindViewById<MaterialTextView>(Resource.Id.txtMessage);
        _txtButton = inflate?.FindViewById<MaterialTextView>(Resource.Id.txtButton);
        _swipeRefreshLayout = inflate?.FindViewById<SwipeRefreshLayout>(Resource.Id.refresher);
        if (_swipeRefreshLayout != null)
        {
            _swipeRefreshLayout.SetOnRefreshListener(this);
        }

        // The fonts are loaded through _activity, which OnCreate has already set by the time the
        // view is created.
        _txtMessage?.SetTypeface(Function.GetFont(_activity, "Omar".AsMemory(),
            _activity?.GetString(Resource.String.app_name)), Android.Graphics.TypefaceStyle.Bold);
        _txtButton?.SetTypeface(Function.GetFont(_activity, "Omar".AsMemory(),
            _activity?.GetString(Resource.String.app_name)), Android.Graphics.TypefaceStyle.Bold);
        _mRecyclerView?.SetLayoutManager(new LinearLayoutManager(_activity));
        if (_mRecyclerView != null)
        {
            // Tells the RecyclerView that item changes never resize the RecyclerView itself.
            _mRecyclerView.HasFixedSize = true;
        }

        // Subscribed on every view creation and removed in OnDestroy; a recreated view first drops
        // the handler its earlier view added, so the fragment is subscribed once.
        Microsoft.Maui.Networking.Connectivity.ConnectivityChanged -=
            Connectivity_ConnectivityChanged;
        Microsoft.Maui.Networking.Connectivity.ConnectivityChanged +=
            Connectivity_ConnectivityChanged;
        Function.AddBannerAd(_mAdView);
        // The banner is made visible after its ad request has been added.
        _activity?.RunOnUiThread(() => { _mAdView.Visibility = ViewStates.Visible; });
        return inflate;
    }

    private static async Task LiveScoresData()
    {
        try
        {
            // Online: fetch and hand the list to UpdateUi. Offline: show only the message card
            // with a retry button.
            if (!Function.IsNotConnected())
            {
                List<LiveScoreModel> liveScores = await GetLiveScores().ConfigureAwait(false);
                GetJson.UpdateUi(_activity, "S", liveScores, _shimmerText, _mRecyclerView, _cardMessage, ViewStates.Gone);
            }
            else
            {
                // Queued to the main thread, because this method can resume off the UI thread
                // after ConfigureAwait(false).
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    GetJson.UIupdater(_shimmerText, ViewStates.Gone, _mRecyclerView, ViewStates.Gone, _cardMessage,
                        ViewStates.Visible);
                    _cardMessage.FindViewById<MaterialTextView>(Resource.Id.txtMessage).Text =
                        _activity?.GetString(Resource.String.err_no_internet);
                    _cardMessage.FindViewById<MaterialTextView>(Resource.Id.txtButton).Visibility =
                        ViewStates.Visible;
                });
            }
        }
        catch (Exception)
        {
        }
    }

    private static async Task<List<LiveScoreModel>> GetLiveScores()
    {
        // Each fetch fills a list of its own, so loads that overlap never clear or fill the same
        // list, and a fetch never appends to a previous day's results. It becomes LiveScoreList.
        List<LiveScoreModel> liveScoreList = [];
        try
        {
            string matchDayPref = Function.Pref?.GetString(AppInfo.Name + "MatchDay", "now");
            Debug.WriteLine($"Sports.matchDayPref: {matchDayPref}");
            // "now" maps to the "today" page path but keeps the live-only selector below. For
            // example, "now" loads the today page filtered to li.single_match.live_match,
            // "tomorrow" loads the tomorrow page with every li.single_match, and a stored
            // "matches/?date=yyyy-MM-dd" is used as the path unchanged.
            string matchDay = $"{matchDayPref}" == "now" ? "today" : matchDayPref;
            // The default loader is what lets OpenAsync fetch the page over HTTP; without it the
            // document would have no content.
            IBrowsingContext context = BrowsingContext.New(Configuration.Default.WithDefaultLoader());
            // This is where we'll get our football info from
            Uri baseUri = new($"https://jdwel.com/{matchDay}");
            using IDocument document = await context.OpenAsync(baseUri.AbsoluteUri);
            // A null document or element falls back to an empty sequence, so the loop below runs
            // zero times and an empty list is returned.
            LeagueCards = document?.DocumentElement?.QuerySelectorAll(
                              $"{matchDayPref}" == "now" ? "li.single_match.live_match" : "li.single_match")
                          ?.Take(20) ?? [];
            foreach (IElement card in LeagueCards)
            {
                // Basic information about the match
                ReadOnlyMemory<char>? teamOne = card.QuerySelector("div.team.awayteam > span")?.TextContent?.Trim().AsMemory();
                // teamOne and its picture come from the away-team block and teamTwo from the
                // home-team block.
                ReadOnlyMemory<char>? teamOnePic = card.QuerySelector("div.team.awayteam > div > img")?.GetAttribute("src")?.Trim().AsMemory();
                ReadOnlyMemory<char>? teamTwo = card.QuerySelector("div.team.hometeam > span")?.TextContent?.Trim().AsMemory();
                ReadOnlyMemory<char>? teamTwoPic = card.QuerySelector("div.team.hometeam > div > img")?.GetAttribute("src")?.Trim().AsMemory();
                ReadOnlyMemory<char>? penScore, gameTime, details;
                try
                {
                    // The penalty text is split on "-" and its halves swapped, e.g. "4-3" becomes
                    // "3 - 4". When the element is missing, the text is empty, the split yields
                    // one part, and indexing scores[1] throws, so penScore ends up null.
                    penScore = card.QuerySelector("div.pen_score.mt-2")?.TextContent?.Trim().AsMemory();
                    string[] scores = $"{penScore}".Trim().Split("-");
                    penScore = $"{scores[1]} - {scores[0]}".AsMemory();
                }
                catch (Exception)
                {
                    penScore = null;
                }

                // A score span without a "hidden" attribute means the result is shown, giving "
                // away : home ". A missing span makes the comparison false, so such a card takes
                // the kickoff-time branch.
                if (card.QuerySelector("div.middle_column > span")?.Attributes
                    .Any(x => x.Name == "hidden") == false)
                {
                    ReadOnlyMemory<char>? homeGoal = card.QuerySelector("div.middle_column > span > span.hometeam")?.TextContent?.Trim().AsMemory();
                    ReadOnlyMemory<char>? awayGoal = card.QuerySelector("div.middle_column > span > span.awayteam")?.TextContent?.Trim().AsMemory();
                    gameTime = $" {awayGoal} : {homeGoal} ".AsMemory();
                }
                else
                {
                    // Kickoff time defaults to "00:00", and its spaces become line breaks, so a
                    // time with a suffix is shown on two lines.
                    gameTime = (card.QuerySelector("div.middle_column > div > span")?.TextContent ?? "00:00")
                        .Trim().Replace(" ", "\n").AsMemory();
                }

                ReadOnlyMemory<char>? outCome = (card.QuerySelector("div.status_box.d-inline-block > span")?.TextContent
                    ?.Trim() ?? "-").AsMemory();
                // A card without a details link gets an empty string rather than null.
                details = (card.QuerySelector("div.match_tab > a")?.GetAttribute("href")?.Trim() ?? "").AsMemory();
                LiveScoreModel liveScoreModel = new() 
                { 
                    teamOne = teamOne, 
                    teamTwo = teamTwo, 
                    matchTime = gameTime, 
                    teamOnePic = teamOnePic, 
                    teamTwoPic = teamTwoPic,
                    outCome = $"{outCome}".Contains("'") ? $"{outCome} دقيقة".AsMemory() : outCome, 
                    penaltiesScore = penScore, 
                    detailsLink = details
                };
                // Skips a card already in this fetch's list, as judged by LiveScoreModel's
                // equality.
                if (!liveScoreList.Contains(liveScoreModel))
                {
                    liveScoreList.Add(liveScoreModel);
                }
            }
        }
        catch (Exception e)
        {
            // A failure part-way keeps the cards parsed so far; they are still returned below.
            Console.WriteLine($"Error: {e}");
        }

        // Publishes this fetch's list as the shared LiveScoreList and returns the same list to the
        // caller.
        return LiveScoreList = liveScoreList;
    }

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        try
        {
            base.OnViewCreated(view, savedInstanceState);
        }
        catch (Exception)
        {
        }

        try
        {
            // Registers the options menu on the host activity each time the view is created.
            RequireActivity().AddMenuProvider(new ShowMenu());
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Checks the menu item that matches the stored day; a stored date path matches no case, so no
    /// item is checked.
    /// </summary>
    private static void SetChecked(IMenu menu)
    {
        try
        {
            switch (Function.Pref?.GetString(AppInfo.Name + "MatchDay", "now"))
            {
                case "now":
                    menu.FindItem(Resource.Id.menu_live_score)?.SetChecked(true);
                    break;
                case "today":
                    menu.FindItem(Resource.Id.menu_today)?.SetChecked(true);
                    break;
                case "tomorrow":
                    menu.FindItem(Resource.Id.menu_tomorrow)?.SetChecked(true);
                    break;
                case "yesterday":
                    menu.FindItem(Resource.Id.menu_yesterday)?.SetChecked(true);
                    break;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Builds the day menu and saves the chosen day, reloading only when the saved value changes.
    /// </summary>
    private class ShowMenu : Java.Lang.Object, IMenuProvider
    {
        void IMenuProvider.OnPrepareMenu(IMenu menu)
        {
        }

        void IMenuProvider.OnMenuClosed(IMenu menu)
        {
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            try
            {
                menu?.Clear();
                inflater?.Inflate(Resource.Menu.live_scores_menu, menu);
                SetChecked(menu);
            }
            catch (Exception)
            {
            }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            // Captured before the switch so that the check below can tell whether the choice
            // changed the stored day.
            string matchDayPrev = Function.Pref?.GetString(AppInfo.Name + "MatchDay", "now");
            switch (item?.ItemId)
            {
                case Resource.Id.menu_live_score:
                    try
                    {
                        ISharedPreferencesEditor editInfo = Function.Pref?.Edit();
                        editInfo?.PutString(AppInfo.Name + "MatchDay", "now");
                        editInfo?.Apply();
                    }
                    catch (Exception)
                    {
                    }

                    break;
                case Resource.Id.menu_today:
                    try
                    {
                        ISharedPreferencesEditor editInfo = Function.Pref?.Edit();
                        editInfo?.PutString(AppInfo.Name + "MatchDay", "today");
                        editInfo?.Apply();
                    }
                    catch (Exception)
                    {
                    }

                    break;
                case Resource.Id.menu_tomorrow:
                    try
                    {
                        ISharedPreferencesEditor editInfo = Function.Pref?.Edit();
                        editInfo?.PutString(AppInfo.Name + "MatchDay", "tomorrow");
                        editInfo?.Apply();
                    }
                    catch (Exception)
                    {
                    }

                    break;
                case Resource.Id.menu_yesterday:
                    try
                    {
                        ISharedPreferencesEditor editInfo = Function.Pref?.Edit();
                        editInfo?.PutString(AppInfo.Name + "MatchDay", "yesterday");
                        editInfo?.Apply();
                    }
                    catch (Exception)
                    {
                    }

                    break;
                // The date picker does not write the preference here; OnDateSet saves the date and
                // reloads on its own, so the comparison below sees no change.
                case Resource.Id.menu_date_picker:
                    try
                    {
                        AndroidX.Fragment.App.DialogFragment? newFragment = new DatePickerFragment();
                        newFragment.Show(_activity?.SupportFragmentManager, "datePicker");
                    }
                    catch (Exception)
                    {
                    }

                    break;
            }

            item?.SetChecked(true);
            try
            {
                // Reloads only on a real change; picking "today" twice in a row fetches once.
                // RunTask is not awaited, so this method returns at once.
                if ($"{Function.Pref?.GetString(AppInfo.Name + "MatchDay", "now")}".Equals($"{matchDayPrev}") ==
                    false)
                {
                    GetJson.RunTask(async () => await LiveScoresData().ConfigureAwait(false), _shimmerText,
                        _mRecyclerView, _cardMessage).ConfigureAwait(false);
                }
            }
            catch (Exception)
            {
            }

            // Returns false, so this provider does not report the selection as handled.
            return false;
        }
    }

    public class DatePickerFragment : AndroidX.Fragment.App.DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            DateTime today = DateTime.Now;
            // DatePickerDialog counts months from zero, hence Month - 1; OnDateSet adds 1 back, so
            // May is passed as 4 and returns as 5.
            DatePickerDialog dialog = new(RequireContext(), Resource.Style.appointmentdialogtheme, this,
                today.Year, today.Month - 1, today.Day);
            return dialog;
        }

        public async void OnDateSet(DatePicker view, int year, int month, int dayOfMonth)
        {
            try
            {
                DateTime date = new(year, month + 1, dayOfMonth);
                Toast.MakeText(_activity ?? Platform.AppContext,
                    date.ToString("yyyy-MM-dd"),
                    ToastLength.Long)?.Show();
                ISharedPreferencesEditor editInfo = Function.Pref?.Edit();
                // Stores a path that GetLiveScores puts after the site root; since it is not
                // "now", the page is read with the all-matches selector.
                editInfo?.PutString(AppInfo.Name + "MatchDay", $"matches/?date={date:yyyy-MM-dd}");
                editInfo?.Apply();
                await GetJson.RunTask(async () => await LiveScoresData().ConfigureAwait(false), _shimmerText,
                    _mRecyclerView, _cardMessage).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
        }
    }

    private async void Connectivity_ConnectivityChanged(object sender,
        Microsoft.Maui.Networking.ConnectivityChangedEventArgs e)
    {
        // Only a change to full internet access triggers a reload; losing the connection does
        // nothing here.
        if (Microsoft.Maui.Networking.Connectivity.NetworkAccess != Microsoft.Maui.Networking.NetworkAccess.Internet)
        {
            return;
        }

        MainThread.BeginInvokeOnMainThread(() =>
        {
            try
            {
                if (_rootView != null)
                {
                    Snackbar.Make(_rootView, Resource.String.action_online, Snackbar.LengthShort).Show();
                }
            }
            catch (Exception)
            {
                // Falls back to a toast when the snackbar cannot be shown.
                Toast.MakeText(_activity ?? Platform.AppContext,
                    Resource.String.action_online, ToastLength.Long)?.Show();
            }
        });
        // Reloads after reconnecting, so a fragment showing the no-internet card recovers without
        // user action.
        await GetJson.RunTask(async () => { await LiveScoresData().ConfigureAwait(false); }, _shimmerText,
            _mRecyclerView,
            _cardMessage);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        try
        {
            // Removes the handler that OnCreateView subscribed, so a destroyed fragment no longer
            // reloads on network changes.
            Microsoft.Maui.Networking.Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
            _mAdView?.Destroy();
        }
        catch (Exception)
        {
        }
    }

    public override void OnResume()
    {
        base.OnResume();
        try
        {
            // The banner is resumed and paused with the fragment, matching the AdView lifecycle
            // calls.
            _mAdView?.Resume();
        }
        catch (Exception)
        {
        }
    }

    public override void OnPause()
    {
        base.OnPause();
        try
        {
            _mAdView?.Pause();
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Pull to refresh reloads the current day directly, without the GetJson.RunTask wrapper, then
    /// turns the spinner off.
    /// </summary>
    public async void OnRefresh()
    {
        try
        {
            await LiveScoresData().ConfigureAwait(false);
        }
        catch (Exception)
        {
        }

        // Posted to the main thread because the await resumes off it; it always runs, since load
        // errors are caught above.
        MainThread.BeginInvokeOnMainThread(() => _swipeRefreshLayout.Refreshing = false);
    }
}
