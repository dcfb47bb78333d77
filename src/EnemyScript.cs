/*
 * Starts an enemy running once GameConstants.isAlert is raised, using movement that depends on the
 * level. Death plays the death animation and adds to the shared kill count.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
	public bool isAlert;
	public bool alertCheck;
	public bool isDead;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// alertCheck makes startRunning run only once per enemy, even though isAlert stays true.
		if (GameConstants.isAlert && !alertCheck) {
			startRunning ();
			alertCheck = true;
		}
		if (isDead) {
			// Stopping the spline every frame keeps a dead enemy from moving along its path.
			gameObject.GetComponent<SWS.splineMove> ().Stop ();
		}
	}

	public void startRunning()
	{
		if (!isDead) {
			// Level 6 starts the path here and also matches the list below, so it gets StartMove
			// plus speed 3.
			if (GameConstants.activeLevel == 6) {
				gameObject.GetComponent<Animator> ().SetBool ("isRun", true);
				gameObject.GetComponent<SWS.splineMove> ().StartMove ();
				gameObject.GetComponent<SWS.splineMove> ().ChangeSpeed (3f);
			}
			// The other listed levels switch to the run animation and speed 3 without StartMove.
			// All remaining levels call StartMove at the path's own speed.
			if (GameConstants.activeLevel == 2 || GameConstants.activeLevel == 4 || GameConstants.activeLevel == 6 || GameConstants.activeLevel == 7  || GameConstants.activeLevel == 9 || GameConstants.activeLevel == 10 || GameConstants.activeLevel == 11 || GameConstants.activeLevel == 13 || GameConstants.activeLevel == 14 || GameConstants.activeLevel==15) {
				Debug.Log ("1");
				gameObject.GetComponent<Animator> ().SetBool ("isRun", true);
				gameObject.GetComponent<SWS.splineMove> ().ChangeSpeed (3f);
			} else {
				Debug.Log ("2");
				gameObject.GetComponent<Animator> ().SetBool ("isRun", true);
				gameObject.GetComponent<SWS.splineMove> ().StartMove ();
			}
		}
	}

	public void Death()
	{
		gameObject.GetComponent<Animator> ().SetBool ("isDead", true);
		isDead = true;
		GameConstants.enemyDeadCount++;
	}
}
