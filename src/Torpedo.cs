using System;
using UnityEngine;

/// <summary>
/// A launched torpedo: it takes the locked target when it starts and runs NodeSystem.TorpedoSpeed
/// units a fixed step, turning toward the target while it exists. On reaching it the target loses
/// NodeSystem.TorpedoDamage, twice that with the torpedo boost; past NodeSystem.TorpedoRange the
/// torpedo sinks.
/// </summary>
[Serializable]
public class Torpedo : MonoBehaviour
{
	private GameObject Target;
	private float Travelled;

	public void Start()
	{
		Target = NodeSystem.TorpedoTarget;
	}

	public void FixedUpdate()
	{
		if (Target != null)
		{
			if (Vector3.Distance(transform.position, Target.transform.position) <= NodeSystem.TorpedoSpeed)
			{
				Target.GetComponent<health>().Health -= NodeSystem.Tech_TorpedoDamageBoost ? NodeSystem.TorpedoDamage * 2 : NodeSystem.TorpedoDamage;
				Destroy(gameObject);
				return;
			}
			transform.LookAt(Target.transform.position);
		}
		transform.position = transform.position + transform.forward * NodeSystem.TorpedoSpeed;
		Travelled += NodeSystem.TorpedoSpeed;
		if (Travelled > NodeSystem.TorpedoRange)
		{
			Destroy(gameObject);
		}
	}
}
