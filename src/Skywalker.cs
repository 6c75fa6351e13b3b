/*
 * Plays a particle effect while a collider tagged Player, Finish or Desapair is inside the
 * trigger. On exit it stops that effect and plays a second one, so particles needs at least two
 * entries.
 */
using UnityEngine;

public class Skywalker : MonoBehaviour
{
    public ParticleSystem[] particles;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")|| collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            particles[0].Play();

        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            particles[0].Stop();
            particles[1].Play();
        }
    }
    
}
