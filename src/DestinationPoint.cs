/*
 * Level-marker hooks that forward to the shared GamePlayManager. A Player entering a marker tagged
 * "end" schedules a game over one second later. The other public methods trigger fades, camera
 * restarts and level completion.
 */
using UnityEngine;

public class DestinationPoint : MonoBehaviour
{
	public GamePlayManager gpm;
	public GameObject nextDestination;
	public GameObject objHide;
	bool updateCheck;
	bool oneTimeCheck;
	bool twoTimeCheck;
	bool completeTimeCheck;
	public GameObject explosion;
	void Start ()
	{
		
	}
	
	public void OnTriggerEnter(Collider other)
	{
		if(gameObject.tag == "end" && other.gameObject.tag == "Player")
		{
			Invoke ("Fail", 1f);
		}
	}


	public void startFade()
	{
		gpm.fadeIn (1.5f);
	}

	/// <summary>
	/// Switching the active camera off and on restarts it: mainCam while the helicopter is the
	/// player, roboCam otherwise.
	/// </summary>
	public void cc()
	{
		if (GameConstants.isHeliActive) {
			gpm.mainCam.SetActive(false);
			gpm.mainCam.SetActive(true);
		} else {
			gpm.roboCam.SetActive(false);
			gpm.roboCam.SetActive(true);
		}
	}

	public void Complete2()
	{
		gpm.player.SetActive (true);
		gpm.mainCanvas.SetActive(true);
		gpm.mainCam.SetActive(true);
		Invoke ("Complete2", 9f);
	}

	public void Complete()
	{
		print ("DP Complete");
		// completeTimeCheck lets this marker call LevelComplete only once, because LevelComplete
		// also advances the level and freezes time.
		if (!completeTimeCheck) {
			gpm.mainCanvas.SetActive (true);
			gpm.LevelComplete ();
			completeTimeCheck = true;
		}
	}

	public void Fail()
	{
		gpm.GameOver ();
	}
}
