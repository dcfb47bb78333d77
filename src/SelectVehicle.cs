using UnityEngine;

public class SelectVehicle : MonoBehaviour {

	public GameObject largeCar, smallCar;

	// Use this for initialization
	void Start () {
		// activeCharacter 1 shows the large car, and any other value shows the small one.
		if (GameConstants.activeCharacter == 1) {
			largeCar.SetActive (true);
			smallCar.SetActive (false);
		} else {
			largeCar.SetActive (false);
			smallCar.SetActive (true);
		}

	}

	// Update is called once per frame
	void Update () {
		
	}
}
