// The example: does the engine's host part for the game's scripts. It loads the main menu, then
// reads commands from standard input, one a line (see README).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Parses with the invariant culture, so "0.5" reads the same under any system locale; text
	/// that is not a number throws a FormatException, which nothing in Main catches.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frame()
	{
		Host.Frame();
		// A held finger moves by its delta each frame.
		if (Input.touchCount == 1)
		{
			Touch t = Input.touches[0];
			t.position = t.position + t.deltaPosition;
			t.phase = t.deltaPosition.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
			// Touch is a struct, so t is a copy: the array is replaced so the change reaches the
			// next frame.
			Input.touches = new Touch[] { t };
		}
	}

	public static void Main()
	{
		Scenes.Register();
		Host.LoadLevel("MainMenu");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Words are split on spaces with empty ones dropped, so "click  10 20" works;
			// arguments are then read by position.
			string[] a = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without being echoed.
			if (a.Length == 0 || a[0].StartsWith("#")) continue;
			Console.WriteLine("> " + line.Trim());
			switch (a[0])
			{
				case "scene":
					Host.LoadLevel(a[1]);
					Frame();
					break;
				case "frames":
					// A count of zero or below runs no frame.
					for (int i = int.Parse(a[1]); i > 0; i--) Frame();
					break;
				case "click":
					// The first button in that frame whose rect contains the point consumes the
					// click, and the frame clears it at its end either way.
					Host.Click = new Vector2(F(a[1]), F(a[2]));
					Frame();
					break;
				case "touch":
					Vector2 delta = a.Length > 4 ? new Vector2(F(a[3]), F(a[4])) : new Vector2(0, 0);
					// No frame runs here: the next frame's scripts see the touch with phase Began,
					// and each Frame after that moves it by the delta, e.g. "touch 100 200 5 0" is
					// at (105, 200) and Moved after one frame.
					Input.touches = new Touch[] { new Touch { position = new Vector2(F(a[1]), F(a[2])), deltaPosition = delta, deltaTime = 0.02f, phase = TouchPhase.Began } };
					break;
				case "release":
					Input.touches = new Touch[0];
					break;
				case "spawn":
					Scenes.Spawn(a[1], F(a[2]), F(a[3]), F(a[4]));
					break;
				case "screen":
					foreach (Host.Drawing d in Host.Drawn) Console.WriteLine(d);
					break;
				case "objects":
					foreach (GameObject go in Host.Objects)
						if (go.activeInHierarchy && (a.Length < 2 || go.tag == a[1])) Console.WriteLine(go.name + "  " + go.tag + "  " + go.transform.position + (go.renderer != null && !go.renderer.enabled ? "  (hidden)" : string.Empty));
					break;
				case "pref":
					// A value with a dot is stored as a float, any other as an int; with no value
					// the key is only read.
					if (a.Length > 2 && a[2].Contains(".")) PlayerPrefs.SetFloat(a[1], F(a[2]));
					else if (a.Length > 2) PlayerPrefs.SetInt(a[1], int.Parse(a[2]));
					string text = PlayerPrefs.GetString(a[1]);
					float number = PlayerPrefs.GetFloat(a[1]);
					// Each getter gives its default for a value of another type, so an int 3 reads
					// as "" and then 0 before GetInt prints 3.
					Console.WriteLine(a[1] + " = " + (!PlayerPrefs.HasKey(a[1]) ? "(not set)" : text != string.Empty ? text : number != 0 ? number.ToString() : PlayerPrefs.GetInt(a[1]).ToString()));
					break;
				default:
					Console.WriteLine("unknown command: " + a[0]);
					break;
			}
		}
	}
}
