using System;
using UnityEngine;

[Serializable]
public class EnemyTorpedo : MonoBehaviour
{
	public int torpedo_timer;
}
