// The Inspector's part: each scene's objects, components, field values and wiring, built in code
// when the scene loads. Art is left out: every model, panel, light and effect is an empty object.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using SWS;

/// <summary>
/// Each builder runs from SceneManager.sceneLoaded, after LoadScene has destroyed every root object
/// not kept, and before any Awake or Start. Those run in the first frame Host runs after the load,
/// so every field set here is in place when the scripts first read it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// A name with no case, LevelSelection included, adds nothing, leaving only objects kept by
	/// DontDestroyOnLoad.
	/// </summary>
	public static void Build (string scene)
	{
		switch (scene) {
		case "MainMenu":
			MainMenu ();
			break;
		case "VehicleSelection":
			Vehicles ();
			break;
		case "GamePlay":
			GamePlay ();
			break;
		}
		// LevelSelection: its screen's scripts are not in the project.
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, and the parent is set keeping
	/// world position. A false active also hides every child from frames and tag searches.
	/// </summary>
	static GameObject New (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject o = new GameObject (name) { tag = tag };
		if (parent)
			o.transform.parent = parent.transform;
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Returns the new component rather than its object, so callers reach the object through
	/// .gameObject.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null, bool active = true, string tag = "Untagged") where T : Component, new() => New (name, parent, active, tag).AddComponent<T> ();

	/// <summary>
	/// Names count from 1: Several ("health", 5, p) gives health1 to health5 under p, in that
	/// order.
	/// </summary>
	static GameObject[] Several (string name, int count, GameObject parent) => Enumerable.Range (1, count).Select (i => New (name + i, parent)).ToArray ();

	/// <summary>
	/// The tag search finds only an active object, so the music object kept from an earlier visit
	/// stops a second one being made when MainMenu loads again.
	/// </summary>
	static void MainMenu ()
	{
		// The music plays on across scenes.
		if (!GameObject.FindGameObjectWithTag ("Music"))
			Object.DontDestroyOnLoad (Add<AudioSource> ("music", tag: "Music"));
		TsAdsManager ads = Add<TsAdsManager> ("adsManager");
		ads.PSBannerID = "banner-ad-unit";
		ads.PSInterstitialID = "interstitial-ad-unit";
		ads.PSUnityID = "unity-game-id";
		ads.GooglePackage = GameConstants.packageName;
		ads.BannerPosition = AMPosition.Bottom;
		Add<RewardedVideo> ("rewardedVideo");
		PrivacyPolicy privacy = Add<PrivacyPolicy> ("privacyPolicy");
		privacy.privacyPanel = New ("privacyPanel", privacy.gameObject, false);
		privacy.privacyLink = "https://www.example.com/privacy-policy";
	}

	static void Vehicles ()
	{
		VehicleSelection selection = Add<VehicleSelection> ("vehicleSelection");
		selection.largeCar = New ("largeCar", active: false);
		selection.smallCar = New ("smallCar", active: false);
		selection.carName = Add<Text> ("carName");
		selection.btnSound = Add<AudioSource> ("btnSound");
	}

	static void GamePlay ()
	{
		GamePlayManager gpm = Add<GamePlayManager> ("gamePlayManager");
		gpm.BtnSound = Add<AudioSource> ("btnSound");
		gpm.crashSound = Add<AudioSource> ("crashSound");
		gpm.listener = Add<AudioListener> ("listener");

		// The robot is the player at the start, with the robot's camera and controls.
		GameObject robot = gpm.player = gpm.robot = New ("robot", tag: "Player");
		robot.AddComponent<Rigidbody> ();
		// This radius-1 collider and the hitBox child's default 0.5 share the robot's centre, so a
		// sphere cast toward the robot reaches this larger one first.
		robot.AddComponent<Collider> ().radius = 1;
		GameObject model = New ("robotModel", robot);
		model.AddComponent<AnimationLoader> ();
		model.AddComponent<Animation> ();
		New ("hitBox", robot).AddComponent<Collider> ();
		// As a child of the robot, which has no rotation yet, the camera sits 2 above and 4 behind
		// it, along -z.
		gpm.roboCam = Add<SmoothMouseLook> ("roboCam", robot).gameObject;
		gpm.roboCam.transform.localPosition = new Vector3 (0, 2, -4);

		// The helicopter shares the Player tag but starts inactive, and tag searches skip inactive
		// objects. A search for Player therefore finds the robot while the helicopter stays
		// inactive.
		GameObject heli = gpm.helicopter = New ("helicopter", active: false, tag: "Player");
		heli.AddComponent<HelicopterController> ();
		heli.AddComponent<Rigidbody> ();
		heli.AddComponent<Collider> ().radius = 2;
		gpm.heliSound = heli.AddComponent<AudioSource> ();
		Add<HeliRotorController> ("rotor", heli);
		// The follow camera starts inactive with the helicopter already as its target, so it gets
		// no frames until something activates it.
		SmoothFollowCSharp follow = Add<SmoothFollowCSharp> ("mainCam", active: false);
		follow.target = heli.transform;
		gpm.mainCam = follow.gameObject;
		gpm.heliBlastEffect = New ("heliBlastEffect", active: false);
		// A prefab is an asset, not an object of the scene.
		gpm.rocket = New ("rocket");
		// Off the object list, the rocket gets no frames, is not found by name or tag, and
		// survives scene loads. Each copy Instantiate makes joins the list as it is built.
		Engine.objects.Remove (gpm.rocket);

		gpm.mainCanvas = New ("mainCanvas");
		gpm.roboControls = New ("roboControls", gpm.mainCanvas);
		gpm.carControls = New ("carControls", gpm.mainCanvas, false);
		gpm.rocketBtn = Add<Button> ("rocketBtn", gpm.mainCanvas).gameObject;
		gpm.miniMapCanvas = New ("miniMapCanvas");
		gpm.miniMap = Add<bl_MiniMap> ("miniMap", gpm.miniMapCanvas).gameObject;
		gpm.heliLookAt = Add<MyLookAt> ("heliLookAt").gameObject;
		gpm.pausePanel = New ("pausePanel", active: false);
		gpm.levelFailPanel = New ("levelFailPanel", active: false);
		// Under the hidden level-fail panel, the reward text is inactive in hierarchy until the
		// panel is shown, though gpm holds it directly.
		gpm.rewardText = Add<Text> ("rewardText", gpm.levelFailPanel);
		gpm.confirmPanel = New ("confirmPanel", active: false);
		gpm.levelCompletePanel = New ("levelCompletePanel", active: false);
		gpm.nextBtn = New ("nextBtn", gpm.levelCompletePanel);
		gpm.rateUsPanel = New ("rateUsPanel", active: false);

		Timer timer = Add<Timer> ("timer");
		timer.text = Add<Text> ("timerText", timer.gameObject);
		DialogScript dialog = Add<DialogScript> ("dialog");
		// Scripts get the manager through fields set here rather than by searching, here and for
		// health, terrorist and the checkpoints below.
		dialog.gpm = gpm;
		dialog.dialogText = Add<Text> ("dialogText", dialog.gameObject);
		Add<Animator> ("dialogBox", dialog.gameObject);
		UserHealth health = Add<UserHealth> ("userHealth");
		GameObject[] icons = Several ("health", 5, health.gameObject);
		health.gpm = gpm;
		health.health1 = icons[0];
		health.health2 = icons[1];
		health.health3 = icons[2];
		health.health4 = icons[3];
		health.health5 = icons[4];

		// Seven robots, the most a briefing names. The first stands 20 units ahead of the player,
		// facing it, so it sees the player at once; the others stand apart, facing away.
		for (int i = 1; i <= 7; i++) {
			GameObject enemy = New ("enemy" + i, tag: "enemy");
			// Worked positions: enemy2 stands at x 80 and enemy7 at x 280, 40 apart. Enemy1's 180
			// degree turn about y points its forward along -z, toward the robot at the origin.
			enemy.transform.position = i == 1 ? new Vector3 (0, 0, 20) : new Vector3 (40 * i, 0, 0);
			enemy.transform.rotation = Quaternion.Euler (0, i == 1 ? 180 : 0, 0);
			EnemyAI ai = enemy.AddComponent<EnemyAI> ();
			// EnemyAI reads PlayerDetect from its own object.
			PlayerDetect detect = enemy.AddComponent<PlayerDetect> ();
			detect.sphereRadius = 1;
			detect.maxDistance = 40;
			// Each robot's mover is set moving now, before any Start runs; the walker's and
			// terrorist's movers are left stopped.
			enemy.AddComponent<splineMove> ().StartMove ();
			enemy.AddComponent<NavMeshAgent> ().enabled = false;
			enemy.AddComponent<Animator> ();
			enemy.AddComponent<Rigidbody> ();
			enemy.AddComponent<Collider> ().radius = 1;
			ai.enemyHealthbar = Add<Slider> ("enemyHealth" + i, enemy);
			// currentHealth still holds its initial value here, since EnemyAI's Awake and Start
			// have not run, so the bar starts at that value.
			ai.enemyHealthbar.value = ai.currentHealth;
			ai.muzzleFire = Add<MuzzleFire> ("gun" + i, enemy);
			// The flash starts hidden; from then on MuzzleFire's Update sets it from shouldShow
			// every frame.
			ai.muzzleFire.muzzleFlash = New ("muzzleFlash" + i, ai.muzzleFire.gameObject, false);
		}

		GameObject walker = New ("walker", tag: "enemy");
		walker.AddComponent<EnemyScript> ();
		walker.AddComponent<Animator> ();
		walker.AddComponent<splineMove> ();
		Terrorist terrorist = Add<Terrorist> ("terrorist", tag: "enemy");
		terrorist.gameObject.AddComponent<Animator> ();
		terrorist.gameObject.AddComponent<splineMove> ();
		terrorist.gpm = gpm;
		terrorist.blood = New ("blood", terrorist.gameObject, false);
		terrorist.newPath = Add<PathManager> ("escapePath");

		// The finish hands on to itself, so it stays up for the second enemy.
		EnemyCheckPoints finish = Add<EnemyCheckPoints> ("enemyFinish", active: false, tag: "enemyFinish");
		EnemyCheckPoints second = Add<EnemyCheckPoints> ("checkPoint2", active: false, tag: "enemyCheckPoints");
		// Made last but the only one active, checkPoint1 is what a search for the enemyCheckPoints
		// tag returns at the start.
		EnemyCheckPoints first = Add<EnemyCheckPoints> ("checkPoint1", tag: "enemyCheckPoints");
		finish.gpm = second.gpm = first.gpm = gpm;
		finish.nextCheckPoint = finish.gameObject;
		second.nextCheckPoint = finish.gameObject;
		// The order is checkPoint1, then checkPoint2, then enemyFinish.
		first.nextCheckPoint = second.gameObject;
		Add<DestinationPoint> ("destination", tag: "end").gpm = gpm;

		// Tags compare as exact strings, so this Enemy tag and the robots' enemy tag are separate.
		Traffic traffic = Add<Traffic> ("trafficCar", tag: "Enemy");
		traffic.gpm = gpm;
		Add<AutoMoveAndRotate> ("trafficMover", traffic.gameObject);
		Add<AutoMoveAndRotate> ("trafficWheels", traffic.gameObject);
		Add<StraightTraffic> ("straightTraffic");
		Add<StraightTram> ("tram");

		DirectionArrowAnim arrows = Add<DirectionArrowAnim> ("arrows");
		arrows.Arrows = Several ("arrow", 3, arrows.gameObject);
		SirenScript siren = Add<SirenScript> ("siren");
		siren.siren = Several ("sirenLight", 4, siren.gameObject);
		SelectVehicle cars = Add<SelectVehicle> ("cars");
		cars.largeCar = New ("largeCar", cars.gameObject, false);
		cars.smallCar = New ("smallCar", cars.gameObject, false);
		RotateAround orbit = Add<RotateAround> ("orbiter");
		// The orbiter starts 10 units along x from its centre, at the same height; the centre is a
		// plain root object with no components.
		orbit.transform.position = new Vector3 (-60, 10, -40);
		orbit.target = New ("orbitCentre");
		orbit.target.transform.position = new Vector3 (-50, 10, -40);
	}
}
