/*
 * Recycles a platform when its collision with an object tagged DeadZone ends. It moves the
 * platform 20 to 22 units higher at a random x within the min/max range. It keeps drawing new
 * spots until no other platform lies within minDistance.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
    public float minX = -1.7f; public float maxX = 1.7f;
    public float minYOffset = 20f; public float maxYOffset = 22f;
    public float minDistance = 1.5f;

    void OnCollisionExit2D(Collision2D collision) 
    {
        if (collision.collider.CompareTag("DeadZone"))
        {
            Vector3 newPosition;
            do {
                float newX = Random.Range(minX, maxX);
                float newY = transform.position.y + Random.Range(minYOffset, maxYOffset);
                newPosition = new Vector3(newX, newY, 0);
            } while (!CheckPosition(newPosition));
            
            transform.position = newPosition;
        }
    }

    bool CheckPosition(Vector3 newPosition)
    {
        // Each candidate spot is checked against every Platform currently in the scene except this
        // one.
        Platform[] platforms = FindObjectsOfType<Platform>();
        foreach (Platform platform in platforms)
        {
            if (platform != this && Vector3.Distance(newPosition, platform.transform.position) < minDistance)
            {
                return false;
            }
        }
        return true;
    }
}
