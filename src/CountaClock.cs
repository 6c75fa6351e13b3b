/*
 * Shows a radial countdown: STARTc arms it with a duration, and each frame CountA shrinks the
 * image fill and shifts its color until time runs out and the image hides.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 决定玩家是否可提前输入
/// </summary>
public class CountaClock : MonoBehaviour
{
    private float counta = 3;
    private float counta_max=3;
    private bool able_counta = false;
    public Image image;
    private void Update()
    {
        CountA();
    }
    public void STARTc(bool y,float t=3)
    {
        counta = t;
        counta_max = t;
        able_counta = y;
        image.enabled = y;
    }
    private void CountA()
    {
        if (able_counta)
        {
            if (counta <= 0)
            {
                image.enabled = false; able_counta = false;
                counta = 5;
            }
            else
            {
                // With t = 3, after 1.5 s the fill is 0.5 and the color is halfway between red (at
                // zero) and BattleControle's first color (at full).
                counta -= Time.deltaTime;
                image.fillAmount = counta / counta_max;
                image.color = Color.Lerp(Color.red, BattleControle.instance.colors[0],counta / counta_max);
            }
        }
    }
}
