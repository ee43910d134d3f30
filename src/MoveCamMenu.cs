/*
 * Moves the camera in a circle around its starting position, within its own right/up plane.
 */
using UnityEngine;

public class MoveCamMenu : MonoBehaviour
{
    private Vector3 pos;
    private float size = 1f;
    private float speed = 0.5f;
    private void Start()
    {
        pos = transform.position;
    }

    private void Update()
    {
        // Sin on right and Cos on up trace a circle of radius size; at time zero the camera starts
        // size units above pos.
        transform.position = pos + transform.right * Mathf.Sin(Time.time * speed) * size
            + transform.up * Mathf.Cos(Time.time * speed) * size;
    }
}
