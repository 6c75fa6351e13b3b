/*
 * Drives a UI card: it swaps the card's sprite, lights star icons in sequence, and animates a fill
 * image that drains after Interactable picks a state. Interactable sets the target level, passes
 * the state to the second state machine and toggles the button. Update then calls Fill every frame
 * until the level reaches that target. AddStar and ResetStar share one star counter, and SetStars
 * keeps its own.
 */
using Pixelplacement;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 控制角色所持有的集气
/// </summary>
public class ButtonCards : MonoBehaviour
{
    /// <summary>
    /// Index of the next star AddStar turns on. Only ResetStar sets it back, and it is separate
    /// from counta_star, which SetStars uses.
    /// </summary>
    private int counta_start = 0;
    private int counta_star = 0;
    private bool ablecounta=false;
    private float counta_min = 1;
    /// <summary>
    /// Fill level on a 0–4 scale. It drains toward counta_min, the level that Interactable last
    /// requested.
    /// </summary>
    private float counta = 0;
    public int skillNumber=0;
    public Image fill;
    public GameObject[] stars;
    public StateMachine[] stateMachine;
    public Button button;
    public Image image;
    public Sprite[] sprites;
    #region 切换状态
    public void SetImage(int i)
    {
        image.sprite = sprites[i];
    }
    public Sprite GetSprite(int i)
    {
        // Also shows the sprite one slot ahead. If i + 1 is past the array, the exception is
        // swallowed, and the returned sprite still depends only on i.
        try
        {
            SetImage(i + 1);
        }
        catch { }
        return sprites[i];
    }
    public void AddStar()
    {
        stars[counta_start].SetActive(true);
        counta_start++;
    }
    public void ResetStar()
    {
        counta_start = 0;
        foreach(GameObject gameObject in stars)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 切换是否能用状态
    /// </summary>
    /// <param name="i"></param>
    public void Interactable(int i)
    {
        counta_min = i;
        // The level restarts from full only when the previous drain ended at zero. Otherwise it
        // drains from where it stands, e.g. a level of 2 asked to reach 1 starts at 2, not 4.
        if(counta <= 0)
        {
            counta = 4;
        }
        ablecounta = true;
        stateMachine[1].ChangeState(i);
        // Any nonzero state shows the fill and locks the button. State 0 hides the fill and
        // unlocks the button.
        if (i != 0)
        {
            fill.enabled = true;
            button.interactable = false;
        }
        else
        {
            fill.enabled = false;
            button.interactable = true;
        }
    }
    public void SetStars(bool add = true)
    {
        if (add)
        {
            // Past the last star the exception is swallowed, but the count still rises.
            try { stars[counta_star].SetActive(true); }
            catch { }
            counta_star++;
        }
        else
        {
            foreach (GameObject gameObject in stars)
            {
                gameObject.SetActive(false);
            }
            counta_star = 0;
        }
    }
    #endregion
    private void Fill()
    {
        if (ablecounta)
        {
            // Drains 10 units per second, so going from 4 to a target of 2 takes the fill from 1.0
            // to 0.5 in about 0.2 s. A target above the current level is reached at once, e.g. a
            // level of 1 asked to reach 3 shows 0.75.
            if (counta <= counta_min)
            {
                counta = counta_min;
                ablecounta = false;
                fill.fillAmount = counta_min / 4f;
            }
            else
            {
                counta -= Time.deltaTime*10;
                fill.fillAmount = counta / 4;
            }
        }
    }
    private void Update()
    {
        Fill();
    }
}
