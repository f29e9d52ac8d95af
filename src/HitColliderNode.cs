/*
 * Component with no behaviour of its own; its one method is empty.
 */
using UnityEngine;

public class HitColliderNode : MonoBehaviour {

    void Main()
    {
    }

}
