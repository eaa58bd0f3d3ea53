/*
 * A component whose only member is one static RadarEnabled flag.
 */
using System;
using UnityEngine;

[Serializable]
public class RadarSystem : MonoBehaviour
{
	public static bool RadarEnabled;
}
