using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes with fresh preferences and drives them frame by frame.</summary>
public abstract class Play : IDisposable
{
	readonly string prefs = Path.GetTempFileName();

	protected Play()
	{
		PlayerPrefs.path = prefs;
		Time.timeScale = 1;
		UnityEngine.Random.InitState(7);
		Scenes.Register();
		Host.errors = 0;
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Equal(0, Host.errors);
	}

	protected static GameManager gm { get { return GameManager.Instance; } }
	protected static PlayerController pc { get { return PlayerController.Instance; } }

	protected static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Host.Frame();
	}

	protected static void Click(string button)
	{
		Assert.True(Host.Press(button), button);
		Host.Frame();
	}

	protected static void Load(string scene)
	{
		Host.LoadScene(scene);
		Host.Frame();
	}

	/// <summary>A campaign level (mode 0) or survival (mode 1), past the tutorial unless asked.</summary>
	protected static void StartGame(int level, int mode = 0, bool tutorial = false)
	{
		PlayerPrefs.SetInt("LevelCurrent", level);
		PlayerPrefs.SetInt("GAMEMODE", mode);
		if (!tutorial) PlayerPrefs.SetInt("tutor", 1);
		Load("game");
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>Puts the player so that its mouth touches the object, and lets the trigger see it.</summary>
	protected static void Face(GameObject target)
	{
		pc.player.transform.position = target.transform.position - new Vector3(0, 0, 1.5f);
		pc.player.transform.rotation = Quaternion.identity;
		Frames(2);
	}

	protected static string Output(Action act)
	{
		TextWriter old = Console.Out;
		var w = new StringWriter();
		Console.SetOut(w);
		try { act(); } finally { Console.SetOut(old); }
		return w.ToString();
	}
}
