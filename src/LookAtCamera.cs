/*
 * After every Update, resets the rotation to identity (LookRotation of world forward), skipping
 * this when no main camera was found.
 */
using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    Transform m_camera;

    void Awake()
    {
        m_camera = Camera.main.transform;
    }

    void LateUpdate()
    {
        if (m_camera == null)
        {
            return;
        }
        transform.rotation = Quaternion.LookRotation(Vector3.forward);
    }
}
