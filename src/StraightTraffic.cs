using UnityEngine;

public class StraightTraffic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps only local yaw each frame by zeroing pitch and roll.
		gameObject.transform.localEulerAngles = new Vector3 (0, gameObject.transform.localEulerAngles.y, 0);
	}
}
