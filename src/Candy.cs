/*
 * One cell of a red/blue grid: it keeps its colour, plays an Animator trigger for each change and
 * reports player flips to the parent CandysControle. A colour set by TurnToColor can then be
 * flipped by ChangeColor at most once per 2 s. Active runs the cell's attack, which clears it to
 * none and enables its collider briefly, while ResetColor clears it with only a particle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Candy : MonoBehaviour
{
    public enum Colors
    {
        none,
        Red,Blue
    }
   //Animator parameter
    public enum ColorChangeAnima
    {
        NoneToBlue,
        NoneToRed,
        BlueToRed,
        RedToBlue,
        none
    }
    

    private Animator animator;
    /// <summary>
    /// Changes only through ChangeColorAnimation, which sets it together with the matching trigger.
    /// </summary>
    private Colors _color;
    public SpriteRenderer[] SpriteRenderers;
    public int _Row;
    public int _Col;
    private GameObject FatherObj;
    private BoxCollider2D boxCollider;
    /// <summary>
    /// Gate for ChangeColor: set by TurnToColor, cleared by a flip or an attack, and restored 2 s
    /// after a flip only if the cell is still coloured.
    /// </summary>
    private bool ableChangeColor;
    private Coroutine resetChangeColorRoutine;
    public ParticleSystem[] _particleSystem;
    private void Awake()
    {
        animator = GetComponent<Animator>();
        // Requires a parent whose CandysControle receives ColorChanged.
        FatherObj = transform.parent.gameObject;
        boxCollider = GetComponent<BoxCollider2D>();
    }

    private void Start()
    {
        foreach(ParticleSystem p in _particleSystem)
        {
            p.Stop();
        }
    }

    private void Update()
    {
        
    }

    private void ChangeColorAnimation(ColorChangeAnima color)
    {
        // All triggers are cleared first so a trigger left pending from an earlier change cannot
        // fire after the new one.
        animator.ResetTrigger(ColorChangeAnima.NoneToBlue.ToString());
        animator.ResetTrigger(ColorChangeAnima.NoneToRed.ToString());
        animator.ResetTrigger(ColorChangeAnima.BlueToRed.ToString());
        animator.ResetTrigger(ColorChangeAnima.RedToBlue.ToString());
        animator.ResetTrigger(ColorChangeAnima.none.ToString());

        switch (color)
        {
            case ColorChangeAnima.NoneToBlue:
                animator.SetTrigger(ColorChangeAnima.NoneToBlue.ToString());
                _color = Colors.Blue;
                break;
            case ColorChangeAnima.NoneToRed:
                animator.SetTrigger(ColorChangeAnima.NoneToRed.ToString());
                _color = Colors.Red;
                break;
            case ColorChangeAnima.BlueToRed:
                animator.SetTrigger(ColorChangeAnima.BlueToRed.ToString());
                _color = Colors.Red;
                break;
            case ColorChangeAnima.RedToBlue:
                animator.SetTrigger(ColorChangeAnima.RedToBlue.ToString());
                _color = Colors.Blue;
                break;
            case ColorChangeAnima.none:
                animator.SetTrigger(ColorChangeAnima.none.ToString());
                _color = Colors.none;
                break;
            default:
                break;
        }
    }

    public void TurnToColor(int i)
    {
        // 0 gives blue and 1 gives red; other values keep the colour but still enable flipping.
        switch (i)
        {
            case 0:
                ChangeColorAnimation(ColorChangeAnima.NoneToBlue);
                break;
            case 1:
                ChangeColorAnimation(ColorChangeAnima.NoneToRed);
                break;
        }

        ableChangeColor = true;
    }

    public void Active()
    {
        StartCoroutine(DoAttack());
    }

    IEnumerator DoAttack()
    {
        ableChangeColor = false;
        // Cancels a pending re-enable so a flip made just before the attack cannot unlock the cell
        // partway through it.
        if (resetChangeColorRoutine != null)
        {
            StopCoroutine(resetChangeColorRoutine);
            resetChangeColorRoutine = null;
        }
        yield return new WaitForSeconds(1);

        if (_color == Colors.Blue)
        {
            PlayParticle(3);
        }
        else if (_color == Colors.Red)
        {
            PlayParticle(2);
        }

        yield return new WaitForSeconds(1);

        ChangeColorAnimation(ColorChangeAnima.none);
        // The collider is live only for this 0.15 s window.
        boxCollider.enabled = true;
        yield return new WaitForSeconds(0.15f);
        boxCollider.enabled = false;
    }
    public void ChangeColor()
    {
        if (ableChangeColor)
        {
            ableChangeColor = false;
            resetChangeColorRoutine = StartCoroutine(ResetChangeColor());

            switch (_color)
            {
                case Colors.Red:
                    {
                        ChangeColorAnimation(ColorChangeAnima.RedToBlue);
                        // _color already holds the new colour here, because ChangeColorAnimation
                        // set it.
                        FatherObj.GetComponent<CandysControle>().ColorChanged(_Row, _Col, _color);
                        break;
                    }
                case Colors.Blue:
                    {
                        ChangeColorAnimation(ColorChangeAnima.BlueToRed);
                        FatherObj.GetComponent<CandysControle>().ColorChanged(_Row, _Col, _color);
                        break;
                    }
                default:
                    break;
            }
        }
    }

    IEnumerator ResetChangeColor()
    {
        yield return new WaitForSeconds(2);
        // If an attack or reset cleared the colour in the meantime, flipping stays locked.
        if(_color != Colors.none)
        {
            ableChangeColor = true;
        }
    }

    public void ResetColor()
    {
        if (_color != Colors.none)
        {
            PlayParticle(4);
        }
        ChangeColorAnimation(ColorChangeAnima.none);
        _color = Colors.none;
    }

    public void PlayParticle(int i)
    {
        // The index must lie within _particleSystem; this class uses 2 to 5.
        _particleSystem[i].Play();
    }
}
