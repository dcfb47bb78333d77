/*
 * Tests for the vehicle-selection and main menus and for the ad managers, driven like the gameplay
 * tests through Do commands, with most checks counting ad events in the captured log. Each test
 * starts from static state restored by GameTest, so the counts include everything the MainMenu
 * start-up itself logs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the menus and the ad services.</summary>
public class MenuTests : GameTest
{
	[Fact]
	public void VehicleSelectionShowsAnAdAndKeepsTheChosenCar ()
	{
		// Entering vehicle selection shows one AdMob interstitial, and car 1 is selected first.
		Do ("load VehicleSelection", "wait 0.1");
		Assert.True (Logged ("AdMob interstitial interstitial-ad-unit: shown"));
		Assert.Equal ("Luxury Saloon", Get<Text> ("carName").text);
		Assert.True (Obj ("largeCar").activeSelf && !Obj ("smallCar").activeSelf);
		Do ("vehicleSelection nextCar", "wait 0.1");
		Assert.Equal ("HunchBack Coupe", Get<Text> ("carName").text);
		Assert.True (Obj ("smallCar").activeSelf && !Obj ("largeCar").activeSelf);
		AudioSource sound = Get<AudioSource> ("btnSound");
		// After these presses car 2 is still the selected car, and leaving for LevelSelection
		// keeps it as activeCharacter.
		Do ("vehicleSelection nextCar", "vehicleSelection prevCar", "vehicleSelection nextCar", "vehicleSelection prevCar", "vehicleSelection nextCar", "vehicleSelection toLevelSelection");
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (2, GameConstants.activeCharacter);
		Assert.True (sound.isPlaying);
		Do ("load VehicleSelection");
		sound = Get<AudioSource> ("btnSound");
		Do ("vehicleSelection toMainMenu");
		Assert.Equal ("MainMenu", Scene);
		Assert.True (sound.isPlaying);
		// The second visit shows a second interstitial, so one is shown each time the scene is
		// loaded.
		Assert.Equal (2, Count ("AdMob interstitial interstitial-ad-unit: shown"));
	}

	[Fact]
	public void DecliningThePrivacyPolicyStartsAdsWithoutConsent ()
	{
		// Starting with privacyCount at 3 makes the main menu offer the privacy panel; visiting
		// the website resets the count to 0.
		GameConstants.privacyCount = 3;
		Do ("load MainMenu", "privacyPolicy visitWebsite");
		Assert.True (Obj ("privacyPanel").activeSelf);
		Assert.Equal (0, GameConstants.privacyCount);
		Assert.True (Logged ("OpenURL https://www.example.com/privacy-policy"));
		Do ("privacyPolicy declinePolicy");
		Assert.False (Obj ("privacyPanel").activeSelf);
		// Declining leads to ads being started again without personalisation, so the counts
		// include both the start-up and the restart.
		Assert.Equal (2, Count ("loaded request npa=1\n"));
		Assert.Equal (2, Count ("at Bottom: shown"));
		Assert.Equal (1, Count ("at Bottom: destroyed"));
		Assert.Equal (2, Count ("Unity Ads initialised with game id unity-game-id"));
		Assert.True (Logged ("Unity Ads metadata gdpr consent=false") && Logged ("Chartboost data collection restricted: True"));
		Assert.Equal (2, Count ("Chartboost interstitial cached"));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.privacy));
	}

	[Fact]
	public void AdsStartOnceAndTheUnityAdFallsBackToTheInterstitial ()
	{
		Do ("load MainMenu", "wait 0.1");
		Assert.Equal (1, Count ("Chartboost interstitial cached"));
		Assert.Equal (1, Count ("AdMob banner banner-ad-unit at Bottom: loaded request\n"));
		Assert.Equal (1, Count ("Unity Ads initialised with game id unity-game-id"));
		// Hiding and then showing the banner logs a hidden event and a second shown event.
		TsAdsManager.HideAdmob ();
		TsAdsManager.VisibleAdmob ();
		Assert.True (Logged ("at Bottom: hidden"));
		Assert.Equal (2, Count ("at Bottom: shown"));
		// Calling initializeAllAds again starts every ad service a second time, which doubles each
		// count.
		TsAdsManager.initializeAllAds ();
		Assert.True (Logged ("Analytics init"));
		Assert.Equal (2, Count ("Chartboost interstitial cached"));
		Assert.Equal (4, Count (": loaded request\n"));
		Assert.Equal (2, Count ("Unity Ads initialised with game id unity-game-id"));

		// With the Unity id cleared, GameOver shows no Unity ad and shows the AdMob interstitial
		// instead.
		GameConstants.UnityAndroidAdID = "";
		Do ("load GamePlay 1", "gamePlayManager GameOver");
		Assert.False (Logged ("Unity Ads show"));
		Assert.True (Logged ("AdMob interstitial interstitial-ad-unit: shown"));
	}

	[Fact]
	public void OneRewardedVideoSurvivesAndLogsLoadsAndFailures ()
	{
		// Loading scenes back and forth still leaves exactly one rewardedVideo object, the one
		// held by RewardedVideo.instance.
		Do ("load MainMenu", "load GamePlay 1", "load MainMenu", "wait 2.1");
		Assert.Single (Engine.objects, o => o.name == "rewardedVideo");
		Assert.Same (RewardedVideo.instance.gameObject, Obj ("rewardedVideo"));
		Assert.True (Logged ("OnAdLoaded event received.\n"));
		// With the AdMob rewarded id cleared, a new request logs a load failure.
		GameConstants.AdmobRewardedVideoID = "";
		RewardedVideo.instance.RequestRewardBasedVideo ();
		Assert.True (Logged ("Admob RewardedVideo FailedToLoad\n"));
	}
}
