/*
 * Gives the attached camera its own culling distances for layers 12, 13 and 14, taken from the
 * three inspector fields when the scene starts.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera/CullingDistances")]
public class LayerCullingDistances : MonoBehaviour
{
    public float distanceToCull;
    public float[] layerCullDistances;
    public float distanceToCullLONG;
    public float distanceToCullRiver;

    public LayerCullingDistances()
    {
        this.distanceToCull = 50;
        this.distanceToCullLONG = 50;
        this.distanceToCullRiver = 100;
    }

    public virtual void Start()
    {
        // Entries left at zero fall back to the camera's far clip plane.
        float[] distances = new float[32];
        distances[12] = distanceToCull;
        distances[13] = distanceToCullLONG;
        distances[14] = distanceToCullRiver;
        camera.layerCullDistances = distances;
    }

    public virtual void Main()
    {
    }
}
