using UnityEngine;

/// <summary>
/// Sample script that simulates a wheel rotation based on a constant torque and slows down the wheel as soon as there is no force.
/// </summary>
public class ExampleWheelController : MonoBehaviour
{
    /// <summary>
    /// Torque uses ForceMode.Acceleration, so the wheel's mass does not change the spin-up.
    /// </summary>
    public float acceleration;
    public Renderer motionVectorRenderer;

    private Rigidbody m_Rigidbody;

    private void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // This raises the Rigidbody's angular speed cap so the wheel can spin fast enough for
        // visible blur.
        m_Rigidbody.maxAngularVelocity = 100.0f;
    }

    /// <summary>
    /// Each frame adds torque from the arrow keys, then sends a blur amount of -angularVelocity.x /
    /// 100 clamped to ±0.25. For example, -40 rad/s gives 0.4, which is sent as 0.25.
    /// </summary>
    private void Update()
    {
        // With no arrow key held, no torque is added.
        if (Input.GetKey(KeyCode.UpArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3(-1.0f, 0.0f, 0.0f) * acceleration, ForceMode.Acceleration);
        else if (Input.GetKey(KeyCode.DownArrow))
            m_Rigidbody.AddRelativeTorque(new Vector3( 1.0f, 0.0f, 0.0f) * acceleration, ForceMode.Acceleration);

        // Amount of Motion Blur is the objects velocity at the "shutter speed".
        // This is an arbitrary simplification of the calculation for "shutter speed" but works for this demo scene.
        var angularMotionAmount = -m_Rigidbody.angularVelocity.x / 100.0f;

        // Shader Graph: Usually your geomerty will use Motion Vectors for Object Motion, there is however a separate property to 
        // influence the magnitude of Motion Blur (e.g. for artistic effect). First setup a Vector2 named "_MotionAmount":
        // Graph Inspector > Blackboard [+] > Vector 2
        // Next add a multiply node:
        // First input is motion vectors, second input is "_MotionVector", plugged into the vertex motion vector input.
        // For UnlitGraph, see graph to see how multiply node is placed between noise and motion vectors.

        if (motionVectorRenderer)
        {
	        // In Unity 2020.2 and above: For static use Cache Property ID, for procedural use Get Property ID node:
	        // https://docs.unity3d.com/Packages/com.unity.shadergraph@8.1/manual/Get-Property-ID-Node.html
	        motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(angularMotionAmount, -0.25f, 0.25f));
        }
    }

    /// <summary>
    /// Property IDs are looked up once, so the per-frame SetFloat avoids a string lookup.
    /// </summary>
    static class Uniforms
    {
	    internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");
    }
}
