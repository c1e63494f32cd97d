/*
 * Shows the newest posts in a list. OnCreate inflates the layout, a background task fetches the
 * posts through GetJson.GetPosts, and the adapter is set on the main thread; any failure becomes a
 * long toast with the exception's message.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Com.Telerik.Widget.List;
using Microsoft.Maui.ApplicationModel;
using Wordpress.Helpers;

namespace Wordpress.Activities
{
    /// <summary>
    /// The newest posts (PostLimits of them) as cards, each bound by NewsSliderAdapter.
    /// </summary>
    [Activity(Label = "NewsSlider")]
    public class NewsSlider : AppCompatActivity
    {
        RadListView _newsList;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.news_slider);
            _newsList = FindViewById<RadListView>(Resource.Id.newsList);
            _ = Task.Run(async () =>
            {
                try
                {
                    var posts = await GetJson.GetPosts(this).ConfigureAwait(false);
                    // ConfigureAwait(false) leaves the rest of the task on a pool thread, so the
                    // adapter is posted to the main thread, the only thread where views may be
                    // changed.
                    MainThread.BeginInvokeOnMainThread(() => _newsList?.SetAdapter(new NewsSliderAdapter(this, posts, this)));
                }
                catch (Exception e)
                {
                    MainThread.BeginInvokeOnMainThread(() => Toast.MakeText(this, e.Message, ToastLength.Long)?.Show());
                }
            });
        }
    }
}
