using System;
using UnityEngine;

/// <summary>
/// A point of the river's current. Each kayaker is pushed by the marker closest to it (tag "currentMarker").
/// </summary>
[Serializable]
public class CurrentMarker : MonoBehaviour
{
	//direction the water flows in at this marker
	public Vector3 currentModyfier = Vector3.forward;
	//how hard it pushes (an acceleration)
	public float currentsForce = 1;
}
