using System;
using UnityEngine;

[Serializable]
public class TMMissle : MonoBehaviour
{
	public GameObject TargetObject;
}
