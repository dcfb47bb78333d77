using UnityEngine;

/// <summary>
/// Sits on the robot's model. GamePlayManager holds isKinematicCheck for 5 seconds after the robot
/// appears.
/// </summary>
public class AnimationLoader : MonoBehaviour
{
	public bool isKinematicCheck;
}
