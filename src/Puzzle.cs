/*
 * Checks the order in which child PuzzleLayers are pressed against answers. Each layer reports its
 * number through Counta, and the recorded sequence is compared once it reaches the answer length.
 * A mismatch calls Reset, which keeps the correct leading presses. A full match disables the
 * puzzle, plays the clear effects, destroys the layers, and two seconds later shakes the camera
 * and moves stateMachine to state 1.
 */
using UnityEngine;
using Pixelplacement;
using System.Collections;
using System.Collections.Generic;
public class Puzzle : MonoBehaviour
{
    public StateMachine stateMachine;
    public AudioClip[] audioClips;
    public int[] answers;//正解
    /// <summary>
    /// Holds the correct leading entries while vs is cleared in Reset.
    /// </summary>
    int[] answers_backup;
    /// <summary>
    /// Layer numbers in press order; the numbers are 1-based indexes into puzzleLayers.
    /// </summary>
    List<int> vs;
    bool able = true;
    AudioSource audioSource;
    public ParticleSystem clear;
    public PuzzleLayer[] puzzleLayers;
    int counta;
    void Awake()
    {
        audioSource = GetComponent<AudioSource>();
        vs = new List<int>();
        answers_backup = new int[answers.Length];
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player")|| collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            // Entering the puzzle's own trigger flashes only the layers that are not pressed.
            ResetParticles(0);
        }
        
    }
    /// <summary>
    /// number is how many leading entries matched. E.g. answers {2,1,3} and presses {2,3,1}: the
    /// mismatch at i=1 calls Reset(1), layer 2 stays pressed, layers 3 and 1 become pressable again
    /// after 1.5 s, and vs ends as {2}.
    /// </summary>
    void Reset(int number)
    {
        ResetParticles(1);
        for (int i = 0; i < number; i++)
        {
            answers_backup[i] = vs[i];
        }
        for (int i = 0; i < vs.Count; i++)
        {
            if(i <= number-1)
            {
                puzzleLayers[vs[i] - 1].Test();
            }
            else
            {
                puzzleLayers[vs[i] - 1].Reset_();
            }
            
        }
        counta = 0;
        audioSource.clip = audioClips[0];
        audioSource.Play();
        vs.Clear();//リセットする
        // Reset_ on a layer marked correct reports its number again through Counta, rebuilding vs
        // with the kept entries in order; since there are fewer than answers.Length, no check runs
        // during this.
        for (int i = 0; i < number; i++)
        {
            puzzleLayers[answers_backup[i] - 1].Reset_();
        }

    }
    public void Counta(int number)
    {
        if (able)
        {
            vs.Add(number);//間違う時はリセット

            if (vs.Count == answers.Length)//答えの長さをもらって、
            {
                for (int i = 0; i < answers.Length; i++)
                {
                    print(answers[i] + "+" + vs[i]);
                    if (answers[i] == vs[i])//同じ答えがあれば
                    {
                        counta++;//カウントを増やす
                    }
                    else
                    {
                        Reset(i);
                        break;//答えが違ったら、判定停止
                    }
                    // counta grows only on matches within this loop, so it reaches answers.Length
                    // only when every entry matched.
                    if (counta >= answers.Length)
                    {

                        GetComponent<BoxCollider2D>().enabled = false;
                        able = false;
                        clear.Play();
                        audioSource.clip = audioClips[1];
                        audioSource.Play();
                        foreach(PuzzleLayer l in puzzleLayers)
                        {
                            Destroy(l.gameObject);
                        }
                        StartCoroutine(test());
                        
                    }
                }
            }
        }
    }
    /// <summary>
    /// Waits 2 seconds after the clear, then shakes the camera and moves stateMachine to state 1.
    /// </summary>
    IEnumerator test()
    {
        yield return new WaitForSeconds(2f);
        CaraMove.instance.ShakeCamera(0.5f, 0.05f);
        stateMachine.ChangeState(1);
    }
    void ResetParticles(int l)
    {
        foreach (PuzzleLayer p in puzzleLayers) p.ResetLight(l);
    }
}
