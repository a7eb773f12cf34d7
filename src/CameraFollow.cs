using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    [SerializeField]
    private Transform target;               // Target for camera to look at
    [SerializeField]
    private Vector3 offsetPosition;         // Camera position relative to target
    [SerializeField]
    private Space offsetPositionSpace = Space.Self;     // Are position offsets relative to target or world space?
    [SerializeField]
    private bool lookAt = true;             // Should the camera look at the target?


    private void Update()
    {
        Refresh();
    }

    // Refresh position and rotation of camera
    public void Refresh()
    {
        

        // Without a target the camera stays where it is and logs a warning every frame.
        if (this.target == null)
        {
            Debug.LogWarning("Missing target ref !", this);

            return;
        }

        // compute position
        if (this.offsetPositionSpace == Space.Self)
        {
            // In Self space the offset turns with the target. For example, (0, 2, -5) stays behind
            // and above it as it rotates.
            this.transform.position = this.target.TransformPoint(this.offsetPosition);
        }
        else
        {
            this.transform.position = this.target.position + this.offsetPosition;
        }

        // compute rotation
        if (this.lookAt)
        {
            this.transform.LookAt(this.target);
        }
        else
        {
            // Copies the target's facing instead of aiming at it, so the view points where the
            // target points.
            this.transform.rotation = this.target.rotation;
        }
    }
}
