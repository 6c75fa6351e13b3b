/*
 * Implements one pressable puzzle tile. When a Player, Finish or Desapair collider enters it while
 * it is pressable, it plays its sound, disables its collider, switches to state 1 and reports its
 * number to the parent Puzzle. After a wrong sequence, Puzzle calls Test on the layers to keep and
 * then Reset_ on the layers. Kept layers return as pressed, and the others become pressable again
 * after 1.5 seconds.
 */
using UnityEngine;
using Pixelplacement;
using System.Collections;
public class PuzzleLayer : MonoBehaviour
{
    bool able = true;
    AudioSource audioSource;
    StateMachine state;
    Puzzle puzzle;
    public int number;
    BoxCollider2D boxCollider;
    bool correct;
    void Awake()
    {
        state = GetComponent<StateMachine>();
        audioSource = GetComponent<AudioSource>();
        boxCollider = GetComponent<BoxCollider2D>();
    }
    void Start()
    {
        // This is found in Start, so a Puzzle must be on this object or on a parent.
        puzzle = GetComponentInParent<Puzzle>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {


        if (able)
        {
            if (collision.CompareTag("Player") || collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
            {
                // Clearing able and disabling the collider keep a single press from being reported
                // twice.
                able = false;
                audioSource.Play();
                boxCollider.enabled = false;

                state.ChangeState(1);
                puzzle.Counta(number);//答えを送る
            }
        }
    }
    //正解の時のリセト
    public void Test()
    {
        // Marks the layer as part of the correct prefix, so the next Reset_ keeps it pressed.
        correct = true;
    }
    public void ResetLight(int i)
    {
        switch (i)//リセート
        {
            case 0:
                // Mode 0 flashes state 1 then 0 only on unpressed layers; mode 1 does it on every
                // layer.
                if (able)
                {
                    state.ChangeState(1);
                    state.ChangeState(0);
                }
                break;
            case 1://リセト
                state.ChangeState(1);
                state.ChangeState(0);
                break;
        }

    }
    public void Reset_()
    {
        if (correct)
        {
            correct = false;
            // State 2 and a fresh report to Puzzle restore the layer as pressed; able stays false.
            state.ChangeState(2);
            puzzle.Counta(number);
        }
        else
        {
            // Layers outside the kept prefix become pressable again 1.5 seconds later.
            StartCoroutine(test());
        }

    }
    IEnumerator test()
    {
        yield return new WaitForSeconds(1.5f);
        boxCollider.enabled = true;
        able = true;
    }
}
