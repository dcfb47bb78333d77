using UnityEngine;

public class RotateAround : MonoBehaviour
{
	public GameObject target;
	private Vector3 point;

	public float speedMod = 10.0f;



	// Use this for initialization
	void Start ()
	{
		point = target.transform.position;
		transform.LookAt (point);
	}

	// Update is called once per frame
	void Update ()
	{
		// Orbits the point captured in Start around world up at 20 × speedMod degrees per second,
		// so 200 with the default 10.
		transform.RotateAround (point, new Vector3 (0.0f, 1.0f, 0.0f), 20 * Time.deltaTime * speedMod);
	}
}
