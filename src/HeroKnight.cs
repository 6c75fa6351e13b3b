/*
 * Player character singleton that animates attacks, deals damage to the current GJEnemy target,
 * and takes damage from enemies. Each skill slot 1–3 counts its uses this turn in attacks. A hit's
 * damage is multiplied by that count, and the third use of a slot fires a finisher from Skill
 * instead of a plain hit. Hit rolls come from pre-built arrays: the crit and damage-spread arrays
 * are read at their current indices, and NextChance advances both after each attack. Incoming
 * damage goes through BeHurt, which handles a one-hit block, last-stand survival, the red screen
 * mask, camera shake and the HP bar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Cinemachine;
using DG.Tweening;
/// <summary>
/// 玩家类
/// </summary>
public class HeroKnight : MonoBehaviour
{
    private NumberPool BuffFly;
    public static HeroKnight instance;
    public Animator animator;
    private NumberPool _damageFly;//伤害漂浮
    private NumberPool _healFly;//治疗漂浮
    /// <summary>
    /// Current crit rolls, read at _chanceArrayNumber. They rotate with _critical_1 and _critical_2
    /// each time that index wraps.
    /// </summary>
    private bool[] _critical;//暴击几率数组(7个左右)
    /// <summary>
    /// Damage spread factors in percent, read at _balanceArrayNumber and divided out by the final
    /// /10000.
    /// </summary>
    private int[] _balance;//浮动几率数组(10个左右)
    private int _chanceArrayNumber = 0;//暴击几率数组下标(12个左右)
    private int _balanceArrayNumber = 0;//浮动几率数组下标(10个左右)
    //提前检查暴击几率
    private bool[] _critical_1;//暴击1回合
    private bool[] _double_1;//双击1回合
    private int[] _balance_1;//浮动1回合
    private bool[] _critical_2;//暴击2回合
    private bool[] _double_2;//双击2回合
    private int[] _balance_2;//浮动2回合
    private bool[] _critical_3;//暴击3回合
    private bool[] _double_3;//双击3回合
    private int[] _balance_3;//浮动3回合

    //extra percentage
    private int _maxChance = 100;//几率周期最大值
    /// <summary>
    /// Passed with _maxChance to CaraMove.CreatChance0 when the crit arrays are built.
    /// </summary>
    private int _criticalChance = 20;//暴击几率，百分比
    private int _doubleChance = 100;//双击几率，百分比
    /// <summary>
    /// Gives spread bounds of 100 - 16 = 84 and 100 + 16 = 116 for _balance.
    /// </summary>
    private int _balances = 16;//浮动伤害，百分比
    /// <summary>
    /// A crit multiplies damage by (100 + 50) / 100 = 1.5.
    /// </summary>
    private int _criticalAmout = 50;//暴击率，百分比
    private int damage_Bace = 100;//基础攻击力
    private int damage_Plus = 0;//基础攻击力增益
    private int damage_Reference = 100;//结算参考值

    //attack-related parameters
    public bool _ifCritical = false;//判定此次攻击是否暴击
    #region Buff数值
    private BuffsControle Buffs;
    private BuffsControle _buffs_permanent;
    private BuffsControle _debuffs;
    #endregion
    /// <summary>
    /// 10 until the first attack buff, then 11; see BuffStart.
    /// </summary>
    private int counta_adddamage = 10;//buff计数
    //被击参数
    private int _behurt_Plus = 0;//扣受伤减免
    private bool ableshake = true;//是否摄像机震动
    /// <summary>
    /// Block flag: Attack(0) sets it false, and the next BeHurt call is then blocked and sets it
    /// back to true.
    /// </summary>
    private bool once = true;//提防连击格挡
    private int InfactHP;//实际生命值，不影响最大生命值
    private int HP = 2000;//最大生命值
    private CinemachineImpulseSource impulseSource;//摄像机的震动IMPULSE的引用
    private Coroutine coroutine_mask;
    /// <summary>
    /// Percent chance that a hit which would take HP below zero leaves 1 HP instead. It is halved
    /// on each save, and Reborn sets it to 50.
    /// </summary>
    private int HPprotect = 100;//是否倒地判定概率（100=100%）
    [HideInInspector]
    public GameObject postProcess;//取得玩家的屏幕血块控制布
    /// <summary>
    /// While set, the red mask stays on with no timer. It clears once HP rises above lowHpLimit.
    /// </summary>
    private bool almostdead;//特殊判定，作用阻止屏幕控制布一直开关
    private bool ableshakeOBJ = true;//角色震动
    public HPbar _hpbar;//玩家的血条，初始化的时候就会自动生成
    private int midHplimit;//玩家屏幕控制布的关闭血量限制
    /// <summary>
    /// 5% of HP, i.e. 100 of 2000, set in Awake.
    /// </summary>
    private int lowHpLimit;//玩家屏幕控制布的无限循环血量限制
    /// <summary>
    /// Per-slot use counts for the turn, indexed 1–3. Index 0 is never incremented.
    /// </summary>
    private int[] attacks;//记录本回合攻击次数
    private GJEnemy _enemy;//攻击对象
    private GameObject target;
    public ParticleSystem[] particleSystems;//玩家角色所用的粒子系统
    /// <summary>
    /// Slot 0 is skill 1's finisher effect, slot 1 is skill 3's, and slot 2 is the per-hit effect
    /// spawned in damaging.
    /// </summary>
    public GameObject[] gameObjects;//球形横杆打击，球体连发，手刀
    private bool ifdie = false;//是否死亡
    #region 特效
    public GameObject Behurt;//受击特效
    protected Behurt _Behurt;
    #endregion
    #region 残影特效
    private bool _ableGhost = false;
    /// <summary>
    /// Seconds between ghost spawns while the trail runs. Each spawn also removes this much from
    /// _ghostDuration.
    /// </summary>
    public float _ghostCD;//残影间隔
    private float _ghostDuration =0.5f;//残影持续时间
    private float _ghostCounta = 0f;
    /// <summary>
    /// 获取残影来源的SpriteRender与影子的GameObject
    /// </summary>
    public SpriteRenderer _SpriteRenderer;
    public GameObject shadow;
    #endregion

    private void Awake()
    {
        // attacks must exist before Reset_Turn runs, because it loops over the array.
        attacks = new int[4];
        Reset_Turn();
        instance = this;
        InfactHP = HP;
        lowHpLimit = HP * 5 / 100;
        try { impulseSource = GetComponent<CinemachineImpulseSource>(); }
        catch { print("Don't get CinemachineImpulseSource"); }
    }
    private void Start()
    {
        BuffFly = GameObject.Find("BuffFly").GetComponent<NumberPool>();
        Buffs = GameObject.Find("Main Camera/0").transform.Find("CanvasDeBuffs").gameObject.GetComponent<BuffsControle>();
        postProcess = GameObject.Find("postProcess").transform.Find("postProcess_1").gameObject;
        _damageFly = GameObject.Find("criticalDamageFly").GetComponent<NumberPool>();
        _healFly = GameObject.Find("HealingFly").GetComponent<NumberPool>();
        // The roll arrays must exist before the first attack reads _critical and _balance.
        ResetChances();
        _hpbar.ResetHp(HP);
    }
    private void Update()
    {
        GhostCounta();
    }
    #region Buff控制
        /// <summary>
        /// 设置debuff，以及一些参数
        /// </summary>
        /// <param name="i"></param>
    public void DamagePlus(bool i)
    {
        if (i)
        {
            AddDamage(10);
            // damage_Plus of 20 makes FloatDamageSimple scale by (100 + 20) / 100 = 1.2. The 10
            // passed to AddDamage is the buff's duration.
            damage_Plus += 20;
        }
    }
    public void BuffStart(int type, int number, float duration, int image)
    {
        // The first attack buff (id 10) creates an icon, and later ones (id 11) level it up. Type
        // 3 icons get an extra 0 argument.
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
    private void DeleteBuff(int type, int number)//删除buff
    {
        try
        {
            // Exceptions from the icon removal are ignored.
            Buffs.DeleteIcon(type, number);
        }
        catch { }
    }
    private void AddDamage(float duration)
    {
        //加攻击效果，临时
        Destroy(Instantiate(Preload_AttackEffectFeedBack.instance._attackEffect_feedBack[13], transform.position + Vector3.up * 0.675f, Quaternion.Euler(Vector3.zero)), 5f);
        BuffFly.SetBuffActive(transform.position + Vector3.up, "ATK +10%");
        BuffStart(0, counta_adddamage, duration, 13);
        counta_adddamage = 11;
    }
    public void Heal()
    {
        Destroy(Instantiate(Preload_AttackEffectFeedBack.instance._attackEffect_feedBack[12], transform.position+Vector3.up*0.675f, Quaternion.Euler(Vector3.zero)), 5f);
        // -HP / 4 is -500 for 2000 HP. Negative damage takes BeHurt's heal path, which caps at max
        // HP.
        BuffFly.SetBuffActive(transform.position + Vector3.up,"Heal +25%");BeHurt(-HP / 4);
    }
    #endregion
    #region 攻击数值计算
    /// <summary>
    /// 基础乘算，有些攻击没有暴击，就是直接输出结算后的数据
    /// </summary>
    /// <param name="damage"></param>
    /// <returns></returns>
    private int FloatDamageSimple(int damage)
    {
        // A negative bonus is clamped to zero, and the clamped value is stored back.
        if (damage_Plus < 0)
            damage_Plus = 0;
        // Integer math runs left to right. Damage 50, no bonus, a crit and spread 108 give
        // 50*100/100 = 50, *150 = 7500, *108 = 810000, /10000 = 81; without the crit the result is
        // 54. Reading the crit entry also sets _ifCritical.
        return damage * (damage_Bace+damage_Plus) / damage_Reference * GetCriticalModulus(_critical[_chanceArrayNumber]) * _balance[_balanceArrayNumber]/10000;
    }
    /// <summary>
    /// 获取暴击与否的数值结果，并决定_ifCritical是否为真
    /// </summary>
    /// <param name="ifcritical"></param>
    /// <returns></returns>
    private int GetCriticalModulus(bool ifcritical)
    {
        if (ifcritical)
        {
            _ifCritical = true;
            // 150 with the default _criticalAmout, i.e. 1.5 times once the /10000 scaling is
            // applied.
            return 100 + _criticalAmout; 
        }

        _ifCritical = false;
        return 100;
    }
    #endregion
    #region 几率随机化
    /// <summary>
    /// 决定下个回合的随机的结果，但由于我没玩过原神，我也不知道我的随机化公式是否合理
    /// </summary>
    private void NextChance()
    {
        // Both indices wrap to 0 after their last entry. The spread index cycles through the same
        // array indefinitely.
        if (_balanceArrayNumber == _balance.Length - 1)
        {
            _balanceArrayNumber = 0;
        }
        else
        {
            _balanceArrayNumber++;
        }
        if (_chanceArrayNumber == _critical.Length - 1)
        {
            // On wrap the three crit arrays rotate: _critical takes _critical_1, _critical_1 takes
            // _critical_2, and _critical_2 takes the old _critical, with _critical_3 left holding
            // that same array. No new rolls are made, so the three sequences repeat in turn.
            _chanceArrayNumber = 0;
            #region array exchange

            _critical_3 = _critical;

            _critical = _critical_1;

            _critical_1 = _critical_2;

            _critical_2 = _critical_3;

            #endregion
        }
        else
        {
            _chanceArrayNumber++;
        }
    }
    /// <summary>
    /// 重置回合几率随机
    /// </summary>
    private void ResetChances()
    {
        _critical = CaraMove.CreatChance0(_criticalChance, _maxChance);
        _balance = CaraMove.CreatChance(100 - _balances, 100 + _balances);
        _critical_1 = CaraMove.CreatChance0(_criticalChance, _maxChance);
        _critical_2 = CaraMove.CreatChance0(_criticalChance, _maxChance);
        _critical_3 = CaraMove.CreatChance0(_criticalChance, _maxChance);
    }
    #endregion
    #region 受击相关

    #region 摄像机震动
    IEnumerator ResetShake(float duration = 0.35f)
    {
        yield return new WaitForSeconds(duration);
        ableshake = true;
    }
    private void ShakeCamera()
    {
        // At most one impulse per 0.35 s; extra hits inside that window do not shake the camera.
        if (ableshake)
        {
            ableshake = false;
            StartCoroutine(ResetShake());
            impulseSource.GenerateImpulse();
        }
    }
    #endregion
    #region 屏幕控制布
    /// <summary>
    /// 控制玩家屏幕外围红色风暴
    /// </summary>
    /// <returns></returns>
    IEnumerator bloodMask()
    {
        yield return new WaitForSeconds(0.5f);
        // Hides the red mask 0.5 s after the last hit that restarted this timer.
        postProcess.SetActive(false);
    }
    #endregion
    /// <summary>
    /// 受击血量区间判定，并播放不同的屏幕外围红色风暴
    /// </summary>
    /// <param name="damage"></param>
    public void BeHurt(int damage)
    {
        // When once is false, this call is the block: no damage, the block animation plays, and
        // once flips back to true.
        if (once)
        {
            if (damage >= 0)
            {
                Hurtanima();
                // _behurt_Plus scales incoming damage in percent. At 0, damage passes through
                // unchanged.
                damage = (100 + _behurt_Plus) * damage / 100;
                _damageFly.SetNumberActive(transform.position, damage);
                // Only damage that takes HP strictly below zero can be survived. Landing exactly
                // on 0 goes to the else branch, and Die is called below.
                if (InfactHP - damage < 0)//剩余血量低于+-0
                {
                    // rand.Next(100) returns 0–99. So with HPprotect at 100, the first such hit
                    // always leaves 1 HP, the next has a 50% save, then 25%, and so on.
                    if (CaraMove.rand.Next(100) >= HPprotect)
                    {
                        InfactHP = 0;
                        
Debug.Log(damage + "damage taken");
Debug.Log(InfactHP + "/" + HP);
                    }
                    else 
                    {
                        // almostdead keeps the mask on, so no bloodMask timer starts below for
                        // this hit.
                        almostdead = true;
                        HPprotect = HPprotect / 2;
                        InfactHP = 1;
                        GameControle.instance.Stop(0.35f);
                    }
                }
                else
                {
                    InfactHP -= damage;
                }
                Behurt_Effect();
                ShakeCamera();
                try
                {
                    // Stops the earlier mask timer so the 0.5 s window restarts from this hit. Any
                    // error here is ignored.
                    StopCoroutine(coroutine_mask);
                }
                catch
                {

                }
                postProcess.SetActive(true);
                if (!almostdead)
                {
                    coroutine_mask = StartCoroutine(bloodMask());
                }
                try
                {
                    _hpbar.ChangeHP(InfactHP, true);
                }
                catch
                {
                    Debug.Log("Did not found any HPbar");
                }
            }
            else
            {
                // Negative damage is healing: subtracting it adds HP.
                if (InfactHP - damage < HP)
                {
                    _healFly.SetNumberActive(transform.position, damage);
                    InfactHP -= damage;
                    try
                    {
                        _hpbar.ChangeHP(InfactHP, true);
                    }
                    catch
                    {

                    }
                }
                else
                {
                    // Healing past max HP is capped, and the number shown is the real gain, still
                    // negative. From 1900 HP with -500, the number is -100 and HP becomes 2000.
                    damage = InfactHP - HP;
                    InfactHP = HP;
                    _healFly.SetNumberActive(transform.position, damage);
                    try
                    {
                        _hpbar.ChangeHP(InfactHP, true);
                    }
                    catch
                    {

                    }
                }
            }
            // Once HP climbs back above 5% after a last stand, the mask timer starts so the mask
            // can turn off.
            if (almostdead && InfactHP > lowHpLimit)
            {
                almostdead = false;coroutine_mask = StartCoroutine(bloodMask());
            }
            if (InfactHP <= 0)
            {
                Die();
            }
        }
        else
        {
            animator.ResetTrigger("Block");
            animator.ResetTrigger("Hurt");
            animator.ResetTrigger("Attack1");
            animator.ResetTrigger("Attack2");
            animator.ResetTrigger("Attack3");
            animator.SetTrigger("Block");ShakeOBJ();
            // once is false in this branch, so this always sets it to true, and a block absorbs
            // exactly one hit.
            once = !once;
        }
    }
    /// <summary>
    /// 角色震动
    /// </summary>
    private void ShakeOBJ()
    {
        if (ableshakeOBJ)
        {
            ableshakeOBJ = false;
            // Pushes left by 1/8 unit over 0.4 s. resetshake reopens the gate after 0.35 s.
            transform.DOPunchPosition(Vector3.left / 8, 0.4f, 10);
            StartCoroutine(resetshake());
        }
    }
    #endregion
    #region 角色基本动作
    /// <summary>
    /// 角色移动动画
    /// </summary>
    public void Move(bool i)
    {
        animator.SetBool("run", i);
    }
    /// <summary>
    /// 角色跳跃动画
    /// </summary>
    public void Jump()
    {
        animator.SetTrigger("Jump");
    }
    /// <summary>
    /// 角色重生的闪烁
    /// </summary>
    /// <param name="i"></param>
    public void Blink(bool i)
    {
        PlayAudio(14);
        particleSystems[0].Play();
        // Blink(true) hides the sprite and its shadow, and Blink(false) shows them. Both play
        // sound 14 and the first particle system.
        _SpriteRenderer.enabled = !i;
        shadow.SetActive(!i);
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
    /// 角色受击
    /// </summary>
    public void Hurtanima()
    {
        ShakeOBJ();
        animator.ResetTrigger("Hurt");
        animator.ResetTrigger("Attack1");
        animator.ResetTrigger("Attack2");
        animator.ResetTrigger("Attack3");
        animator.ResetTrigger("Block");
        animator.SetTrigger("Hurt");
    }
    #endregion
    /// <summary>
    /// 重置回合数据
    /// </summary>
    public void Reset_Turn()
    {
        // Clears the per-slot counts so hit multipliers start from 1 in the new turn.
        DamagePlus(false);for (int i = 0; i < attacks.Length;i++)
         { attacks[i] = 0; }
    }
    /// <summary>
    /// 攻击传值
    /// </summary>
    /// <param name="_enem"></param>
    public void SetTarget(GJEnemy _enem) { _enemy = _enem;target = _enem.gameObject; }
    /// <summary>
    /// 轮滑技能连击
    /// </summary>
    /// <param name="i"></param>
    public void AttackNOattack(int i)
    {
        // Counts a use of slot 1–3 with no animation or damage, which raises the multiplier and
        // brings the finisher closer. Other values are ignored.
        switch (i)
        {
            case 1:
                attacks[i] += 1; break;
            case 2:
                attacks[i] += 1; break;
            case 3:
                attacks[i] += 1; break;
        }
    }
    /// <summary>
    /// 重置格挡
    /// </summary>
    public void ResetBlock()
    {
        once = true;
    }
    /// <summary>
    /// 攻击
    /// </summary>
    /// <param name="i"></param>
    public void Attack(int i)
    {

        // A dead hero ignores attacks.
        if (!ifdie)
        {
            animator.ResetTrigger("Hurt");
            animator.ResetTrigger("Attack1");
            animator.ResetTrigger("Attack2");
            animator.ResetTrigger("Attack3");
            animator.ResetTrigger("Block");
            switch (i)
            {
                case 1:
                    animator.SetTrigger("Attack1"); attacks[i] += 1; break;
                case 2:
                    animator.SetTrigger("Attack2"); attacks[i] += 1; break;
                case 3:
                    animator.SetTrigger("Attack3"); attacks[i] += 1; break;
                case 0:
                    // Slot 0 arms the block instead of attacking. Its attack coroutine only
                    // advances the rolls.
                    once = false; break;
            }
            StartCoroutine(attack(i));
        }
    }
    /// <summary>
    /// 攻击计数
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    IEnumerator attack(int i)
    {
        if (i != 0)
        {
            // The third and later uses in a turn fire the finisher instead. Plain hits scale by
            // the count, e.g. the second use of slot 2 deals twice the computed damage.
            if (attacks[i] >= 3) //判断是否超过三次
            {
                StartCoroutine(Skill(i));
            }
            else
            {
                // Waits the skill's delay so damage lands with the animation.
                yield return new WaitForSeconds(BattleControle.instance.skills[i].GetDelay());
                _enemy.BeHurt(FloatDamageSimple(BattleControle.instance.skills[i].GetDamage()) * attacks[i],
                    _critical[_chanceArrayNumber],
                    false);
                _enemy.Hurtanima();
            }
        }
        // Advances the rolls. For plain hits this happens after the delay, but for finishers and
        // slot 0 it happens at once, because Skill runs as a separate coroutine.
        NextChance();
    }
    /// <summary>
    /// 伤害次数的改变
    /// </summary>
    /// <param name="times"></param>
    /// <param name="damage"></param>
    /// <param name="ifcrit"></param>
    /// <returns></returns>
    IEnumerator damaging(int times, int damage, bool ifcrit)
    {
        int t = 0;
        // Damage is split evenly and the remainder dropped, e.g. 1005 over 10 hits deals 100 each.
        // Hits are spaced 1.2 s divided by the hit count.
        int d = damage / times;
        float w = 1.2f / (float)times;

        while (t < times)
        {
            _enemy.BeHurt(d, ifcrit, true);
            Destroy(Instantiate(gameObjects[2], _enemy.transform.position, Quaternion.Euler(Vector3.zero)), 2f);
            t++;
            yield return new WaitForSeconds(w);
        }
    }
    #region 技能释放
    /// <summary>
    /// 技能的内容
    /// </summary>
    /// <param name="i"></param>
    /// <returns></returns>
    IEnumerator Skill(int i)
    {
        // Finishers use skill entries i + 3, i.e. 4–6. attack() has already advanced the rolls, so
        // the crit and spread read here are the next entries.
        switch (i)
        {
            case 1:
                // Hides the hero while the finisher plays. The hero shows again after the skill's
                // wait time minus 0.2 s.
                Blink(true);
                yield return new WaitForSeconds(BattleControle.instance.skills[i + 3].GetDelay());
                Destroy(Instantiate(gameObjects[0], _enemy.transform.position, Quaternion.Euler(Vector3.zero)), 6f);
                // Ten hits spread over 1.2 s share the full finisher damage.
                StartCoroutine(
                    damaging(10,
                    FloatDamageSimple(BattleControle.instance.skills[i + 3].GetDamage()) * attacks[i],
                    _critical[_chanceArrayNumber]));_enemy.Hurtanima();
                
                yield return new WaitForSeconds(BattleControle.instance.skills[i + 3].GetWaitTime() - 0.2f);
                Blink(false); break;
            case 2:
                Blink(true);
                Flash.instance.Start_(_enemy.transform.position);
                yield return new WaitForSeconds(BattleControle.instance.skills[i + 3].GetDelay());
                _enemy.BeHurt(FloatDamageSimple(BattleControle.instance.skills[i + 3].GetDamage()) * attacks[i],
                    _critical[_chanceArrayNumber],
                    true);_enemy.Hurtanima();
                GameControle.instance.Stop(0.4f);
                yield return new WaitForSeconds(BattleControle.instance.skills[i + 3].GetWaitTime() - 0.2f);
                Blink(false); break;

            case 3:
                yield return new WaitForSeconds(BattleControle.instance.skills[i+3].GetDelay());
                Destroy(Instantiate(gameObjects[1], _enemy.transform.position, Quaternion.Euler(Vector3.zero)), 6f);
                GameControle.instance.Stop(0.4f);
                _enemy.BeHurt(FloatDamageSimple(BattleControle.instance.skills[i + 3].GetDamage()) * attacks[i],
                    _critical[_chanceArrayNumber],
                    true);_enemy.Hurtanima();
                yield return new WaitForSeconds(BattleControle.instance.skills[i + 3].GetWaitTime() - 0.2f);break;
        }
    }
    #endregion

    /// <summary>
    /// 触发声音播放的预设体，头部判断有雷电击中，雷电击中脚下会生成水花
    /// </summary>
    /// <param name="i"></param>
    public void PlayAudio(int i)
    {
        // Spawns the feedback prefab at index i; nothing here destroys it.
        Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(i));
    }
    public void Feet()
    {
        Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(19));
    }
    /// <summary>
    /// GameControle用的死亡判定
    /// </summary>
    /// <returns></returns>
    public bool CheckDie()
    {
        // Every call while dead notifies BattleControle and fires the Death trigger again.
        if (ifdie)
        {
            BattleControle.instance.DeadCounta();
            animator.SetTrigger("Death");
        }
        return ifdie;
    }



    /// <summary>
    /// 角色死亡
    /// </summary>
    private void Die()
    {
        ifdie = true;
    }



    #region 角色被击效果
    protected void Behurt_Effect()
    {
        try
        {
            // The Behurt component is fetched on first use: the null reference throws, and the
            // catch looks the component up and retries.
            _Behurt.ShowBehurt();
        }
        catch
        {
            _Behurt = Behurt.GetComponent<Behurt>();
            _Behurt.ShowBehurt();
        }
    }
    #endregion
    #region 残影生成
    /// <summary>
    /// 角色移动状态特效
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="start"></param>
    public void Ghost(float duration, bool start = true)
    {
        if (start)
        {
            // A longer requested duration extends the trail; a shorter one keeps the current
            // remainder.
            if (duration > _ghostDuration)
                _ghostDuration = duration;
            NumberPool.ghost1.SetGhost(transform.position, transform.rotation, _SpriteRenderer.sprite);
        }
        else
        {
            _ghostDuration = 0.5f;
        }
        _ghostCounta = 0;
        _ableGhost = start;
    }
    private void GhostCounta()
    {
        if (_ableGhost)
        {
            // With _ghostCD 0.1 and a 0.5 s duration, each spawn takes 0.1 off the remainder and
            // resets the counter. About five more ghosts appear before the counter catches up with
            // the remainder and the trail stops.
            if (_ghostCounta >= _ghostCD)
            {
                _ghostDuration -= _ghostCD;
                _ghostCounta = 0; 
                NumberPool.ghost1.SetGhost(transform.position, transform.rotation, _SpriteRenderer.sprite);
            }
            if (_ghostCounta >= _ghostDuration)
            {
                _ableGhost = false;_ghostDuration = 0;_ghostCounta = 0;
            }
            _ghostCounta += Time.deltaTime;
        }
    }
    #endregion

    /// <summary>
    /// 重生
    /// </summary>
    public void Reborn()
    {
        // After a reborn, later lethal hits have a 50% save.
        HPprotect = 50;
        particleSystems[1].Play();
        // A heal of 10000 hits the cap and refills HP to max. It goes through BeHurt, so a pending
        // block absorbs it instead.
        BeHurt(-10000);
        animator.SetTrigger("reborn");
        ifdie = false;
    }
}
