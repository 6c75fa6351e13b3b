/*
 * Plain record for one card type, filled once by the constructor and read through getters;
 * cardsBuliding loads a list of these and reads name, info and starting amount from it.
 */
using UnityEngine;

public class Card
{
    public string _info;
    public string _name;
    /// <summary>
    /// Starting stock for this card. cardsBuliding.LoadAmouts copies it into amouts and amouts_hold
    /// when no saved counts can be loaded.
    /// </summary>
    public int _amout;
    public int _atk;
    public int _cost;//抽的门槛
    public float _maeTime;
    public float _ushiroTime;
    public bool _ifBeatBack;//技能击退
    public bool _ifBeatFly;//技能击飞
    /// <summary>
    /// Parameters come as name then info, the opposite of card.SetSates, so callers must keep the
    /// order straight.
    /// </summary>
    public Card(
        string name, 
        string info, 
        int amout,
        int atk,
        int cost,
        float maetime,
        float ushirotime,
        bool ifBeatBack,
        bool ifBeatFly
        )
    {
        _info = info;
        _name = name;
        _amout = amout;
        _atk = atk;
        _maeTime = maetime;
        _cost = cost;
        _ushiroTime = ushirotime;
        _ifBeatBack = ifBeatBack;
        _ifBeatFly = ifBeatFly;
    }
    public string GetInfo()
    {
        return _info;
    }
    public string GetName()
    {
        return _name;
    }
    public int GetAmout()
    {
        return _amout;
    }
    public int GetAtk()
    {
        return _atk;
    }
    public int GetCost()
    {
        return _cost;
    }
    public float GetMaeTime()
    {
        return _maeTime;
    }
    public float GetUshiroTime()
    {
        return _ushiroTime;
    }
    public bool GetIfBeatBack()
    {
        return _ifBeatBack;
    }
    public bool GetifBeatFly() 
    {
        return _ifBeatFly;
    }
}
