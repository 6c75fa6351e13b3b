/*
 * On Start, loads the stage-clear flags from the "Savedate_progress" save. It then unlocks each
 * chapter button whose stage is cleared and tints it when that stage's saved evaluation is above
 * 1. It also shows jue objects and enables later buttons once the number of cleared stages reaches
 * each one's threshold. LoadStageClear must run before CheckChapter, because CheckChapter reads
 * the arrays that LoadStageClear fills. Awake stores the latest instance in a static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewChapterControle : MonoBehaviour
{
    public static NewChapterControle instance;
    private void Awake()
    {
            instance = this;
    }
    private void Start()
    {
        LoadStageClear();
        {
            CheckChapter();
        }//檢查chapter區塊解鎖狀態，並開啟可互動的物件
    }

    
    public UnityEngine.UI.Button[] buttons_capter;
    /// <summary>
    /// 如果有jue物件由幾個stage解開後開啟?
    /// </summary>
    public GameObject[] button_jue;
    public UnityEngine.UI.Button[] button_interactable;
    
    public int[] counta_jue;
    public int[] counta_interactabble;
    
    /// <summary>
    /// 章節0，start1-6。
    /// </summary>
    [HideInInspector]
    public bool[] _clear_chapter_0_0;
    /// <summary>
    /// 章節0，choice_up._1-3.1-3.1-3._end_2.
    /// </summary>
    [HideInInspector]
    public bool[] _clear_chapter_0_1;
    /// <summary>
    /// 章節1 -random ceater,
    /// 是否魔王7-1後每次進入關卡不同？
    /// </summary>
    [HideInInspector]
    public bool[] _clear_chapter_1_0;
    /// <summary>
    /// 章節1，end 1-7
    /// </summary>
    [HideInInspector]
    public bool[] _clear_chapter_1_1;
    public void LoadStageClear()
    {
       // The returned progress object supplies the clear-flag arrays used in CheckChapter.
       var progress= Save.LoadDataPath_Progress("Savedate_progress");

        _clear_chapter_0_0 = progress.GetChapter_0_0();
        _clear_chapter_0_1 = progress.GetChapter_0_1();
        _clear_chapter_1_1 = progress.GetChapter_1_1();
    }

    private void CheckChapter()
    {
        //check the interactable of button of stage.
        #region interact button
        Color colorboss = new Color(143f / 255f, 185f / 255f, 132f / 255f);
         int[] a;
        // If loading the evaluation save throws, a 36-element array is written and read back.
        // Every stage then scores 0 and its button stays white.
        try
        {
            a= Save.LoadDataPath_IntArray("Savedate_Evaluate");
        }
        catch 
        {
            Save.SaveDataPath("Savedate_Evaluate", new int[36]);//創建category大小的資料
            a = Save.LoadDataPath_IntArray("Savedate_Evaluate");
        }
        
        
        // Index i addresses the same stage in buttons_capter, _clear_chapter_0_0 and a, so both
        // arrays must be at least as long as buttons_capter.
        for (int i = 0; i < buttons_capter.Length; i++)
        {
            //buttons_capter是start，所以有start才會有jue(spirit)，只好手動取值
            buttons_capter[i].interactable = _clear_chapter_0_0[i];

            if (a[i] > 1) {
                buttons_capter[i].GetComponent<Image>().color= colorboss;
            }
            else
            {
                buttons_capter[i].GetComponent<Image>().color = Color.white;
            }
        }

        #endregion
        #region GB
        int li = 0;
        foreach (var item in _clear_chapter_0_1)
        {
            if (item)
            {
                li++;
            }
        }//數上1關的通關數量
        // counta_jue[i] is the threshold for button_jue[i]. With 3 cleared flags and thresholds
        // {2, 4}, only the first object is activated. Nothing here deactivates an object.
        for (int i = 0; i < button_jue.Length; i++)
        {
            if (li>=counta_jue[i])
            {
                button_jue[i].SetActive(true);
            }
        }//如果有jue物件由幾個stage解開後開啟

        li = 0;
        foreach (var item in _clear_chapter_0_0)
        {
            if (item)
            {
                li++;
            }
        }
        // Same threshold rule, counting cleared flags in _clear_chapter_0_0. Buttons are only ever
        // turned on here.
        for (int i = 0; i < button_interactable.Length; i++)
        {
            if (li >= counta_interactabble[i])
            {
                button_interactable[i].interactable = true;//開啟進入下1個章節的按鈕
            }
        }
        #endregion
    }

}
