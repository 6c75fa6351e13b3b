/*
 * Sets a particle system's start rotation once, in Start, from the z angle of its grandparent plus
 * a fixed offset.
 */
using UnityEngine;

public class TurnAround : MonoBehaviour
{
    ParticleSystem ParticleSystem;
    public float angle;
    private void Awake()
    {
        ParticleSystem = GetComponent<ParticleSystem>();
    }
    private void Start()
    {
        TurnAroundByPanrent();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void TurnAroundByPanrent()
    {
        var main = ParticleSystem.main;
        // The angle is converted to radians and negated for startRotation. A grandparent at 90°
        // with angle 0 gives -π/2. Both a parent and a grandparent must exist.
        main.startRotation = -Mathf.Deg2Rad * (transform.parent.parent.transform.eulerAngles.z + angle);
    }
}
