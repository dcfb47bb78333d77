/*
 * Drives an enemy that, once the global GameConstants.isAlert flag turns on, switches its
 * splineMove onto newPath and runs at speed 4, and that on a body hit shows blood, plays the death
 * animation, halts and adds to GameConstants.enemyDeadCount.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;

public class Terrorist : MonoBehaviour {




	public GamePlayManager gpm;

	public bool isAlert;
	public bool alertCheck;

	public bool isDead;
	public GameObject blood;

	public PathManager newPath;


	// Use this for initialization
	void Start ()
	{
			
	}


	// Update is called once per frame
	void Update () {
		if (GameConstants.isAlert && !alertCheck) {
			alertFire ();
			alertCheck = true;
		}

	}


	public void hitBody ()
	{
		// isDead makes repeat hits do nothing, so each enemy is counted once.
		if (!isDead) {
			blood.SetActive (true);
			gameObject.GetComponent<Animator> ().SetBool ("isDead", true);
			gameObject.GetComponent<splineMove> ().Stop ();
			GameConstants.enemyDeadCount++;
			isDead = true;
		}
	}

	void alertFire ()
	{
		gameObject.GetComponent<splineMove> ().moveToPath = true;
		gameObject.GetComponent<splineMove> ().SetPath (newPath);
		gameObject.GetComponent<Animator> ().SetBool ("isRunning", true);
		gameObject.GetComponent<splineMove> ().StartMove ();
		gameObject.GetComponent<splineMove> ().ChangeSpeed (4);
	}

}
