/*
 * Hides one health icon per call according to GameConstants.hitCount, from health5 at a count of 1
 * to health1 at 5; any other count changes nothing.
 */
using UnityEngine;

public class UserHealth : MonoBehaviour {
	public GamePlayManager gpm;


	public GameObject health1, health2, health3, health4, health5;

	// Use this for initialization
	void Start () {
		
	}

	public void changeHealth(){

		switch (GameConstants.hitCount) {
			case 1:
				health5.SetActive (false);
				break;
			case 2:
				health4.SetActive (false);
				break;
			case 3:
				health3.SetActive (false);
				break;
			case 4:
				health2.SetActive (false);
				break;
			case 5:
				health1.SetActive (false);
				break;
			default:
				break;
		}
	}

}
