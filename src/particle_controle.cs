/*
 * Stops the linked particle system delayStop seconds after Start, through a named Invoke call.
 */
using UnityEngine;

public class particle_controle : MonoBehaviour
{
    public ParticleSystem ps;
    public float delayStop;
    void Start()
    {
        Invoke("StopParticle", delayStop);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void StopParticle()
    {
        ps.Stop();
    }
}
