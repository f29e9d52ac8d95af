/*
 * Turns this map camera to match the player's heading, after finding the object tagged Player 1.5
 * seconds into the scene.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MapCamScript : MonoBehaviour
{
    public Transform player;

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1.5f);
        player = GameObject.FindWithTag("Player").transform;
    }

    public virtual void LateUpdate()
    {
        if (player != null)
        {
            // Only yaw is copied, so the camera keeps its own pitch and roll.
            var angles = transform.eulerAngles;
            angles.y = player.eulerAngles.y;
            transform.eulerAngles = angles;
        }
    }

    public virtual void Main()
    {
    }
}
