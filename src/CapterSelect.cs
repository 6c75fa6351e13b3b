/*
 * Stage marker on a chapter map: Start reads from the progress save whether this stage of _chapter
 * is cleared and plays the matching idle particle. A collider tagged Player, Finish or Desapair
 * entering or leaving swaps the animation, particles and shown objects. The arrays are indexed
 * directly, so particles needs at least three entries and gameObjects at least six.
 */
using UnityEngine;

public class CapterSelect : MonoBehaviour
{
    public GameObject[] gameObjects;
    public ParticleSystem[] particles;
    public Animator animator;
    public bool clear;
    public ChapterControle.Chapter _chapter;
    public SettleControle.Stage _stage;

    private bool[] _clear_chapter;

    private void LoadCapters()
    {
        Save.Progress progress = Save.LoadDataPath_Progress("Savedate_progress");
        switch (_chapter)
        {
            case ChapterControle.Chapter.chapter_0_0:
                
                _clear_chapter = progress.GetChapter_0_0();

                break;
            case ChapterControle.Chapter.chapter_0_1:

                _clear_chapter = progress.GetChapter_0_1();
                
                break;
            case ChapterControle.Chapter.chapter_1_0:
                
                _clear_chapter = progress.GetChapter_1_0();
                
                break;
            case ChapterControle.Chapter.chapter_1_1:
                
                _clear_chapter = progress.GetChapter_1_1();
               
                break;
        }
        // The stage enum's integer value indexes the chapter's cleared flags, so their order must
        // match.
        clear = _clear_chapter[(int)_stage];
    }

    private void Start()
    {
        LoadCapters();

        if (clear)
        {
            particles[1].Play();
            // gameObjects[4] is hidden only for a cleared stage, and nothing in this class shows
            // it again.
            gameObjects[4].SetActive(false);
        }
        else
        {
            particles[0].Play();
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")
                || collision.CompareTag("Finish")
                || collision.CompareTag("Desapair"))
        {
            animator.SetTrigger("start");
            particles[2].Play();
            particles[0].Stop();
            particles[1].Stop();
            gameObjects[2].SetActive(true);
            gameObjects[3].SetActive(false);
            gameObjects[5].SetActive(true);


        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")
                || collision.CompareTag("Finish")
                || collision.CompareTag("Desapair"))
        {
            animator.SetTrigger("end");

            // Leaving restores the same idle particle Start chose; clear is not reloaded, so a
            // save written since Start is not reflected.
            if (clear)
            {
                particles[1].Play();
            }
            else
            {
                particles[0].Play();
            }

            gameObjects[2].SetActive(false);
            gameObjects[3].SetActive(true);
            gameObjects[5].SetActive(false);


        }
    }
}
