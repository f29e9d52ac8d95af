/*
 * Picks one of the configured hint strings at random.
 */
using System;
using UnityEngine;

[Serializable]
public class RandomHint : MonoBehaviour
{
    public string[] hints;

    public virtual string hint()
    {
        // The integer overload excludes the max, which keeps the index in range.
        int index = UnityEngine.Random.Range(0, hints.Length);
        return hints[index];
    }

    public virtual void Main()
    {
    }
}
