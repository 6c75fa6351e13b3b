/*
 * Holds buff icons under a UI container, with one container registered statically as the left and
 * one as the right. Icons are reached either through a list for listNumber 0, whose entries the
 * list-based LevelUp resets together, or by a child name built from type and number, which the
 * name-based LevelUp and DeleteIcon look up.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuffsControle : MonoBehaviour
{
    public static BuffsControle instance_left;
    public static BuffsControle instance_right;
    public enum Type
    {
        none,
        left,
        right
    }
    public Type type1;

    public GameObject icon;

    /// <summary>
    /// Icons created with listNumber 0; destroyed icons remain as Unity-null entries until
    /// ReLoadList prunes them.
    /// </summary>
    private List<BuffControle> games;

    private void Awake()
    {
        // A container whose type1 is none registers in neither static slot.
        switch (type1)
        {
            case Type.left:
                instance_left = this;
                break;
            case Type.right:
                instance_right = this;
                break;
            default:
                break;
        }
        
        games = new List<BuffControle>();
        
    }

    /// <summary>
    /// Every tracked icon receives the same new values; an icon that throws is logged and the rest
    /// are still reset.
    /// </summary>
    public void LevelUp(int type, int number, float duration, int imgae,int listNumber, float limitDuration =0)
    {
        ReLoadList(listNumber);
        if (listNumber == 0 && games.Count >0)
        {
            foreach (BuffControle b in games)
            {
                try
                { 
                    b.Reset(type, number, duration, imgae, limitDuration);
                }
                catch
                {
                    Debug.Log("did not find aany buffs");
                }
            }
        }
    }

    private void ReLoadList(int listNumber)
    {
        if (listNumber == 0)
        {
            // Walks backwards so RemoveAt does not shift entries that are not yet checked.
            for (int a = games.Count - 1; a >= 0; a--)
            {
                if (games[a] == null)
                {
                    games.RemoveAt(a);
                }
            }
        }
    }

    public void CreatIcon(int type, int number, float duration, int imgae,GameObject born, int listNumber)
    {
        GameObject gameObject = Instantiate(icon, this.gameObject.transform);
        BuffControle bc = gameObject.GetComponent<BuffControle>();

        bc.Reset(type, number, duration, imgae,born);

        ReLoadList(listNumber);
        if (listNumber == 0)
            games.Add(bc);
    }


    public void CreatIcon(int type, int number, float duration, int imgae, GameObject born)
    {
        GameObject gameObject = Instantiate(icon, this.gameObject.transform);
        // Type 3 and number 2 give the name "32", the key DeleteIcon searches for.
        gameObject.name = type.ToString() + number.ToString();

        gameObject.GetComponent<BuffControle>().Reset(type, number, duration, imgae,born);
    }


    public void LevelUp(int type, int number, float duration, int imgae)
    {
        try
        {
            // Looks for the icon created at the previous level: type 3, number 3 finds "32"; the
            // icon keeps that name after the reset.
            transform.Find(type.ToString() + (number - 1).ToString()).gameObject.GetComponent<BuffControle>().Reset(type, number, duration, imgae, 0);
        }
        catch
        {
            Debug.Log("did not find aany buffs");
        }
    }

    public void DeleteIcon(int type, int number)
    {
        try
        {
            transform.Find(type.ToString() + number.ToString()).gameObject.GetComponent<BuffControle>().Destroy();
        }
        catch
        {
        }
    }

    public void AllClear()
    {
        // Object.Destroy is deferred to the end of the frame, so childCount stays stable during
        // the loop; BuffControle.Destroy is bypassed, so no BuffStop is sent.
        for(int a = 0; a < transform.childCount; a++)
        {
            Destroy(transform.GetChild(a).gameObject);
        }
    }
}
