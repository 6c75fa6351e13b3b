/*
 * Manages the player's level, experience and five allocatable stat points, and drives the stat UI
 * rows. levelS holds the five allocations at 0 to 4, unspent points at 5, level at 6 and total
 * experience at 7; per-level tables loaded from Savedate_states turn level and allocations into
 * shown values. Awake loads the tables, then the points, which re-derives the level from
 * experience, refreshes every row, shows the combined score and saves. Rows call AddsOrSubsPoints,
 * which changes one allocation, recomputes unspent points and saves both the points and the
 * derived stat values.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class statesControle : MonoBehaviour
{
    public static statesControle instance;
    private int[] _threshold_ATK;
    private int[] _threshold_CRT;
    private int[] _threshold_CHD;
    private int[] _threshold_BLC;
    private int[] _threshold_AAG;
    private int[] _threshold_EXP;
    private int[] _threshold_HP;
    public int level_Max = 15;
    public int _pointPer = 2;
    public int _point_Max = 8;
    private bool ableChangePoints = true;
    public int[] levelS;
    public Text[] Text;
    public Button[] buttons;
    public menuControle _button;
    private int exp_Left;
    private int _point_All;
    private int HP;
    int[] statesLvs;
    public GameObject[] gameObjects;

    public Slider Slider;
    public Text text_ce;

    public Button[] buttons_saved;
    /// <summary>
    /// Tables must load before points, since the fallback save and the level lookup both index
    /// them.
    /// </summary>
    void Awake()
    {
        instance = this;
        statesLvs = new int[5];

        LoadLevelStates_All();
        LoadPoints();
    }
    void ResetStatesPoint()
    {
        levelS = new int[9];
        Debug.Log("StatesPoint was reseted,these is any problem with the Savedate_StatesPoints File");
    }
    public void SaveStatesPoint()
    {
        Save.SaveDataPath("Savedate_StatesPoints", levelS);
        SaveStatesForGamePlayer();
    }
    /// <summary>
    /// Stores the five current stat values and HP in that order; each GetStatesText call also
    /// refreshes the cache that Ce reads.
    /// </summary>
    void SaveStatesForGamePlayer()
    {
        int[] statess = new int[] { GetStatesText(0), GetStatesText(1), GetStatesText(2), GetStatesText(3), GetStatesText(4), HP };
        Save.SaveDataPath("Savedate_StatesForGame", statess);
    }
    /// <summary>
    /// Clears only the five allocations; level and experience stay, and ResetPoints re-derives the
    /// unspent count and saves.
    /// </summary>
    public void ResetPointsToZero()
    {
        for (int i = 0; i < 5; i++)
        {
            levelS[i] = 0;
        }
        ResetPoints();
        Ce();
    }
    /// <summary>
    /// Unlike LoadPoints, a read failure here is not caught and no fallback is written.
    /// </summary>
    public void LoadStatesPoint()
    {
        levelS = Save.LoadDataPath_IntArray("Savedate_StatesPoints");

        ResetPoints();
        Ce();
    }
    void LoadPoints()
    {
        try
        {
            levelS = Save.LoadDataPath_IntArray("Savedate_StatesPoints");
            Debug.Log("Loaded all points");
        }
        catch
        {
            // A failure to read the points file rebuilds zeroed points and saves them.
            ResetStatesPoint();
            // HP is still 0 at this save because LoadPlayerLevel has not run yet; ResetPoints
            // below saves again with the real value.
            SaveStatesPoint();
            Debug.Log("created new points");
        }
        ResetPoints();
        Ce();
    }

    private void LoadLevelStates_All()
    {
        Save.states states = Save.LoadDataPath_States("Savedate_states");
        _threshold_ATK = states.GetATK();
        _threshold_CRT = states.GetCRT();
        _threshold_CHD = states.GetCHD();
        _threshold_BLC = states.GetBLC();
        _threshold_AAG = states.GetAAG();
        _threshold_EXP = states.GetEXP();
        _threshold_HP = states.GetHP();
    }
    void CheckLevelUp()
    {
        StartCoroutine(chelevelup());
    }
    IEnumerator chelevelup()
    {
        yield return 0;
    }
    /// <summary>
    /// The level is the first index whose experience threshold exceeds total experience: with
    /// thresholds 100 and 250 and 180 experience, level is 1, 70 remain, and the slider gets max
    /// 150 and value 80.
    /// </summary>
    public void LoadPlayerLevel()
    {
        Debug.Log($"-><color=#00EEEE>{levelS[7]}</color>");
        for (int i = 0; i < level_Max; i++)
        {
            if (levelS[7] < _threshold_EXP[i])
            {




                levelS[6] = i;

                Text[2].text = i.ToString();
                Text[3].text = _threshold_HP[i].ToString();
                HP = _threshold_HP[i];
                // Total points grow linearly with level, e.g. level 3 with _pointPer 2 gives 6.
                _point_All = GetPoints_Per(levelS[6]);

                CheckLeftPoints();
                exp_Left = _threshold_EXP[i] - levelS[7];
                // At level 0 the previous threshold index is -1, which throws, so the slider spans
                // the whole first threshold instead.
                try
                {
                    ChangeSlider(_threshold_EXP[i] - _threshold_EXP[i - 1], exp_Left);

                }
                catch
                {

                    ChangeSlider(_threshold_EXP[i], exp_Left);
                }
                Text[1].text = exp_Left.ToString();

                break;
            }
            else if (i == level_Max - 1)
            {
                levelS[6] = level_Max;
                Text[3].text = _threshold_HP[level_Max].ToString();
                HP = _threshold_HP[level_Max];
                Text[2].text = level_Max.ToString();
                _point_All = GetPoints_Per(levelS[6]);
                CheckLeftPoints();
                exp_Left = 0;
                ChangeSlider(1, 0);
                Text[1].text = exp_Left.ToString();
                Debug.Log("Player's LEVEL is=" + levelS[6]);
                Debug.Log("Player got points=" + _point_All);
                Debug.Log("Player left points=" + levelS[5]);
                break;
            }


        }
        // Saving runs on every level check, including each ResetPoints call.
        SaveStatesPoint();
    }
    private int GetPoints_Per(int level)
    {
        return level * _pointPer;
    }
    /// <summary>
    /// Adds experience and re-derives level, points and rows through ResetPoints, which also saves.
    /// </summary>
    public void TextGetExp(int i)
    {
        levelS[7] += i;
        ResetPoints();
    }
    /// <summary>
    /// Unspent points are recomputed from the total minus the five allocations rather than adjusted
    /// per click; at zero every row shows element 3 and hides element 1, otherwise the reverse.
    /// </summary>
    void CheckLeftPoints()
    {
        levelS[5] = _point_All;
        for (int i = 0; i < 5; i++)
        {
            levelS[5] -= levelS[i];

        }
        if (levelS[5] == 0)
        {
            SetAllButtonCanNotClick(false);
        }
        else
        {
            SetAllButtonCanNotClick(true);
        }
        Text[0].text = levelS[5].ToString();
    }

    /// <summary>
    /// Refreshes each row's value and slider, then picks the button mode: 2 at _point_Max, 1 at
    /// zero, 0 in between.
    /// </summary>
    public void ResetPoints()
    {
        LoadPlayerLevel();

        for (int i = 0; i < 5; i++)
        {

            SetStatesText(gameObjects[i].GetComponent<statesExpress>(), GetStatesText(i), i);

            if (levelS[i] == _point_Max)
            {
                SetButtonUnvisible(gameObjects[i], 2);
            }
            else if (levelS[i] == 0)
            {
                SetButtonUnvisible(gameObjects[i], 1);
            }
            else
            {
                SetButtonUnvisible(gameObjects[i], 0);
            }
        }
    }
    /// <summary>
    /// An add needs unspent points and room below _point_Max, a subtract needs an allocation above
    /// 0; if neither holds nothing changes, but the unspent count is still recomputed.
    /// </summary>
    private void ChangePoints(int number, GameObject gameObject, bool SumOrSub = true)
    {

        if (SumOrSub)
        {
            if (levelS[5] > 0 && levelS[number] < _point_Max)
            {
                levelS[number]++;
                Debug.Log("pointState=" + levelS[number]);
                if (levelS[number] == _point_Max)
                {
                    SetButtonUnvisible(gameObject, 2);
                }
                else
                {
                    SetButtonUnvisible(gameObject, 0);
                }
            }
        }
        else
        {
            if (levelS[number] > 0)
            {
                levelS[number]--;
                Debug.Log("pointState=" + levelS[number]);
                if (levelS[number] == 0)
                {
                    SetButtonUnvisible(gameObject, 1);
                }
                else
                {
                    SetButtonUnvisible(gameObject, 0);
                }
            }
        }

        Debug.Log("pointState=" + levelS[number]);
        CheckLeftPoints();
    }
    private void SetStatesText(statesExpress gameObject, int states, int type)
    {
        gameObject.text.text = states.ToString();
        gameObject.slider.value = levelS[type];
    }
    /// <summary>
    /// Looks up a stat value by its allocation count in that stat's table, so each table needs
    /// _point_Max + 1 entries, and caches it in statesLvs for Ce; numbers outside 0 to 4 give 0.
    /// </summary>
    private int GetStatesText(int number)
    {
        switch (number)
        {
            case 0:
                statesLvs[number] = _threshold_ATK[levelS[number]];

                return statesLvs[number];
            case 1:

                statesLvs[number] = _threshold_CRT[levelS[number]];
                return statesLvs[number];

            case 2:

                statesLvs[number] = _threshold_CHD[levelS[number]];

                return statesLvs[number];
            case 3:

                statesLvs[number] = _threshold_BLC[levelS[number]];

                return statesLvs[number];
            case 4:
                statesLvs[number] = _threshold_AAG[levelS[number]];
                return statesLvs[number];
            default: return 0;
        }
    }
    /// <summary>
    /// The flag is cleared and restored within this one call, so it only blocks a change reached
    /// again from inside it; the row refresh, score and save run either way.
    /// </summary>
    public void AddsOrSubsPoints(int number, GameObject gameObject, bool AddOrSub)
    {
        if (ableChangePoints)
        {
            ableChangePoints = false;
            if (AddOrSub)
            {
                ChangePoints(number, gameObject);
            }
            else
            {
                ChangePoints(number, gameObject, false);
            }
        }
        SetStatesText(gameObject.GetComponent<statesExpress>(), GetStatesText(number), number);
        Ce();
        SaveStatesPoint();
        ableChangePoints = true;


    }

    /// <summary>
    /// Mode 0 shows elements 0 and 4, mode 1 hides element 0, mode 2 hides element 4; other modes
    /// do nothing.
    /// </summary>
    private void SetButtonUnvisible(GameObject gameObject, int mod)
    {
        switch (mod)
        {
            case 0:

                gameObject.GetComponent<statesExpress>().GameObject[0].SetActive(true);
                gameObject.GetComponent<statesExpress>().GameObject[4].SetActive(true);

                break;
            case 1:
                gameObject.GetComponent<statesExpress>().GameObject[0].SetActive(false);
                gameObject.GetComponent<statesExpress>().GameObject[4].SetActive(true);

                break;
            case 2:
                gameObject.GetComponent<statesExpress>().GameObject[0].SetActive(true);
                gameObject.GetComponent<statesExpress>().GameObject[4].SetActive(false);

                break;
        }
    }

    void SetAllButtonCanNotClick(bool canClick)
    {
        foreach (GameObject item in gameObjects)
        {
            CanNotClick(item, canClick);
        }
    }
    void CanNotClick(GameObject gameObject, bool canClick = false)
    {
        if (canClick)
        {
            gameObject.GetComponent<statesExpress>().GameObject[1].SetActive(true);
            gameObject.GetComponent<statesExpress>().GameObject[3].SetActive(false);
        }
        else
        {
            gameObject.GetComponent<statesExpress>().GameObject[3].SetActive(true);
            gameObject.GetComponent<statesExpress>().GameObject[1].SetActive(false);
        }
    }
    private void SetButtonUnvisible()
    {
        foreach (Button item in buttons)
        {
            item.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// The slider fills with progress made, not experience left: max 150 with 70 left shows 80.
    /// </summary>
    void ChangeSlider(int max, int left)
    {
        Slider.maxValue = max;
        Slider.value = max - left;
    }
    /// <summary>
    /// Integer arithmetic runs left to right and truncates at each division: with statesLvs {100,
    /// 0, 0, 0, 0}, 116 * 10000 / 20000 = 58, times 100 and times 100 gives 580000, and dividing by
    /// 10000 gives 58.
    /// </summary>
    void Ce()
    {
        text_ce.text = ((116 + statesLvs[3]) * (10000 + statesLvs[1] * statesLvs[2]) / 20000 * statesLvs[0] * (100 + statesLvs[4]) / 10000).ToString();
    }

}
