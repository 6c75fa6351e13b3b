/*
 * Controls a row of SkillButtons found among this object's direct children. Other code reaches a
 * row through one of six static slots, chosen per object by buttonAmouts. Awake registers the slot
 * and creates an empty list, and Start fills that list. Methods that take a number index the list
 * in child order. Clock, triangle and question marks can be cleared for all buttons, and clock and
 * triangle are set exclusively.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SkillButtonsControle : MonoBehaviour
{
    /// <summary>
    /// One static slot for each ButtonAmouts value except none. A later Awake with the same value
    /// overwrites the earlier one.
    /// </summary>
    public static SkillButtonsControle instance_3;
    public static SkillButtonsControle instance_5;
    public static SkillButtonsControle instance_6;
    public static SkillButtonsControle instance_7;
    public static SkillButtonsControle instance_8;
    public static SkillButtonsControle instance_9;
    public enum ButtonAmouts
    {
        none , instance_3, instance_5, instance_6, instance_7, instance_8, instance_9
    }
    public ButtonAmouts buttonAmouts;
    List<SkillButtons> skillButtons;
    /// <summary>
    /// An object left at none registers in no slot but still builds its own list.
    /// </summary>
    private void Awake()
    {
        switch (buttonAmouts)
        {
            case ButtonAmouts.instance_3:
                instance_3 = this;
                break;
            case ButtonAmouts.instance_5:
                instance_5 = this;
                break;
            case ButtonAmouts.instance_6:
                instance_6 = this;
                break;
            case ButtonAmouts.instance_7:
                instance_7 = this;
                break;
            case ButtonAmouts.instance_8:
                instance_8 = this;
                break;
            case ButtonAmouts.instance_9:
                instance_9 = this;
                break;
        }
        skillButtons = new List<SkillButtons>();
    }
    private void Start()
    {
        // Children are added in hierarchy order, so number 0 is the first child. Until Start runs
        // the list is empty, and any indexed call throws an ArgumentOutOfRangeException.
        foreach (Transform item in transform)
        {
            try
            {
                skillButtons.Add(item.GetComponent<SkillButtons>());
            }
            catch { }
        }
    }


    public void ReSeTrangle()
    {
        foreach (var item in skillButtons)
        {
            item.SetTrangle(false);
        }
    }

    public void ResetAllClocks()
    {
        foreach (var item in skillButtons)
        {
            item.SetClock(false);
        }
    }
    public void SetQuestion(int number, bool i = true)
    {
        skillButtons[number].Setquestion(i);
    }
    public void ResetQusetion()
    {
        foreach (var item in skillButtons)
        {
           item.Setquestion(false);
        }
    }
    public void ResetSmokes()
    {
        foreach (var item in skillButtons)
        {
            item.Smoke(false);
        }
    }
    public void SetSmoke(int number, bool i = true)
    {
        skillButtons[number].Smoke(i);
    }
    /// <summary>
    /// Resetting first leaves exactly one clock running. Calling SetClock(2, 5) stops all clocks
    /// and then starts the third child's clock with t = 5.
    /// </summary>
    public void SetClock(int number,float t)
    {
        ResetAllClocks();
        skillButtons[number].SetClock(true,t);
    }
    /// <summary>
    /// Same pattern as SetClock: every triangle is hidden, then only button i shows one.
    /// </summary>
    public void SeTrangle(int i)
    {
        ReSeTrangle();
        skillButtons[i].SetTrangle(true);
    }
    /// <summary>
    /// Each button gets sprite 0 of BattleControle.instance._images_buffs and colour state 0.
    /// </summary>
    public void ResetAllImages()
    {
        foreach (var item in skillButtons)
        {
            item.SetImage(BattleControle.instance._images_buffs[0]);
            item.SetColor(0);
        }
    }
    /// <summary>
    /// On a win the button takes the new sprite and colour state 1. Otherwise the sprite is not
    /// changed and only colour state 2 is set.
    /// </summary>
    public void SetImage(int number, Sprite sprite,bool win)
    {
        if (win)
        {
            skillButtons[number].SetImage(sprite);
            skillButtons[number].SetColor(1);
        }else
        {
            skillButtons[number].SetColor(2);
        }
    }
    /// <summary>
    /// Unlike the three-argument overload, this always replaces the sprite and then uses colour
    /// state 2.
    /// </summary>
    public void SetImage(int number, Sprite sprite)
    {
        skillButtons[number].SetImage(sprite);
        skillButtons[number].SetColor(2);
    }

    public void SetImagebuiff(int number,int buff)
    {
        skillButtons[number].SetBuff(buff);
    }
}
