using UnityEngine;
using DG.Tweening;

/// <summary>
/// One afterimage of a ghost pool: NumberPool places it, SetGhosts shows the sprite and fades it out.
/// </summary>
public class Ghost : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private float duration = 0.5f;

    private void Awake()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    /// <summary>
    /// The first tween shows it opaque at once, the second then fades it to nothing.
    /// </summary>
    public void SetGhosts(Sprite sprite)
    {
        spriteRenderer.sprite = sprite;
        spriteRenderer.DOFade(1f, 0f);
        spriteRenderer.DOFade(0f, duration);
    }
}
