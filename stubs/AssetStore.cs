// Stand-ins for the asset-store scripts the game calls: Simple Waypoint System (SWS), iTween,
// bl_MiniMap, and the standard-asset and helicopter controllers. Each keeps the state the game
// sets; nothing moves, fades or flies.
using System;
using System.Collections;
using UnityEngine;

namespace SWS
{
	public class PathManager : MonoBehaviour { }

	public class splineMove : MonoBehaviour
	{
		public PathManager pathContainer;
		public float speed = 5;
		public bool moveToPath;
		public bool moving;

		public void StartMove () => moving = true;

		public void Stop () => moving = false;

		public void ChangeSpeed (float value) => speed = value;

		public void SetPath (PathManager newPath) => pathContainer = newPath;
	}
}

public class iTween
{
	/// <summary>The amount the camera fade was last sent to.</summary>
	public static float cameraFade;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable hash = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void CameraFadeAdd () { }

	public static void CameraFadeTo (Hashtable args) => cameraFade = Convert.ToSingle (args["amount"]);
}

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
}

public class AutoMoveAndRotate : MonoBehaviour { }

public class HelicopterController : MonoBehaviour { }

public class HeliRotorController : MonoBehaviour { }
