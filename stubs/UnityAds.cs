// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements). No ad network is reached: Unity Ads
// is ready once initialised with a game id, a show while ready reports Finished and while not ready
// Failed, and each show is logged.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public class MetaData
	{
		readonly string category;
		readonly Dictionary<string, object> values = new Dictionary<string, object> ();

		public MetaData (string category) => this.category = category;

		public void Set (string key, object value) => values[key] = value;

		public override string ToString () => category + " " + string.Join (" ", values.Select (v => v.Key + "=" + v.Value));
	}

	public static class Advertisement
	{
		static bool ready;

		public static bool isSupported => true;

		public static void Initialize (string gameId)
		{
			ready = !string.IsNullOrEmpty (gameId);
			Debug.Log ("Unity Ads initialised with game id " + gameId);
		}

		public static bool IsReady () => ready;

		public static bool IsReady (string placementId) => ready;

		public static void Show () => Show ("video", null);

		public static void Show (string placementId, ShowOptions options)
		{
			ShowResult result = ready ? ShowResult.Finished : ShowResult.Failed;
			Debug.Log ("Unity Ads show " + placementId + ": " + result);
			options?.resultCallback?.Invoke (result);
		}

		public static void SetMetaData (MetaData metaData) => Debug.Log ("Unity Ads metadata " + metaData);
	}
}
