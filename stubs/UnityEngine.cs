// Stand-in for the Unity engine, the game's host (UnityEngine, UnityEngine.UI,
// UnityEngine.SceneManagement, UnityEngine.AI). It is not Unity: plain types with only the members
// the game calls, so its scripts run here. Nothing is drawn, heard or simulated beyond what those
// members keep. Engine, at the end, is the host's part: the scene's objects and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		internal virtual bool dead => destroyed;

		static bool IsNull (Object o) => o is null || o.dead;

		public static implicit operator bool (Object o) => !IsNull (o);

		// Unity's null test: a destroyed object equals null.
		public static bool operator == (Object a, Object b) => IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b);

		public static bool operator != (Object a, Object b) => !(a == b);

		public override bool Equals (object other) => other is Object o ? this == o : other is null && IsNull (this);

		public override int GetHashCode () => base.GetHashCode ();

		/// <summary>
		/// Only a GameObject original works here, and its components are shallow copies, so a field
		/// that pointed into the original hierarchy still does. Unity accepts any object and
		/// redirects such references to the copy.
		/// </summary>
		public static T Instantiate<T> (T original, Transform parent) where T : Object => (T)(Object)((GameObject)(Object)original).Clone (parent, "(Clone)");

		/// <summary>
		/// Removal is immediate here, so the object is gone for the rest of the frame; Unity's
		/// Destroy waits until after the current update loop.
		/// </summary>
		public static void Destroy (Object obj)
		{
			if (obj is GameObject o) {
				foreach (GameObject child in o.Tree ().ToArray ()) {
					child.destroyed = true;
					Engine.objects.Remove (child);
				}
				o.transform.parent = null;
			} else if (obj is Component c) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			}
		}

		public static void DontDestroyOnLoad (Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;

		public static T FindObjectOfType<T> () where T : Object => Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		internal bool kept;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add (this);
		}

		public bool activeSelf { get; private set; } = true;

		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public GameObject gameObject => this;

		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable and, on first
		/// activation, Awake.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new()
		{
			// Awake waits for the next frame Engine runs; Unity calls Awake inside AddComponent on
			// an active object.
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () where T : Component => components.OfType<T> ().ToArray ();

		public T GetComponentInChildren<T> () where T : Component => GetComponentsInChildren<T> ().FirstOrDefault ();

		public T[] GetComponentsInChildren<T> () where T : Component => Tree ().Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<T> ()).ToArray ();

		public T GetComponentInParent<T> () where T : Component
		{
			for (Transform t = transform; !(t is null); t = t.parent) {
				T found = t.gameObject.GetComponent<T> ();
				if (found != null)
					return found;
			}
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);

		internal IEnumerable<GameObject> Tree () => new[] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Tree ()));

		internal GameObject Clone (Transform parent, string suffix)
		{
			GameObject copy = new GameObject (name + suffix) { tag = tag, activeSelf = activeSelf };
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.SetParent (parent, false);
			foreach (Component c in components) {
				Component k = c.Copy ();
				k.gameObject = copy;
				if (k is MonoBehaviour b)
					b.awoken = b.started = false;
				copy.components.Add (k);
			}
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.Clone (copy.transform, "");
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public string tag => gameObject.tag;

		internal override bool dead => destroyed || gameObject.destroyed;

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();

		internal Component Copy () => (Component)MemberwiseClone ();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		/// <summary>Calls the named method after the given seconds of scaled time.</summary>
		public void Invoke (string methodName, float time) => Engine.Schedule (this, time, () => Engine.Send (this, methodName), methodName);

		public bool IsInvoking (string methodName) => Engine.Invoking (this, methodName);

		public void StartCoroutine (IEnumerator routine) => Engine.Resume (this, routine);

		public static void print (object message) => Debug.Log (message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get => parentTransform;
			set => SetParent (value, true);
		}

		internal void SetParent (Transform value, bool worldPositionStays)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			parentTransform?.children.Remove (this);
			parentTransform = value;
			value?.children.Add (this);
			if (worldPositionStays) {
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
			set => localPosition = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position);
		}

		public Quaternion rotation {
			get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
			set => localRotation = parentTransform is null ? value : Quaternion.Inverse (parentTransform.rotation) * value;
		}

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		public Vector3 localEulerAngles {
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler (value.x, value.y, value.z);
		}

		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt (Transform target) => LookAt (target.position);

		public void LookAt (Vector3 worldPosition)
		{
			if ((worldPosition - position).magnitude > 0)
				rotation = Quaternion.LookRotation (worldPosition - position);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);

		public float magnitude => (float)Math.Sqrt (Dot (this, this));

		public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3 ();

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator - (Vector3 a) => new Vector3 (-a.x, -a.y, -a.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 operator * (float d, Vector3 a) => a * d;

		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;

		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	/// <summary>Rotations as Unity composes them: Euler applies z, then x, then y, in degrees.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			Vector3 a = axis.normalized;
			double half = angle * Mathf.Deg2Rad / 2;
			float s = (float)Math.Sin (half);
			return new Quaternion (a.x * s, a.y * s, a.z * s, (float)Math.Cos (half));
		}

		public static Quaternion Euler (float x, float y, float z) => AngleAxis (y, Vector3.up) * AngleAxis (x, Vector3.right) * AngleAxis (z, Vector3.forward);

		public static Quaternion Inverse (Quaternion q) => new Quaternion (-q.x, -q.y, -q.z, q.w);

		public static Quaternion LookRotation (Vector3 forward)
		{
			Vector3 f = forward.normalized, r = Vector3.Cross (Vector3.up, f).normalized;
			if (r.magnitude == 0)
				r = Vector3.right;
			Vector3 u = Vector3.Cross (f, r);
			// The rotation whose matrix has the columns r, u and f.
			float trace = r.x + u.y + f.z;
			if (trace > 0) {
				float s = (float)Math.Sqrt (trace + 1) * 2;
				return new Quaternion ((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, s / 4);
			}
			if (r.x > u.y && r.x > f.z) {
				float s = (float)Math.Sqrt (1 + r.x - u.y - f.z) * 2;
				return new Quaternion (s / 4, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if (u.y > f.z) {
				float s = (float)Math.Sqrt (1 + u.y - r.x - f.z) * 2;
				return new Quaternion ((u.x + r.y) / s, s / 4, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = (float)Math.Sqrt (1 + f.z - r.x - u.y) * 2;
			return new Quaternion ((f.x + r.z) / t, (f.y + u.z) / t, t / 4, (r.y - u.x) / t);
		}

		public Vector3 eulerAngles {
			get {
				float m12 = 2 * (y * z - w * x), m02 = 2 * (x * z + w * y), m22 = 1 - 2 * (x * x + y * y);
				float m10 = 2 * (x * y + w * z), m11 = 1 - 2 * (x * x + z * z);
				return new Vector3 (Degrees (Math.Asin (Mathf.Clamp (-m12, -1, 1))), Degrees (Math.Atan2 (m02, m22)), Degrees (Math.Atan2 (m10, m11)));
			}
		}

		static float Degrees (double radians) => (float)((radians / Mathf.Deg2Rad % 360 + 360) % 360);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
			a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z), t = 2 * Vector3.Cross (u, v);
			return v + q.w * t + Vector3.Cross (u, t);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Floor (float f) => (float)Math.Floor (f);

		public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static float Lerp (float a, float b, float t) => a + (b - a) * Clamp (t, 0, 1);

		public static float LerpAngle (float a, float b, float t)
		{
			float delta = ((b - a) % 360 + 360) % 360;
			return a + (delta > 180 ? delta - 360 : delta) * Clamp (t, 0, 1);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		internal static double now;

		/// <summary>Scaled seconds since the start.</summary>
		public static float time => (float)now;
	}

	public static class Input
	{
		/// <summary>Axis values the host sets, such as "Mouse X".</summary>
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();

		public static float GetAxis (string axisName) => axes.TryGetValue (axisName, out float value) ? value : 0;
	}

	/// <summary>Saved to PlayerPrefs.txt in the working folder, so progress survives a restart.</summary>
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1])) : new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out int value) ? value : defaultValue;

		public static void SetInt (string key, int value) => values[key] = value;

		/// <summary>
		/// Values reach the file only through Save; Unity also writes them when the application
		/// quits.
		/// </summary>
		public static void Save () => File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
	}

	public static class Application
	{
		public static void LoadLevel (string name) => SceneManagement.SceneManager.LoadScene (name);

		/// <summary>Opens nothing: the address is logged.</summary>
		public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);

		public static void DrawLine (Vector3 start, Vector3 end) { }
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color red => new Color { r = 1, a = 1 };
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	/// <summary>Every collider is a sphere of this radius around its object.</summary>
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;

		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		/// <summary>The first active collider that a sphere moved from origin along direction touches; colliders it starts inside are not hit.</summary>
		public static bool SphereCast (Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.MaxValue };
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Live<Collider> ()) {
				Vector3 m = origin - c.transform.position;
				float r = radius + c.radius, b = Vector3.Dot (m, d), outside = Vector3.Dot (m, m) - r * r;
				if (outside <= 0 || b > 0 || b * b < outside)
					continue;
				float t = -b - (float)Math.Sqrt (b * b - outside);
				if (t <= maxDistance && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, distance = t };
			}
			return hitInfo.collider != null;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public float mass = 1;
		public bool freezeRotation;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) => bools[name] = value;

		public bool GetBool (string name) => bools.TryGetValue (name, out bool value) && value;
	}

	public class Animation : Behaviour
	{
		string playing;

		public void Play (string animation) => playing = animation;

		public bool IsPlaying (string name) => playing == name;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;

		/// <summary>
		/// isPlaying stays true once set here; in Unity it turns false when the clip ends or is
		/// stopped.
		/// </summary>
		public void Play () => isPlaying = true;
	}

	public class AudioListener : Behaviour { }

	public class Sprite : Object { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height) { }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	/// <summary>
	/// The host's part: every object of the loaded scenes, and the frame loop Unity runs over them.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		static List<(double due, MonoBehaviour owner, Action run, string method)> pending = new List<(double, MonoBehaviour, Action, string)> ();

		/// <summary>Runs frames of the given length for that many seconds.</summary>
		public static void Run (float seconds, float frame = 1 / 30f)
		{
			for (int i = (int)Math.Round (seconds / frame); i > 0; i--) {
				Time.deltaTime = frame * Time.timeScale;
				Time.now += Time.deltaTime;
				Each ("Awake", b => !b.awoken && (b.awoken = true));
				Each ("Start", b => b.enabled && !b.started && (b.started = true));
				Each ("Update", b => b.enabled && b.started);
				// Due Invokes and coroutines, in order; none run while time is stopped.
				foreach (var p in pending.OrderBy (p => p.due).ToArray ()) {
					// A stopped clock holds every coroutine as well; in Unity a coroutine that
					// yields null still resumes at timeScale 0.
					if (Time.timeScale == 0 || p.due > Time.now)
						break;
					pending.Remove (p);
					if (!p.owner.dead)
						p.run ();
				}
				Each ("LateUpdate", b => b.enabled && b.started);
			}
		}

		/// <summary>The application quits: every behaviour hears OnApplicationQuit.</summary>
		public static void Quit ()
		{
			foreach (MonoBehaviour b in objects.ToArray ().SelectMany (o => o.GetComponents<MonoBehaviour> ()))
				Send (b, "OnApplicationQuit");
		}

		static void Each (string message, Func<MonoBehaviour, bool> due)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour> (false))
				if (!b.dead && b.gameObject.activeInHierarchy && due (b))
					Send (b, message);
		}

		internal static T[] Live<T> (bool enabledOnly = true) where T : Behaviour => objects.ToArray ().Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<T> ()).Where (b => b.enabled || !enabledOnly).ToArray ();

		internal static void Send (MonoBehaviour b, string method) => b.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null)?.Invoke (b, BindingFlags.DoNotWrapExceptions, null, null, null);

		internal static void Schedule (MonoBehaviour owner, double delay, Action run, string method = null) => pending.Add ((Time.now + delay, owner, run, method));

		internal static bool Invoking (MonoBehaviour owner, string method) => pending.Any (p => p.owner == owner && p.method == method);

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			// A yield other than WaitForSeconds, null included, waits 0 seconds here. When started
			// from Awake, Start or Update, it therefore resumes later in the same frame, where
			// Unity resumes it in the next frame.
			if (routine.MoveNext ())
				Schedule (owner, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => Resume (owner, routine));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		static Scene active;

		/// <summary>The host builds the loaded scene here.</summary>
		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene () => active;

		/// <summary>Destroys every object not kept by DontDestroyOnLoad, then loads the scene.</summary>
		public static void LoadScene (string sceneName)
		{
			// The load happens at once, and sceneLoaded passes only the scene; Unity completes
			// LoadScene in the next frame and also passes the load mode.
			Debug.Log ("Load scene " + sceneName);
			foreach (GameObject o in Engine.objects.Where (o => o.transform.parent is null && !o.kept).ToArray ())
				Object.Destroy (o);
			active = new Scene { name = sceneName };
			sceneLoaded?.Invoke (active);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.AI
{
	/// <summary>Keeps its destination; nothing walks the NavMesh.</summary>
	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		public float stoppingDistance;
	}
}
