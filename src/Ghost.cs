using System.Collections;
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

    public void SetGhosts(Sprite sprite)
    {
        spriteRenderer.sprite = sprite;
        StartCoroutine(fade());
    }

    /// <summary>
    /// The sprite is shown opaque first; a frame later the fade-out starts from there.
    /// </summary>
    IEnumerator fade()
    {
        spriteRenderer.DOFade(1f, 0f);
        yield return null;
        spriteRenderer.DOFade(0f, duration);
    }
}
