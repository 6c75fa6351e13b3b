/*
 * Each frame copies the parent's SpriteRenderer sprite into this object's SpriteMask or
 * SpriteRenderer, chosen by _type, so the mask or copy keeps matching the parent's current sprite.
 */
using UnityEngine;

/// <summary>
/// SpriteRendererMask 的控制类
/// </summary>
public class maskControle : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;
    private SpriteMask spriteMask;
    private SpriteRenderer _spriteRenderer;

    public enum type
    {
        mask,
        sprite
    }
    public type _type;

    private void Awake()
    {
        spriteRenderer = transform.parent.GetComponent<SpriteRenderer>();
        // Only the component for the _type set before Awake is fetched, so changing _type at
        // runtime leaves the other field null; the parent must also have a SpriteRenderer.
        switch (_type)
        {
            case type.mask:
                spriteMask = GetComponent<SpriteMask>();
                break;
            case type.sprite:
                _spriteRenderer = GetComponent<SpriteRenderer>();
                break;
            default:
                break;
        }
    }

    private void Update()
    {
        GetSprite();
    }
    private void GetSprite()
    {
        switch (_type)
        {
            case type.mask:
                spriteMask.sprite = spriteRenderer.sprite;
                break;
            case type.sprite:
                _spriteRenderer.sprite = spriteRenderer.sprite;
                break;
            default:
                break;
        }
    }
}
