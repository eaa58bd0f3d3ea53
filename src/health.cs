using System;
using UnityEngine;

/// <summary>
/// An enemy's health: at 0 or below the enemy is destroyed and NodeSystem.TotalEnemyKill counts it.
/// </summary>
[Serializable]
public class health : MonoBehaviour
{
	public float Health;

	public void Update()
	{
		if (Health <= 0)
		{
			NodeSystem.TotalEnemyKill++;
			Destroy(gameObject);
		}
	}
}
