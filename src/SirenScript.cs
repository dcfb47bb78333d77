/*
 * Loops four light patterns over the siren objects, each step setting its pattern and scheduling
 * the next with Invoke after 0.1 seconds, so a full cycle takes 0.4 seconds and repeats with no
 * end.
 */
using UnityEngine;

public class SirenScript : MonoBehaviour {

	/// <summary>
	/// Needs at least four entries; only indices 0 to 3 are touched.
	/// </summary>
	public GameObject[] siren;

	// Use this for initialization
	void Start () {
		first ();
	}

	public void first(){
		siren [0].SetActive (true);
		siren [1].SetActive (false);
		siren [2].SetActive (false);
		siren [3].SetActive (false);
		Invoke ("second", 0.1f);
	}

	public void second(){
		siren [0].SetActive (true);
		siren [1].SetActive (true);
		siren [2].SetActive (false);
		siren [3].SetActive (false);
		Invoke ("third", 0.1f);
	}

	public void third(){
		siren [0].SetActive (false);
		siren [1].SetActive (false);
		siren [2].SetActive (true);
		siren [3].SetActive (false);
		Invoke ("fourth", 0.1f);
	}

	public void fourth(){
		siren [0].SetActive (false);
		siren [1].SetActive (false);
		siren [2].SetActive (true);
		siren [3].SetActive (true);
		Invoke ("first", 0.1f);
	}
}
