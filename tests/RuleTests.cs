/*
 * Tests that drive the game through command strings passed to Do, which load scenes, set
 * GameConstants fields, call component methods and wait. Each test seeds PlayerPrefs or
 * GameConstants, runs its steps and then checks scene objects, logged lines, saved prefs or the
 * active level.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void ReplayingAnOlderLevelUnlocksNothing ()
	{
		// With four levels already unlocked, finishing level 2 moves activeLevel to 3 but leaves
		// the unlocked count at 4.
		PlayerPrefs.SetInt (GameConstants.unlockedLevels, 4);
		Do ("load GamePlay 2", "GameConstants enemyDeadCount 2", "wait 3.1");
		Assert.Equal (3, GameConstants.activeLevel);
		Assert.Equal (4, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
	}

	[Fact]
	public void EachLevelCompletesAtItsOwnKillTarget ()
	{
		// Each pair is a level and the kill count that completes it; levels 6, 7 and 8 all share a
		// target of 6.
		foreach (var (level, target) in new[] { (3, 3), (4, 4), (5, 5), (6, 6), (7, 6), (8, 6) }) {
			Do ("load GamePlay " + level, "GameConstants enemyDeadCount " + target, "wait 3.1");
			Assert.True (Obj ("levelCompletePanel").activeSelf);
		}
	}

	[Fact]
	public void RestartAfterACompletedLevelReplaysItAndNextPlaysTheNext ()
	{
		// restartGame keeps level 1 active, while restartGameWithAd after a second completion
		// moves on to level 2 and hides the panel.
		Do ("load GamePlay 1", "GameConstants enemyDeadCount 5", "wait 3.1", "gamePlayManager restartGame");
		Assert.Equal (1, GameConstants.activeLevel);
		Do ("GameConstants enemyDeadCount 5", "wait 3.1", "gamePlayManager restartGameWithAd");
		Assert.Equal (2, GameConstants.activeLevel);
		Assert.False (Obj ("levelCompletePanel").activeSelf);
	}

	[Fact]
	public void EveryThirdCompletionAsksForARatingAndTheAdNetworksAlternate ()
	{
		// Across four completions the rating panel shows only on the third, and each interstitial
		// network is shown twice.
		for (int i = 1; i <= 4; i++) {
			Do ("load GamePlay 1", "GameConstants enemyDeadCount 5", "wait 3.1");
			Assert.Equal (i == 3, Obj ("rateUsPanel").activeSelf);
		}
		Assert.Equal (2, Count ("Chartboost interstitial shown"));
		Assert.Equal (2, Count ("AdMob interstitial interstitial-ad-unit: shown"));
	}

	[Fact]
	public void ThePrivacyPanelOpensAfterThreeGameEndsAndNeverOnceAccepted ()
	{
		for (int i = 1; i <= 3; i++) {
			// The privacy panel opens only when the third game end returns to the main menu.
			Do ("load GamePlay 1", "gamePlayManager GameOver", "gamePlayManager toMainMenu");
			Assert.Equal (i == 3, Obj ("privacyPanel").activeSelf);
		}
		Do ("privacyPolicy acceptPolicy");
		Assert.False (Obj ("privacyPanel").activeSelf);
		Assert.Contains ("privacy=1", Saved);
		// Putting the count back at 3 after accepting shows that the saved acceptance keeps the
		// panel closed on the next MainMenu load.
		GameConstants.privacyCount = 3;
		Do ("load MainMenu");
		Assert.False (Obj ("privacyPanel").activeSelf);
	}

	[Fact]
	public void RemoveAdsStopsEveryAd ()
	{
		// Set as the store's purchase would; nothing in the project sets it.
		PlayerPrefs.SetInt (GameConstants.removeAds, 1);
		// Clearing the log means only lines written during this run are checked.
		log.GetStringBuilder ().Clear ();
		Do ("load VehicleSelection", "load GamePlay 1", "gamePlayManager LevelComplete", "gamePlayManager GameOver", "gamePlayManager toMainMenuWithAd");
		TsAdsManager.initializeAllAds ();
		TsAdsManager.initializeAllAdsWithoutConsent ();
		Assert.False (Logged ("shown") || Logged ("loaded request") || Logged ("cached") || Logged ("Unity Ads show"));
	}

	[Fact]
	public void RewardedVideoFallsBackToUnityAdsAndThenToTheMessage ()
	{
		Do ("load GamePlay 2", "gamePlayManager showAdmobRewardedVideo");
		Assert.True (Logged ("Unity Ads show rewardedVideo: Finished") && Logged ("Analytics event RewardedVideo UnitySkipLevel 2"));
		Assert.Equal ("LevelSelection", Scene);
		Assert.Equal (3, GameConstants.activeLevel);

		// An empty Unity ID makes the fallback fail, so the no-reward message shows instead.
		GameConstants.UnityAndroidAdID = "";
		Do ("load GamePlay 3", "gamePlayManager showAdmobRewardedVideo");
		Assert.Equal ("No Reward At the Moment", Get<Text> ("rewardText").text);
		Assert.True (Get<AudioSource> ("btnSound").isPlaying);
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed }) {
			Get<Text> ("rewardText").text = "";
			// HandleShowResult is private, so reflection calls it once each for Skipped and
			// Failed.
			typeof (GamePlayManager).GetMethod ("HandleShowResult", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (Get<GamePlayManager> ("gamePlayManager"), new object[] { result });
			Assert.Equal ("No Reward At the Moment Or No Internet!", Get<Text> ("rewardText").text);
		}
		// No reward was granted, so the level stays at 3.
		Assert.Equal (3, GameConstants.activeLevel);
	}

	[Fact]
	public void ClampAngleWrapsOnceThenClamps ()
	{
		// 370 wraps to 10 and -370 to -10; 800 wraps once to 440, which is then clamped to 60.
		Assert.Equal (10f, SmoothMouseLook.ClampAngle (370, -60, 60));
		Assert.Equal (-10f, SmoothMouseLook.ClampAngle (-370, -60, 60));
		Assert.Equal (60f, SmoothMouseLook.ClampAngle (800, -60, 60));
	}

	[Fact]
	public void TimerShowsFiftyNineSecondsAsFiftyNineAndStopsAtZero ()
	{
		// A negative start shows 0:00 and sets stop.
		Do ("load GamePlay 1", "timer startTimer -0.5", "wait 1");
		Assert.Equal ("0:00", Get<Text> ("timerText").text);
		Assert.True (Get<Timer> ("timer").stop);
		// 119.99 shows as 1:59 because the seconds are truncated, not rounded.
		Do ("timer startTimer 119.99");
		Assert.Equal ("1:59", Get<Text> ("timerText").text);
		Assert.False (Get<Timer> ("timer").stop);
	}
}
