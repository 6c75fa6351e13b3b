/*
 * Writes labels into a Text array and fires the "apair" trigger. SetScore fills texts 0 and 1 and
 * animates this object only for combos. SetcombosScore fills 2 and 3, prefixing "+", and animates
 * animator_2.
 */
using UnityEngine;
using UnityEngine.UI;

public class PointControle : MonoBehaviour
{
    public Text[] texts;
    Animator animator;
    public Animator animator_2;
    void Awake()
    {
        try
        {
            animator = GetComponent<Animator>();
        }
        catch
        {

        }
    }

    public void SetScore(string optionName, string score, bool combo = false)
    {
        texts[0].GetComponent<Text>().text = optionName;
        texts[1].GetComponent<Text>().text = score;
        if (combo)
        {
            animator.SetTrigger("apair");
        }
    }

    public void SetcombosScore(int combos, int bones)
    {
        texts[2].GetComponent<Text>().text = combos.ToString();
        texts[3].GetComponent<Text>().text = "+" + bones.ToString();
        animator_2.SetTrigger("apair");
    }
}
