using System;
using UnityEngine;

/// <summary>
/// An enemy torpedo: it runs Speed units a fixed step at the ship (tagged "Player"), and on
/// reaching it the ship loses Damage health unless the shield is on. torpedo_timer counts its fixed
/// steps (the plasma canon adds to it); past 1000 the torpedo sinks, and so it does at once while
/// the torpedo hack is on.
/// </summary>
[Serializable]
public class EnemyTorpedo : MonoBehaviour
{
	public int torpedo_timer;
	public float Speed = 1;
	public int Damage = 300;
	private GameObject Ship;

	public void Start()
	{
		Ship = GameObject.FindGameObjectsWithTag("Player")[0];
	}

	public void FixedUpdate()
	{
		torpedo_timer++;
		if (torpedo_timer > 1000 || NodeSystem.Tech_TorpedoHack)
		{
			Destroy(gameObject);
		}
		else if (Vector3.Distance(transform.position, Ship.transform.position) > Speed)
		{
			transform.LookAt(Ship.transform.position);
			transform.position = transform.position + transform.forward * Speed;
		}
		else
		{
			if (!NodeSystem.Tech_ShieldActive)
			{
				ShipController.ShipHealth -= Damage;
			}
			Destroy(gameObject);
		}
	}
}
