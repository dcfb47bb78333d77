/*
 * Halts a vehicle tagged Enemy by disabling each AutoMoveAndRotate under it when a Player or Enemy
 * collider enters its trigger, and re-enables them six seconds after any collider leaves, if the
 * last recorded collider is still tagged Player or Enemy.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {
	public GamePlayManager gpm;
	private GameObject otherObj;

	// Use this for initialization
	void Start () {
		
	}


	public void OnTriggerEnter(Collider other){
		Debug.Log ("Traffic Other: " + other.gameObject.tag);
		if (gameObject.tag == "Enemy") {
			if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy") {
				
				// Kept so resumeMove can check this collider's tag later.
				otherObj = other.gameObject;
				for (int i = 0; i < gameObject.GetComponentsInChildren<AutoMoveAndRotate> ().Length; i++) {
					gameObject.GetComponentsInChildren<AutoMoveAndRotate> () [i].enabled = false;
				}
			}	
		}
	}


	public void OnTriggerExit(Collider other){
		Invoke ("resumeMove", 6f);
	}

	public void resumeMove(){
		if (gameObject.tag == "Enemy") {

			if (otherObj != null && (otherObj.tag == "Player" || otherObj.tag == "Enemy")) {
				
				for (int i = 0; i < gameObject.GetComponentsInChildren<AutoMoveAndRotate> ().Length; i++) {
					gameObject.GetComponentsInChildren<AutoMoveAndRotate> () [i].enabled = true;
				}	
			}	



		}
	}

}
