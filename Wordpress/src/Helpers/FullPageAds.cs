/*
 * Creates an interstitial ad bound to a context and an ad unit id, and adds an extension method
 * that loads it with a default ad request.
 */
using Android.Content;
using Android.Gms.Ads;

namespace Wordpress.Helpers
{
    public static class FullPageAds
    {
        public static InterstitialAd ConstructFullPageAdd(Context con, string unitId)
        {
            return new InterstitialAd(con) { AdUnitId = unitId };
        }

        public static void CustomBuild(this InterstitialAd ad)
        {
            AdRequest.Builder adRequest = new AdRequest.Builder(); 
            ad.LoadAd(adRequest.Build());
        }
    }
}
