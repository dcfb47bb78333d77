using UnityEngine;

/// <summary>
/// Turns to face the target each frame. PlayerDetect points it at the enemy that saw the player.
/// </summary>
public class MyLookAt : MonoBehaviour
{
	public Transform target;

	void Update ()
	{
		if (target) {
			transform.LookAt (target);
		}
	}
}
