/*
 * Drives one enemy. A hit from an object named hitBox marks it detected, which stops its spline
 * movement and lets the NavMeshAgent chase the player. It fires only within a range that depends
 * on whether the helicopter is active. The first frame with health at or below zero plays the
 * death animation, adds to GameConstants.enemyDeadCount for GamePlayManager's level targets, and
 * destroys the object 3 s later.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyAI : MonoBehaviour
{
	public GamePlayManager gpm;
	public MuzzleFire muzzleFire;


	public float distance;
	public bool playerDetected;
	public Slider enemyHealthbar;
	public int currentHealth = 10;
	public bool isDead;
	/// <summary>
	/// Range used while the helicopter is the player.
	/// </summary>
	public float heliLimit=50f;
	public float wolfLimit=30f;

	// Use this for initialization
	void Start ()
	{
		gpm = FindObjectOfType<GamePlayManager> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isDead) {
			distance = Vector3.Distance (gameObject.transform.position, gpm.player.transform.position);

			if (playerDetected) {
				gameObject.GetComponent<SWS.splineMove> ().Stop ();
				gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = true;
				gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().destination = gpm.player.transform.position;

				float limit;
				if (GameConstants.isHeliActive == true) {
					limit = heliLimit;
				} else {
					limit = wolfLimit;
				}
				transform.LookAt (gpm.player.transform);
				// For example, at 40 units the enemy fires at the helicopter (range 50), but
				// against the robot (range 30) it keeps approaching.
				if (distance <= limit) {
					// Using the range as stoppingDistance halts the agent where it can fire.
					gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().stoppingDistance = limit;
					changeAnimatorBool ("isClose", true);
					muzzleFire.shouldShow = true;

					gameObject.GetComponent<Rigidbody>().isKinematic = true;
				} else {
					changeAnimatorBool ("isClose", false);
					muzzleFire.shouldShow = false;

					gameObject.GetComponent<Rigidbody>().isKinematic = false;
				}
			}

			if (currentHealth <= 0) {
				changeAnimatorBool ("isDead", true);
				gameObject.GetComponent<SWS.splineMove> ().Stop ();
				gameObject.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
				gameObject.GetComponent<Rigidbody>().isKinematic = true;
				GameConstants.enemyDeadCount++;
				// Setting isDead keeps the death branch, and its count, from running again on
				// later frames.
				isDead=true;
				Invoke ("destroyBody", 3f);
			}
		} else {
			muzzleFire.shouldShow = false;
			gameObject.GetComponent<PlayerDetect>().enabled=false;
		}
	}

	public void destroyBody()
	{
		Destroy (gameObject);
	}

	public void OnTriggerEnter(Collider other)
	{
		Debug.Log ("other is: " + other.gameObject.tag + " other name is: " + other.gameObject.name);
		if (other.gameObject.name == "hitBox") {
			// With the default health of 10, one hit leaves -40, so the enemy dies on the next
			// Update.
			currentHealth = currentHealth - 50;
			playerDetected = true;
			changeAnimatorBool ("playerDetected", true);
		}
	}

	public void changeAnimatorBool(string boolName, bool state)
	{
		gameObject.GetComponent<Animator> ().SetBool (boolName, state);
	}

	public void Damage(int damageAmount)
	{
		currentHealth -= damageAmount;
		// Only this path updates the health bar.
		enemyHealthbar.value = currentHealth;
	}




}
