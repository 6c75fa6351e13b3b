/*
 * Maps a combo step number to an Animator trigger on the play field; the Combo enum sets the
 * numbering, with idle as 0 and nor1 to nor4 as 1 to 4.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComboShow : MonoBehaviour
{
    public enum Combo
    {
        idle,
        nor1,
        nor2,
        nor3,
        nor4,
        sp2b,
        sp2bb,
        sp2bbb,
        sp2c,
        sp2cc,
        sp2ccc,
        sp4b,
        sp4bb,
        sp4bbb,
        sp4c,
        sp4cc,
        sp4ccc,
        db,
        dc,
    }

    public Animator play;

    void SetAnimator(int i)
    {
        switch (i)
        {
            case 0:
                break;
            case 1:
                play.SetTrigger("start");
                break;
            case 2:
                play.SetTrigger("normal2");
                break;
            case 3:
                play.SetTrigger("normal3");
                break;
            case 4:
                play.SetTrigger("normal4");
                break;
            // (int)Combo.sp2b is 5, so it fires the same normal4 trigger as 4; 0 and all other
            // values leave the animator unchanged.
            case (int)Combo.sp2b:
                play.SetTrigger("normal4");
                break;
            default:
                break;
        }
    }
}
