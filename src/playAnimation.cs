/*
 * Shows a sprite and a UI Image together and fires one Animator trigger picked by number; Stop
 * hides both again. The Image is fetched from this object in Awake, so Play and Stop rely on Awake
 * having run.
 */
using UnityEngine;
using UnityEngine.UI;

public class playAnimation : MonoBehaviour
{
    Image image;
    public Animator animator;
    public SpriteRenderer spriteRenderer;

    void Awake()
    {
        image = GetComponent<Image>();
    }
    /// <summary>
    /// Hides both renderers but fires no trigger, so the Animator keeps its current state.
    /// </summary>
    public void Stop()
    {
        spriteRenderer.enabled = false;
        image.enabled = false;
    }
    public void Play(int number)
    {
        spriteRenderer.enabled = true;
        image.enabled = true;
        // Cases 0 to 3 give n1 to n4, and 16 to 18 give dash, db and dc. The special triggers are
        // not in numeric order: 4 gives sp11 but 8 gives sp13, and 14 gives sp33. Any number
        // outside 0 to 18, such as -1 or 19, fires idle.
        switch (number)
        {
            case 0:
                animator.SetTrigger("n1");
                break;
            case 1:
                animator.SetTrigger("n2");
                break;
            case 2:
                animator.SetTrigger("n3");
                break;
            case 3:
                animator.SetTrigger("n4");
                break;
            case 4:
                animator.SetTrigger("sp11");
                break;
            case 5:
                animator.SetTrigger("sp12");
                break;
            case 6:
                animator.SetTrigger("sp21");
                break;
            case 7:
                animator.SetTrigger("sp22");
                break;
            case 8:
                animator.SetTrigger("sp13");
                break;
            case 9:
                animator.SetTrigger("sp23");
                break;
            case 10:
                animator.SetTrigger("sp31");
                break;
            case 11:
                animator.SetTrigger("sp32");
                break;
            case 12:
                animator.SetTrigger("sp41");
                break;
            case 13:
                animator.SetTrigger("sp42");
                break;
            case 14:
                animator.SetTrigger("sp33");
                break;
            case 15:
                animator.SetTrigger("sp43");
                break;
            case 16:
                animator.SetTrigger("dash");
                break;
            case 17:
                animator.SetTrigger("db");
                break;
            case 18:
                animator.SetTrigger("dc");
                break;
            default:
                animator.SetTrigger("idle");
                break;
        }

    }
}
