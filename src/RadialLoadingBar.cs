using UnityEngine;

/// <summary>
/// Holds a loadingBar reference set in the Inspector. Start and Update do nothing.
/// </summary>
public class RadialLoadingBar : MonoBehaviour {

	public Transform loadingBar;
	private float currentAmount;
	private float speed;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


}
