using System;
using UnityEngine;

/// <summary>
/// A missile: it flies Speed units a fixed step toward TargetObject, and on reaching it destroys it
/// and counts the kill; with its target gone it is destroyed. The Tomahawk is launched with no
/// TargetObject: it takes the locked torpedo target, and when its flight ends it raises
/// NodeSystem.StrategyCamFallback, which brings the periscope view back.
/// </summary>
[Serializable]
public class TMMissle : MonoBehaviour
{
	public GameObject TargetObject;
	public float Speed = 10;
	private bool Tomahawk;

	public void Start()
	{
		if (TargetObject == null)
		{
			TargetObject = NodeSystem.TorpedoTarget;
			Tomahawk = true;
		}
	}

	public void FixedUpdate()
	{
		if (TargetObject != null && Vector3.Distance(transform.position, TargetObject.transform.position) > Speed)
		{
			transform.LookAt(TargetObject.transform.position);
			transform.position = transform.position + transform.forward * Speed;
			return;
		}
		if (TargetObject != null)
		{
			Destroy(TargetObject);
			NodeSystem.TotalEnemyKill++;
		}
		if (Tomahawk)
		{
			NodeSystem.StrategyCamFallback = true;
		}
		Destroy(gameObject);
	}
}
