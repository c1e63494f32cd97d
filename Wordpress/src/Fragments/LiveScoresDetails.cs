/*
 * A bottom-sheet dialog that shows one match. Team names, the outcome and the two logos come from
 * the Arguments bundle, while the league and date are scraped with AngleSharp from the page at the
 * "DetailsLink" argument. OnCreateView stores its views in static fields that OnStart and the
 * static GetLiveScores then fill, so the most recently created instance's views and link are
 * shared by all code here. Regaining internet access reruns the scrape. A preference counter
 * decides when an interstitial ad is loaded, and the ad shows itself as soon as it loads.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Gms.Ads;
using Android.Gms.Ads.Interstitial;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Io;
using Bumptech.Glide;
using Bumptech.Glide.Request;
using Google.Android.Material.BottomSheet;
using Google.Android.Material.TextView;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Networking;
using static Wordpress.Helpers.Function;

namespace Wordpress.Fragments;

public class LiveScoresDetails : BottomSheetDialogFragment
{
	/// <summary>
	/// Static, so the ad callback and GetLiveScores can reach the activity and views without an
	/// instance.
	/// </summary>
	private static FragmentActivity _activity;
	private static ImageView TeamOnePic, TeamTwoPic;
	private static MaterialTextView TeamOne, TeamTwo, Outcome, matchLeague, matchDate;
	private static ReadOnlyMemory<char>? _detailsLink;

	public static LiveScoresDetails NewInstance() => new LiveScoresDetails { Arguments = new Bundle() };

	public override void OnCreate(Bundle savedInstanceState)
	{
		try
		{
			AppCompatDelegate.DefaultNightMode = Pref.GetBoolean("NightMode", false) ? AppCompatDelegate.ModeNightYes : AppCompatDelegate.ModeNightNo;

			base.OnCreate(savedInstanceState);
		}
		catch (Exception)
		{
		}

		try
		{
			_activity = RequireActivity();
			MobileAds.Initialize(_activity);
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
			// A missing link becomes empty memory, or null when Arguments is null; both later make
			// the Uri constructor throw, which GetLiveScores catches, leaving league and date
			// unfilled.
			_detailsLink = Arguments?.GetString("DetailsLink").AsMemory();

			TeamOne.Text = Arguments?.GetString("TeamOne");
			TeamTwo.Text = Arguments?.GetString("TeamTwo");
			Outcome.Text = Arguments?.GetString("Outcome");

			// Glide is started from the main thread; the placeholder shows while loading and the
			// fallback icon if a load fails.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				var options = new RequestOptions().CenterCrop().Placeholder(Resource.Mipmap.icon_round).Error(Resource.Mipmap.icon);
				Glide.With(_activity ?? Platform.AppContext).Load(Arguments?.GetString("TeamOnePic")).Apply(options).Into(TeamOnePic);
				Glide.With(_activity ?? Platform.AppContext).Load(Arguments?.GetString("TeamTwoPic")).Apply(options).Into(TeamTwoPic);
			});

			await GetLiveScores().ConfigureAwait(false);
		}
		catch (Exception)
		{
		}
	}

	public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
	{
		// Inflated without a parent; the dialog attaches the returned view itself.
		View view = inflater?.Inflate(Resource.Layout.BottomSheetMatchLayout, null);

		TeamOne = view?.FindViewById<MaterialTextView>(Resource.Id.team_one);
		TeamTwo = view?.FindViewById<MaterialTextView>(Resource.Id.team_two);
		Outcome = view?.FindViewById<MaterialTextView>(Resource.Id.match_time);
		TeamOnePic = view?.FindViewById<ImageView>(Resource.Id.team_one_image);
		TeamTwoPic = view?.FindViewById<ImageView>(Resource.Id.team_two_image);
		matchLeague = view?.FindViewById<MaterialTextView>(Resource.Id.match_league);
		matchDate = view?.FindViewById<MaterialTextView>(Resource.Id.match_date);

		// Subscribed on every view creation and removed in OnDestroy; a recreated view first drops
		// the handler its earlier view added, so the fragment is subscribed once.
		Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
		Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;

		try
		{
			// Example: starting from 0, five openings raise the count to 5, the sixth loads an ad
			// and resets it to 1, so from then on every fifth opening shows an ad.
			if (Pref.GetInt("AdsCount", 0) == 5)
			{
				// Runs off the calling thread, but AddInstertitialAd posts the load back to the
				// main thread.
				_ = Task.Run(() =>
				{
					try
					{
						AddInstertitialAd();
					}
					catch (Exception)
					{
					}

					try
					{
						var editor = Pref?.Edit();
						editor?.PutInt("AdsCount", 1);
						editor?.Apply();
					}
					catch (Exception)
					{
					}
				}).ConfigureAwait(false);
			}
			else
			{
				try
				{
					var editor = Pref?.Edit();
					editor?.PutInt("AdsCount", Pref.GetInt("AdsCount", 0) + 1);
					editor?.Apply();
				}
				catch (Exception)
				{
				}
			}
		}
		catch (Exception)
		{
		}

		return view;
	}

	static async Task GetLiveScores()
	{
		try
		{
			var config = Configuration.Default.WithDefaultLoader();
			var context = BrowsingContext.New(config);
			// Interpolating the nullable memory yields its characters, or an empty string when it
			// is null.
			Uri uri = new Uri($"{_detailsLink}");
			var document = await context.OpenAsync(uri.AbsoluteUri);

			await Task.Run(() =>
			{
				// The DOM queries and view updates run on the main thread; any selector that
				// matches nothing makes the field show "--".
				MainThread.BeginInvokeOnMainThread(() =>
				{
					var matchPage = document?.DocumentElement?.QuerySelector("div#match_page");
					matchLeague.Text = matchPage?.QuerySelector("h6.mt-3.mb-0")?.TextContent ?? "--";
					var matchInfo = matchPage?.QuerySelector("div.match_info.col-12 > ul");
					matchDate.Text = matchInfo?.QuerySelector(".match_date")?.TextContent ?? "--";
				});
			}).ConfigureAwait(false);
		}
		catch (Exception)
		{
		}
	}

	private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
	{
		// Only a change that leaves full internet access triggers the toast and a fresh scrape.
		if (Connectivity.NetworkAccess != NetworkAccess.Internet) return;

		MainThread.BeginInvokeOnMainThread(() =>
		{
			Toast.MakeText(_activity, Resource.String.toast_back_online, ToastLength.Long)?.Show();
			_ = Task.Run(() => GetLiveScores());
		});
	}

	public override void OnDestroy()
	{
		try
		{
			base.OnDestroy();
			// Drops the subscription added in OnCreateView so the handler stops reaching this
			// fragment after it is destroyed.
			Connectivity.ConnectivityChanged -= Connectivity_ConnectivityChanged;
		}
		catch (Exception)
		{
		}
	}

	public override void OnResume()
	{
		try
		{
			base.OnResume();
		}
		catch (Exception)
		{
		}
	}

	public override void OnPause()
	{
		try
		{
			base.OnPause();
		}
		catch (Exception)
		{
		}
	}

	public override void OnDetach()
	{
		try
		{
			base.OnDetach();
			// Restores the app name as the activity title once the sheet detaches.
			_activity.Title = _activity.GetString(Resource.String.app_name);
		}
		catch (Exception)
		{
		}

		try
		{
			// Also removes a fragment still registered under the tag, so a later opening starts
			// fresh.
			var fragment = _activity?.SupportFragmentManager?.FindFragmentByTag("LiveScoreDetailsTag");
			if (fragment != null)
				_activity?.SupportFragmentManager.BeginTransaction().Remove(fragment).Commit();
		}
		catch (Exception)
		{
		}
	}

	class InterstitialCallbackinherit : InterstitialCallback
	{
		public override void OnAdLoaded(InterstitialAd interstitialAd)
		{
			// Shows the ad as soon as it loads, over the activity held in the shared static field.
			interstitialAd.Show(_activity);
			base.OnAdLoaded(interstitialAd);
		}
	}

	void AddInstertitialAd()
	{
		MainThread.BeginInvokeOnMainThread(() =>
		{
			InterstitialAd.Load(_activity, GetString(Resource.String.admob_insertital_id), new AdRequest.Builder().Build(), new InterstitialCallbackinherit());
		});
	}
}
