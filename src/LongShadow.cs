/*
 * Shows a shadow sprite while another collider is inside this trigger and turns toward it:
 * entering stores that collider's object as target, each stay step rotates the object toward or
 * away from it, and exit clears the target and hides the sprite.
 */
using UnityEngine;

public class LongShadow : MonoBehaviour
{
    public SpriteRenderer spriteRenderer;
    private GameObject target;
    private CircleCollider2D circleCollider;
    public enum Direction
    {
        down,
        up
    }
    public Direction direction;
    private void Awake()
    {
        circleCollider = GetComponent<CircleCollider2D>();
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        target = null;
        spriteRenderer.enabled = false;
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        try
        {
            // With the shadow at (0,0) and the target at (2,0), down sets up to (2,0,0), pointing
            // at the target, and up sets it to (-2,0,0).
            switch (direction)
            {
                case Direction.down:
                    transform.up = target.transform.position - transform.position;
                    break;
                case Direction.up:
                    transform.up = transform.position - target.transform.position;
                    break;
                default:
                    break;
            }
        }
        catch
        {
            // Reached when target is null, for instance after an exit; the rotation is then
            // skipped for that step.
            return;
        }

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        target = collision.gameObject;
        spriteRenderer.enabled = true;
    }
}
