using UnityEngine;

/// <summary>
/// Game analytics. No analytics service is reachable, so each event is written as one log line.
/// </summary>
public static class Analytics
{
	public static void init ()
	{
		Debug.Log ("Analytics init");
	}

	public static void LogScreen (string screen)
	{
		Debug.Log ("Analytics screen " + screen);
	}

	public static void LogLevelStart (int level)
	{
		Debug.Log ("Analytics level start " + level);
	}

	public static void LogLevelFail (int level)
	{
		Debug.Log ("Analytics level fail " + level);
	}

	public static void LogLevelComplete (int level)
	{
		Debug.Log ("Analytics level complete " + level);
	}

	public static void LogEvent (string category, string action, float value)
	{
		Debug.Log ("Analytics event " + category + " " + action + " " + value);
	}
}
