/*
 * Spawns boxPrefab at this object's position and rotation 2 seconds after start, then every 120
 * seconds.
 */
using UnityEngine;

public class AirPlaneSystem : MonoBehaviour
{
    public GameObject boxPrefab;

    private float timer = 2f;

    void Update()
    {
        if(timer <= 0)
        {
            timer = 120f;
            Instantiate(boxPrefab, transform.position, transform.rotation);
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }
}
