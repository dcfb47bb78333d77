// The start: a console host doing Unity's part for the game. It starts in MainMenu, builds each
// scene as it loads (Scenes) and turns typed commands, one a line, into the frames, clicks and
// contacts Unity and the player would make. The commands are listed in README.md.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main ()
	{
		Host.Start ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			try {
				if (!Host.Do (line))
					break;
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
		Engine.Quit ();
	}
}

public static class Host
{
	static bool loaded;

	public static void Start ()
	{
		SceneManager.sceneLoaded -= Build;
		SceneManager.sceneLoaded += Build;
		Do ("load MainMenu");
	}

	static void Build (Scene scene)
	{
		Scenes.Build (scene.name);
		loaded = true;
	}

	/// <summary>Runs one command; false when it is quit.</summary>
	public static bool Do (string line)
	{
		string[] w = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return true;
		switch (w[0]) {
		case "quit":
			return false;
		case "wait":
			Engine.Run (Number (w[1]));
			Input.axes.Clear ();
			break;
		case "mouse":
			// Mouse axes held for the next wait.
			Input.axes["Mouse X"] = Number (w[1]);
			Input.axes["Mouse Y"] = Number (w[2]);
			break;
		case "load":
			if (w.Length > 2)
				GameConstants.activeLevel = int.Parse (w[2]);
			SceneManager.LoadScene (w[1]);
			break;
		case "show":
			Console.WriteLine ("scene " + SceneManager.GetActiveScene ().name + ", timeScale " + Time.timeScale + ", level " + GameConstants.activeLevel + ", unlocked " + PlayerPrefs.GetInt (GameConstants.unlockedLevels, 0));
			Console.WriteLine ("active: " + string.Join (", ", Engine.objects.Where (o => o.activeInHierarchy).Select (o => o.GetComponent<UnityEngine.UI.Text> () is UnityEngine.UI.Text t ? o.name + " \"" + t.text + "\"" : o.name)));
			break;
		case "GameConstants":
			// What the game's scripts outside the project would set, such as isAlert or hitCount.
			FieldInfo field = typeof (GameConstants).GetField (w[1]);
			field.SetValue (null, Convert.ChangeType (w[2], field.FieldType, CultureInfo.InvariantCulture));
			break;
		default:
			Call (Find (w[0]) ?? throw new ArgumentException ("no object " + w[0]), w[1], w.Length > 2 ? w[2] : null);
			break;
		}
		// A loaded scene gets its first frame before the next command.
		if (loaded) {
			loaded = false;
			Engine.Run (1 / 30f);
		}
		return true;
	}

	/// <summary>Calls the public method on the object's component that has it, as a button, an animation event or a contact would; a Collider argument is the named object's collider.</summary>
	static void Call (GameObject target, string method, string arg)
	{
		foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ()) {
			MethodInfo m = b.GetType ().GetMethod (method);
			if (m == null)
				continue;
			m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Select (p => p.ParameterType == typeof (Collider) ? Find (arg).GetComponent<Collider> () : Convert.ChangeType (arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray (), null);
			return;
		}
		throw new ArgumentException ("no method " + method + " on " + target.name);
	}

	public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name);

	static float Number (string text) => float.Parse (text, CultureInfo.InvariantCulture);
}
