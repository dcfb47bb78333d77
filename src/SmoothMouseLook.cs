/*
 * Turns this object with mouse input by adding each frame's axis movement times sensitivity to
 * stored yaw and pitch angles, clamping them, and rebuilding the local rotation on top of the
 * rotation captured in Start.
 */
using UnityEngine;

[AddComponentMenu ("Camera-Control/Smooth Mouse Look")]
public class SmoothMouseLook : MonoBehaviour {

  //possible rotation axes
  public enum RotationAxes {MouseXAndY = 0, MouseX = 1, MouseY = 2}
  public RotationAxes axes = RotationAxes.MouseXAndY;


	//mouse sensitivity
  public float sensitivityX = 15F;
  public float sensitivityY = 15F;

	//axis look limits
  public float minimumX = -360F;
  public float maximumX = 360F;

  public float minimumY = -60F;
  public float maximumY = 60F;


	//rotation numbers
  float rotationX = 0F;
  float rotationY = 0F;


	//starting rotation
  Quaternion originalRotation;



  void Update () {
    if (axes == RotationAxes.MouseXAndY) {
      rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
      rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
      rotationX = ClampAngle (rotationX, minimumX, maximumX);

      rotationY = ClampAngle (rotationY, minimumY, maximumY);

      Quaternion xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
      Quaternion yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);

      // Yaw is applied before pitch, so the pitch turns about the object's own sideways axis after
      // it has turned.
      transform.localRotation = originalRotation * xQuaternion * yQuaternion;
    }
    else if (axes == RotationAxes.MouseX) {
      rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
      rotationX = ClampAngle (rotationX, minimumX, maximumX);
      Quaternion  xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
      transform.localRotation = originalRotation * xQuaternion;
    }
    else {
      rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
      rotationY = ClampAngle(rotationY, minimumY, maximumY);
      // Negating the angle about Vector3.right gives the same pitch as the other branch's positive
      // angle about -Vector3.right.
      Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, Vector3.right);
      transform.localRotation = originalRotation * yQuaternion;
    }
  }

  void Start () {
    // if Rigidbody is attached, freeze rotational movement
   	if (GetComponent<Rigidbody>())
		GetComponent<Rigidbody>().freezeRotation = true;
    originalRotation = transform.localRotation;
  }

  public static float ClampAngle (float angle, float min, float max) {
    // Wraps by one turn before clamping: with limits -60 and 60, 370 becomes 10 and passes
    // unchanged, while 100 clamps to 60.
    if (angle < -360F) {
		angle += 360F;
    }
    if (angle > 360F) {
		angle -= 360F;
    }
    return Mathf.Clamp (angle, min, max);  //make sure it is within the correct range
  }
}
