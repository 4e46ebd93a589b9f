using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using OBJECTS;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on a fresh engine (no objects, no saved data, no network: requests go to a
/// closed local port); scenes build as the game loads them, and the game's log is kept to read.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected GameTest()
	{
		Engine.Reset();
		Engine.SceneLoader = Scenes.Build;
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:9");
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
	}

	// What the game logged since the last call.
	protected string Log()
	{
		string text = log.ToString();
		log.GetStringBuilder().Clear();
		return text;
	}

	protected static int Count(string text, string line)
	{
		return text.Split('\n').Count(logged => logged.TrimEnd() == line);
	}

	protected static AdsManager Ads()
	{
		AdsManager ads = new GameObject("AdsManager").AddComponent<AdsManager>();
		Engine.Run(0.1f);
		return ads;
	}

	protected static void Open(string scene)
	{
		Application.LoadLevel(scene);
		Engine.Run(0.1f);
	}

	// A level scene of the mode (1 arcade, 2 timer attack, 3 practice), with the level unlocked
	// and the first bow, as the menus leave them.
	protected static GameManager Level(int mode, int level = 1, string scene = null)
	{
		PlayerPrefs.SetInt(MyGamePrefs.SelectedMode, mode);
		PlayerPrefs.SetInt(MyGamePrefs.SelectedLevel, level);
		PlayerPrefs.SetInt(MyGamePrefs.Unlckd_Levels, level);
		if (!PlayerPrefs.HasKey(MyGamePrefs.Unlckd_Bows))
		{
			PlayerPrefs.SetString(MyGamePrefs.Unlckd_Bows, "10000");
			PlayerPrefs.SetInt(MyGamePrefs.SelectedBow, 1);
		}
		Open(scene ?? (mode == 3 ? MyGamePrefs.ThemePraciceScene : MyGamePrefs.Theme1Scene));
		return GameManager.myScript;
	}

	// Play on the level's popup.
	protected static void Play()
	{
		if (GameManager.myScript.GameMode == GameManager.GameModes.Practice)
			GameManager.myScript.Load_PracticeMode();
		else
			GameManager.myScript.Load_ArcadeMode();
		Engine.Run(0.1f);
	}

	// A tap on the screen, which fires an arrow where one may be fired.
	protected static void Fire()
	{
		Engine.Touch(new Vector3(640, 360, 0));
		Engine.Run(0.04f);
		Engine.Release();
		Engine.Run(0.04f);
	}

	// A shot whose arrow hits the target.
	protected static void Shoot(GameObject target)
	{
		Fire();
		Engine.Collide(ArrowStuck.myScript.gameObject, target);
		Engine.Run(0.04f);
	}

	protected static float Scale(GameObject widget)
	{
		return widget.transform.localScale.x;
	}
}
