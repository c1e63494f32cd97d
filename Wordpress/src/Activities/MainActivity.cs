using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Wordpress.ViewPager2;

namespace Wordpress.Activities
{
    /// <summary>
    /// The launcher: a pager holding the live scores and the settings pages.
    /// </summary>
    [Activity(Label = "@string/app_name", MainLauncher = true)]
    public class MainActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Microsoft.Maui.ApplicationModel.Platform.Init(this, savedInstanceState);
            SetContentView(Resource.Layout.activity_main);
            FindViewById<AndroidX.ViewPager2.Widget.ViewPager2>(Resource.Id.viewPager).Adapter = new ViewPagerAdapter(this);
        }
    }
}
