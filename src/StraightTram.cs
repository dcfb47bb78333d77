using UnityEngine;

public class StraightTram : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Forces local rotation to a fixed 90° yaw every frame, overriding any other rotation.
		transform.localEulerAngles = new Vector3 (0, 90, 0);
	}
}
