// Stand-in for the Chartboost SDK (ChartboostSDK). No ad network is reached: an interstitial shows
// only where one was cached, and each call is logged.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		readonly string name;

		CBLocation (string name) => this.name = name;

		public static readonly CBLocation Default = new CBLocation ("Default");

		public override string ToString () => name;
	}

	public static class Chartboost
	{
		static HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location)
		{
			cached.Add (location);
			Debug.Log ("Chartboost interstitial cached at " + location);
		}

		public static void showInterstitial (CBLocation location)
		{
			if (cached.Contains (location))
				Debug.Log ("Chartboost interstitial shown at " + location);
		}

		public static void restrictDataCollection (bool shouldRestrict) => Debug.Log ("Chartboost data collection restricted: " + shouldRestrict);
	}
}
