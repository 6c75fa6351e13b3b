/*
 * Runs the end-of-stage results screen as one timed coroutine. It scores the run from time, damage
 * taken, combos and card use, or gives a capped overtime score on failure. It adds that score plus
 * gold points to the saved experience, reveals each score line and the grade, and records the
 * stage clear. On a clear it also rolls boss card drops into the saved hold counts and takes a
 * screenshot; on failure it shows the retry and quit objects and pauses. A separate coroutine
 * animates the experience bar across level thresholds while the main sequence continues.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettleControle : MonoBehaviour
{

    /// <summary>
    /// 通关标志,默认通关
    /// </summary>
    [HideInInspector]
    public bool _isclear = true;

    AudioSource audioSource;
    public ChapterControle.Chapter _chapter;
    public enum Stage
    {
        first,
        second,
        third,
        fourth,
        fifth,
        sixth,
        seventh,
        eighth,
        ninth,
        tenth
    }
    public Stage _stage;
    public int TimeLimit=500;//政策：设定的时间，用于计算评分

    public Slider slider_exp;
    public GameObject[] slider_obs;
    public Text slider_exp_text, slider_lv_text;
    public Text[] texts;
    public GameObject reward;
    public GameObject[] evaluates;


    /// <summary>
    /// Index 7 is increased and written back to the save before any of the results are shown.
    /// </summary>
    int[] levelS;//0:level1,1:levelbest,2:state,3:code1,4:code2,5:zonghe,6:lv,7:exp


    /// <summary>
    /// 用于btn与返回及重开的传值,全局参，传入GameControle中
    /// </summary>
    [HideInInspector]
    public int _second;
    [HideInInspector]
    public string _clearTimes;



    private void Start()
    {
        StartSetScore();
    }
    public void StartSetScore()
    {
        StartCoroutine(SetScore(_isclear));
    }
    /// <summary>
    /// Steps are separated by waits so each results object appears in turn. Only one of
    /// bronzeTrophy (clear) or evaluates_text (failure) becomes nonzero, so the later sums of both
    /// equal whichever one applies.
    /// </summary>
    IEnumerator SetScore(bool isClear=true)
    {
        yield return new WaitForSeconds(0.5f);
        #region  杂项
        int evaluates_text=0;//分数定义
        int bronzeTrophy=0;

        int _goldpoints = 0;
        // Gold points stay 0 if reading them throws for any reason, such as a missing instance.
        try
        {
            _goldpoints = LoadResource.instance_Gold._savePoints;
            print("e_star=" + _goldpoints);
        }
        catch { }
        #endregion
        levelS = Save.LoadDataPath_IntArray("Savedate_StatesPoints");
        #region  信息初始化
        // The level and experience before this run are captured only below the level cap. At the
        // cap they stay 0, and no experience is added or animated.
        int lv_before = 0;
        int exp_before = 0;
        if (levelS[6] < statesControle.instance.level_Max)
        {
            lv_before = statesControle.instance.levelS[6];
            exp_before = levelS[7];
        }
        int tm, dm, cb, cd;
        #endregion
        if (isClear)
        {
            #region  参数计算
            // Hold counts must be loaded here because the boss drop routines read and update them,
            // and those routines are only reached on a clear.
            amouts_hold = Save.LoadDataPath_IntArray("Savedate_HoldAmouts");
            tm = CheckTimePoints(GameControle.instance._second);
            dm = CheckHurtPoints(GameControle.instance._damage);
            cb = CheckComboPoints(CardsCharge.instance._combos_max);
            cd = CheckCardsPoints(GameControle.instance.GetActive());
            // Example: 700 time + 400 damage + 840 combo + 300 card points gives 2240, which
            // CheckEvaluate grades 2.
            bronzeTrophy = tm + dm + cb + cd;
            if (levelS[6] < statesControle.instance.level_Max)
            {
                levelS[7] += bronzeTrophy+ _goldpoints;
            }
            #endregion
        }
        else
        {
            yield return new WaitForSeconds(1.5f);
            // Overtime score is three points per second survived, capped at 1000; 200 seconds
            // gives 600 and 400 seconds gives 1000.
            evaluates_text = GameControle.instance._second * 3;
            if (evaluates_text > 1000)
            {
                evaluates_text = 1000;
            }//加时分数
            tm = 0; dm = 0; cb = 0; cd = 0;
            if (levelS[6] < statesControle.instance.level_Max)
            {
                levelS[7] += evaluates_text + _goldpoints;
            }
            
        }
        // The new experience is saved before anything is shown, so leaving the screen early still
        // keeps it.
        Save.SaveDataPath("Savedate_StatesPoints", levelS);
        evaluates[5].gameObject.SetActive(true);
        texts[0].gameObject.SetActive(true);
        // Each line shows the raw stat next to its point bonus; on failure every bonus displays as
        // +0.
        texts[0].GetComponent<PointControle>().SetScore(GameControle.instance._clearTimes, "+" + tm.ToString(), false);
        yield return new WaitForSeconds(0.25f);
        texts[1].gameObject.SetActive(true);
        texts[1].GetComponent<PointControle>().SetScore(GameControle.instance.GetHurtAmout(), "+" + dm.ToString(), false);
        yield return new WaitForSeconds(0.25f);
        texts[2].gameObject.SetActive(true);
        texts[2].GetComponent<PointControle>().SetScore(CardsCharge.instance._combos_max.ToString(), "+" + cb.ToString(), false);
        yield return new WaitForSeconds(0.25f);
        texts[3].gameObject.SetActive(true);
        texts[3].GetComponent<PointControle>().SetScore(GameControle.instance.GetActive().ToString(), "+" + cd.ToString(), false);
        yield return new WaitForSeconds(0.25f);
        // On failure bronzeTrophy is 0, so the grade is 0.
        int eva = CheckEvaluate(bronzeTrophy);//评价评级
        // Grade 5 uses evaluates[10] because index 5 is the panel activated above.
        if (eva == 5)
        {
            evaluates[10].SetActive(true);
        }
        else
        {
            evaluates[eva].SetActive(true);
        }
        yield return new WaitForSeconds(0.25f);
        if (isClear)
            ChapterControle.ClearStage(_chapter, (int)_stage, eva + 1);
        evaluates[6].gameObject.SetActive(true);
        if (isClear)
        {
            evaluates[6].GetComponent<RewardControle>().SetRewards(16, bronzeTrophy + _goldpoints);
            // The rolled value picks the number of drops through BossDrop(int).
            BossDrop(CaraMove.rand.Next(0, 7));
        }
        else
        {
            evaluates[6].GetComponent<RewardControle>().SetRewards(16, evaluates_text + _goldpoints);
        }
        if (levelS[6] < statesControle.instance.level_Max)
        {
            slider_obs[0].SetActive(true);
            // Runs as its own coroutine so the bar fills while the rest of this sequence
            // continues. The gain is whichever of the two scores applies, plus gold points.
            StartCoroutine(leup(lv_before, exp_before, (evaluates_text + bronzeTrophy + _goldpoints)));
        }
        yield return new WaitForSeconds(0.75f);
        if (isClear)
        {
            evaluates[9].gameObject.SetActive(true);
            // The screenshot name carries the chapter, the stage index and the grade letter.
            Screenshot(_chapter.ToString(), (int)_stage, eva);
        }
        else
        {
            evaluates[7].gameObject.SetActive(true);
            evaluates[8].gameObject.SetActive(true);
            gameObject.GetComponent<HandUp>().Pause(0);
        }

    }
    /// <summary>
    /// Hides a level-up marker after a delay in unscaled time, so it still runs while the game is
    /// paused.
    /// </summary>
    IEnumerator setvisible(GameObject game, float duration)
    {
        yield return new WaitForSecondsRealtime(duration);
        game.SetActive(false);
    }
    /// <summary>
    /// Animates the experience gain over 100 ticks of 0.02 s unscaled time. The bar rolls over into
    /// each next level it crosses, and one slider_obs marker flashes per level gained.
    /// </summary>
    IEnumerator leup(int lvbefore, int exp_before, int exp)//升级
    {
        audioSource = GetComponent<AudioSource>();
        // Thresholds are cumulative experience totals. The level reached is the index of the first
        // threshold the new total has not reached, or the array length when all are reached.
        // Example: thresholds 100, 300, 600 and a new total of 350 give level 2.
        int[] _threshold_EXP = Save.LoadDataPath_States("Savedate_states").GetEXP();
        int lv_now = _threshold_EXP.Length;
        for (int i = 0; i < _threshold_EXP.Length; i++)
        {
            if (exp_before + exp < _threshold_EXP[i])
            {
                print("levelS[7]=" + exp_before + exp);
                print("_threshold_EXP[i]" + _threshold_EXP[i] + "+" + i);
                lv_now = i;
                break;
            }
        }


        int counta = 100;
        int exp_per=0;
        // The gain is split into 100 equal ticks plus a remainder applied once at the end; 1234
        // gives 12 per tick and 34 left over.
        exp_per = exp / counta;
        int mod = exp % counta;

        slider_lv_text.text = lvbefore.ToString();
        // The bar spans only the current level's band. At level 0, index -1 throws, so the
        // fallback uses the first threshold as the whole band.
        try
        {
            slider_exp.maxValue = _threshold_EXP[lvbefore] - _threshold_EXP[lvbefore - 1];
        }
        catch { slider_exp.maxValue = _threshold_EXP[lvbefore]; }

        try
        {
            slider_exp.value = exp_before - _threshold_EXP[lvbefore - 1];
        }
        catch { slider_exp.value = exp_before; }

        // The label shows the experience still needed for the next level.
        slider_exp_text.text = (slider_exp.maxValue - slider_exp.value).ToString();


        audioSource.Play();
        if (lv_now != lvbefore)
        {

            int counta_text = 1;

            while (counta > 0)
            {

                // When a tick reaches the end of the band, the level rises and the overflow
                // carries into the next band before its maximum changes.
                if (slider_exp.value + exp_per >= slider_exp.maxValue)
                {
                    lvbefore++;
                    slider_lv_text.text = lvbefore.ToString();


                    slider_exp.value += exp_per - slider_exp.maxValue;


                    // Reaching the last threshold fills the bar and stops ticking early.
                    if (lvbefore == _threshold_EXP.Length)
                    {
                        slider_exp.value = slider_exp.maxValue;
                        slider_exp_text.text = "0";

                        break;
                    }

                    slider_exp.maxValue = _threshold_EXP[lvbefore] - _threshold_EXP[lvbefore - 1];
                    slider_exp_text.text = (slider_exp.maxValue - slider_exp.value).ToString();
                    // An index past the end of slider_obs throws and is ignored, so extra
                    // level-ups show no marker.
                    try
                    {
                        slider_obs[counta_text].SetActive(true);
                        StartCoroutine(setvisible(slider_obs[counta_text], 1.5f));
                    }
                    catch { }
                    counta_text++;
                }
                else
                {
                    slider_exp.value += exp_per;
                    slider_exp_text.text = (slider_exp.maxValue - slider_exp.value).ToString();
                }
                counta--;
                yield return new WaitForSecondsRealtime(0.02f);
            }
            // The leftover remainder goes through the same roll-over check once.
            if (slider_exp.value + mod >= slider_exp.maxValue)
            {
                lvbefore++;
                slider_lv_text.text = lvbefore.ToString();


                slider_exp.value += mod - slider_exp.maxValue;


                if (lvbefore == _threshold_EXP.Length)
                {
                    slider_exp.value = slider_exp.maxValue;
                    slider_exp_text.text = "0";
                }
                else
                {
                    try
                    {
                        slider_exp.maxValue = _threshold_EXP[lvbefore] - _threshold_EXP[lvbefore - 1];

                        slider_exp_text.text = (slider_exp.maxValue - slider_exp.value).ToString();
                    }
                    catch
                    {
                        slider_exp.maxValue = 999999;
                        slider_exp_text.text = "NA";
                    }
                }
                try
                {
                    slider_obs[counta_text].SetActive(true);
                    StartCoroutine(setvisible(slider_obs[counta_text], 1.5f));
                }
                catch { }
                counta_text++;
            }
            else
            {
                slider_exp.value += mod;
                slider_exp_text.text = (slider_exp.maxValue - slider_exp.value).ToString();
            }
            
            // The final label comes straight from the thresholds rather than from the slider,
            // giving the exact amount still needed.
            if (lv_now == _threshold_EXP.Length)
            {
                slider_exp_text.text = "0";
            }
            else
                slider_exp_text.text = (_threshold_EXP[lv_now] - exp_before - exp).ToString();
        }
        else
        {
            // No level is crossed, so only the per-tick amount is added; the final label is again
            // taken from the thresholds.
            while (counta > 0)
            {

                slider_exp.value += exp_per;
                slider_exp_text.text = (slider_exp.maxValue - slider_exp.value).ToString();
                counta--;
                yield return new WaitForSecondsRealtime(0.02f);
            }
            slider_exp_text.text = (_threshold_EXP[lv_now] - exp_before - exp).ToString();
        }
        audioSource.Stop();
    }

    #region 计算函数
    /// <summary>
    /// Grade from total points: above 4500 is 5, above 4000 is 4, above 3000 is 3, above 2000 is 2,
    /// any positive total is 1, otherwise 0. Example: 3500 gives 3.
    /// </summary>
    int CheckEvaluate(int score)
    {
        if (score > 4500)
            return 5;
        if (score > 4000)
            return 4;
        if (score > 3000)
            return 3;
        if (score > 2000)
            return 2;
        if (score > 0)
            return 1;
        else
            return 0;
    }
    /// <summary>
    /// Points per active card rise with the count: 15 cards give 150, 16 give 220, 20 give 300 and
    /// 31 give 930.
    /// </summary>
    int CheckCardsPoints(int amout)
    {
        int cardsscore;
        if (amout <= 15)
            cardsscore = amout * 10;
        else if (amout <= 30)
            cardsscore = amout * 20 - 100;
        else
            cardsscore = amout * 30;
        return cardsscore;
    }
    /// <summary>
    /// Finishing under TimeLimit earns two points per spare second; going over costs one point per
    /// extra second, never below 0. With the default of 500: 400 s gives 700, 600 s gives 400, and
    /// 1000 s or more gives 0.
    /// </summary>
    int CheckTimePoints(int seconds)
    {
        int timescore;
        if (seconds < TimeLimit)
            timescore = 500 + (TimeLimit - seconds) * 2;
        else
            timescore = 500 + (TimeLimit - seconds);
        if (timescore < 0)
            timescore = 0;
        return timescore;
    }
    /// <summary>
    /// Taking no damage earns a flat 1500. Otherwise damage as a share of HP lowers a 500 base,
    /// using integer division. Example: HP 1000 and damage 400 give 400*50/1000 = 20, so (100-20)*5
    /// = 400. Damage of twice HP or more gives 0.
    /// </summary>
    int CheckHurtPoints(int damage)
    {
        int damagescore;
        if (damage == 0)
        {
            damagescore = 1500;
        }
        else
        {
            damagescore = (100 - (damage * 50 / CaraMove.instance.HP)) * 5;
            if (damagescore < 0)
                damagescore = 0;
        }
        return damagescore;
    }
    /// <summary>
    /// Each tier raises the points per combo, then the total is capped at 4000. Example: 120 combos
    /// give 840; 400 or more give 4000.
    /// </summary>
    int CheckComboPoints(int combos)
    {
        int combosscore;

        if (combos < 25)
            combosscore = combos * 3;
        else if (combos < 50)
            combosscore = combos * 4;
        else if (combos < 75)
            combosscore = combos * 5;
        else if (combos < 100)
            combosscore = combos * 6;
        else if (combos < 200)
            combosscore = combos * 7;
        else
            combosscore = combos * 10;

        if (combosscore > 4000)
            combosscore = 4000;
        return combosscore;
    }
   
    #endregion

    #region  Boss掉落

    /// <summary>
    /// Maps the rolled value to a drop count: 3 and 4 give two drops, 5 gives three, 0 to 2 and 6
    /// give one, and anything else gives none.
    /// </summary>
    void BossDrop(int times)//参数掉落的次数
    {
        switch (times)
        {
            case 0: BossDrop(); break;
            case 1: BossDrop(); break;
            case 2: BossDrop(); break;
            case 3: BossDrop(); BossDrop(); break;
            case 4: BossDrop(); BossDrop(); break;
            case 5: BossDrop(); BossDrop(); BossDrop(); break;
            case 6: BossDrop(); break;
            default:
                break;
        }
    }
    /// <summary>
    /// Each build index has its own card id ranges, min inclusive and max exclusive; several
    /// indexes roll two ranges. Indexes not listed drop nothing.
    /// </summary>
    void BossDrop()
    {
        switch (SceneManager.GetActiveScene().buildIndex)
        {

            case 2: GetCard(0, 6); break;
            case 3: GetCard(0, 13); break;
            case 4: GetCard(0, 6); GetCard(6, 13); break;
            case 5: GetCard(0, 6); GetCard(6, 13); break;
            case 6: GetCard(0, 6); GetCard(6, 13); break;
            case 7: GetCard(0, 13); GetCard(0, 13); break;
            case 8: GetCard(0, 16); GetCard(8, 10); break;
            case 9: GetCard(0, 16); GetCard(9, 11); break;
            case 10: GetCard(0, 16); GetCard(10, 13); break;
            case 11: GetCard(0, 16); GetCard(13, 14); break;
            case 12: GetCard(0, 16); GetCard(14, 15); break;
            case 13: GetCard(0, 16); GetCard(14, 15); break;
            case 14: GetCard(0, 16); GetCard(11, 12); break;
            case 15: GetCard(0, 16); GetCard(0, 16); break;
            case 16: GetCard(13, 16); break;
            default: break;
        }
    }
    /// <summary>
    /// Per-card held counts loaded in SetScore; the drop routines treat 2 as the cap for each card.
    /// </summary>
    int[] amouts_hold;
    /// <summary>
    /// Current probe index shared between GetCard and NextCard.
    /// </summary>
    int basic;//起始，0

    /// <summary>
    /// Picks a random start inside [min, max) and lets NextCard find a card below the cap. Example:
    /// range 0 to 6 allows 12 copies, so a total of 12 means nothing can drop.
    /// </summary>
    void GetCard(int min, int max)//设定获取卡牌的范围
    {
        int total = 0;
        for (int i = min; i < max; i++)
        {
            total += amouts_hold[i];
        }
        if (total >= (max - min) * 2)
        {
            Debug.Log("have none card can get.");
            return;
        }//如果获取满了的话就直接返回
        basic = CaraMove.rand.Next(min, max);
        
        NextCard(min, max);
    }

    /// <summary>
    /// Probes forward from basic, wrapping from max-1 back to min, until it finds a card held fewer
    /// than 2 times. GetCard's total check ensures one exists while no count exceeds 2, so the
    /// recursion ends within max-min steps. Each award is saved at once and reported to the reward
    /// panel as one card.
    /// </summary>
    void NextCard(int min, int max)
    {
        if (amouts_hold[basic] < 2)//如果有此卡数量低于2 
        {
            amouts_hold[basic] += 1;
            Save.SaveDataPath("Savedate_HoldAmouts", amouts_hold);
            evaluates[6].GetComponent<RewardControle>().SetRewards(basic, 1);
        }
        else
        {
            if (basic == max-1)
            {
                basic = min;
            }
            else
                basic += 1;
            NextCard(min, max);
        }

    }
    #endregion

    public void SaveAndQuit()
    {
        GameControle.instance.SaveAndQuit_forButton();
    }
    public void Retry()
    {
        GameControle.instance.Retry_Fail_forButton();
    }
    public void SaveAndQuit_Fail()
    {
        GameControle.instance.SaveAndQuit_Fail_forButton();
    }
    private void Screenshot(string fileName, int stage, int eva)
    {
        // Files go into a ScreenShot folder under the data path, created first; the time is
        // formatted with a 12-hour hour field.
        string path = Application.dataPath + @"/ScreenShot";
        string evastr;
        // Grade letters: 0 F, 1 B, 2 A, 3 S, 4 SS, 5 SSS; any other value also gives F.
        switch (eva)
        {
            case 0:
                evastr = "F";
                break;
            case 1:
                evastr = "B";
                break;
            case 2:
                evastr = "A";
                break;
            case 3:
                evastr = "S";
                break;
            case 4:
                evastr = "SS";
                break;
            case 5:
                evastr = "SSS";
                break;
            default:
                evastr = "F";
                break;
        }
        IOHelper.CreateDirectory(path);
        ScreenCapture.CaptureScreenshot(path + @"/" + fileName + "-" + stage + " " + evastr + " " + System.DateTime.Now.ToString("yyyy-MM-dd hh-mm") + ".png ");
    }

}
