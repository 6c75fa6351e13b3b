/*
 * Carries tagged colliders with this object. Entering records this object's position and shows
 * game, each stay step shifts the collider by how far this object moved since that record, and
 * leaving hides game.
 */
using UnityEngine;

public class MoveTogether : MonoBehaviour
{
    private Vector3 vector3_past;
    public GameObject game;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            vector3_past = transform.position;
            game.SetActive(true);

        }

    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            try
            {
                // If this object moved from x 2 to x 2.5 since the last step, the collider is
                // shifted 0.5 on x.
                collision.transform.position += transform.position - vector3_past;
            }
            catch { }
            vector3_past = transform.position;
        }
    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            game.SetActive(false);

        }
    }
}
