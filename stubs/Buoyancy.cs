// Stand-in for the buoyancy asset: BuoyancyForce keeps the volume its body displaces,
// FluidVolume marks an object as water. No forces are applied here.
using System;
using UnityEngine;

[Serializable]
public class BuoyancyForce : MonoBehaviour
{
	// Displaced volume, from the body's BoxCollider size at the last Recalculate.
	public float volume;

	public virtual void Recalculate()
	{
		BoxCollider box = (BoxCollider)GetComponent(typeof(BoxCollider));
		if (box == null)
			volume = 0;
		else
			volume = Mathf.Abs(box.size.x * box.size.y * box.size.z);
	}
}

[Serializable]
public class FluidVolume : MonoBehaviour
{
}
