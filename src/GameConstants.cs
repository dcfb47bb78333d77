/*
 * Static settings and run state shared by all scripts. Being static, the values survive scene
 * loads until code resets them, which GamePlayManager.Start does for the per-level flags. The
 * string fields are PlayerPrefs keys or ad and store identifiers.
 */
using UnityEngine;

public static class GameConstants
{
	
	/// <summary>
	/// 1-based level number read by DialogScript, EnemyScript and GamePlayManager, and advanced by
	/// nextLevel.
	/// </summary>
	public static int activeLevel = 1;
	public static int[] riderCount = new int[]{5,5,5,10,7,10,3,2,3,2,3,1,4,5,5};

	public static int parkingCount=0;
	public static int bombCount=0;
	/// <summary>
	/// Cycles 0, 1, 2; the rate panel is offered when it reaches 2.
	/// </summary>
	public static int rateUsCount=0;
	/// <summary>
	/// Alternates between 1 and 2 on each level completion to choose which interstitial call runs.
	/// </summary>
	public static int toggleAdCheck=1;
	public static int hitCount=0;
	public static int privacyCount=0;

	public static bool hitonetime=false;
	public static int activeMode=1;
	public static int activeCharacter=1;

	/// <summary>
	/// PlayerPrefs key holding the highest unlocked level, which defaults to 0 when absent.
	/// </summary>
	public static string unlockedLevels = "unlockedLevels";
	public static string rateUs="rateUs";
	public static string car1="car1";
	public static string car2="car2";
	public static string car3="car3";
	public static string removeAds="removeAds";
	public static string privacy="privacy";

	public static string startCheck="startCheck";

	public static string AdmobRewardedVideoID = "YOUR_ADMOB_ANDROID_REWARDED_VIDEO_ID";
	public static string AdmobIOSRewardedVideoID = "YOUR_ADMOB_IOS_REWARDED_VIDEO_ID";

	public static string UnityAndroidAdID="YOUR_UNITY_ANDROID_GAME_ID";
	public static string UnityIOSAdID="YOUR_UNITY_IOS_GAME_ID";

	public static string packageName="com.example.helicopter.robot.game";
	public static string marketingPackageName="com.example.marketing.game";
	public static string moreAppsLink="https://play.google.com/store/apps/developer?id=Example+Developer";
	public static string rateUsLink="https://play.google.com/store/apps/details?id="+packageName;

	public static string marketingLink="https://play.google.com/store/apps/details?id="+marketingPackageName;

	public static bool isLevelComplete=false;
	public static bool isLevelFail=false;
	/// <summary>
	/// Incremented by each enemy death and compared against level targets in
	/// GamePlayManager.Update.
	/// </summary>
	public static int enemyDeadCount=0;
	public static int bulletCount=0;
	public static bool isAlert=false;
	/// <summary>
	/// True while the helicopter is the player. It is flipped by toggleTransformer and cleared at
	/// each level start.
	/// </summary>
	public static bool isHeliActive=false;
	public static bool firstObjectiveCleared=false;
	public static bool secondObjectiveCleared=false;
	public static bool thirdObjectiveCleared=false;
	public static bool fourthObjectiveCleared=false;
	/// <summary>
	/// Stays true for 0.4 s after resumeGame.
	/// </summary>
	public static bool pauseCheck=false;

	public static bool lastEnemyCheck=false;
	public static bool entryCheck=false;
	public static float throttle;
	public static bool drillerCheck=false;
	public static bool snowCheck=false;
	public static bool basketCheck=false;
	public static bool timeCheck=false;
	public static GameObject[] position;
}
