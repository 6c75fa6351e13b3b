/*
 * Shows a brief hurt flash. In 2D mode, this object's SpriteRenderer copies its parent's sprite.
 * ShowBehurt makes it visible, and it is hidden again once the shared timer i reaches delay. In 3D
 * mode, ShowBehurt switches a StateMachine to state 1 instead. Awake fetches components only for
 * the mode in type, so type must be set before Awake runs. Update drives the countdown through the
 * shared fields i and able.
 */
using Pixelplacement;
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Behurt : MonoBehaviour
{
    private SpriteRenderer SpriteRenderer;
    private SpriteRenderer spriteRenderer_Parent;
    private Material material;
    public enum Type
    {
        twoD,
        threeD
    }
    public Type type = Type.twoD;
    StateMachine stateMachine;

    void Awake()
    {
        switch (type)
        {
            case Type.twoD:
                SpriteRenderer = GetComponent<SpriteRenderer>();
                material = SpriteRenderer.material;

                // 2D mode needs a parent with a SpriteRenderer, because every step of the flash
                // reads the parent's current sprite.
                spriteRenderer_Parent = transform.parent.GetComponent<SpriteRenderer>();
                break;
            case Type.threeD:
                if(stateMachine == null)
                {
                    stateMachine = GetComponent<StateMachine>();
                }
               
                break;
            default:
                break;
        }



    }

    private void Update()
    {
        CoundDown();
    }
    public float delay = 0.12f;
    /// <summary>
    /// Seconds since the last ShowBehurt. It starts at 1, so with the default delay the flash
    /// already counts as expired.
    /// </summary>
    float i = 1;
    private void CoundDown()
    {
        // In 3D mode SpriteRenderer is never assigned, so this branch runs only in 2D.
        if(able && type == Type.twoD)
        {
            // The check comes before the increment. With delay 0.12 at 60 fps (about 0.0167 s per
            // frame), i passes 0.12 after eight increments, and the sprite is hidden on the
            // following frame.
            if(i >= delay)
            {
                able = false;
                SpriteRenderer.sprite = spriteRenderer_Parent.sprite;
                SpriteRenderer.enabled = false;
                return;
            }
            i += Time.deltaTime;
            // The sprite is copied every frame, so the flash keeps matching whatever sprite the
            // parent currently shows.
            SpriteRenderer.sprite = spriteRenderer_Parent.sprite;
        }
    }

    void SetVisible(bool enable)
    {
        SpriteRenderer.sprite = spriteRenderer_Parent.sprite;
        SpriteRenderer.enabled = enable;
    }

    public void ShowBehurt()
    {
        switch (type)
        {
            case Type.twoD:
                i = 0;
                SpriteRenderer.sprite = spriteRenderer_Parent.sprite;
                SpriteRenderer.enabled = true;
                able = true;
                break;
            case Type.threeD:
                // The timer is reset here too, but CoundDown skips 3D mode, so nothing in this
                // class moves the StateMachine out of state 1.
                stateMachine.ChangeState(1);
                i = 0;
                able = true;
                break;
            default:
                break;
        }

        
    }
    /// <summary>
    /// True while a 2D flash is counting down. ShowBehurt sets it, and CoundDown clears it.
    /// </summary>
    bool able = false;
}
