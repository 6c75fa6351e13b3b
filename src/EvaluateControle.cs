/*
 * Loads this stage's saved rating and shows only the matching object.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class evaluateControle : MonoBehaviour
{
    public ChapterControle.Chapter _chapter;
    public int number;
    int _evaluate;
    public GameObject[] _evaluates;

    void Start()
    {
        LoadStageEvaluate();
        SetEvaluateVisible(_evaluate);
    }

    public void LoadStageEvaluate()
    {
        try
        {
            // Ten slots per chapter, so chapter 2, stage 3 reads index 23. Any failure, such as a
            // missing save or a short array, falls back to 0.
            _evaluate = Save.LoadDataPath_IntArray("Savedate_Evaluate")[(int)_chapter * 10 + number];
        }
        catch
        {
            _evaluate = 0;
        }

    }
    private void SetEvaluateVisible(int nuber)
    {
        foreach (var k in _evaluates)
        {
            k.SetActive(false);
        }
        // The rating is used as an index, so _evaluates needs an entry for every possible rating,
        // including 0.
        _evaluates[nuber].SetActive(true);
    }
}
