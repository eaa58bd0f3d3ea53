using System;
using UnityEngine;

[Serializable]
public class AirPlaneSupply : MonoBehaviour
{
	public bool Resupply;
	public Vector3 NewPosition;
}
