/*
 * Tracks three gauges on one object: per-card cooldown sliders, a main slider that wraps around,
 * and a transformation gauge, along with hit combos and a capped streak. GotGauges(amount,
 * comboPlus) is the main entry per hit. It updates or resets the combo, feeds the streak into the
 * transformation gauge, then lowers every armed cooldown, calling CaraMove.CDclear(slot) when one
 * runs out. Once the transformation gauge passes a quarter, Transform is enabled; it spends a
 * quarter and a coroutine drains the rest before calling Entransform. Start reads
 * CaraMove.instance, so that singleton must be set before then.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CardsCharge : MonoBehaviour
{
    public Slider Slider;
    public Slider Slider_2;
    /// <summary>
    /// Cooldown sliders, indexed by hand slot; ableCDs and _gauges_Infacts run in parallel with
    /// them and are sized from this array in Awake.
    /// </summary>
    public Slider[] sliders;
    /// <summary>
    /// Cooldown units per point of card cost, and also the main slider's maximum.
    /// </summary>
    public int _gauges;
    [HideInInspector]
    public int _gauges_Infact;
    [HideInInspector]
    public int[] _gauges_Infacts;

    public int _gauges_2;
    private int _gauges_Infact_2;
    public AudioSource audioSource;
    public AudioSource audioSource_2;
    [HideInInspector]
    public int _combos;
    [HideInInspector]
    public int _combos_max;
    private int _combos_s;
    private int _combos_s_gauge;
    private CaraMove go;
    public GameObject go_combo;
    private PointControle go_combo_;
    public bool _ableComboBones;
    public static CardsCharge instance;

    private string comboBones = "x1.00";

    bool ablecharge = true;

    public Image transimage;
    public Material[] materials;
    /// <summary>
    /// One percent of _gauges_2 by integer division, drained every 0.2 seconds during
    /// transformation; e.g. _gauges_2 = 1000 gives 10.
    /// </summary>
    int per;

    private bool[] ableCDs;

    /// <summary>
    /// Set once the transformation gauge passes a quarter, cleared when Transform runs, so the
    /// ready sound and material fire only once per charge.
    /// </summary>
    bool abletrans;

    public GameObject[] androids;

    private void Awake()
    {
        // ResetSlider must run before any cooldown call, because it allocates ableCDs and
        // _gauges_Infacts.
        ResetSlider();
        instance = this;
        _combos_max = _combos = _combos_s = 0;
    }
    private void Start()
    {
        go = CaraMove.instance;
        go_combo_ = go_combo.GetComponent<PointControle>();
    }

    /// <summary>
    /// Does nothing until abletrans is set. It spends a quarter of the maximum up front, e.g. 250
    /// of 1000, and blocks further charging until the countdown ends.
    /// </summary>
    public void Transform()
    {
        if (abletrans)
        {
            if (CaraMove.instance.controleType == CaraMove.ControleType.android)
            {
                androids[0].SetActive(false);
            }
            abletrans = false;
            ablecharge = false;
            Slider_2.value = _gauges_Infact_2 -= _gauges_2 / 4;
            StartCoroutine(CoundDown());
        }
    }
    /// <summary>
    /// Lowers the gauge by per every 0.2 seconds, snapping to 0 on the last step. It then ends the
    /// transformation, swaps to the idle material and allows charging again.
    /// </summary>
    IEnumerator CoundDown() {
        transimage.material = materials[2];
        while (_gauges_Infact_2>0)
        {
            yield return new WaitForSeconds(0.2f);
            if (_gauges_Infact_2 <= per)
            {
                Slider_2.value = _gauges_Infact_2 = 0;
            }
            else
            {
                Slider_2.value = _gauges_Infact_2 -= per;
            }
        }
        CaraMove.instance.Entransform();
        transimage.material = materials[1];
        ablecharge = true;
    }

    /// <summary>
    /// Arms slot i when its value is below 99, setting the slider's max and remaining count to
    /// _gauges times that value; e.g. 10 × 3 = 30. A value of 99 or more hides the slot. handcards
    /// must be no longer than sliders.
    /// </summary>
    public void SetSliders(int[] handcards)
    {
        for (int i = 0; i < handcards.Length; i++)
        {
            
            if (handcards[i] < 99)
            {
                sliders[i].gameObject.SetActive(true);
                ableCDs[i] = true;
                sliders[i].maxValue = sliders[i].value = _gauges_Infacts[i] = _gauges*handcards[i];
            }
            else
            {
                ableCDs[i] = false;
                sliders[i].value = 0;
                sliders[i].gameObject.SetActive(false);
            }

        }
    }

    void ResetSlider()
    {
        ableCDs = new bool[sliders.Length];
        _gauges_Infacts = new int[sliders.Length];

        Slider.maxValue = _gauges;
        // Main and transformation gauges resume from values saved in PlayerPrefs, defaulting to 0.
        Slider.value = _gauges_Infact =PlayerPrefs.GetInt("Gauges",0);
        Slider_2.maxValue = _gauges_2;
        Slider_2.value = _gauges_Infact_2=PlayerPrefs.GetInt("Gauges_2", 0);
        per = _gauges_2 / 100;
    }

    void ShowComboNumber()
    {
        go_combo.SetActive(true);
        if (_ableComboBones)
        {
            go_combo_.SetScore(_combos.ToString(), comboBones, true);
        }
        else
        {
             go_combo_.SetScore(_combos.ToString(),"x1.00",false);
        }
    }
    void ShowComboNumber_s()
    {
        go_combo_.SetcombosScore(_combos_s,_combos_s_gauge);
    }

    /// <summary>
    /// Each streak hit is worth its streak length, capped at 10. GotTransGauges multiplies that by
    /// 10, so the twelfth hit adds 100.
    /// </summary>
    private void Combo_s_Plus()
    {
        _combos_s++;
        if (_combos_s > 10)
        {
            _combos_s_gauge = 10;
        }
        else
        {
            _combos_s_gauge = _combos_s;
        }
        if (ablecharge)
        {
            GotTransGauges(_combos_s_gauge);
        }
        ShowComboNumber_s();
    }

    private void ComboPlus()
    {
        _combos++;
        if (_combos_max < _combos)
        {
            _combos_max = _combos;
        }
        
        // Highest threshold first; below 25 the multiplier and label are left as they were, and
        // only ReseCombos sets them back to x1.00.
        if (_combos>=150)
        {
            go.ChangeComboBones(150);
            comboBones = "x1.50";
        }
        else if (_combos>=75)
        {
            go.ChangeComboBones(125);
            comboBones = "x1.25";
        }
        else if (_combos >= 25)
        {
            go.ChangeComboBones(110);
            comboBones = "x1.10";
        }

        // Every fifth combo, e.g. 5, 10, 15, triggers ChainLightning.
        if (_combos % 5 == 0)
        {
            go.ChainLightning();
        }
            ShowComboNumber();
    }

    public void ReseCombos()
    {
        _combos = 0;
        comboBones = "x1.00";
        go_combo.SetActive(false);
    }

    /// <summary>
    /// Calls GotGauges(n) with one argument, which resolves to the single-parameter overload
    /// further down, not this one. The optional flag is used only when it is passed explicitly.
    /// </summary>
    public void GotGauges(int amout,bool comboPlus=true)
    {
        if (comboPlus)
        {
            ComboPlus();
        }
        else
        {
            ReseCombos();
        }
        Combo_s_Plus();
        GotGauges_new(amout);
    }

    public int averageCombo;
    int averageCombo_total, counta;
    /// <summary>
    /// Keeps an integer running average of streak lengths; streaks of 3 and 6 give 9 / 2 = 4.
    /// </summary>
    public void RestartCombos()
    {
        averageCombo_total += _combos_s;
        counta++;
        averageCombo = averageCombo_total/counta;
        _combos_s_gauge =_combos_s = 0;
    }

    public void GotTransGauges(int amout)
    {
        amout *= 10;
        // Clamps at _gauges_2 instead of overflowing the slider.
        if (_gauges_Infact_2 + amout > _gauges_2)
        {
            Slider_2.value = _gauges_Infact_2 = _gauges_2;
        }
        else
        {
            Slider_2.value = _gauges_Infact_2 += amout;
        }
        if (!abletrans&& _gauges_Infact_2>(_gauges_2/4) ) {
            CaraMove.instance._abletransform = true;
            if (CaraMove.instance.controleType == CaraMove.ControleType.android)
            {
                androids[0].SetActive(true);
            }
            abletrans = true;
            audioSource_2.Play();
            transimage.material = materials[0];
        }
    }
    /// <summary>
    /// Re-arms one slot to _gauges × cost without touching its maxValue, which keeps the value set
    /// by SetSliders.
    /// </summary>
    public void ResetCD(int number, int cost)
    {
        sliders[number].gameObject.SetActive(true);
        ableCDs[number] = true;
        sliders[number].value = _gauges_Infacts[number] = _gauges * cost;
        print( _gauges_Infacts[number]);
    }
    public void GotGauges_new(int amout)
    {

        for (int i = 0; i < sliders.Length; i++)
        {
            if (ableCDs[i])
            {
                // A slot clears when the remaining count would reach 0 or below; 30 remaining
                // minus 30 clears it rather than leaving 0 armed.
                if (_gauges_Infacts[i] - amout > 0)
                {
                    sliders[i].gameObject.SetActive(true);
                    sliders[i].value = _gauges_Infacts[i] -= amout;
                }
                else
                {
                    ableCDs[i] = false;
                    sliders[i].value  = _gauges_Infacts[i] = 0;
                    audioSource.Play();
                    go.CDclear(i);
                    sliders[i].gameObject.SetActive(false);
                }

            }
        }
    }
    /// <summary>
    /// 技，無視CD時間給予回復
    /// </summary>
    /// <param name="percent"></param>
    public void GotGauges_percent(int percent)
    {
        for (int i = 0; i < sliders.Length; i++)
        {
            if (ableCDs[i])
            {
                // Reduces by a share of the slot's maximum using integer math: a maximum of 30 at
                // 50 percent removes 15.
                if (_gauges_Infacts[i] - (int)sliders[i].maxValue * percent / 100 > 0)
                {
                    sliders[i].gameObject.SetActive(true);
                    sliders[i].value = _gauges_Infacts[i] -= (int)sliders[i].maxValue * percent / 100;
                }
                else
                {
                    ableCDs[i] = false;
                    sliders[i].value = _gauges_Infacts[i] = 0;
                    audioSource.Play();
                    go.CDclear(i);
                    sliders[i].gameObject.SetActive(false);
                }

            }
        }
    }

    public void GotGauges(int amout)
    {
        // Wraps instead of clamping. With a maximum of 100, 90 plus 25 reaches 115, calls Draw,
        // and keeps the 15 overflow.
        if (_gauges_Infact + amout < _gauges)
        {
            Slider.value = _gauges_Infact += amout;
        }
        else
        {
            Draw();
            audioSource.Play();
            Slider.value = _gauges_Infact = _gauges_Infact + amout - _gauges;
        }
    }

    public void Draw()
    {
      
    }
}
