/*
 * Moves the camera up to the followed transform's height, but never down, keeping its own x and z.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform doodlePos;
    void Update()
    {
        if(doodlePos.position.y > transform.position.y)
        {
            transform.position = new Vector3(
                transform.position.x, 
                doodlePos.position.y, 
                transform.position.z
            );
        }
    }
}
