using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the example does: the example's scenes, the stand-in's frame loop, clicks on what the screen shows.</summary>
public static class Game
{
	static Game() { Scenes.Register(); }

	/// <summary>Clears PlayerPrefs, saves the given int preferences, then loads the scene.</summary>
	public static void Load(string scene, params (string key, int value)[] prefs)
	{
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Input.touches = new Touch[0];
		Time.timeScale = 1;
		MainMenu.MAinMenuGUIState = 0;
		ShipController.target_depth = 0;
		ShipController.depht_controll_bybutton = false;
		Host.LoadLevel(scene);
		Host.Frame();
	}

	/// <summary>The Submarine scene with the help layer already closed often enough, once the panels open at the start have slid away.</summary>
	public static ShipController Submarine(params (string key, int value)[] prefs)
	{
		Load("Submarine", prefs.Append(("lqs", 7)).ToArray());
		Frames(30);
		return Find<ShipController>();
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

	public static bool Shows(string text) { return Host.Drawn.Any(d => d.text.Contains(text)); }

	/// <summary>Clicks the middle of the first drawing with this text (a caption or a texture's name) and runs that frame.</summary>
	public static void Click(string text)
	{
		Rect r = Host.Drawn.First(d => d.text == text).rect;
		ClickAt(r.x + r.width / 2, r.y + r.height / 2);
	}

	public static void ClickAt(float x, float y)
	{
		Host.Click = new Vector2(x, y);
		Host.Frame();
	}

	public static void Touch(float x, float y, TouchPhase phase, float dx = 0)
	{
		Input.touches = new Touch[] { new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, 0), deltaTime = 0.02f, phase = phase } };
	}

	public static T Find<T>() where T : Component { return (T)UnityEngine.Object.FindObjectsOfTypeAll(typeof(T)).FirstOrDefault(); }

	public static GameObject[] Tagged(string tag) { return GameObject.FindGameObjectsWithTag(tag); }

	/// <summary>What the program prints while the action runs.</summary>
	public static string Output(Action action)
	{
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { action(); }
		finally { Console.SetOut(old); }
		return w.ToString();
	}
}
