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
		Do ("load VehicleSelection", "wait 0.1");
		Assert.True (Logged ("AdMob interstitial interstitial-ad-unit: shown"));
		Assert.Equal ("Luxury Saloon", Get<Text> ("carName").text);
		Do ("vehicleSelection nextCar", "wait 0.1");
		Assert.Equal ("HunchBack Coupe", Get<Text> ("carName").text);
		Assert.True (Obj ("smallCar").activeSelf && !Obj ("largeCar").activeSelf);
		Do ("vehicleSelection toLevelSelection");
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (2, GameConstants.activeCharacter);
		Do ("load VehicleSelection", "vehicleSelection toMainMenu");
		Assert.Equal ("MainMenu", Scene);
	}

	[Fact]
	public void DecliningThePrivacyPolicyStartsAdsWithoutConsent ()
	{
		GameConstants.privacyCount = 3;
		Do ("load MainMenu", "privacyPolicy visitWebsite");
		Assert.True (Obj ("privacyPanel").activeSelf);
		Assert.Equal (0, GameConstants.privacyCount);
		Assert.True (Logged ("OpenURL https://www.example.com/privacy-policy"));
		Do ("privacyPolicy declinePolicy");
		Assert.False (Obj ("privacyPanel").activeSelf);
		Assert.True (Logged ("AdMob interstitial interstitial-ad-unit: loaded request npa=1") && Logged ("Unity Ads metadata gdpr consent=true"));
		Assert.True (Logged ("Chartboost data collection restricted: True"));
		Assert.Equal (0, PlayerPrefs.GetInt (GameConstants.privacy));
	}

	[Fact]
	public void AdsStartOnceAndTheUnityAdFallsBackToTheInterstitial ()
	{
		Do ("load MainMenu", "wait 0.1");
		Assert.Equal (1, Count ("Chartboost interstitial cached"));
		Assert.Equal (1, Count ("AdMob banner banner-ad-unit at Bottom: loaded request\n"));
		TsAdsManager.HideAdmob ();
		TsAdsManager.VisibleAdmob ();
		Assert.True (Logged ("at Bottom: hidden"));
		Assert.Equal (2, Count ("at Bottom: shown"));
		TsAdsManager.initializeAllAds ();
		Assert.True (Logged ("Analytics init"));
		Assert.Equal (2, Count ("Chartboost interstitial cached"));

		GameConstants.UnityAndroidAdID = "";
		Do ("load GamePlay 1", "gamePlayManager GameOver");
		Assert.False (Logged ("Unity Ads show"));
		Assert.True (Logged ("AdMob interstitial interstitial-ad-unit: shown"));
	}

	[Fact]
	public void OneRewardedVideoSurvivesAndLogsLoadsAndFailures ()
	{
		Do ("load MainMenu", "load GamePlay 1", "load MainMenu", "wait 2.1");
		Assert.Single (Engine.objects, o => o.name == "rewardedVideo");
		Assert.Same (RewardedVideo.instance.gameObject, Obj ("rewardedVideo"));
		Assert.True (Logged ("OnAdLoaded event received."));
		GameConstants.AdmobRewardedVideoID = "";
		RewardedVideo.instance.RequestRewardBasedVideo ();
		Assert.True (Logged ("Admob RewardedVideo FailedToLoad"));
	}
}
