/*
 * Moves the object each frame by the horizontal and vertical input axes, rotated into the main
 * camera's orientation. When rotatePlayer is set, it turns the object toward the direction of
 * travel using Cinemachine damping. If Sphere is assigned, it then snaps the object onto the
 * sphere's surface and aligns its up axis with the outward direction.
 */
using Cinemachine.Utility;
using UnityEngine;

/// <summary>
/// 可以以推移球體的方式移動，目前廢置。
/// </summary>
public class PlayerMoveOnSphere : MonoBehaviour
{
    public SphereCollider Sphere;
    public float speed = 5;
    public bool rotatePlayer = true;
    public float rotationDamping = 0.5f;

    void Update()
    {
        // Read the inputs
        var move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));

        // Get it into world space
        if (move.magnitude > 0)
        {
            // A pitched camera gives the move a vertical part; the sphere snap below removes any
            // drift off the surface.
            move = Camera.main.transform.rotation * move;
            if (move.magnitude > 0.001f)
            {
                transform.position += move * (speed * Time.deltaTime);

                // Update orientation
                if (rotatePlayer)
                {
                    const float kRotationSlowDown = 1;
                    // Damp returns the fraction of the remaining turn to apply this frame, which
                    // Slerp then uses as its blend factor.
                    var damping = Cinemachine.Utility.Damper.Damp(
                        1, rotationDamping * kRotationSlowDown, Time.deltaTime);
                    var newRot = Quaternion.LookRotation(move.normalized, transform.up);
                    transform.rotation = Quaternion.Slerp(transform.rotation, newRot, damping);
                }
            }
        }
        // Hug the sphere
        if (Sphere != null)
        {
            var up = (transform.position - Sphere.transform.position).normalized;
            var forward = transform.forward.ProjectOntoPlane(up);
            // With radius 5 and a y scale of 2, the object's centre is placed 6 units from the
            // sphere's centre, half its height above the surface.
            transform.position 
                = Sphere.transform.position + up * (Sphere.radius + transform.localScale.y / 2);
            transform.rotation = Quaternion.LookRotation(forward, up);
        }
    }
}
