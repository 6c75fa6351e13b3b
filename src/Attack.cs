/*
 * Holds the fixed data of one attack (damage, effect and animator identifiers, knock flags and two
 * cooldowns derived in the constructor) and exposes it through read-only getters.
 */
using UnityEngine;

public class Attack
{
    public float _cdAttack;
    public float _cdCombo;   //招数前后摇
    public int _codeNumber;

    public int _damage;//技能伤害
    public int _effectId;//技能效果代码(音,光,
    public string _animatorCode;//技能动画代码
    public bool _ifCritical;
    public bool _ifBeatBack;//技能击退
    public bool _ifBeatFly;//技能击飞
    public Attack(
        int CodeNumber,
        float CdMae,
        float CdUshiro,
        int Damage, 
        int EffectID ,
        string AnimatorCode,
        bool ifBeatBack,
        bool ifBeatFly
        )
    {
        // The total cooldown is the sum of both timings, while the combo cooldown keeps only
        // CdMae. For example, CdMae 0.2 and CdUshiro 0.5 give _cdAttack 0.7 and _cdCombo 0.2.
        _cdAttack = CdMae + CdUshiro;
        _cdCombo =   CdMae;
        _codeNumber = CodeNumber;
        _damage = Damage;
        _effectId = EffectID;
        _animatorCode = AnimatorCode;
      
        _ifBeatBack = ifBeatBack;
        _ifBeatFly = ifBeatFly;
    }
    public bool GetIfBeatBack()
    {
        return _ifBeatBack;
    }
    public bool GetifBeatFly() //击飞
    {
        return _ifBeatFly;
    }
    public float GetCdAttack()
    {
        return _cdAttack;
    }
    public float GetCdCombo()
    {
        return _cdCombo;
    }
    public int GetCodeNumber()
    {
        return _codeNumber;
    }

    public int GetDamage()
    {

        return _damage;
    }
    public int GetEffectID()
    {
        return _effectId;
    }

    public string GetAnimatorCode() { return _animatorCode; }
}
