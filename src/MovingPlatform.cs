/*
 * While this trigger overlaps anything tagged Platform, the assigned collider is off and the
 * particles are stopped; leaving the overlap restores both.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour
{
    public Collider2D collider2;
    public ParticleSystem particle;
    /// <summary>
    /// 移动平台无法移动判断
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Platform"))
        {
            collider2.enabled = false;
            particle.Stop();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Platform"))
        {
            collider2.enabled = true;
            particle.Play();
        }
    }

}
