/*
 * Lets the player flip between two cars on a selection screen, redrawing the shown model and name
 * every frame from currentCar and copying it to GameConstants.activeCharacter only when moving on
 * to level selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class VehicleSelection : MonoBehaviour {
	public AudioSource btnSound;


	public GameObject smallCar, largeCar;
	public Text carName;

	private int currentCar;

	// Use this for initialization
	void Start () {
		currentCar = GameConstants.activeCharacter;
		TsAdsManager.ShowAdmobInterstitial ();
		// Requests a fresh interstitial after showing the loaded one.
		TsAdsManager.InitializeAdmobInterstitial ();
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("currentCar: " + currentCar);

		// Values other than 1 or 2 leave the last shown car in place.
		if (currentCar == 1) {
			largeCar.SetActive (true);
			smallCar.SetActive (false);
			carName.text = "Luxury Saloon";
		} else if (currentCar == 2) {
			largeCar.SetActive (false);
			smallCar.SetActive (true);
			carName.text = "HunchBack Coupe";
		}
	}



	public void toLevelSelection(){
		GameConstants.activeCharacter = currentCar;
		btnSound.Play ();
		Application.LoadLevel ("LevelSelection");
	}


	public void toMainMenu()
	{
		btnSound.Play ();
		TsAdsManager.InitializeAdmobInterstitial ();
		Application.LoadLevel ("MainMenu");
	}


	public void nextCar(){
		currentCar = currentCar + 1;
		// Wraps 2 to 1; prevCar instead stops at 1.
		if (currentCar >= 3) {
			currentCar = 1;
		}
	}

	public void prevCar(){
		currentCar = currentCar - 1;
		if (currentCar == 0) {
			currentCar = 1;
		}

	}
}
