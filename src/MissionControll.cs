using System;
using UnityEngine;

/// <summary>
/// Holds the selected mission, the target of the tech menu's teleport.
/// </summary>
[Serializable]
public class MissionControll : MonoBehaviour
{
	public static GameObject SelectedMission;
	public GameObject Mission;

	public void Start()
	{
		SelectedMission = Mission;
	}
}
