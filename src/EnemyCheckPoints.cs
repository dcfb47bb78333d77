/*
 * Chains checkpoints for enemies: an enemy reaching one hides it and activates the next. On an
 * "enemyFinish" marker the hit is also counted per instance, and a count of 2 ends the game.
 */
using UnityEngine;

public class EnemyCheckPoints : MonoBehaviour {

	public GameObject nextCheckPoint;
	public GamePlayManager gpm;
	int enemyHitCount;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnTriggerEnter(Collider other)
	{
		if (gameObject.tag == "enemyCheckPoints" && other.gameObject.tag == "enemy") {
			gameObject.SetActive (false);
			nextCheckPoint.SetActive (true);
		}
		if (gameObject.tag == "enemyFinish" && other.gameObject.tag == "enemy") {
			enemyHitCount++;
			gameObject.SetActive (false);
			nextCheckPoint.SetActive (true);
			Debug.Log ("enemyHitCount: " + enemyHitCount);
			if (enemyHitCount == 2) {
				gpm.GameOver ();
			}
		}
	}
}
