/*
 * Keeps the game's option values in one int array that is loaded from, and written back to, the
 * "Options" save entry, and mirrors them onto UI sliders and toggles. Awake loads the array or
 * rebuilds defaults, and Start pushes every value into the controls and the audio mixer. Each Set
 * method called afterwards changes one entry and saves it. Volume changes are not written at once:
 * they raise a flag that Update checks, and the write happens only after 0.25 seconds pass with no
 * further volume change. The toggle setters save at once, and some ask the player's CaraMove to
 * reload its options.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class OptionControle : MonoBehaviour
{
    public AudioMixer audioMixer;
    public Slider[] sliders;
    public Toggle[] toggles;
    /// <summary>
    /// Set in Awake to the last OptionControle that woke, so other scripts reach the options
    /// through it.
    /// </summary>
    public static OptionControle instance;
    /// <summary>
    /// Index use in this class: 0 is music volume, 1 is effect volume, 2/5/6/11/12/13 are flags
    /// stored as 1 or 0, 10 feeds the fourth toggle and 14 is the gold that SetGold spends. Open
    /// needs at least 14 entries.
    /// </summary>
    public int[] _savePoints;
    /// <summary>
    /// True while a volume change is waiting to be saved; counta holds the seconds since the latest
    /// change.
    /// </summary>
    private bool savecounta;
    private float counta;
    private AudioSource audioSource;
    /// <summary>
    /// Stays false for the first 2 seconds after Awake, so the preview sound in SetEffectVolume
    /// stays silent while Open applies the saved values.
    /// </summary>
    bool able = false;
    void ResetPoints()
    {
        // Default table used when nothing can be loaded; it holds 39 values and is saved at once,
        // so the next load finds it.
        _savePoints = new int[] {
            /*0*/-14, /*1*/-5, /*2*/1, /*3*/1, /*4*/0, /*5*/1, /*6*/1, /*7*/0, /*8*/0, /*9*/0, /*10*/0,
            /*11*/1,
            /*12*/1, /*13*/1, /*14*/0, /*15*/2, /*16*/1, /*17*/1, /*18*/1, /*19*/1, /*20*/1, /*21*/1, /*22*/1, /*23*/1, /*24*/1, /*25*/1, /*26*/1, /*27*/1, /*28*/1, /*29*/1, /*30*/1, /*31*/1, /*32*/1, /*33*/1, /*34*/1, /*35*/1, /*36*/1, /*37*/1, /*38*/1,
        };

        SavePoints();
    }
    public void SavePoints() { Save.SaveDataPath("Options", _savePoints); }
    public static int[] LoadPoints() { return Save.LoadDataPath_IntArray("Options"); }
    /// <summary>
    /// Debounce: every volume change resets counta to 0, and frame time is added until it reaches
    /// 0.25. Dragging a slider for a second therefore writes once, about 0.25 s after the last
    /// change.
    /// </summary>
    private void SaveCounta()
    {
        if (counta >= 0.25f)
        {
            Debug.Log("saved");
            SavePoints();
            savecounta = false;
            counta = 0;
        }
        else
        {
            counta += Time.deltaTime;
        }
    }
    public void SetMusicVolume(float volume)
    {
        audioMixer.SetFloat("Music", volume);
        // The mixer gets the exact float, but the saved copy is truncated toward zero, so -14.7 is
        // stored as -14.
        _savePoints[0] = (int)volume;
        counta = 0;
        savecounta = true;
    }
    public void SetEffectVolume(float volume)
    {
        if (audioSource == null)
        {
            audioSource = GetComponent<AudioSource>();
        }
        audioMixer.SetFloat("SoundEffect", volume);
        _savePoints[1] = (int)volume;
        if (able)
            audioSource.Play();
        counta = 0;
        savecounta = true;
    }
    IEnumerator reloadaudio()
    {
        yield return new WaitForSeconds(2);
        able = true;
    }
    public bool SetGold(int amout)
    {
        // Refuses any spend that would leave gold below zero and then changes nothing. With 10
        // gold, 4 returns true and saves 6, while 12 returns false. A negative amount adds gold.
        if (_savePoints[14] - amout < 0)
            return false;
        _savePoints[14] -= amout;
        SavePoints();
        return true;
    }
    public void SetArrowView(bool open)
    {
        if (open)
        {
            _savePoints[10] = 1;
        }
        else
        {
            _savePoints[10] = 0;
        }
        SavePoints();
        // Any exception from the reload, such as when CaraMove.instance is null, is swallowed, so
        // the saved flag stands even with no player present.
        try { CaraMove.instance.ReloadOption(); } catch { }
    }
    public void SetInputView(bool open)
    {
        if (open)
        {
            _savePoints[2] = 1;
        }
        else
        {
            _savePoints[2] = 0;
        }
        SavePoints();
        try { CaraMove.instance.ReloadOption(); } catch { }
    }
    public void SetUIshakeView(bool open)
    {
        if (open)
        {
            _savePoints[5] = 1;
        }
        else
        {
            _savePoints[5] = 0;
        }
        SavePoints();
    }
    public void SetDpscheckView(bool open)
    {
        if (open)
        {
            _savePoints[6] = 1;
        }
        else
        {
            _savePoints[6] = 0;
        }
        SavePoints();
    }
    public void SetNextView(bool open)
    {
        Debug.Log("    it also makeup when gameobject was enanle.");
        if (open)
        {
            _savePoints[11] = 1;
        }
        else
        {
            _savePoints[11] = 0;
        }
        Debug.Log(_savePoints[11]);
        SavePoints();
        try { CaraMove.instance.ReloadOption(); } catch { }
    }
    public void SetInpurHelpView(bool open)
    {
        if (open)
        {
            _savePoints[12] = 1;
        }
        else
        {
            _savePoints[12] = 0;
        }
        SavePoints();
        try { CaraMove.instance.ReloadOption(); } catch { }
    }
    public void SetInpurABCView(bool open)
    {
        if (open)
        {
            _savePoints[13] = 1;
        }
        else
        {
            _savePoints[13] = 0;
        }
        SavePoints();
        try { CaraMove.instance.ReloadOption(); } catch { }
    }
    void Awake()
    {
        try
        {
            // If loading throws, the defaults are rebuilt and saved instead.
            _savePoints = LoadPoints();
            print("_savePoints loaded");
        }
        catch
        {
            ResetPoints();
        }
        instance = this;
        // Starts the 2 second timer that later lets the effect preview play.
        StartCoroutine(reloadaudio());
    }
    void Start()
    {
        Open();
    }
    private void Update()
    {
        if (savecounta)
            SaveCounta();
    }
    public void Open()
    {
        print("option loaded");
        // Toggles 0 to 6 mirror entries 2, 5, 6, 10, 11, 12 and 13 in that order. Any nonzero
        // value in 2, 5, 6 or 10 counts as on, while 11, 12 and 13 count as on only when exactly
        // 1.
        sliders[0].value = _savePoints[0];
        sliders[1].value = _savePoints[1];
        if (_savePoints[2] == 0)
            toggles[0].isOn = false;
        else
            toggles[0].isOn = true;
        if (_savePoints[5] == 0)
            toggles[1].isOn = false;
        else
            toggles[1].isOn = true;
        if (_savePoints[6] == 0)
            toggles[2].isOn = false;
        else
            toggles[2].isOn = true;
        if (_savePoints[10] == 0)
            toggles[3].isOn = false;
        else
            toggles[3].isOn = true;
        // Re-applies the saved volumes to the mixer; this also raises the save flag, so the
        // options are written again 0.25 s later.
        SetMusicVolume(_savePoints[0]);
        SetEffectVolume(_savePoints[1]);
        if (_savePoints[11] == 1)
            toggles[4].isOn = true;
        else
            toggles[4].isOn = false;
        if (_savePoints[12] == 1)
            toggles[5].isOn = true;
        else
            toggles[5].isOn = false;
        if (_savePoints[13] == 1)
            toggles[6].isOn = true;
        else
            toggles[6].isOn = false;
    }
    /// <summary>
    /// Refreshes only toggle 4, from entry 11.
    /// </summary>
    public void CheckNext()
    {
        if (_savePoints[11] == 1)
            toggles[4].isOn = true;
        else
            toggles[4].isOn = false;
    }
    public void SetScrenn(int i)
    {
        // Each case sets a windowed resolution; any other value leaves the screen unchanged.
        switch (i)
        {
            case 0:
                Screen.SetResolution(1181, 664, false);
                break;
            case 1:
                Screen.SetResolution(1280, 720, false);
                break;
            case 2:
                Screen.SetResolution(1334, 750, false);
                break;
            case 3:
                Screen.SetResolution(1366, 768, false);
                break;
            case 4:
                Screen.SetResolution(1600, 900, false);
                break;
            case 5:
                Screen.SetResolution(1764, 992, false);
                break;
        }
    }

}
