/*
 * Every fifth frame, copies the player's yaw into northDirection and, when a target exists,
 * rotates missionLayer to point from the target toward this object, combined with that yaw.
 */
using UnityEngine;
using UnityEngine.UI;



public class ArrowIndicator : MonoBehaviour
{
    public Transform target;
    public Transform player;
    public RectTransform missionLayer;
    public Vector3 northDirection;

    public Quaternion missionDirection;

    void Update()
    {
        if ((Time.frameCount % 5) == 0)
        {
            ChangeNorthDirection();
            if (target != null)
            {
                ChangeMissionDirection();
            }
        }

    }
    void ChangeNorthDirection()
    {
        northDirection.z = player.eulerAngles.y;
    }
    void ChangeMissionDirection()
    {
        Vector3 targetDir = transform.position - target.position;

        missionDirection = Quaternion.LookRotation(targetDir);

        // Takes the yaw-only look rotation, whose x and z components are zero for a level
        // direction, and moves its negated y component into z so the UI layer spins about its own
        // z axis.
        missionDirection.z = -missionDirection.y;
        missionDirection.x = 0f;
        missionDirection.y = 0f;

        missionLayer.localRotation = missionDirection * Quaternion.Euler(northDirection);
    }
}
