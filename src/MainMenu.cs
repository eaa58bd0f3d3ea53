using System;
using UnityEngine;

/// <summary>
/// The start of the screens: state 0 shows Play, Upgrade and How to Play; state 3 is the help
/// screen, which HowToPlay shows and its Back button closes.
/// </summary>
[Serializable]
public class MainMenu : MonoBehaviour
{
	public static int MAinMenuGUIState;

	public void OnGUI()
	{
		if (MAinMenuGUIState == 0)
		{
			if (GUI.Button(new Rect(Screen.width * .64f, Screen.height * .2f, Screen.width * .28f, Screen.height * .11f), "Play"))
				Application.LoadLevel("Submarine");
			if (GUI.Button(new Rect(Screen.width * .64f, Screen.height * .4f, Screen.width * .28f, Screen.height * .11f), "Upgrade"))
				Application.LoadLevel("Upgrade");
			if (GUI.Button(new Rect(Screen.width * .64f, Screen.height * .6f, Screen.width * .28f, Screen.height * .11f), "How to Play"))
				MAinMenuGUIState = 3;
		}
	}
}
