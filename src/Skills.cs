/*
 * Record of one skill's damage, damage delay, wait time, animator trigger name and type number,
 * set only by the constructor. The characters read entries from BattleControle's skills list
 * through these getters.
 */
using UnityEngine;
/// <summary>
/// 技能数据类
/// </summary>
public class Skills
{
    private int _damage;//技能伤害
    private float _waitTime;//技能等待时间
    private float _attackdelay;//技能伤害结算时间
    private string _aniamtor;//技能动画
    private int _jyanken;//技能类型

    /// <summary>
    /// Arguments arrive in the order damage, delay, wait, trigger, type, not in field order.
    /// </summary>
    public Skills(int damage,float attackdelay,float wait,string animatTrigger,int jyanken)
    {
        _attackdelay = attackdelay;
        _aniamtor = animatTrigger;
        _waitTime = wait;
        _damage = damage;
        _jyanken = jyanken;
    }//构造函数

    public int GetDamage()
    {
        return _damage;
    }//获取伤害

    public float GetWaitTime()
    {
        return _waitTime;
    }//获取等待时间

    public float GetDelay()
    {
        return _attackdelay;
    }//获取伤害结算时间

    public string GetAnimator()
    {
        return _aniamtor;
    }//获取技能动画

    public int GetJyanken()
    {
        return _jyanken;
    }//获取技能类型
}
