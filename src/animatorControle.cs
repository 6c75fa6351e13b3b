/*
 * Caches this object's Animator on wake so other code can switch it on or off; SetAnimatorEnable
 * only switches it off.
 */
using UnityEngine;

public class animatorControle : MonoBehaviour
{
    private Animator animator;
    void Awake()
    {
        try
        {
            this.animator = this.GetComponent<Animator>();
        }
        catch { }
        
    }

    public void AnimatorEnable(bool i)
    {
        this.animator.enabled = i;
    }

    public void SetAnimatorEnable()
    {
        this.animator.enabled = false;
    }
}
