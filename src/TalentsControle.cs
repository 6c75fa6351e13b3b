/*
 * Handles a talent screen where owned talents can be unlocked with a shared point count and
 * equipped into up to three slots. Two int arrays are kept through Save. The ownership list,
 * stored under "TalentsLists", has a nonzero entry for each owned talent. The equip list, stored
 * under "TalentsPoints", holds one talent index per slot, with -1 meaning empty. ResetThis must
 * load both arrays and the open slots first, because both redraws read them. Unlocking runs as a
 * coroutine that waits for the confirm button, while equipping goes through OpenWindow and then
 * SetTalent.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TalentsControle : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other scripts reach.
    /// </summary>
    public static TalentsControle instance;

    public Sprite[] sprites;

    public GameObject[] plus;
    public GameObject[] lv;
    public GameObject[] selectedIcon;

    public Animator window;

    public Button[] buttons;

    private int _maxTalent = 3;

    public Button[] talentIcons;
    public Button[] talentIcons_lock;

    private Coroutine coroutine;
    /// <summary>
    /// Set by SaveTalent and consumed by ButtonIn; it is what releases the waiting unlock
    /// coroutine.
    /// </summary>
    private bool ableSave;

    /// <summary>
    /// A value above zero marks the talent at that index as owned; the same index selects its entry
    /// in sprites, talentIcons and selectedIcon.
    /// </summary>
    [HideInInspector]
    public int[] _talentList;

    public GameObject star_ob;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        ResetThis();
    }

    /// <summary>
    /// Fills the slot recorded by OpenWindow; ResetTalentsIcon then saves it, or turns it back to
    /// -1 if the talent is not owned.
    /// </summary>
    public void SetTalent(int number)
    {
        _talents[button] = number;
        window.SetTrigger("disapair");

        ResetTalentsIcon();
    }
    /// <summary>
    /// With a point count of 0 nothing happens; with 1 or more the confirm window opens and the
    /// coroutine waits.
    /// </summary>
    public void SetTalentAble(int number)
    {
        print(OptionControle.instance._savePoints[15]);
        if(OptionControle.instance._savePoints[15]>0)
        {
            enterWindow.SetActive(true);
            coroutine = StartCoroutine(settalentable(number));
        }
    }
    IEnumerator settalentable(int number)
    {
        // Waits frame by frame until a confirm; CancelSaveTalent stops the coroutine here, so no
        // point is spent.
        yield return new WaitUntil(ButtonIn);

        OptionControle.instance._savePoints[15]--;
        _talentList[number] = 1;

        SaveTalentList(_talentList);
        ResetAllTalentButtons();
        OptionControle.instance.SavePoints();
        try
        {
            LoadResource.instance_stars._text[0].text = OptionControle.instance._savePoints[15].ToString();
        }
        catch
        {

        }

        ResetAllTalentButtons_able();
    }
    public void CancelSaveTalent()
    {
        enterWindow.SetActive(false);

        try
        {
            StopCoroutine(coroutine);
        }
        catch
        {

        }
    }
    public void SaveTalent()
    {
        enterWindow.SetActive(false);
        ableSave = true;
    }
    /// <summary>
    /// Returns true once and clears the flag, so one confirm click releases one unlock.
    /// </summary>
    private bool ButtonIn()
    {
        if(ableSave)
        {
            ableSave = false;
            return true;
        }
        return false;
    }
    private void ResetTalentsIcon()
    {
        for (int i = 0; i < _maxTalent; i++)
        {
            if (_talents_open[i])
            {
                buttons[i].interactable = true;

                // An open slot keeps its talent only if that talent is owned; for example, slot 0
                // holding 4 while _talentList[4] is 0 becomes -1 and shows the plus marker.
                if (_talents[i] >= 0&&_talentList[_talents[i]] > 0)
                {
                    buttons[i].image.sprite = sprites[_talents[i]];
                    buttons[i].GetComponent<MouseOver>()._number = _talents[i];

                    plus[i].SetActive(false);
                    lv[i].SetActive(false);
                }
                else
                {
                    _talents[i] = -1;
                    plus[i].SetActive(true);
                    lv[i].SetActive(false);
                }
            }
            else
            {
                // A slot closed by level loses its talent and shows the level marker instead.
                if (_talents[i] >= 0)
                {
                    _talents[i] = -1;
                }

                buttons[i].interactable = false;

                plus[i].SetActive(false);
                lv[i].SetActive(true);
            }
        }

        ResetAllTalentButtons();

        SaveTalents(_talents);

        try
        {
            CaraMove.instance.ReloadStates();
        }
        catch
        {

        }
    }
    public Text star_amouts;
    /// <summary>
    /// Counts owned talents while hiding their locks; star_ob is hidden only when every lock icon's
    /// talent is owned, e.g. 12 of 12.
    /// </summary>
    private void ResetAllTalentButtons_able()
    {
        int t = 0;
        for(int i = 0; i < talentIcons_lock.Length; i++)
        {
            if (_talentList[i] > 0)
            {
                talentIcons_lock[i].interactable = false;
                talentIcons_lock[i].GetComponent<Image>().enabled = false;
                t++;
            }
            else
            {
                talentIcons_lock[i].interactable = true;
                talentIcons_lock[i].GetComponent<Image>().enabled = true;
            }
        }
        if (t >= talentIcons_lock.Length)
        {
            star_ob.SetActive(false);
        }
        else
        {
            star_ob.SetActive(true);
        }

        star_amouts.text = OptionControle.instance._savePoints[15].ToString();
    }
    private void ResetAllTalentButtons()
    {
        for(int i=0;i< talentIcons.Length; i++)
        {
            if (_talentList[i] > 0)
            {
                talentIcons[i].interactable = true;
            }
            else
            {
                talentIcons[i].interactable = false;
            }

            selectedIcon[i].SetActive(false);
        }

        // Each equipped talent's icon is made unclickable and marked selected; an empty slot's -1
        // index throws, and the empty catch skips that slot.
        for(int i = 0; i < _maxTalent; i++)
        {
            try
            {
                talentIcons[_talents[i]].interactable = false;
                selectedIcon[_talents[i]].SetActive(true);
            }
            catch 
            {
                
            }
        }
    }
    /// <summary>
    /// If reading "TalentsPoints" fails, all three slots are reset to -1 and saved.
    /// </summary>
    public void LoadTalents()
    {
        LoadTalentsAble();

        try
        {
            _talents = LoadPoints();
        }
        catch
        {
            ResetPoints();
        }

        _talentList = LoadTalentList();
    }
    public static void SaveTalentList(int[] i)
    {
        Save.SaveDataPath("TalentsLists", i);
    }
    public static int[] LoadTalentList()
    {
        try
        {
            return Save.LoadDataPath_IntArray("TalentsLists");
        }
        catch
        {
            return ResetTalentList();
        }
    }
    public static int[] ResetTalentList()
    {
        int[] _i_r = new int[12];

        for(int i=0;i<_i_r.Length;i++)
        {
            _i_r[i] = 0;
        }

        SaveTalentList(_i_r);
        return _i_r;
    }
    private void SaveTalents(int[] i)
    {
        Save.SaveDataPath("TalentsPoints", i);
    }

    public GameObject enterWindow;

    private int[] _talents;
    private bool[] _talents_open;

    private int button;
    public void OpenWindow(int buttonNumber)
    {
        ResetThis();

        button = buttonNumber;
        // Clears a confirm left from earlier, so the next unlock needs a new click.
        ableSave = false;


        window.SetTrigger("apair");
    }
    private void ResetThis()
    {
        LoadTalents();
        ResetAllTalentButtons_able();
        ResetTalentsIcon();
    }
    public static int[] LoadPoints()
    {
        return Save.LoadDataPath_IntArray("TalentsPoints");
    }
    /// <summary>
    /// Thresholds on levelS[6]: 3 opens slot 0, 5 opens slot 1 and 8 opens slot 2; a level of 6
    /// opens slots 0 and 1.
    /// </summary>
    private void LoadTalentsAble()
    {
        _talents_open = new bool[_maxTalent];
        int lv = statesControle.instance.levelS[6];

        Debug.Log("lv=" + lv);

        if (lv >= 3)
        {
            _talents_open[0] = true;
        }
        if(lv>=5)
        {
            _talents_open[1] = true;
        }
        if(lv>=8)
        {
            _talents_open[2] = true;
        }
    }
    private void ResetPoints()
    {
        _talents = new int[] { -1, -1, -1 };
        SaveTalents(_talents);
    }
}
