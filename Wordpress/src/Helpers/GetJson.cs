using System.Collections;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Com.Telerik.Widget.List;
using Facebook.Shimmer;
using Google.Android.Material.TextView;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using Wordpress.Activities;
using Wordpress.Fragments;
using Wordpress.Models;

namespace Wordpress.Helpers
{
    /// <summary>
    /// Loads the app's remote data and switches the list, shimmer and message views around it.
    /// </summary>
    public static class GetJson
    {
        /// <summary>
        /// Shows the started shimmer and hides the list and the message card, then runs the work
        /// off the main thread.
        /// </summary>
        public static async Task RunTask(Func<Task> work, ShimmerFrameLayout shimmer, View list, View card)
        {
            try
            {
                await MainThread.InvokeOnMainThreadAsync(() =>
                    UIupdater(shimmer, ViewStates.Visible, list, ViewStates.Gone, card, ViewStates.Gone)).ConfigureAwait(false);
                await Task.Run(work).ConfigureAwait(false);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Puts the loaded scores on the list and shows it, the card taking cardState;
        /// with no scores the card shows the no-matches text instead. The shimmer stops either way.
        /// kind names the list's content ("S": scores).
        /// </summary>
        public static void UpdateUi(FragmentActivity activity, string kind, IList items, ShimmerFrameLayout shimmer,
            RecyclerView list, LinearLayout card, ViewStates cardState)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    if (items?.Count > 0)
                    {
                        list?.SetAdapter(new LiveScoreAdapter(activity, items));
                        UIupdater(shimmer, ViewStates.Gone, list, ViewStates.Visible, card, cardState);
                    }
                    else
                    {
                        card.FindViewById<MaterialTextView>(Resource.Id.txtMessage).Text =
                            activity?.GetString(Resource.String.no_matches);
                        card.FindViewById<MaterialTextView>(Resource.Id.txtButton).Visibility = ViewStates.Gone;
                        UIupdater(shimmer, ViewStates.Gone, list, ViewStates.Gone, card, ViewStates.Visible);
                    }
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// Sets the three visibilities; the shimmer runs only while it is shown.
        /// </summary>
        public static void UIupdater(ShimmerFrameLayout shimmer, ViewStates shimmerState, View list, ViewStates listState,
            View card, ViewStates cardState)
        {
            if (shimmer != null)
            {
                shimmer.Visibility = shimmerState;
                if (shimmerState == ViewStates.Visible)
                {
                    shimmer.StartShimmer();
                }
                else
                {
                    shimmer.StopShimmer();
                }
            }

            if (list != null)
            {
                list.Visibility = listState;
            }

            if (card != null)
            {
                card.Visibility = cardState;
            }
        }

        static readonly HttpClient WpClient = new();

        /// <summary>
        /// The WordPress site's address (the fba string).
        /// </summary>
        static string Site(Context context) => (context ?? Platform.AppContext)?.GetString(Resource.String.fba);

        static async Task<T> GetAsync<T>(string url) =>
            JsonConvert.DeserializeObject<T>(await WpClient.GetStringAsync(url).ConfigureAwait(false));

        /// <summary>
        /// The newest posts, as many as the PostLimits setting, with their authors, media and terms.
        /// </summary>
        public static Task<List<RootObject>> GetPosts(Context context) =>
            GetAsync<List<RootObject>>($"{Site(context)}/wp-json/wp/v2/posts?per_page={Function.Pref?.GetInt("PostLimits", 5) ?? 5}&_embed");

        /// <summary>
        /// Lists the category's other posts; the card shows only when there are some.
        /// </summary>
        public static async Task RelatedPosts(FragmentActivity activity, RadListView list, LinearLayout card, string categoryId,
            string postId)
        {
            List<RootObject> posts = null;
            try
            {
                posts = await GetAsync<List<RootObject>>(
                    $"{Site(activity)}/wp-json/wp/v2/posts?categories={Uri.EscapeDataString(categoryId ?? "")}&exclude={Uri.EscapeDataString(postId ?? "")}&_embed").ConfigureAwait(false);
            }
            catch (Exception)
            {
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (posts?.Count > 0)
                {
                    list?.SetAdapter(new NewsSliderAdapter(activity, posts, activity as NewsSlider));
                }

                if (card != null)
                {
                    card.Visibility = posts?.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
                }
            });
        }

        /// <summary>
        /// The post's comments (up to 100).
        /// </summary>
        public static Task<List<Comment>> GetComments(Context context, string postId) =>
            GetAsync<List<Comment>>($"{Site(context)}/wp-json/wp/v2/comments?post={Uri.EscapeDataString(postId ?? "")}&per_page=100");

        /// <summary>
        /// The post's comment count, two digits at least, from the site's X-WP-Total header; "00"
        /// when the count cannot be had.
        /// </summary>
        public static async Task<string> GetCommentsCount(Context context, string postId)
        {
            try
            {
                using var answer = await WpClient.GetAsync($"{Site(context)}/wp-json/wp/v2/comments?post={Uri.EscapeDataString(postId ?? "")}&per_page=1").ConfigureAwait(false);
                answer.EnsureSuccessStatusCode();
                return int.Parse(answer.Headers.GetValues("X-WP-Total").First()).ToString("00");
            }
            catch (Exception)
            {
                return "00";
            }
        }

        /// <summary>
        /// The text's translation into lang, sentence by sentence.
        /// </summary>
        public static async Task<List<Sentence>> TranslateText(string text, string lang)
        {
            var api = Platform.AppContext?.GetString(Resource.String.translate_api);
            var answer = await GetAsync<Translation>(
                $"{api}/translate_a/single?client=gtx&sl=auto&tl={Uri.EscapeDataString(lang ?? "")}&dt=t&dj=1&q={Uri.EscapeDataString(text ?? "")}").ConfigureAwait(false);
            return answer?.Sentences ?? new List<Sentence>();
        }
    }
}
