/*
 * Runs one level scene. Start clears the per-level static flags. Update raises GameOver on a
 * failure flag or queues LevelComplete once the kill count hits the level's target. The player
 * field points at either the robot or the helicopter, and toggleTransformer swaps them along with
 * cameras, controls and the minimap target. End states freeze play with Time.timeScale 0, so the
 * scene-loading buttons restore it first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class GamePlayManager : MonoBehaviour
{

	public GameObject player;
	public GameObject robot;
	public GameObject helicopter;
	public Slider healthBar;
	public GameObject mainCam;
	public GameObject roboCam;
	public GameObject mainCanvas;
	public GameObject carControls;
	public GameObject roboControls;
	public GameObject pausePanel;
	public GameObject levelFailPanel;
	public GameObject levelCompletePanel;
	public GameObject confirmPanel;
	public GameObject rateUsPanel;
	public GameObject unlockPanel;
	public GameObject rocket;
	public Transform rocketPOS;
	public GameObject rocketBtn;
	public GameObject miniMap;
	public GameObject miniMapCanvas;
	public GameObject heliLookAt;
	public LevelManager lm;
	public Timer time;
	public DialogScript dialogScript;
	public Text rewardText;
	public GameObject nextBtn;
	public GameObject arrow;
	public GameObject arrow2;
	public GameObject radialProgressBar;
	public GameObject loadingBar;
	public GameObject siren;
	public GameObject changeControlsBtn;
	public Sprite steeringBtn;
	public Sprite ButtonBtn;
	public AudioSource BtnSound;
	public AudioSource crashSound;
	public AudioListener listener;
	public AudioSource heliSound;
	public GameObject heliBlastEffect;

	public bool updateCheck=true;

	public int startCount = 1;
	public int camCount=1;
	public bool oneTimeDeathCheck = true;
	bool gameOverOneTime;
	bool oneTimeRocketCheck;
	bool oneTimeCheck;
	bool twoTimeCheck;
	RewardedVideo rewardBasedVideoAd;
	bool adCheck;
	bool sirenCheck;
	public bool reverseCheck;
	bool steeringCheck;
	bool handBrakeCheck;
	// Use this for initialization
	void Start ()
	{

		// These static flags outlast scene reloads, so any values left by a previous run are
		// cleared here.
		GameConstants.isLevelComplete=false;
		GameConstants.isLevelFail=false;
		GameConstants.firstObjectiveCleared=false;
		GameConstants.secondObjectiveCleared=false;
		GameConstants.thirdObjectiveCleared=false;
		GameConstants.isAlert=false;
		GameConstants.isHeliActive=false;
		GameConstants.enemyDeadCount=0;
		GameConstants.hitCount=0;
		GameConstants.lastEnemyCheck=false;
		if (GameConstants.activeLevel == 8) {
			nextBtn.SetActive (false);
		}
		rewardBasedVideoAd = FindObjectOfType<RewardedVideo> ();
		// RequestRewardedVideo uses the RewardedVideo found above, so the scene needs one.
		Invoke ("RequestRewardedVideo", 1f);
		Time.timeScale=1;
		Advertisement.Initialize (GameConstants.UnityAndroidAdID);
		Analytics.LogScreen("GamePlay:"+GameConstants.activeLevel);
		Analytics.LogLevelStart(GameConstants.activeLevel);
		heliSound.enabled = false;
		miniMap.gameObject.GetComponent<bl_MiniMap> ().m_Target = player;
	}

	/// <summary>
	/// The fade to black takes 1.5 s, the swap happens at 1.3 s while the screen is nearly dark,
	/// and fadeIn starts fading back at 2 s.
	/// </summary>
	public void startTransforming()
	{
		fadeIn (1.5f);
		mainCanvas.SetActive (false);
		Invoke ("toggleTransformer", 1.3f);

	}

	/// <summary>
	/// Swaps bodies based on isHeliActive, copying the outgoing body's pose to the incoming one.
	/// The flag flips at the end of each branch, so the next call goes the other way.
	/// </summary>
	public void toggleTransformer()
	{
		mainCanvas.SetActive (true);
		if(GameConstants.isHeliActive)
		{
			player=robot;
			player.transform.position = helicopter.gameObject.transform.position;
			player.transform.rotation = helicopter.gameObject.transform.rotation;
			miniMap.gameObject.GetComponent<bl_MiniMap> ().m_Target = player;

			helicopter.SetActive(false);
			mainCam.SetActive (false);
			carControls.SetActive (false);
			heliSound.enabled = false;

			player.SetActive(true);
			roboCam.SetActive(true);
			roboControls.SetActive (true);

			// Physics is re-enabled here. The AnimationLoader's kinematic state is released by
			// robotRigidBodyActive after 5 seconds.
			player.gameObject.GetComponent<Rigidbody>().isKinematic = false;
			player.gameObject.GetComponentInChildren<AnimationLoader> ().isKinematicCheck = true;

			Invoke ("robotRigidBodyActive", 5f);

			GameConstants.isHeliActive = false;
		}
		else
		{
			player=helicopter;
			// The helicopter appears 3 units above the robot: a robot at (10, 0, 5) gives (10, 3,
			// 5).
			player.transform.position = new Vector3(robot.transform.position.x,robot.transform.position.y+3f,robot.transform.position.z);
			player.transform.rotation = robot.gameObject.transform.rotation;
			miniMap.gameObject.GetComponent<bl_MiniMap> ().m_Target = player;
			heliSound.enabled = true;

			player.SetActive(true);
			mainCam.SetActive (true);
			carControls.SetActive (true);

			robot.SetActive(false);
			roboCam.SetActive(false);
			roboControls.SetActive (false);
			GameConstants.isHeliActive = true;
		}

	}

	public void robotRigidBodyActive()
	{
		robot.gameObject.GetComponentInChildren<AnimationLoader> ().isKinematicCheck = false;
	}


	/// <summary>
	/// The helicopter crash disables its controllers and shows the blast, then calls GameOver after
	/// 6 s. The robot plays its death animation and calls GameOver after 3 s.
	/// </summary>
	public void death()
	{
		if (GameConstants.isHeliActive) {
			// oneTimeDeathCheck starts true, and this block clears it so the crash runs only once.
			if(oneTimeDeathCheck)
			{
				crashSound.Play ();
				helicopter.gameObject.GetComponent<HelicopterController> ().enabled = false;
				helicopter.gameObject.GetComponentInChildren<HeliRotorController> ().enabled = false;
				helicopter.gameObject.GetComponent<Rigidbody> ().mass = 10000f;
				heliBlastEffect.SetActive (true);

				oneTimeDeathCheck=false;
				Invoke ("GameOver", 6f);

			}

		} else {
			robot.gameObject.GetComponentInChildren<AnimationLoader> ().enabled=false;
			robot.gameObject.GetComponentInChildren<Animation> ().Play ("death");
			Invoke ("GameOver", 3f);
		}
	}

	public void rocketLaunch()
	{
		if (!oneTimeRocketCheck) {

			// Spawning as a child places the rocket at the player's transform, and detaching it
			// right away stops it from following the player.
			GameObject obj = Instantiate (rocket,player.gameObject.transform);
			obj.transform.parent = null;
			rocketBtn.gameObject.GetComponent<Button> ().interactable = false;
			// Further launches are ignored and the button stays disabled until rocketRestore runs
			// 4 s later.
			Invoke ("rocketRestore", 4f);
			oneTimeRocketCheck = true;
		}
	}

	public void rocketRestore()
	{
		rocketBtn.gameObject.GetComponent<Button> ().interactable = true;
		oneTimeRocketCheck = false;
	}

	void OnApplicationQuit()
	{
		logGameTime ();
		PlayerPrefs.Save ();
	}

	public void logGameTime()
	{
		// Time.time counts seconds since the app started: 250 s is about 4.17 minutes and logs
		// GreaterThanFour. At zero, nothing is logged.
		float timeToDisplay = Time.time;

		float minutes = timeToDisplay/60;

		print("min: " + minutes);
		if (minutes > 5) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFive", minutes);
		} else if (minutes > 4) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanFour", minutes);
		} else if (minutes > 3) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanThree", minutes);
		} else if (minutes > 2) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanTwo", minutes);
		} else if (minutes > 1) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanOne", minutes);
		} else if (minutes > 0) {
			Analytics.LogEvent ("GamePlay", "MinutesPlayed:GreaterThanZero", minutes);
		}
	}

	void RequestRewardedVideo()
	{
		rewardBasedVideoAd.RequestRewardBasedVideo ();
	}

	public void showAdmobRewardedVideo()
	{
		rewardBasedVideoAd.showAdmobRewardedVideo ();
	}

	void Awake()
	{
		// The scene must contain an object tagged Music with an AudioSource, or this lookup
		// throws.
		GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource> ().volume = 0.3f;
	}
	// Update is called once per frame
	void Update ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// oneTimeCheck stops a flag that stays raised from calling GameOver on later frames.
		if (GameConstants.isLevelFail && !oneTimeCheck) {
			GameOver();
			oneTimeCheck = true;
		}
		// The kill count stays at the target, so a completion already queued or shown is not queued again.
		if (GameConstants.isLevelComplete || IsInvoking ("LevelComplete"))
			return;

		// A level completes only when the count equals its target. Levels above 8 have no target
		// here.
		if(GameConstants.activeLevel==1 && GameConstants.enemyDeadCount==5)
		{
			// The 3 s delay runs in scaled time, so it waits while timeScale is 0.
			Invoke("LevelComplete", 3f);
		}

		if(GameConstants.activeLevel==2 && GameConstants.enemyDeadCount==2)
		{
			Invoke("LevelComplete", 3f);
		}
		if(GameConstants.activeLevel==3 && GameConstants.enemyDeadCount==3)
		{
			Invoke("LevelComplete", 3f);
		}
		if(GameConstants.activeLevel==4 && GameConstants.enemyDeadCount==4)
		{
			Invoke("LevelComplete", 3f);
		}
		if(GameConstants.activeLevel==5 && GameConstants.enemyDeadCount==5)
		{
			Invoke("LevelComplete", 3f);
		}
		if(GameConstants.activeLevel==6 && GameConstants.enemyDeadCount==6)
		{
			Invoke("LevelComplete", 3f);
		}if(GameConstants.activeLevel==7 && GameConstants.enemyDeadCount==6)
		{
			Invoke("LevelComplete", 3f);
		}
		if(GameConstants.activeLevel==8 && GameConstants.enemyDeadCount==6)
		{
			Invoke("LevelComplete", 3f);
		}
	}

	public void ShowRewardedAd()
	{
		BtnSound.Play ();
		if (Advertisement.IsReady ("rewardedVideo")) {
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
		} else {
			rewardText.text = "No Reward At the Moment";
		}
	}

	void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Analytics.LogEvent ("RewardedVideo", "UnitySkipLevel", GameConstants.activeLevel);
			// A finished rewarded video skips the level: nextLevel advances, and unlocks if
			// needed, then the level selection scene loads.
			nextLevel ();
			gotoLevelSelection ();
			break;
		case ShowResult.Skipped:
			rewardText.text = "No Reward At the Moment Or No Internet!";
			break;
		case ShowResult.Failed:
			rewardText.text = "No Reward At the Moment Or No Internet!";
			break;
		}
	}

	public void pauseGame ()
	{
		GameConstants.pauseCheck = true;
		listener.enabled = false;
		miniMapCanvas.SetActive (false);
		BtnSound.Play ();
		// timeScale 0 freezes physics, scaled timers and pending Invoke calls until resumeGame.
		Time.timeScale = 0;
		updateCheck = false;
		pausePanel.SetActive (true);

	}
	public void resumeGame ()
	{
		// This Invoke counts down only once timeScale returns to 1 a few lines below.
		Invoke ("clearPauseCheck", 0.4f);
		listener.enabled = true;
		miniMapCanvas.SetActive (true);
		BtnSound.Play ();
		Time.timeScale = 1;
		updateCheck = true;
		pausePanel.SetActive (false);

	}

	public void clearPauseCheck()
	{
		GameConstants.pauseCheck=false;
	}

	public void toMainMenuWithAd ()
	{
		BtnSound.Play ();
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	public void restartGameWithAd ()
	{
		BtnSound.Play ();
		Time.timeScale = 1;
		TsAdsManager.ShowAdmobInterstitial ();
		TsAdsManager.InitializeAdmobInterstitial ();
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void toMainMenu ()
	{
		BtnSound.Play ();
		Time.timeScale = 1;
		Application.LoadLevel ("MainMenu");
	}

	public void restartGame ()
	{
		BtnSound.Play ();
		Time.timeScale = 1;
		// LevelComplete already advanced activeLevel, so replaying a finished level steps back.
		// Finishing level 3 leaves 4, and this sets it back to 3.
		if (GameConstants.isLevelComplete) {
			GameConstants.activeLevel--;
		} 
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public void nextLevel()
	{
		// Unlocking happens only at or beyond the stored level. At level 3 with 3 stored, both
		// become 4. With 5 stored, activeLevel becomes 4 and 5 stays saved.
		if (GameConstants.activeLevel >= PlayerPrefs.GetInt(GameConstants.unlockedLevels, 0)) {
			GameConstants.activeLevel++;
			PlayerPrefs.SetInt(GameConstants.unlockedLevels, GameConstants.activeLevel);
			PlayerPrefs.Save();
		} else {
			GameConstants.activeLevel++;
		}
	}

	public void gotoLevelSelection ()
	{
		BtnSound.Play ();
		Application.LoadLevel ("LevelSelection");
	}

	public void toggleRatePanel(bool val)
	{
		// Each call with true counts up, and the one that finds rateUsCount at 2 shows the panel
		// and resets it to 0. The panel is skipped if rateUs was saved as 1.
		if (val) {
			if (GameConstants.rateUsCount == 2) {
				if(PlayerPrefs.GetInt(GameConstants.rateUs) !=1)
				{
					rateUsPanel.SetActive(true);
					miniMapCanvas.SetActive(false);
				}
				GameConstants.rateUsCount=0;
			} else {
				GameConstants.rateUsCount++;
			}
		} else {
			rateUsPanel.SetActive(false);
		}
	}

	public void toggleConfirmPanel(bool val)
	{
		if(val)
		{
			levelFailPanel.SetActive(false);
			confirmPanel.SetActive(true);
			updateCheck=false;
		}
		else
		{
			confirmPanel.SetActive(false);
			levelFailPanel.SetActive(true);
		}
	}

	public void toggleComplatePanel(bool val)
	{
		if(val)
		{
			levelCompletePanel.SetActive(true);
		}
		else
		{
			// Restores the timeScale that LevelComplete set to 0.
			Time.timeScale = 1;
			levelCompletePanel.SetActive(false);
		}
	}

	public void GameOver()
	{
		// GameOver can be called several times, from Update, death or DestinationPoint.Fail.
		// gameOverOneTime limits the privacyCount increment to one per scene, but the ad,
		// analytics and panel repeat on each call.
		listener.enabled=false;
		adCheck = true;
		TsAdsManager.ShowUnityAd();
		listener.enabled=false;
		miniMapCanvas.SetActive (false);
		if (!gameOverOneTime) {
			GameConstants.privacyCount++;
			gameOverOneTime = true;
		}
		Analytics.LogLevelFail(GameConstants.activeLevel);
		levelFailPanel.SetActive (true);
		Time.timeScale = 0;
	}

	public void LevelComplete ()
	{
		// The static toggleAdCheck alternates the ad call on each completion across scenes. Value
		// 1 uses the first call and switches to 2; value 2 shows and reloads the interstitial and
		// switches back to 1.
		if (GameConstants.toggleAdCheck == 1) {
			TsAdsManager.ShowChartboost();
			GameConstants.toggleAdCheck = 2;
		} else {
			TsAdsManager.ShowAdmobInterstitial();
			TsAdsManager.InitializeAdmobInterstitial();
			GameConstants.toggleAdCheck = 1;
		}
		listener.enabled=false;
		Analytics.LogLevelComplete(GameConstants.activeLevel);
		levelCompletePanel.SetActive (true);
		miniMapCanvas.SetActive (false);
		// Set before nextLevel so Update stops queueing completions and restartGame knows to step
		// back.
		GameConstants.isLevelComplete = true;
		nextLevel ();
		toggleRatePanel (true);
		Time.timeScale = 0;
		GameConstants.privacyCount++;
	}

	public void RateUs ()
	{
		BtnSound.Play ();
		Application.OpenURL (GameConstants.rateUsLink);
		PlayerPrefs.SetInt(GameConstants.rateUs,1);
		PlayerPrefs.Save();
		toggleRatePanel (false);
	}
	/// <summary>
	/// fadeOut is always scheduled 2 s later whatever time is given, and clears the screen over 0.8
	/// s.
	/// </summary>
	public void fadeIn(float time)
	{
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo(iTween.Hash("amount",1f,"time", time));
		Invoke ("fadeOut", 2f);
	}

	public void fadeOut()
	{
		iTween.CameraFadeAdd ();
		iTween.CameraFadeTo(iTween.Hash("amount", 0f,"time", 0.8));

	}


}
