using System;
using UnityEngine;

/// <summary>
/// The resupply plane: while Resupply, it flies Speed units a fixed step toward NewPosition; over
/// it, it fills the ship's fuel and torpedoes, clears Resupply and is deactivated until the ship
/// sends it again.
/// </summary>
[Serializable]
public class AirPlaneSupply : MonoBehaviour
{
	public bool Resupply;
	public Vector3 NewPosition;
	public float Speed = 10;

	public void FixedUpdate()
	{
		if (!Resupply)
		{
			return;
		}
		if (Vector3.Distance(transform.position, NewPosition) > Speed)
		{
			transform.LookAt(NewPosition);
			transform.position = transform.position + transform.forward * Speed;
			return;
		}
		ShipController.DieselStatus = NodeSystem.Ship_OilTank;
		ShipController.TorpedoAmount = NodeSystem.TorpedoMaxAmount;
		Resupply = false;
		gameObject.SetActive(false);
	}
}
