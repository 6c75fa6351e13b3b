/*
 * Keeps stage-clear progress and best ratings in static arrays shared by every instance, loaded
 * from and written back through Save. LoadStageClear reads both files and creates a zeroed rating
 * file when reading fails. OpenHardStage reveals later-chapter backgrounds from the clear flags
 * and savePoints entries 7–9. ClearStage marks a stage cleared, keeps the better rating and saves
 * right away.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ChapterControle : MonoBehaviour
{
    public int amouts_Button = 4;
    public GameObject _background_0,_background_1, _background_2, _background_3, _background_4;
    /// <summary>
    /// Each array is indexed by stage number within its chapter.
    /// </summary>
    [HideInInspector] public static bool[] _clear_chapter_0_0;
    [HideInInspector] public static bool[] _clear_chapter_0_1;
    [HideInInspector] public static bool[] _clear_chapter_1_0;
    [HideInInspector] public static bool[] _clear_chapter_1_1;
    /// <summary>
    /// Flat rating table indexed by chapter * 10 + stage. A freshly created file has 36 entries.
    /// </summary>
    public static int[] _evaluates;
    public Chapter _chapter = Chapter.chapter_0_0;
    List<Button> Buttons_0, Buttons_1;
    private void Awake()
    {
        LoadStageClear();
    }
    private void Start()
    {
    }
    public void OpenChapterButton()
    {
        LoadStageClear();
    }
    public static void LoadStageClear()
    {
        try
        {
            _evaluates = Save.LoadDataPath_IntArray("Savedate_Evaluate");
        }catch
        {
            // If loading throws, a zero-filled 36-entry file is written and read back.
            Save.SaveDataPath("Savedate_Evaluate", new int[36]);
            _evaluates = Save.LoadDataPath_IntArray("Savedate_Evaluate");
        }
        Save.Progress progress = Save.LoadDataPath_Progress("Savedate_progress");

        _clear_chapter_0_0 = progress.GetChapter_0_0();
        _clear_chapter_0_1 = progress.GetChapter_0_1();
        _clear_chapter_1_0 = progress.GetChapter_1_0();
        _clear_chapter_1_1 = progress.GetChapter_1_1();

        // The debug loop reads indices 0–3, so each clear array needs at least four entries.
        for (int id = 0; id < 4; id++)
        {
            Debug.Log(" _clear_chapter_0_0[" + id + "]=" + _clear_chapter_0_0[id]);
            Debug.Log(" _clear_chapter_0_1[" + id + "]=" + _clear_chapter_0_1[id]);
            Debug.Log(" _clear_chapter_1_0[" + id + "]=" + _clear_chapter_1_0[id]);
            Debug.Log(" _clear_chapter_1_1[" + id + "]=" + _clear_chapter_1_1[id]);
        }
    }
    private void SetButtonVisible()
    {
        switch ((int)_chapter)
        {
            case 0:
                {
                    // Starts at 1: button id is enabled only when stage id-1 is cleared, and
                    // button 0 is never changed. Only chapter_0_0 is handled.
                    for (int id = 1; id < amouts_Button; id++)
                    {
                        Buttons_0[id].interactable = _clear_chapter_0_0[id-1];
                    }
                    break;
                }
        }
    }
    public void OpenHardStage()
    {
        // All four stages of chapter_0_0 must be cleared before anything is revealed.
        if (_clear_chapter_0_0[0] &&
            _clear_chapter_0_0[1] &&
            _clear_chapter_0_0[2] &&
            _clear_chapter_0_0[3])
        {
           _background_1.gameObject.SetActive(true);

            // A savePoints entry above zero at 7, 8 or 9 hides the first SpriteRenderer child or
            // the matching background.
            if (OptionControle.instance._savePoints[7] > 0)
            {
                _background_1.GetComponentInChildren<SpriteRenderer>().gameObject.SetActive(false);
            }


            _background_2.gameObject.SetActive(true);
            if (OptionControle.instance._savePoints[8] > 0)
            {
                _background_4.gameObject.SetActive(false);
            }

            // Counts cleared stages across chapter_0_1 and chapter_1_0. For example, two in one
            // chapter and one in the other give 3, which reveals _background_3.
            int amout = 0;
            for (int id = 0; id < amouts_Button; id++)
            {
                if (_clear_chapter_0_1[id])
                {
                    amout++;
                }
                if(_clear_chapter_1_0[id])
                {
                    amout++;
                }
            }
            if(amout>=3)
            {
                _background_3.gameObject.SetActive(true);
                if (OptionControle.instance._savePoints[9] > 0)
                {
                    _background_3.GetComponentInChildren<SpriteRenderer>().gameObject.SetActive(false);
                }
            }
        }
    }
    public static void SaveStageClear()
    {
        Save.SaveData_Progress(
            _clear_chapter_0_0,
            _clear_chapter_0_1,
        _clear_chapter_1_0,
        _clear_chapter_1_1);

        Save.SaveDataPath("Savedate_Evaluate",_evaluates);
    }
    private List<Button> GetButtons(GameObject game)
    {
        List<Button> buttons = new List<Button>();
        foreach (Transform tra in game.transform)
        {
            // A child without a Button adds a null entry.
            buttons.Add(tra.GetComponent<Button>());
        }
        return buttons;
    }
    public static void ClearStage(Chapter chapter, int stage,int evaluate)
    {
        // Loads lazily, so ClearStage works even when it runs before any Awake.
        if (_clear_chapter_0_0 == null)
        {
            LoadStageClear();
        }

        Debug.Log("-><color=#00EEEE>"+chapter+"</color>");
        switch ((int)chapter)
        {
            case 0:
                {
                    _clear_chapter_0_0[stage] = true;
                    Debug.Log(_clear_chapter_0_0[stage]);
                    break;
                }
            case 1:
                {
                    _clear_chapter_0_1[stage] = true;
                    Debug.Log(_clear_chapter_0_1[stage]);

                    break;
                }
            case 2:
                {
                    _clear_chapter_1_0[stage] = true;
                    Debug.Log(_clear_chapter_1_0[stage]);
                    break;
                }
            case 3:
                {
                    _clear_chapter_1_1[stage] = true;
                    Debug.Log(_clear_chapter_1_1[stage]);
                    break;
                }
            default:
                {
                    break;
                }
        }
        // For example, chapter_1_0 (ordinal 2), stage 3 gives index 23.
        int _int = (int)chapter * 10 + stage;

        // Replaces the stored rating when the new one is higher or the stored one is above 4. For
        // example, stored 2 and new 3 gives 3, and stored 5 and new 1 gives 1.
        if (_evaluates[_int]<evaluate|| _evaluates[_int]>4)
        {
            _evaluates[_int] = evaluate;
        }

        // Both files are rewritten on every clear.
        SaveStageClear();
    }
    public enum Chapter
    {
        chapter_0_0,
        chapter_0_1,
        chapter_1_0,
        chapter_1_1,
    }
}
