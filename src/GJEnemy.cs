/*
 * Enemy combatant built on the enemy base class, whose HP, damage, animator and BeHurt it uses.
 * Attack picks an animation and, when asked, waits the skill's delay before damaging the
 * HeroKnight singleton with the skill's damage plus its own. Buffs show through a BuffsControle
 * found under the camera at Start, with floating text from the BuffFly pool. A hit plays a hurt
 * animation and a short position shake, and a gate keeps overlapping hits from stacking shakes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
/// <summary>
/// 敌人脚本，与玩家类似，但都属于脚本例子，不能用作构建新敌人
/// </summary>
public class GJEnemy : enemy
{
    /// <summary>
    /// Shake gate: ShakeOBJ clears it, and resetshake sets it back 0.35 s later.
    /// </summary>
    private bool ableshakeOBJ = true;
    private NumberPool BuffFly;
    private NumberPool Ghosts;
    /// <summary>
    /// Buff id that AddDamage passes to BuffStart: 10 for the first attack buff, 11 afterwards.
    /// </summary>
    private int counta_adddamage = 10;
    private BuffsControle Buffs;
    private BuffsControle _buffs_permanent;
    private BuffsControle _debuffs;
    public int skillnumber;
    public enum EnemyType
    {
        none,
        human,
    }
    public EnemyType enemyType;
    private void Start()
    {
        SetDamageFly();
        // The scene needs Main Camera/0 with a CanvasBuffs child and an object named BuffFly.
        // BuffStart and AddDamage rely on these references, so they cannot work before Start has
        // run.
        Buffs = GameObject.Find("Main Camera/0").transform.Find("CanvasBuffs").gameObject.GetComponent<BuffsControle>();
        BuffFly = GameObject.Find("BuffFly").GetComponent<NumberPool>();
    }
    private void Awake()
    {
        InfactHP = HP;
       
    }
    public void ResetHP()
    {
        _hpbar.ResetHp(HP);
    }
    /// <summary>
    /// 跳跃手段，但无，占位置
    /// </summary>
    public void Jump()
    {
        animator.SetTrigger("Jump");
    }
    /// <summary>
    /// 移动状态
    /// </summary>
    public void Move(bool i)
    {
        animator.SetBool("run", i);
    }
    /// <summary>
    /// 给UI获取技能种类
    /// </summary>
    /// <returns></returns>
    public int GetSkillNumber()
    {
        return skillnumber;
    }
    /// <summary>
    /// 是否保护
    /// </summary>
    /// <param name="i"></param>
    public void Block(bool i=true)
    {
        beProtected = i;
    }
    /// <summary>
    /// 攻击动画实现
    /// </summary>
    /// <param name="i"></param>
    public void Attack(bool i = true)
    {
        animator.ResetTrigger("Hurt");
        animator.ResetTrigger("Attack1");
        // With two or more enemies on the field, the two attack animations are picked 50/50. A
        // lone enemy always uses Attack.
        animator.ResetTrigger("Attack"); if (BattleControle.instance.GetEnemyCounta() >= 2)
        {
            if (CaraMove.rand.Next(2) == 0)
            {
                animator.SetTrigger("Attack");
            }
            else
            {
                animator.SetTrigger("Attack1");
            }
        }
        else
            animator.SetTrigger("Attack");
        // Passing false plays only the animation and deals no damage.
        if (i)
        {
            StartCoroutine(attack());
        }
    }
    /// <summary>
    /// 攻击，根据动画时间决定开始时间
    /// </summary>
    /// <returns></returns>
    IEnumerator attack()
    {
        // Damage lands after the skill's delay so it lines up with the animation. The skill entry
        // is chosen by skillnumber.
        yield return new WaitForSeconds(BattleControle.instance.skills[skillnumber].GetDelay());
        HeroKnight.instance.BeHurt(FloatDamage(BattleControle.instance.skills[skillnumber].GetDamage()+damage));
    }
    /// <summary>
    /// 攻击增益
    /// </summary>
    /// <param name="i"></param>
    public void DamagePlus(bool i)
    {
        if (i)
        {
            // The 20 given to AddDamage is the buff's duration. The separate 20 added to
            // damage_Plus is the bonus itself.
            AddDamage(20);
            damage_Plus += 20;
        }
    }
    /// <summary>
    /// debuff ui控制
    /// </summary>
    #region DeBuffs
    /// <summary>
    /// 设置DeBuff
    /// </summary>
    /// <param name="type"></param>
    /// <param name="number"></param>
    /// <param name="duration"></param>
    /// <param name="image"></param>
    public void BuffStart(int type, int number, float duration, int image)
    {
        // Type 0 with an id other than 10 levels up an existing icon. So the first attack buff (id
        // 10) creates an icon, and later ones (id 11) level it up. Type 3 creates its icon with an
        // extra 0 argument.
        if (type == 0 && number != 10)
        {
            Buffs.LevelUp(type, number, duration, image); return;
        }
        if (type == 3)
        {
            Buffs.CreatIcon(type, number, duration, image, gameObject, 0);
        }
        else
        {
            Buffs.CreatIcon(type, number, duration, image, gameObject);
        }
    }
    public void DeleteBuffs()
    {
        Buffs.AllClear();
    }
    #endregion
    /// <summary>
    /// 角色震动
    /// </summary>
    private void ShakeOBJ()
    {
        if (ableshakeOBJ)
        {
            ableshakeOBJ = false;
            // Pushes right by 1/8 unit over 0.4 s with 10 vibrations. Further hits are ignored
            // until the 0.35 s gate reopens, so offsets do not pile up.
            transform.DOPunchPosition(Vector3.right / 8, 0.4f, 10);
            StartCoroutine(resetshake());
        }
    }
    /// <summary>
    /// 重置震动
    /// </summary>
    /// <returns></returns>
    IEnumerator resetshake()
    {
        yield return new WaitForSeconds(0.35f);
        ableshakeOBJ = true;
    }
    /// <summary>
    /// 受伤动画的触发与震动位置
    /// </summary>
    public void Hurtanima()
    {
        // A protected enemy skips the hurt animation but still shakes.
        if (!beProtected)
        {
            animator.ResetTrigger("Hurt");
            animator.ResetTrigger("Attack1");
            animator.ResetTrigger("Attack");
            animator.SetTrigger("Behurt");
        }
        ShakeOBJ();
    }
    /// <summary>
    /// 删除buff
    /// </summary>
    /// <param name="type"></param>
    /// <param name="number"></param>
    private void DeleteBuff(int type, int number)//删除buff
    {
        Buffs.DeleteIcon(type, number);
    }
    //增加攻击buff
    private void AddDamage(float duration)
    {
        // Spawns feedback effect 13 just above the character and removes it after 5 s.
        Destroy(Instantiate(Preload_AttackEffectFeedBack.instance._attackEffect_feedBack[13], transform.position + Vector3.up * 0.675f, Quaternion.Euler(Vector3.zero)), 5f);
        BuffFly.SetBuffActive(transform.position, "ATK +20%");
        BuffStart(0, counta_adddamage, duration, 13);
        counta_adddamage = 11;
    }
    public void Heal()
    {
        Destroy(Instantiate(Preload_AttackEffectFeedBack.instance._attackEffect_feedBack[12], transform.position + Vector3.up * 0.675f, Quaternion.Euler(Vector3.zero)), 5f);
        // Passes minus one twentieth of HP as damage, e.g. -100 for 2000 HP, which matches the +5%
        // label.
        BuffFly.SetBuffActive(transform.position, "Heal +5%"); BeHurt(-HP / 20, false, false);
    }

}
