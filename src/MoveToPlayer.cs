/*
 * Keeps this object under the BackpackSystem instance, copying its x and z with y fixed at zero.
 */
using UnityEngine;

public class MoveToPlayer : MonoBehaviour
{
    private Transform player;
    private void Start()
    {
        player = BackpackSystem.Instance.transform;
    }

    private void Update()
    {
        // Runs only on every tenth frame, so the follow can lag by up to nine frames.
        if (Time.frameCount % 10 == 0)
        {
            transform.position = new Vector3(player.position.x, 0, player.position.z);
        }
    }
}
