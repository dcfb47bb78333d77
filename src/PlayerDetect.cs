/*
 * Each frame sweeps a sphere forward from this object; on striking a collider tagged Player it
 * aims the MyLookAt under the GamePlayManager's heliLookAt at this object and sets the detection
 * flag and animator bool on the parent EnemyAI.
 */
using UnityEngine;

public class PlayerDetect : MonoBehaviour {


	public float sphereRadius;
	public float maxDistance;
	public GameObject currentHitObject;

	private Vector3 origin;
	private Vector3 direction;
	public float currentHitDistance;

	public GamePlayManager gpm;


	// Use this for initialization
	void Start () {
		gpm = FindObjectOfType<GamePlayManager> ();
	}

	// Update is called once per frame
	void Update () {
		origin = transform.position;
		direction = transform.forward;

		RaycastHit hit;

		if (Physics.SphereCast (origin, sphereRadius, direction, out hit, maxDistance) && hit.collider.tag == "Player") {
			gpm.heliLookAt.gameObject.GetComponent<MyLookAt> ().target = transform;
			currentHitObject = hit.transform.gameObject;
			currentHitDistance = hit.distance;
			gameObject.GetComponentInParent<EnemyAI>().changeAnimatorBool("playerDetected",true);
			gameObject.GetComponentInParent<EnemyAI> ().playerDetected = true;
		}



	}


	void OnDrawGizmosSelected(){
		Gizmos.color = Color.red;
		// Uses origin and direction from the latest Update but the last hit's distance, so after a
		// miss it still shows the reach of the previous hit.
		Debug.DrawLine (origin, origin + direction * currentHitDistance);
		Gizmos.DrawWireSphere (origin+direction*currentHitDistance, sphereRadius);
	}
}
