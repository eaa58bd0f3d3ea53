using System;
using UnityEngine;

/// <summary>
/// Keeps the water around the ship: every 1000 frames, or on the next frame after Intervaller is
/// set past that, the water object moves to the ship's x and z.
/// </summary>
[Serializable]
public class Enviroment_Controller : MonoBehaviour
{
	public GameObject WaterObject;
	public GameObject Ship;
	public static int Intervaller;
	private static Enviroment_Controller Current;

	public void Awake()
	{
		Current = this;
	}

	public void Update()
	{
		Intervaller++;
		if (Intervaller > 1000)
		{
			WaterObjectPassToShip();
			Intervaller = 0;
		}
	}

	public static void WaterObjectPassToShip()
	{
		Vector3 ship = Current.Ship.transform.position;
		Current.WaterObject.transform.position = new Vector3(ship.x, Current.WaterObject.transform.position.y, ship.z);
	}
}
