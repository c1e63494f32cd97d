// Stands in for Google Mobile Ads: every load succeeds (listeners told on the main thread); a shown full-screen ad is recorded by the host. Nothing is paid.
using System.Text;
using Android.App;
using Android.Content;
using Android.Host;
using Android.Runtime;
using Android.Views;
using Microsoft.Maui.ApplicationModel;

namespace Android.Gms.Ads
{
	public static partial class MobileAds
	{
		/// <summary>
		/// Empty in this stub, whereas the real call starts the Mobile Ads SDK.
		/// </summary>
		public static void Initialize (Context context) { }
	}

	public partial class AdRequest : Java.Lang.Object
	{
		public partial class Builder : Java.Lang.Object
		{
			public AdRequest Build () => new ();
		}
	}

	public partial class LoadAdError : Java.Lang.Object
	{
	}

	public abstract partial class AdListener : Java.Lang.Object
	{
		public virtual void OnAdLoaded () { }
	}

	[Register ("com/google/android/gms/ads/AdView")]
	public partial class AdView : ViewGroup
	{
		public AdView (Context context) : base (context) { }

		public AdListener AdListener { get; set; }
		public bool IsLoaded { get; private set; }

		public void LoadAd (AdRequest request)
		{
			MainThread.BeginInvokeOnMainThread (() => {
				IsLoaded = true;
				AdListener?.OnAdLoaded ();
			});
		}

		/// <summary>
		/// No-ops here, whereas the real AdView pauses, resumes and destroys its ad.
		/// </summary>
		public void Pause () { }
		public void Resume () { }
		public void Destroy () { }

		internal override void Describe (StringBuilder line) => line.Append (IsLoaded ? " [loaded]" : " [empty]");
	}
}

namespace Android.Gms.Ads.Interstitial
{
	public abstract partial class InterstitialCallback : Java.Lang.Object
	{
		public virtual void OnAdLoaded (InterstitialAd interstitialAd) { }
	}

	public partial class InterstitialAd : Java.Lang.Object
	{
		public string AdUnitId { get; private set; }

		public static void Load (Context context, string adUnitId, AdRequest request, InterstitialCallback callback)
			=> MainThread.BeginInvokeOnMainThread (() => callback?.OnAdLoaded (new InterstitialAd { AdUnitId = adUnitId }));

		public void Show (Activity activity) => Device.Record ("ad shown: interstitial " + AdUnitId);
	}
}
