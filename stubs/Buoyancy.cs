// Stand-in for the buoyancy asset: BuoyancyForce floats its body on the water, FluidVolume marks an
// object as water (the top of its BoxCollider is the water line).
using System;
using UnityEngine;

[Serializable]
public class BuoyancyForce : MonoBehaviour
{
	// Displaced volume, from the body's BoxCollider size at the last Recalculate.
	public float volume;
	// the water's mass per unit of volume, and how much it damps the body's rise and fall
	public float density = 1, damping = 1;

	public virtual void Recalculate()
	{
		BoxCollider box = (BoxCollider)GetComponent(typeof(BoxCollider));
		if (box == null)
			volume = 0;
		else
			volume = Mathf.Abs(box.size.x * box.size.y * box.size.z);
	}

	// While the body is over a FluidVolume's box, its weight pulls it down and each eighth of its
	// box lifts it at the eighth's middle by the part of it under the water line, damped.
	public virtual void FixedUpdate()
	{
		Rigidbody body = rigidbody;
		BoxCollider box = (BoxCollider)GetComponent(typeof(BoxCollider));
		Vector3 at = transform.position;
		foreach (FluidVolume water in FindObjectsOfType<FluidVolume>())
		{
			BoxCollider w = (BoxCollider)water.GetComponent(typeof(BoxCollider));
			Vector3 c = water.transform.TransformPoint(w.center), half = Vector3.Scale(w.size, water.transform.lossyScale) / 2;
			if (Mathf.Abs(at.x - c.x) > half.x || Mathf.Abs(at.z - c.z) > half.z)
				continue;
			body.AddForce(Vector3.down * 9.81f, ForceMode.Acceleration);
			// the box's height in the world
			float h = Mathf.Abs(transform.right.y) * box.size.x + Mathf.Abs(transform.up.y) * box.size.y + Mathf.Abs(transform.forward.y) * box.size.z;
			for (int i = 0; i < 8; i++)
			{
				Vector3 r = transform.TransformPoint(box.center + Vector3.Scale(box.size, new Vector3(i % 2 - 0.5f, i / 2 % 2 - 0.5f, i / 4 - 0.5f)) / 2) - at;
				float under = volume / 8 * Mathf.Clamp01((c.y + half.y - at.y - r.y) * 2 / h + 0.5f);
				Vector3 f = Vector3.up * under * (density * 9.81f - damping * (body.velocity + Vector3.Cross(body.angularVelocity, r)).y);
				body.AddForce(f, ForceMode.Force);
				body.AddTorque(Vector3.Cross(r, f), ForceMode.Force);
			}
		}
	}
}

[Serializable]
public class FluidVolume : MonoBehaviour
{
}
