using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example host afresh in MainMenu: the static state of the game and of the
/// stand-ins is put back as it was at the start, saved prefs are deleted, and the log is kept.
/// </summary>
public abstract class GameTest
{
	static readonly Dictionary<FieldInfo, object> start = new[] { typeof (GameConstants), typeof (TsAdsManager), typeof (RewardedVideo), typeof (Time), typeof (Input), typeof (PlayerPrefs), typeof (UnityEngine.Advertisements.Advertisement), typeof (GoogleMobileAds.Api.RewardBasedVideoAd), typeof (ChartboostSDK.Chartboost), typeof (iTween), typeof (Engine) }
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)).Where (f => !f.IsLiteral && !f.IsInitOnly).ToDictionary (f => f, f => f.GetValue (null));
	protected readonly StringWriter log = new StringWriter ();

	protected GameTest ()
	{
		File.Delete ("PlayerPrefs.txt");
		foreach (var (field, value) in start)
			field.SetValue (null, value is null || value is string || value is Array || value.GetType ().IsValueType ? value : Activator.CreateInstance (value.GetType (), true));
		Console.SetOut (log);
		Host.Start ();
	}

	protected static void Do (params string[] lines)
	{
		foreach (string line in lines)
			Host.Do (line);
	}

	protected static GameObject Obj (string name) => Host.Find (name);

	protected static T Get<T> (string name) where T : Component => Host.Find (name).GetComponent<T> ();

	protected static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name;

	protected static string Saved => File.ReadAllText ("PlayerPrefs.txt");

	protected bool Logged (string text) => log.ToString ().Contains (text);

	protected int Count (string text) => log.ToString ().Split (text).Length - 1;
}
