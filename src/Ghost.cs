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
        StopAllCoroutines();
        spriteRenderer.sprite = sprite;
        StartCoroutine(fade());
    }

    /// <summary>
    /// Once faded out, the sprite is taken away and the renderer made opaque again, so the next
    /// ghost starts fully shown.
    /// </summary>
    IEnumerator fade()
    {
        spriteRenderer.DOFade(0f, duration);
        yield return new WaitForSeconds(duration);
        spriteRenderer.sprite = null;
        spriteRenderer.DOFade(1f, 0f);
    }
}
