/*
 * Tests for the GamePlay scene, run as scripts of text commands that Do passes one at a time to
 * Host.Do: a command loads a scene, waits some seconds of game time, sets a GameConstants field,
 * or calls a method on a named object. Assertions then read objects through Obj and Get, static
 * GameConstants fields, the captured console log through Logged and Count, and the saved prefs
 * file through Saved. The GameTest constructor restores static state before each test, so a test
 * never depends on another. Most timed checks use two waits, one just before a delay ends and one
 * just after, to pin when the effect happens.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using SWS;
using Xunit;

/// <summary>One test a job of the GamePlay scene, in the order of the jobs list.</summary>
public class GamePlayTests : GameTest
{
	[Fact]
	public void LevelStartResetsTheLevelAndRequestsTheRewardedVideoASecondLater ()
	{
		// Nonzero counts and true flags are set before the load, so the zeros and falses seen
		// afterwards can only come from the level's start-up.
		GameConstants.enemyDeadCount = GameConstants.hitCount = 4;
		GameConstants.isAlert = GameConstants.isLevelFail = GameConstants.isLevelComplete = true;
		// A 0.9 s wait stays short of the one-second mark, so no rewarded-video request should be
		// logged yet.
		Do ("load GamePlay 8", "wait 0.9");
		Assert.Equal (0.3f, Get<AudioSource> ("music").volume);
		Assert.Equal (0, GameConstants.enemyDeadCount + GameConstants.hitCount);
		Assert.False (GameConstants.isAlert || GameConstants.isLevelFail || GameConstants.isLevelComplete || Obj ("levelFailPanel").activeSelf);
		Assert.False (Obj ("nextBtn").activeSelf || Get<AudioSource> ("helicopter").enabled);
		Assert.Equal (ScreenOrientation.LandscapeLeft, Screen.orientation);
		// At start the minimap follows the robot, and it must follow the helicopter after a
		// switch.
		Assert.Same (Obj ("robot"), Get<bl_MiniMap> ("miniMap").m_Target);
		Assert.True (Logged ("Unity Ads initialised with game id " + GameConstants.UnityAndroidAdID));
		Assert.True (Logged ("Analytics screen GamePlay:8") && Logged ("Analytics level start 8"));
		Assert.False (Logged ("rewarded video"));
		// The extra 0.2 s brings the total to 1.1 s, past the delay, so the AdMob rewarded video
		// has now been requested and loaded.
		Do ("wait 0.2");
		Assert.True (Logged ("AdMob rewarded video " + GameConstants.AdmobRewardedVideoID + ": loaded"));
	}

	[Fact]
	public void SwitchFormSwapsHelicopterAndRobotInsideTheFade ()
	{
		// After 1.2 s the fade is full and neither the canvas nor the helicopter is shown, so the
		// swap itself happens between 1.2 s and 1.4 s.
		Do ("load GamePlay 1", "gamePlayManager startTransforming", "wait 1.2");
		// The robot is turned to a yaw of 45 while the screen is faded, so the test can check that
		// the helicopter takes over the robot's heading.
		Obj ("robot").transform.rotation = Quaternion.Euler (0, 45, 0);
		Assert.False (Obj ("mainCanvas").activeSelf || Obj ("helicopter").activeSelf);
		Assert.Equal (1f, iTween.cameraFade);
		Do ("wait 0.2");
		GameObject heli = Obj ("helicopter");
		Assert.True (heli.activeSelf && Obj ("mainCam").activeSelf && Obj ("carControls").activeSelf && Obj ("mainCanvas").activeSelf);
		Assert.False (Obj ("robot").activeSelf || Obj ("roboCam").activeSelf || Obj ("roboControls").activeSelf);
		Assert.Equal (3f, heli.transform.position.y);
		// The yaw is compared to three decimals, because converting back from a quaternion leaves
		// small float error.
		Assert.Equal (45f, heli.transform.eulerAngles.y, 3);
		Assert.True (GameConstants.isHeliActive && Get<AudioSource> ("helicopter").enabled);
		Assert.Same (heli, Get<bl_MiniMap> ("miniMap").m_Target);

		// The helicopter is moved to height 8 and a yaw of 90, and the robot's body is made
		// kinematic, so the reverse switch can be shown to copy the pose and reset the body.
		heli.transform.position = new Vector3 (5, 8, 0);
		heli.transform.rotation = Quaternion.Euler (0, 90, 0);
		Get<Rigidbody> ("robot").isKinematic = true;
		Do ("wait 1");
		// After one more second the fade has cleared, so the second transform starts from a clear
		// screen.
		Assert.Equal (0f, iTween.cameraFade);
		Do ("gamePlayManager startTransforming", "wait 1.4");
		// isKinematicCheck is set on return to robot form, and the wait of 5 s further on shows it
		// is cleared again later.
		Assert.True (Obj ("robot").activeSelf && Obj ("roboCam").activeInHierarchy && Obj ("roboControls").activeSelf && Get<AnimationLoader> ("robotModel").isKinematicCheck);
		Assert.False (heli.activeSelf || Obj ("mainCam").activeSelf || Obj ("carControls").activeSelf || GameConstants.isHeliActive || Get<AudioSource> ("helicopter").enabled);
		Assert.Equal (8f, Obj ("robot").transform.position.y);
		Assert.Equal (90f, Obj ("robot").transform.eulerAngles.y, 3);
		Assert.Same (Obj ("robot"), Get<bl_MiniMap> ("miniMap").m_Target);
		Assert.False (Get<Rigidbody> ("robot").isKinematic);
		Do ("wait 5");
		Assert.False (Get<AnimationLoader> ("robotModel").isKinematicCheck);
	}

	[Fact]
	public void RobotDeathPlaysTheDeathAnimationAndEndsTheGameThreeSecondsLater ()
	{
		// The death animation plays while the loader is disabled, and the fail panel appears
		// between 2.9 s and 3.1 s after death.
		Do ("load GamePlay 1", "gamePlayManager death", "wait 2.9");
		Assert.False (Get<AnimationLoader> ("robotModel").enabled);
		Assert.True (Get<Animation> ("robotModel").IsPlaying ("death"));
		Assert.False (Obj ("levelFailPanel").activeSelf);
		Do ("wait 0.2");
		Assert.True (Obj ("levelFailPanel").activeSelf);
	}

	[Fact]
	public void HelicopterDeathCrashesOnceAndEndsTheGameSixSecondsLater ()
	{
		// Death is triggered only after the 1.4 s transform, so the helicopter branch runs instead
		// of the robot's.
		Do ("load GamePlay 1", "gamePlayManager startTransforming", "wait 1.4", "gamePlayManager death");
		AudioSource crash = Get<AudioSource> ("crashSound");
		Assert.True (crash.isPlaying && Obj ("heliBlastEffect").activeSelf);
		Assert.False (Get<HelicopterController> ("helicopter").enabled || Get<HeliRotorController> ("rotor").enabled);
		// The helicopter's rigidbody mass is raised to 10000 when it crashes.
		Assert.Equal (10000f, Get<Rigidbody> ("helicopter").mass);
		// The crash sound is marked stopped, so a replay caused by the second death call would
		// show up.
		crash.isPlaying = false;
		// The second death call does not restart the crash sound, and the panel comes between 5.9
		// s and 6.1 s after the first call.
		Do ("gamePlayManager death", "wait 5.9");
		Assert.False (crash.isPlaying || Obj ("levelFailPanel").activeSelf);
		Do ("wait 0.2");
		Assert.True (Obj ("levelFailPanel").activeSelf);
	}

	[Fact]
	public void RocketLeavesThePlayerAndLocksTheButtonForFourSeconds ()
	{
		// The level loads with the robot in front, so the rocket should start from the robot's
		// position.
		Do ("load GamePlay 1");
		Obj ("robot").transform.position = new Vector3 (3, 0, 0);
		// Two launches in a row give only one rocket, because the first launch locks the button.
		Do ("gamePlayManager rocketLaunch", "gamePlayManager rocketLaunch");
		GameObject rocket = Assert.Single (Engine.objects, o => o.name == "rocket(Clone)");
		// The rocket is not parented to the player, so the player's later moves do not carry it
		// along.
		Assert.True (rocket.transform.parent is null);
		Assert.Equal (3f, rocket.transform.position.x);
		Assert.False (Get<Button> ("rocketBtn").interactable);
		// The button is still locked at 3.9 s, and a launch at 4.1 s succeeds, which puts the lock
		// between those two times.
		Do ("wait 3.9");
		Assert.False (Get<Button> ("rocketBtn").interactable);
		Do ("wait 0.2", "gamePlayManager rocketLaunch");
		Assert.Equal (2, Engine.objects.Count (o => o.name == "rocket(Clone)"));
	}

	[Fact]
	public void KillingTheLevelsTargetCompletesItThreeSecondsLater ()
	{
		Do ("load GamePlay 1");
		// Level 1 has five enemies, and hitting all five with the hitBox trigger is enough to
		// reach the level's target.
		for (int i = 1; i <= 5; i++)
			Do ("enemy" + i + " OnTriggerEnter hitBox");
		// The complete panel appears between 3 s and 3.2 s after the last kill.
		Do ("wait 3");
		Assert.False (Obj ("levelCompletePanel").activeSelf);
		Do ("wait 0.2");
		Assert.True (Obj ("levelCompletePanel").activeSelf && GameConstants.isLevelComplete);
		// The trailing newline pins the logged level to exactly 1, so a level number that only
		// starts with 1 would not match.
		Assert.True (Logged ("Chartboost interstitial shown") && Logged ("Analytics level complete 1\n"));
		Assert.Equal (2, GameConstants.activeLevel);
		// Completing level 1 moves activeLevel to 2 and saves 2 as the unlocked level.
		Assert.Contains ("unlockedLevels=2", Saved);
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, GameConstants.privacyCount);
		Assert.False (Get<AudioListener> ("listener").enabled || Obj ("miniMapCanvas").activeSelf);
		// Closing the panel and waiting 4 s neither raises the level again nor logs a second
		// completion, so completion happens once per level.
		Do ("gamePlayManager toggleComplatePanel false", "wait 4");
		Assert.Equal (2, GameConstants.activeLevel);
		Assert.Equal (1, Count ("Analytics level complete"));
	}

	[Fact]
	public void GameOverShowsTheFailPanelAndAUnityAdAndCountsOnce ()
	{
		// GameOver is called twice, and privacyCount still ends at 1, so the second call adds
		// nothing to it.
		Do ("load GamePlay 3", "gamePlayManager GameOver", "gamePlayManager GameOver");
		Assert.True (Obj ("levelFailPanel").activeSelf);
		// While a panel is open, the listener and the minimap canvas are turned off and time is
		// stopped.
		Assert.False (Get<AudioListener> ("listener").enabled || Obj ("miniMapCanvas").activeSelf);
		Assert.True (Logged ("Unity Ads show video: Finished") && Logged ("Analytics level fail 3"));
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (1, GameConstants.privacyCount);
	}

	[Fact]
	public void PauseStopsTimeAndResumeClearsPauseCheckLater ()
	{
		// Pausing stops time, sets pauseCheck, shows the pause panel, plays the button sound and
		// clears updateCheck.
		Do ("load GamePlay 1", "gamePlayManager pauseGame");
		GamePlayManager gpm = Get<GamePlayManager> ("gamePlayManager");
		AudioSource sound = Get<AudioSource> ("btnSound");
		Assert.True (GameConstants.pauseCheck && Obj ("pausePanel").activeSelf && sound.isPlaying);
		Assert.False (Get<AudioListener> ("listener").enabled || Obj ("miniMapCanvas").activeSelf || gpm.updateCheck);
		Assert.Equal (0f, Time.timeScale);
		// The sound flag is cleared, so the resume click can be seen to play the sound again.
		sound.isPlaying = false;
		// At 0.3 s after resuming, pauseCheck is still true while everything else is restored.
		Do ("wait 1", "gamePlayManager resumeGame", "wait 0.3");
		Assert.True (GameConstants.pauseCheck && Get<AudioListener> ("listener").enabled && Obj ("miniMapCanvas").activeSelf && gpm.updateCheck && sound.isPlaying);
		Assert.False (Obj ("pausePanel").activeSelf);
		Assert.Equal (1f, Time.timeScale);
		// By 0.5 s after resuming, pauseCheck has been cleared.
		Do ("wait 0.2");
		Assert.False (GameConstants.pauseCheck);
	}

	[Fact]
	public void NavigationLeavesOrRestartsTheLevel ()
	{
		// Each button is pressed from a paused level 3 in helicopter form, so every path has to
		// undo both the pause and the form change.
		foreach (var (button, scene) in new[] { ("restartGameWithAd", "GamePlay"), ("toMainMenuWithAd", "MainMenu"), ("toMainMenu", "MainMenu"), ("gotoLevelSelection", "LevelSelection"), ("restartGame", "GamePlay") }) {
			Do ("load GamePlay 3", "gamePlayManager startTransforming", "wait 1.4", "gamePlayManager pauseGame");
			AudioSource sound = Get<AudioSource> ("btnSound");
			sound.isPlaying = false;
			Do ("gamePlayManager " + button);
			Assert.Equal (scene, Scene);
			// Every button plays the click sound, and time is checked to be running again except
			// after going to LevelSelection.
			Assert.True (sound.isPlaying && (scene == "LevelSelection" || Time.timeScale == 1));
		}
		// Only the two buttons named WithAd show an AdMob interstitial, so two are counted across
		// all five runs.
		Assert.Equal (2, Count ("AdMob interstitial interstitial-ad-unit: shown"));
		// After the last restart the level comes back in robot form, still at level 3.
		Assert.True (Obj ("robot").activeSelf);
		Assert.False (GameConstants.isHeliActive);
		Assert.Equal (3, GameConstants.activeLevel);
	}

	[Fact]
	public void AdMobRewardedVideoSkipsTheLevel ()
	{
		// The 1.1 s wait passes the one-second request delay, so the rewarded video is loaded
		// before it is shown.
		Do ("load GamePlay 2", "wait 1.1", "gamePlayManager showAdmobRewardedVideo");
		Assert.Equal ("LevelSelection", Scene);
		// Watching the video from level 2 skips ahead: it moves to level 3, saves 3 as unlocked
		// and opens LevelSelection.
		Assert.Equal (3, GameConstants.activeLevel);
		Assert.Equal (3, PlayerPrefs.GetInt (GameConstants.unlockedLevels));
		Assert.True (Logged ("AdMob rewarded video: shown") && Logged ("Unity AdmobRewardGiven") && Logged ("Analytics event RewardedVideo AdMobSkipLevel 3"));
	}

	[Fact]
	public void RatingOpensTheStoreAndTheRatePanelNeverOpensAgain ()
	{
		// rateUsCount is set to 2 before the panel is toggled, and with that value the panel
		// opens.
		Do ("load GamePlay 1", "GameConstants rateUsCount 2", "gamePlayManager toggleRatePanel true");
		Assert.True (Obj ("rateUsPanel").activeSelf);
		Do ("gamePlayManager RateUs");
		Assert.False (Obj ("rateUsPanel").activeSelf);
		Assert.True (Get<AudioSource> ("btnSound").isPlaying && Logged ("OpenURL " + GameConstants.rateUsLink));
		// Rating saves rateUs as 1 in the prefs.
		Assert.Contains ("rateUs=1", Saved);
		// With the same count of 2, the panel now stays hidden, which shows that the saved rating
		// blocks it.
		Do ("GameConstants rateUsCount 2", "gamePlayManager toggleRatePanel true");
		Assert.False (Obj ("rateUsPanel").activeSelf);
	}

	[Fact]
	public void ConfirmAndCompletePanelsToggle ()
	{
		// The confirm panel takes the place of the fail panel and clears updateCheck.
		Do ("load GamePlay 1", "gamePlayManager GameOver", "gamePlayManager toggleConfirmPanel true");
		Assert.True (Obj ("confirmPanel").activeSelf);
		Assert.False (Obj ("levelFailPanel").activeSelf || Get<GamePlayManager> ("gamePlayManager").updateCheck);
		// Closing the confirm panel brings the fail panel back.
		Do ("gamePlayManager toggleConfirmPanel false");
		Assert.True (Obj ("levelFailPanel").activeSelf && !Obj ("confirmPanel").activeSelf);
		Do ("gamePlayManager toggleComplatePanel true");
		Assert.True (Obj ("levelCompletePanel").activeSelf);
		Do ("gamePlayManager toggleComplatePanel false");
		Assert.False (Obj ("levelCompletePanel").activeSelf);
		// Closing the complete panel sets time back to 1, even though GameOver had stopped it.
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void QuittingLogsTheMinutesPlayedAndSavesPrefs ()
	{
		Do ("load GamePlay 1");
		// The game runs 150 s in one-second steps before quitting, which is 2.5 minutes; that is
		// above two, so the GreaterThanTwo bucket is logged.
		Engine.Run (150, 1);
		Engine.Quit ();
		Assert.True (Logged ("Analytics event GamePlay MinutesPlayed:GreaterThanTwo 2.5"));
		// Quitting writes the prefs file, which the GameTest constructor deleted.
		Assert.True (System.IO.File.Exists ("PlayerPrefs.txt"));
	}

	[Fact]
	public void BriefingShowsTheLevelsMissionAndTimedMessages ()
	{
		Do ("load GamePlay 4");
		// Level 4's briefing names four targets.
		Assert.Equal ("Execute Total 4 Alien Sci Fi Robots !!", Get<Text> ("dialogText").text);
		Do ("dialog showObjBox Find the boss car");
		Assert.False (Obj ("mainCanvas").activeSelf);
		Assert.Equal ("Find the boss car", Get<Text> ("dialogText").text);
		// The minimap canvas is turned off first, so the test can show that hideObjBox turns it
		// back on.
		Obj ("miniMapCanvas").SetActive (false);
		Do ("dialog hideObjBox");
		Assert.False (Obj ("dialog").activeSelf);
		Assert.True (Obj ("mainCanvas").activeSelf && Obj ("miniMapCanvas").activeSelf);
		// The complete flag is set beforehand, so the test can show that scaleUp clears it.
		Get<Animator> ("dialogBox").SetBool ("complete", true);
		Do ("dialog scaleUp Well done");
		Assert.True (Obj ("dialog").activeSelf && !Obj ("mainCanvas").activeSelf && !Get<Animator> ("dialogBox").GetBool ("complete"));
		Assert.Equal ("Well done", Get<Text> ("dialogText").text);
		// At 3.6 s the dialog is still up and complete has been set again; by 4.8 s the dialog is
		// gone and the main canvas is back.
		Do ("wait 3.6");
		Assert.True (Obj ("dialog").activeSelf && Get<Animator> ("dialogBox").GetBool ("complete"));
		Do ("wait 1.2");
		Assert.False (Obj ("dialog").activeSelf);
		Assert.True (Obj ("mainCanvas").activeSelf);
	}

	[Fact]
	public void TimerFailsTheLevelAtOneSecondLeftAndTheFailPanelShows ()
	{
		Do ("load GamePlay 3");
		// Level 3's timer starts at 3:59, which is 239 s.
		Assert.Equal ("3:59", Get<Text> ("timerText").text);
		// Running 238.8 s in 0.1 s steps is not enough to fail the level.
		Engine.Run (238.8f, 0.1f);
		Assert.False (GameConstants.isLevelFail || Obj ("levelFailPanel").activeSelf);
		// Another 0.4 s, reaching 239.2 s, fails the level while the display reads 0:01, and the
		// fail is logged only once.
		Engine.Run (0.4f, 0.1f);
		Assert.Equal ("0:01", Get<Text> ("timerText").text);
		Assert.True (GameConstants.isLevelFail && Obj ("levelFailPanel").activeSelf);
		Assert.Equal (1, Count ("Analytics level fail 3"));
	}

	[Fact]
	public void EnemyRobotSeesChasesFiresAndDies ()
	{
		// After 0.1 s, enemy1 has spotted the close robot; it stands with a kinematic body and
		// fires, while enemy2 has noticed nothing.
		Do ("load GamePlay 1", "wait 0.1");
		NavMeshAgent agent = Get<NavMeshAgent> ("enemy1");
		Assert.True (Get<EnemyAI> ("enemy1").playerDetected && Get<Animator> ("enemy1").GetBool ("playerDetected") && Get<Animator> ("enemy1").GetBool ("isClose"));
		Assert.Same (Obj ("enemy1").transform, Get<MyLookAt> ("heliLookAt").target);
		Assert.True (agent.enabled && Obj ("muzzleFlash1").activeSelf && Get<Rigidbody> ("enemy1").isKinematic);
		Assert.Equal (30f, agent.stoppingDistance);
		Assert.False (Get<splineMove> ("enemy1").moving || Get<EnemyAI> ("enemy2").playerDetected);

		// Moving the robot to x 40 makes enemy1 chase: its agent's target x becomes 40, it faces
		// +x and stops firing.
		Obj ("robot").transform.position = new Vector3 (40, 0, 20);
		Do ("wait 0.1");
		Assert.Equal (40f, agent.destination.x);
		Assert.Equal (1f, Obj ("enemy1").transform.forward.x, 3);
		Assert.False (Obj ("muzzleFlash1").activeSelf || Get<Animator> ("enemy1").GetBool ("isClose") || Get<Rigidbody> ("enemy1").isKinematic);

		Obj ("robot").transform.position = new Vector3 (20, 0, 20);
		// Damage 4 leaves enemy1's health slider at 6.
		Do ("wait 0.1", "enemy1 Damage 4");
		Assert.Equal (6f, Get<Slider> ("enemyHealth1").value);
		// A hitBox trigger kills enemy1: it turns its body kinematic and switches off its agent,
		// its muzzle flash and player detection.
		Do ("enemy1 OnTriggerEnter hitBox", "wait 0.1");
		Assert.True (Get<Animator> ("enemy1").GetBool ("isDead") && Get<Rigidbody> ("enemy1").isKinematic);
		Assert.False (agent.enabled || Obj ("muzzleFlash1").activeSelf || Get<PlayerDetect> ("enemy1").enabled);
		// A hitBox on enemy2 makes it detect the player, and it leaves its spline.
		Do ("enemy2 OnTriggerEnter hitBox", "wait 0.1");
		Assert.True (Get<Animator> ("enemy2").GetBool ("playerDetected"));
		Assert.False (Get<splineMove> ("enemy2").moving);
		// About 3 s after its death enemy1 is removed, and the count of 2 covers the two hitBox
		// hits.
		Do ("wait 2.9");
		Assert.Null (Obj ("enemy1"));
		Assert.Equal (2, GameConstants.enemyDeadCount);
	}

	[Fact]
	public void CheckpointsHandOnAndASecondEnemyAtTheFinishEndsTheGame ()
	{
		// The robot entering checkpoint1 does not change it; only an enemy passes a checkpoint on.
		Do ("load GamePlay 1", "checkPoint1 OnTriggerEnter robot");
		Assert.True (Obj ("checkPoint1").activeSelf);
		Do ("checkPoint1 OnTriggerEnter enemy2");
		Assert.False (Obj ("checkPoint1").activeSelf);
		Assert.True (Obj ("checkPoint2").activeSelf);
		// The first enemy to reach the finish does not fail the level.
		Do ("checkPoint2 OnTriggerEnter enemy2", "enemyFinish OnTriggerEnter enemy2");
		Assert.True (Obj ("enemyFinish").activeSelf);
		Assert.False (Obj ("levelFailPanel").activeSelf);
		// A second enemy at the finish fails the level.
		Do ("enemyFinish OnTriggerEnter enemy3");
		Assert.True (Obj ("levelFailPanel").activeSelf);
	}

	[Fact]
	public void AlertStartsTheWalkerByLevelAndTheTerroristsEscapeAndKillsCountOnce ()
	{
		// Each level sets its own walker speed and whether it moves on alert, but in every level
		// the walker plays its run animation.
		foreach (var (level, moving, speed) in new[] { (1, true, 5f), (2, false, 3f), (6, true, 3f) }) {
			Do ("load GamePlay " + level, "GameConstants isAlert true", "wait 0.1");
			Assert.Equal (moving, Get<splineMove> ("walker").moving);
			Assert.Equal (speed, Get<splineMove> ("walker").speed);
			Assert.True (Get<Animator> ("walker").GetBool ("isRun"));
		}
		// The terrorist checked here is level 6's, the last level loaded, and it runs along
		// escapePath at speed 4.
		splineMove walker = Get<splineMove> ("walker"), terrorist = Get<splineMove> ("terrorist");
		Assert.True (terrorist.moving && terrorist.moveToPath && Get<Animator> ("terrorist").GetBool ("isRunning"));
		Assert.Equal (4f, terrorist.speed);
		Assert.Same (Get<PathManager> ("escapePath"), terrorist.pathContainer);
		// The terrorist is hit twice, yet only two kills are counted in all, so a second hit on a
		// dead terrorist adds no kill.
		Do ("walker Death", "terrorist hitBody", "terrorist hitBody", "wait 0.1");
		Assert.Equal (2, GameConstants.enemyDeadCount);
		Assert.True (Obj ("blood").activeSelf && Get<Animator> ("walker").GetBool ("isDead") && Get<Animator> ("terrorist").GetBool ("isDead"));
		Assert.False (walker.moving || terrorist.moving);
	}

	[Fact]
	public void DestinationFailsOnThePlayersContactAndCompletesOnce ()
	{
		// startFade brings the fade to full, and cc leaves the robot camera active.
		Do ("load GamePlay 1", "destination startFade", "destination cc");
		Assert.Equal (1f, iTween.cameraFade);
		Assert.True (Obj ("roboCam").activeInHierarchy);
		// The canvas and the robot are turned off first, so Complete2 can be seen to turn them
		// back on with the main camera.
		Obj ("mainCanvas").SetActive (false);
		Obj ("robot").SetActive (false);
		Do ("destination Complete2");
		Assert.True (Obj ("mainCam").activeSelf && Obj ("mainCanvas").activeSelf && Obj ("robot").activeSelf);
		Obj ("mainCanvas").SetActive (false);
		// Within 9.1 s the main canvas turns itself on again.
		Do ("wait 9.1");
		Assert.True (Obj ("mainCanvas").activeSelf);
		Obj ("mainCanvas").SetActive (false);
		// Calling Complete twice moves the level only from 1 to 2, so it takes effect once.
		Do ("destination Complete", "destination Complete");
		Assert.True (Obj ("levelCompletePanel").activeSelf && Obj ("mainCanvas").activeSelf);
		Assert.Equal (2, GameConstants.activeLevel);
		// After a reload, an enemy reaching the destination does nothing, while the robot reaching
		// it fails the level between 0.9 s and 1.1 s later.
		Do ("load GamePlay 1", "destination OnTriggerEnter enemy2", "destination OnTriggerEnter robot", "wait 0.9");
		Assert.False (Obj ("levelFailPanel").activeSelf);
		Do ("wait 0.2");
		Assert.True (Obj ("levelFailPanel").activeSelf);
	}

	[Fact]
	public void TrafficStopsForThePlayerAndResumesSixSecondsAfterItLeaves ()
	{
		// The robot entering the car's trigger stops both the body's mover and the wheels.
		Do ("load GamePlay 1", "trafficCar OnTriggerEnter robot");
		Assert.False (Get<AutoMoveAndRotate> ("trafficMover").enabled || Get<AutoMoveAndRotate> ("trafficWheels").enabled);
		// The car stays stopped for 5.9 s after the robot leaves and moves again by 6.1 s.
		Do ("trafficCar OnTriggerExit robot", "wait 5.9");
		Assert.False (Get<AutoMoveAndRotate> ("trafficMover").enabled);
		Do ("wait 0.2");
		Assert.True (Get<AutoMoveAndRotate> ("trafficMover").enabled && Get<AutoMoveAndRotate> ("trafficWheels").enabled);
	}

	[Fact]
	public void HealthIconsHideOneByOneByHitCount ()
	{
		Do ("load GamePlay 1");
		for (int hits = 1; hits <= 5; hits++) {
			// A hitCount of h hides icon 6 − h, so a count of 1 hides health5 and a count of 5
			// hides health1, leaving 5 − h icons shown.
			Do ("GameConstants hitCount " + hits, "userHealth changeHealth");
			Assert.False (Obj ("health" + (6 - hits)).activeSelf);
			Assert.Equal (5 - hits, Enumerable.Range (1, 5).Count (i => Obj ("health" + i).activeSelf));
		}
	}

	[Fact]
	public void TheChosenCarShowsInTheLevel ()
	{
		foreach (int car in new[] { 1, 2 }) {
			// The car is chosen before loading, because the level reads activeCharacter when it
			// starts.
			Do ("GameConstants activeCharacter " + car, "load GamePlay 1");
			Assert.Equal (car == 1, Obj ("largeCar").activeSelf);
			Assert.Equal (car == 2, Obj ("smallCar").activeSelf);
		}
	}

	[Fact]
	public void VisualHelpersCycleOrbitLockAndFollow ()
	{
		Do ("load GamePlay 1");
		Obj ("heliLookAt").transform.position = new Vector3 (20, 0, 20);
		Obj ("straightTraffic").transform.localEulerAngles = new Vector3 (30, 45, 10);
		Obj ("tram").transform.localEulerAngles = new Vector3 (30, 45, 10);
		// Lights writes each light as 1 for on or 0 for off, so a whole pattern can be compared as
		// one string.
		string Lights (GameObject[] lights) => string.Concat (lights.Select (l => l.activeSelf ? 1 : 0));
		string siren = Lights (Get<SirenScript> ("siren").siren), arrows = Lights (Get<DirectionArrowAnim> ("arrows").Arrows);
		for (int i = 0; i < 4; i++) {
			Do ("wait 0.1");
			siren += " " + Lights (Get<SirenScript> ("siren").siren);
		}
		for (int i = 0; i < 3; i++) {
			Do ("wait 0.7");
			arrows += " " + Lights (Get<DirectionArrowAnim> ("arrows").Arrows);
		}
		// The siren is sampled every 0.1 s, and the fifth sample matches the first, so its pattern
		// repeats every 0.4 s.
		Assert.Equal ("1000 1100 0010 0011 1000", siren);
		// The arrows advance one place every 0.7 s and come back to the first arrow after three
		// steps.
		Assert.Equal ("100 010 001 100", arrows);
		// From a start of (30, 45, 10), straightTraffic keeps its yaw of 45 but has its x tilt set
		// back to 0.
		Assert.Equal (0f, Obj ("straightTraffic").transform.localEulerAngles.x, 3);
		Assert.Equal (45f, Obj ("straightTraffic").transform.localEulerAngles.y, 3);
		Assert.Equal (90f, Obj ("tram").transform.localEulerAngles.y, 3);
		// heliLookAt, placed at (20, 0, 20), ends up facing −x.
		Assert.Equal (-1f, Get<MyLookAt> ("heliLookAt").transform.forward.x, 3);
		Transform orbiter = Obj ("orbiter").transform;
		Vector3 centre = Obj ("orbitCentre").transform.position;
		// The orbiter stays 10 units from its centre, facing it, and has moved away from x −60.
		Assert.Equal (10f, Vector3.Distance (orbiter.position, centre), 3);
		Assert.Equal (1f, Vector3.Dot (orbiter.forward, (centre - orbiter.position).normalized), 3);
		Assert.NotEqual (-60f, orbiter.position.x, 1);

		// After the helicopter has flown for 3 s, the camera faces it from 10 units behind on z
		// and from above.
		Do ("gamePlayManager startTransforming", "wait 3");
		Transform cam = Obj ("mainCam").transform, heli = Obj ("helicopter").transform;
		Assert.Equal (1f, Vector3.Dot (cam.forward, (heli.position - cam.position).normalized), 3);
		Assert.Equal (-10f, cam.position.z - heli.position.z, 0);
		Assert.True (cam.position.y > heli.position.y);
	}

	[Fact]
	public void MouseLookTurnsTheRobotCameraWithinItsLimits ()
	{
		// Local angles below zero read back as 360 minus their size, so 315 means a pitch of −45.
		Do ("load GamePlay 1", "mouse 2 1", "wait 0.1");
		Vector3 look = Obj ("roboCam").transform.localEulerAngles;
		Assert.Equal (90f, look.y, 2);
		Assert.Equal (315f, look.x, 2);
		Do ("mouse 0 10", "wait 1");
		// A strong mouse input held for a second stops at 300, a pitch of −60, which is the limit.
		Assert.Equal (300f, Obj ("roboCam").transform.localEulerAngles.x, 2);
		// In MouseX mode only the yaw changes, from 90 to 135, and the pitch is reset to 0.
		Get<SmoothMouseLook> ("roboCam").axes = SmoothMouseLook.RotationAxes.MouseX;
		Do ("mouse 1 1", "wait 0.1");
		Assert.Equal (135f, Obj ("roboCam").transform.localEulerAngles.y, 2);
		Assert.Equal (0f, Obj ("roboCam").transform.localEulerAngles.x, 2);
		// In MouseY mode only the pitch changes, and the same limit of 300 still holds.
		Get<SmoothMouseLook> ("roboCam").axes = SmoothMouseLook.RotationAxes.MouseY;
		Do ("mouse 1 -1", "wait 0.1");
		Assert.Equal (345f, Obj ("roboCam").transform.localEulerAngles.x, 2);
		Assert.Equal (0f, Obj ("roboCam").transform.localEulerAngles.y, 2);
		Do ("mouse 0 10", "wait 0.1");
		Assert.Equal (300f, Obj ("roboCam").transform.localEulerAngles.x, 2);
	}
}
