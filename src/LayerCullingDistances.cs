using System;
using UnityEngine;

[Serializable]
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
        // Unity reads one distance per layer, 32 entries; a zero entry keeps the far clip plane,
        // so only layers 12 to 14 are cut short.
        float[] a = new float[32];
        a[12] = distanceToCull;
        a[13] = distanceToCullLONG;
        a[14] = distanceToCullRiver;
        camera.layerCullDistances = a;
    }

    public virtual void Main()
    {
        new AddComponentMenu("Camera/CullingDistances");
    }
}
