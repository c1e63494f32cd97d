// Stands in for Google Mobile Ads' rewarded ads and initialisation: every load succeeds; a shown ad is recorded by the host; no reward is ever earned.
using Android.App;
using Android.Content;
using Android.Host;
using Microsoft.Maui.ApplicationModel;

namespace Android.Gms.Ads
{
	public partial interface IOnUserEarnedRewardListener
	{
		void OnUserEarnedReward (Rewarded.IRewardItem rewardItem);
	}
}

namespace Android.Gms.Ads.Initialization
{
	public partial interface IInitializationStatus
	{
	}

	public partial interface IOnInitializationCompleteListener
	{
	}
}

namespace Android.Gms.Ads.Rewarded
{
	public partial interface IRewardItem
	{
	}

	public abstract partial class RewardedAdLoadCallback : Java.Lang.Object
	{
		public virtual void OnAdLoaded (RewardedAd rewardedAd) { }
		public virtual void OnAdFailedToLoad (LoadAdError error) { }
	}

	public partial class RewardedAd : Java.Lang.Object
	{
		public string AdUnitId { get; private set; }

		public static void Load (Context context, string adUnitId, AdRequest request, RewardedAdLoadCallback callback)
			=> MainThread.BeginInvokeOnMainThread (() => callback?.OnAdLoaded (new RewardedAd { AdUnitId = adUnitId }));

		public void Show (Activity activity, IOnUserEarnedRewardListener listener) => Device.Record ("ad shown: rewarded " + AdUnitId);
	}
}
