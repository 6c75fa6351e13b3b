/*
 * Runs a points shop in which points come from saved chapter progress and ratings. Each spent
 * button slot is stored as 1 in a saved 15-entry array. OpenPage loads the array and resets it if
 * it cannot be read or if its sum exceeds the points earned. It then restores every button and
 * clicks each saved slot again, so the points and visuals match.
 */
using UnityEngine;
using UnityEngine.UI;

public class comboStatesControle : MonoBehaviour
{
    public GameObject[] buttons;
    public GameObject[] spriteRenderers;
    public GameObject[] buttonsVisible;
    public Text text;

    int _points = 3;

    int[] _savePoints;

    /// <summary>
    /// Guard for ClickButton; it drops to 0 during a click and is set back to 1 before the click
    /// ends.
    /// </summary>
    int congta =1;

    private void Awake()
    {
        OpenPage();
    }
    public void OpenPage()
    {
        try
        {
            _savePoints = LoadPoints();
        }
        catch
        {
            ResetPoints();
        }

        // CheckPoints also recomputes _points through GetPoints, so SetButtons starts from the
        // full earned total.
        if (!CheckPoints())
        {
            ResetPoints();
        }

        // 由於之後會增加按紐 所以需要reset
        ResetButtons();

        SetButtons();
    }

    public void Reset()
    {
        // Recomputes the earned points before clearing the saved array, so all of them become
        // available again.
        GetPoints();
        ResetPoints();
        ResetButtons();
        SetButtons();
    }

    bool CheckPoints()
    {
        GetPoints();
        int i = 0;
        foreach (var item in _savePoints)
        {
            i += item;
        }
        
        // A saved array whose sum is larger than the points available is invalid, e.g. 6 spent
        // against 5 earned.
        return _points >= i;
    }

    void ResetPoints()
    {
        _savePoints = new int[15];
        SavePoints(_savePoints);
    }

    void SavePoints(int[] i)
    {
        Save.SaveDataPath("ComboPoints", i);
    }

    int[] LoadPoints()
    {
        return Save.LoadDataPath_IntArray("ComboPoints");
    }

    void GetPoints()
    {
        // Starts from a base of 4 and adds one for each true chapter flag whose matching rating is
        // above 1; flags true, true, false with ratings 2, 1, 3 give 5.
        _points = 4;

        bool[] a = Save.LoadDataPath_Progress("Savedate_progress").GetChapter_0_0();

        int[] b;
        try
        {
            b = Save.LoadDataPath_IntArray("Savedate_Evaluate");
        }catch
        {
            // Writes a blank 36-entry rating list when none loads, then reads it back.
            Save.SaveDataPath("Savedate_Evaluate", new int[36]);
            b = Save.LoadDataPath_IntArray("Savedate_Evaluate");
        }


        for (int i = 0;i < a.Length;i++)
        {
            // A flag with no matching rating throws here and is skipped.
            try
            {
                if (a[i] == true)
                {
                    if (b[i] > 1)
                        _points++;
                }
            }catch
            {}
        }

        text.text = _points.ToString();
    }

    public void ClickButton(int number)
    {
        if (congta > 0)
        {
            if (_points > 0)
            {
                congta--;
                buttons[number].SetActive(false);
                spriteRenderers[number].SetActive(true);

                // During the replay from SetButtons the slot is already 1, so this rewrites the
                // same data.
                _savePoints[number] = 1;
                SavePoints(_savePoints);

                _points--;

                congta = 1;
                text.text = _points.ToString();
                try
                {
                    // If the object has no HideGameObject the call throws and only a log line
                    // results, but the click still counts.
                    buttonsVisible[number].GetComponent<HideGameObject>().HideObjects(true);
                }
                catch
                {
                    Debug.Log("did not have any HideTargets;");
                }

                // Once no points remain, every purchase button is hidden.
                if (_points == 0)
                {
                    foreach (var item in buttons)
                    {
                        item.SetActive(false);
                    }
                }
            }
        }
            
    }

    void SetButtons()
    {
        for (int i = 0; i < _savePoints.Length; i++)
        {
            if (_savePoints[i] == 1)
            {
                ClickButton(i);
            }
        }
    }

    public void ResetButtons()
    {
        foreach (var item in buttons)
        {
            item.SetActive(true);
        }

        foreach (var item in spriteRenderers)
        {
            item.SetActive(false);
        }
        foreach (var item in buttonsVisible)
        {
            item.SetActive(false);
        }

        // 接間距太短給個訂死的位置
        buttonsVisible[6].SetActive(true);
        buttonsVisible[8].SetActive(true);
        buttonsVisible[10].SetActive(true);
        buttonsVisible[12].SetActive(true);
        buttonsVisible[14].SetActive(true);
    }
}
