using System;
using UnityEngine;

[Serializable]
public class health : MonoBehaviour
{
	public float Health;
}
