using UnityEngine;

/// <summary>
/// An enemy's muzzle flash, shown while EnemyAI fires.
/// </summary>
public class MuzzleFire : MonoBehaviour
{
	public GameObject muzzleFlash;
	public bool shouldShow;

	void Update ()
	{
		muzzleFlash.SetActive (shouldShow);
	}
}
