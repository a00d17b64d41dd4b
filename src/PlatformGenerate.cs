/*
 * At start, spawns ten platforms upward from the origin, each 2 to 4 units above the last, at a
 * random x within ±1.7.
 */
using UnityEngine;

public class PlatformGenerate : MonoBehaviour
{
    public GameObject platformPrefab;

    void Start()
    {
        Vector3 spawnPosition = new Vector3();
        for (int i=0; i<10; i++)
        {
            spawnPosition.x = Random.Range(-1.7f, 1.7f);
            spawnPosition.y +=  Random.Range(2f, 4f);

            Instantiate(platformPrefab, spawnPosition, Quaternion.identity);
        }
    }
}
