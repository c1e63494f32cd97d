using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Graphics;
using Android.Views;
using Google.Android.Material.Card;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Networking;

namespace Wordpress.Helpers
{
    /// <summary>
    /// The app's shared helpers: preferences, fonts, connectivity, ads, text direction and sharing.
    /// </summary>
    public static class Function
    {
        /// <summary>
        /// The app's settings, kept by the platform under the app's name.
        /// </summary>
        public static ISharedPreferences Pref => Application.Context?.GetSharedPreferences(AppInfo.Name, FileCreationMode.Private);

        /// <summary>
        /// The named font when the text is Arabic (or is the language code "ar"); the default font
        /// otherwise.
        /// </summary>
        public static Typeface GetFont(Context context, ReadOnlyMemory<char> name, string text)
        {
            try
            {
                if (text == "ar" || IsRtl(text?.AsMemory()))
                {
                    return Typeface.Create($"{name}", TypefaceStyle.Normal);
                }
            }
            catch (Exception)
            {
            }

            return Typeface.Default;
        }

        /// <summary>
        /// True when the device has no full internet access.
        /// </summary>
        public static bool IsNotConnected()
        {
            return Connectivity.NetworkAccess != NetworkAccess.Internet;
        }

        /// <summary>
        /// True when the text holds right-to-left letters (Hebrew or Arabic).
        /// </summary>
        public static bool IsRtl(ReadOnlyMemory<char>? text)
        {
            return text?.Span.IndexOfAnyInRange('\u0590', '\u08FF') >= 0;
        }

        /// <summary>
        /// Loads a banner into the ad view on the main thread; its card, if any, is shown once the
        /// banner has loaded.
        /// </summary>
        public static Task AddBannerAd(AdView adView, MaterialCardView cardView = null)
        {
            try
            {
                return MainThread.InvokeOnMainThreadAsync(() =>
                {
                    adView.AdListener = new BannerListener(cardView);
                    adView.LoadAd(new AdRequest.Builder().Build());
                });
            }
            catch (Exception)
            {
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// True when the device is on Wi-Fi.
        /// </summary>
        public static bool IsWifi()
        {
            return Connectivity.ConnectionProfiles.Contains(ConnectionProfile.WiFi);
        }

        /// <summary>
        /// How long ago the date was, in words ("5 minutes ago"); a date to come is "just now".
        /// </summary>
        public static string TimeAgo(DateTime date)
        {
            var span = DateTime.Now - date;
            if (span.TotalMinutes < 1) return "just now";
            if (span.TotalHours < 1) return Ago((int)span.TotalMinutes, "minute");
            if (span.TotalDays < 1) return Ago((int)span.TotalHours, "hour");
            if (span.TotalDays < 30) return Ago((int)span.TotalDays, "day");
            if (span.TotalDays < 365) return Ago((int)(span.TotalDays / 30), "month");
            return Ago((int)(span.TotalDays / 365), "year");
        }

        static string Ago(int count, string unit) => count == 1 ? $"1 {unit} ago" : $"{count} {unit}s ago";

        /// <summary>
        /// Opens the mail apps' chooser with the report as the mail's subject and body.
        /// </summary>
        public static Task SendEmail(Context context, string subject, string body)
        {
            return MainThread.InvokeOnMainThreadAsync(() =>
            {
                var email = new Intent(Intent.ActionSend);
                email.SetType("message/rfc822");
                email.PutExtra(Intent.ExtraSubject, subject);
                email.PutExtra(Intent.ExtraText, body);
                context?.StartActivity(Intent.CreateChooser(email, subject));
            });
        }

        /// <summary>
        /// Opens the share chooser with the title and the link.
        /// </summary>
        public static void ShareAppFunction(Activity activity, int type, string url, string title)
        {
            var share = new Intent(Intent.ActionSend);
            share.SetType("text/plain");
            share.PutExtra(Intent.ExtraSubject, title);
            share.PutExtra(Intent.ExtraText, $"{title}\n{url}");
            activity?.StartActivity(Intent.CreateChooser(share, title));
        }

        class BannerListener(MaterialCardView cardView) : AdListener
        {
            public override void OnAdLoaded()
            {
                base.OnAdLoaded();
                if (cardView != null)
                {
                    cardView.Visibility = ViewStates.Visible;
                }
            }
        }
    }
}
