// Stand-in for the Google Mobile Ads (AdMob) SDK (GoogleMobileAds.Api). No ad network is reached:
// ads load at once, and each load and show is logged.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		readonly Dictionary<string, string> extras;

		AdRequest (Dictionary<string, string> extras) => this.extras = extras;

		public override string ToString () => "request" + string.Concat (extras.Select (e => " " + e.Key + "=" + e.Value));

		public class Builder
		{
			readonly Dictionary<string, string> extras = new Dictionary<string, string> ();

			public Builder AddExtra (string key, string value)
			{
				extras[key] = value;
				return this;
			}

			public AdRequest Build () => new AdRequest (extras);
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition { Top, Bottom }

	public class BannerView
	{
		readonly string name;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) => name = "AdMob banner " + adUnitId + " at " + position;

		public void LoadAd (AdRequest request) => Debug.Log (name + ": loaded " + request);

		public void Show () => Debug.Log (name + ": shown");

		public void Hide () => Debug.Log (name + ": hidden");

		public void Destroy () => Debug.Log (name + ": destroyed");
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) => this.adUnitId = adUnitId;

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			Debug.Log ("AdMob interstitial " + adUnitId + ": loaded " + request);
		}

		/// <summary>Shown only when loaded; a shown ad is spent.</summary>
		public void Show ()
		{
			if (loaded)
				Debug.Log ("AdMob interstitial " + adUnitId + ": shown");
			loaded = false;
		}
	}

	public class Reward : EventArgs { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class RewardBasedVideoAd
	{
		bool loaded;

		public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd ();

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		/// <summary>Loads, or fails to load for an empty ad unit id.</summary>
		public void LoadAd (AdRequest request, string adUnitId)
		{
			loaded = !string.IsNullOrEmpty (adUnitId);
			Debug.Log ("AdMob rewarded video " + adUnitId + ": " + (loaded ? "loaded" : "failed to load"));
			if (loaded)
				OnAdLoaded?.Invoke (this, EventArgs.Empty);
			else
				OnAdFailedToLoad?.Invoke (this, new AdFailedToLoadEventArgs ());
		}

		public bool IsLoaded () => loaded;

		/// <summary>The video is watched to the end and rewarded; it must be loaded again.</summary>
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log ("AdMob rewarded video: shown");
			OnAdRewarded?.Invoke (this, new Reward ());
		}
	}
}
