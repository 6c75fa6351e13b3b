/*
 * Hides this object's sprite while a collider tagged Player or Finish is inside its trigger, and
 * shows it again when that collider leaves.
 */
using UnityEngine;

public class WarMask : MonoBehaviour
{
    /// <summary>
    /// War战争迷雾遮罩
    /// </summary>
    SpriteRenderer spriteRenderer;
    void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Only the renderer is switched off. The object and its collider stay active, so the exit
        // event still arrives.
        if (collision.CompareTag("Player")||collision.CompareTag("Finish"))
        {
            spriteRenderer.enabled = false;
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") || collision.CompareTag("Finish"))
        {
            spriteRenderer.enabled = true;
        }
    }

}
