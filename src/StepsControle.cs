/*
 * Switches the player's footstep sound to changto while a Player, Finish or Desapair collider is
 * inside this trigger, and back to _default when it leaves.
 */
using UnityEngine;

public class StepsControle : MonoBehaviour
{
    audioControler audioControler;
    public audioControler.Clips changto = audioControler.Clips.grass;
    public audioControler.Clips _default = audioControler.Clips.stone;

    protected void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            // The audioControler comes from the first matching collider and is kept, so later
            // colliders carrying their own audioControler still change that first one.
            if (this.audioControler == null)
            {
                this.audioControler = collision.GetComponent<audioControler>();
            }
            this.audioControler.footsteps = changto;
        }
    }
    protected void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            if (this.audioControler == null)
            {
                this.audioControler = collision.GetComponent<audioControler>();
            }
            this.audioControler.footsteps = _default;
        }
    }
}
