using System;
using UnityEngine;

using GoogleMobileAds.Api;

public class RewardedVideo : MonoBehaviour
{

	public static RewardedVideo instance = null;

	private RewardBasedVideoAd rewardBasedVideoAd;

	private bool oneTimeCheck = false;


	// Use this for initialization
	void Awake ()
	{
		{
			// The first instance survives scene loads, and later copies destroy their own
			// GameObject.
			if (instance == null) {
				//if not, set instance to this
				instance = this;
			} else if (instance != this) {
				//Destroy this gameObject
				Destroy (gameObject);
			}

			DontDestroyOnLoad (gameObject); 
		}
	}

	void Start ()
	{
		this.rewardBasedVideoAd = RewardBasedVideoAd.Instance;
		// The request waits two seconds, so the handlers below are attached before it runs.
		Invoke ("RequestRewardBasedVideo", 2f);

		// Called when an ad request failed to load.
		rewardBasedVideoAd.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
		// Called when an ad request has successfully loaded.
		rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
		// Called when the user should be rewarded for watching a video.
		rewardBasedVideoAd.OnAdRewarded += HandleRewardBasedVideoRewarded;
	}

	public void RequestRewardBasedVideo ()
	{
		// Create an empty ad request.
		string adUnitId = GameConstants.AdmobRewardedVideoID;
		AdRequest request = new AdRequest.Builder ().Build ();
		// Load the rewarded video ad with the request.
		this.rewardBasedVideoAd.LoadAd (request, adUnitId);

	}


	/// <summary>
	/// Falls back to gpm.ShowRewardedAd when no AdMob video is loaded. A GamePlayManager must exist
	/// in the scene.
	/// </summary>
	public void showAdmobRewardedVideo(){

		GamePlayManager gpm = FindObjectOfType<GamePlayManager> ();

		if (rewardBasedVideoAd.IsLoaded ()) {
			rewardBasedVideoAd.Show ();
		} else {
			
			gpm.ShowRewardedAd ();
		}
	}



	/// <summary>
	/// The reward skips the level: it advances through gpm.nextLevel, loads LevelSelection, then
	/// logs with the active level.
	/// </summary>
	public void HandleRewardBasedVideoRewarded (object sender, Reward args)
	{


		GamePlayManager gpm = FindObjectOfType<GamePlayManager> ();

		Debug.Log ("Unity AdmobRewardGiven");
		gpm.nextLevel ();
		Application.LoadLevel ("LevelSelection");
		Analytics.LogEvent ("RewardedVideo", "AdMobSkipLevel", GameConstants.activeLevel);
	}


	/// <summary>
	/// Failures are only logged, and no new request is made here.
	/// </summary>
	public void HandleRewardBasedVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		Debug.Log ("Admob RewardedVideo FailedToLoad");
		Debug.Log ("Admob RewardedVideo FailedToLoad 2");
	}


	public void HandleOnAdLoaded (object sender, EventArgs args)
	{
		Debug.Log ("OnAdLoaded event received.");
		Debug.Log ("OnAdLoaded event received. 2");
	}
}
