/*
 * Drives the in-game pause menu: Cancel input, or a direct call to Cancel_android, alternates
 * between MenuOp, which locks player input, pauses HandUp and plays the open animation, and
 * MenuED, which reverses all three. Page switches between two animated sub-pages and a quit panel,
 * with ResetAll hiding the others first. A one-second cooldown in unscaled time and the CloseInput
 * switch both gate the toggle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuInBattle : MonoBehaviour
{
    public Animator[] animators;
    public GameObject quit;

    /**菜单状态记录**/
    private int backup = 99;
    /// <summary>
    /// True means the menu is closed, so the next toggle opens it; MenuOp and MenuED each flip it.
    /// </summary>
    private bool open = true;
    /*******************/

    public static MenuInBattle instance;

    private bool cancel = true;
    private bool once = true;
    private HandUp handUp;
    private Animator animator;
    private void Update()
    {
        Cancel();
    }
    private void Awake()
    {
        instance = this;
        animator = GetComponent<Animator>();
        handUp = GetComponent<HandUp>();
    }
    public void MenuOp()
    {
        CaraMove.instance.LockInput_3(true);
        ResetAll(99);

        animator.SetTrigger("op");

        handUp.Pause(0);
        open = !open;
    }

    public void MenuED()
    {
        CaraMove.instance.LockInput_3(false);
        ResetAll(99);

        animator.SetTrigger("ed");

        handUp.Resume();
        open = !open;
    }


    /// <summary>
    /// Pressing a page that differs from backup shows it and records it; pressing the same page
    /// again only sets backup to 99, so the next press of it shows it again. Index 2 is the quit
    /// panel rather than an animator.
    /// </summary>
    public void Page(int i)
    {
        ResetAll(i);
        if (backup != i)
        {
            backup = i;


            switch (i)
            {
                case 0:
                    animators[i].SetTrigger("apair");
                    break;

                case 1:
                    animators[i].SetTrigger("apair");
                    break;

                case 2:
                    quit.SetActive(true);
                    break;
                default:
                    break;
            }
        }
        else
        {
            backup = 99;
        }


    }

    private void ResetAll(int i)
    {
        if (i != 0)
        {
            animators[0].ResetTrigger("disapair");
            animators[0].SetTrigger("disapair");
        }
        if (i != 1)
        {
            animators[1].ResetTrigger("disapair");
            animators[1].SetTrigger("disapair");
        }
        quit.SetActive(false);//强制关闭
    }
    public void CloseInput(bool yes = true)
    {
        cancel = !yes;
    }

    private IEnumerator reset()
    {
        yield return new WaitForSecondsRealtime(1);
        once = true;
    }

    private void Cancel()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            Cancel_android();
        }
    }


    public void Cancel_android()
    {
        if (cancel && once)
        {
            once = false;
            if (open)
            {

                MenuOp();
            }
            else
            {
                MenuED();
            }
            StartCoroutine(reset());

        }
    }

}
