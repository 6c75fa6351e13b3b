/*
 * Drives the visible hand. It sets card sprites per slot, a row of seven cost crystals, a frame,
 * particle flashes and Animator triggers for moving between hand sizes. Awake takes the
 * AudioSource and Animator from the same GameObject, so PlayAudio and the animation methods depend
 * on it having run.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardsSystem : MonoBehaviour
{
    public Sprite[] sprites;
    public UnityEngine.UI.Image[] images;
    public SpriteRenderer[] spriteRenderers;
    public GameObject[] frames;
    public CostControle[] crystals;
    private AudioSource _audio;
    public int cardsAmout=7;
    public GameObject particle;
    private Animator animator;
    public GameObject cardcharge;
    private void Awake()
    {
        _audio = this.GetComponent<AudioSource>();
        animator = this.GetComponent<Animator>();
    }

    public void PlayAudio()
    {
        _audio.Play();
    }
    public void SetAllImageEnable()
    {
        for (int i=0;i<spriteRenderers.Length;i++)
        {
            spriteRenderers[i].enabled = false;
        }
    }
    /// <summary>
    /// Hides every slot, then shows the first Count slots in order. Numbers of 99 or more use
    /// sprites[16]; any other number indexes sprites directly. The list must be no longer than
    /// spriteRenderers.
    /// </summary>
    public void SetImage(List<int> cardNumber)
    {
        int h=cardNumber.Count;
        SetAllImageEnable();
        for (int i=0;i<h;i++)
        {
            spriteRenderers[i].enabled = true;
            if (cardNumber[i] >= 99)
            {
                spriteRenderers[i].sprite = sprites[16];
            }
            else
            {
                spriteRenderers[i].sprite = sprites[cardNumber[i]];
            }
        }
    }

    public void SetCostVisible(int amoutCost,int amoutAll)
    {
        // A full hand of 7 has no crystal at index 7, so the charge marker sits on the last
        // crystal, index 6.
        if (amoutAll == 7)
        {
            cardcharge.transform.position = crystals[6].transform.position;
        }
        else
        {
            cardcharge.transform.position = crystals[amoutAll].transform.position;
        }
        
        // Crystal states are 2 for affordable, 1 for owned and 0 for empty. With cost 3 of 5,
        // crystals 0–2 get 2, 3–4 get 1, and 5–6 get 0. When cost exceeds what is owned, none get
        // 2.
        if (amoutCost > amoutAll)
        {
            for (int i = 0; i < amoutAll; i++)
            {
                crystals[i].SetCost(1);
            }
            for (int i = amoutAll; i < 7; i++)
            {
                crystals[i].SetCost(0);
            }
        }
        else
        {
            for (int i = 0; i < amoutCost; i++)
            {
                crystals[i].SetCost(2);
            }
            for (int i = amoutCost; i < amoutAll; i++)
            {
                crystals[i].SetCost(1);
            }
            for (int i = amoutAll; i < 7; i++)
            {
                crystals[i].SetCost(0);
            }
        }
    }

    /// <summary>
    /// Only frames[0] is toggled.
    /// </summary>
    public void SetFrameVisible(int amout,bool visible)
    {
        frames[0].SetActive(visible);
    }
    
    /// <summary>
    /// Hides, then shows, so the frame ends up visible.
    /// </summary>
    public void SetFrameVisible(int amout)
    {
       
        SetFrameVisible(5, false);
        SetFrameVisible(1, true);
    }

    public void CardFlash(int number)
    {
       // Parenting the particle to the slot's transform makes it follow that card.
       Instantiate(particle, spriteRenderers[number].transform);
    }

    void ResetTriggers()
    {
        animator.ResetTrigger("n2");
        animator.ResetTrigger("n3");
        animator.ResetTrigger("n4");
        animator.ResetTrigger("p2");
        animator.ResetTrigger("p3");
        animator.ResetTrigger("p4");
    }

    /// <summary>
    /// A positive i fires "n" plus i, and a negative i fires "p" plus its magnitude. Values outside
    /// ±2..7 fire nothing.
    /// </summary>
    public void NextAnimation(int i)
    {
        switch (i)
        {
            case 2:
                animator.SetTrigger("n2");
                break;
            case 3:
                animator.SetTrigger("n3");
                break;
            case 4:
                animator.SetTrigger("n4");
                break;
            case 5:
                animator.SetTrigger("n5");
                break;
            case 6:
                animator.SetTrigger("n6");
                break;
            case 7:
                animator.SetTrigger("n7");
                break;
            case -2:
                animator.SetTrigger("p2");
                break;
            case -3:
                animator.SetTrigger("p3");
                break;
            case -4:
                animator.SetTrigger("p4");
                break;
            case -5:
                animator.SetTrigger("p5");
                break;
            case -6:
                animator.SetTrigger("p6");
                break;
            case -7:
                animator.SetTrigger("p7");
                break;
        }
    }
    /// <summary>
    /// Same naming as NextAnimation with an "l" suffix, covering ±3..7 only.
    /// </summary>
    public void NextAnimationL(int i)
    {
        switch (i)
        {
            case 3:
                animator.SetTrigger("n3l");
                break;
            case 4:
                animator.SetTrigger("n4l");
                break;
            case 5:
                animator.SetTrigger("n5l");
                break;
            case 6:
                animator.SetTrigger("n6l");
                break;
            case 7:
                animator.SetTrigger("n7l");
                break;
            case -3:
                animator.SetTrigger("p3l");
                break;
            case -4:
                animator.SetTrigger("p4l");
                break;
            case -5:
                animator.SetTrigger("p5l");
                break;
            case -6:
                animator.SetTrigger("p6l");
                break;
            case -7:
                animator.SetTrigger("p7l");
                break;
        }
    }
}
