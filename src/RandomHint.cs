using System;
using UnityEngine;

[Serializable]
public class RandomHint : MonoBehaviour
{
    public string[] hints;

    public virtual string hint()
    {
        string coin = (null);
        // Integer Range excludes the upper bound, so index stays within hints.
        int index = UnityEngine.Random.Range(0, hints.Length);
        coin = hints[index];
        return coin;
    }

    public virtual void Main()
    {
    }
}
