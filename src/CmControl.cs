/*
 * Each physics step moves the camera a smoothspeed fraction of the way toward target plus offset,
 * then aims it at target.
 */
using UnityEngine;

public class CmControl : MonoBehaviour
{
    public Transform target; // player
    public Vector3 offset;
    public float smoothspeed = 0.125f;
    public float rotationDamping = 3.0f;
    public float distance = 10.0f;

    void FixedUpdate()
    {
        Vector3 desiredPosition = target.position + offset;
        transform.position = Vector3.Lerp(transform.position, desiredPosition, smoothspeed);
        transform.rotation = target.rotation;
        transform.LookAt(target);
    }
}
