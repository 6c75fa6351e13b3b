/*
 * Drives a boss in one of two modes, stepped each fixed update. In egg mode, after the start delay
 * it takes a value every 3 s from a reordered sequence: values below 6 walk, values above 8 fire a
 * ray, and the rest idle, while DoAttack_Aoe offers a separate area attack with a cooldown. In
 * potion mode it casts a potion area attack, walks to the next point chosen through directions,
 * and repeats, hurting itself after the last cast. _ableControl and AbleAi gate the AI: attacks
 * and hits switch them off, and timers switch them back on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Egg : Boss
{
    public enum AudioType { hole, beam, aoe, footSteps }
    //主动怪控制升级版!
    public EggType eggType;
    public enum EggType { egg, potion, none }
    public OnOff open;
    public enum OnOff { ON, OFF, on = ON }//开关
    public float delayStart = 5f;
    public CircleCollider2D Collider2D;
    //主动怪控制升级版!
    public bool _ableControl;
    public enum direction { left, up, right, down }
    public direction[] directions;
    private int counta_dir = 0;
    public GameObject[] targetPotions;
    private Vector3 targetPotion;
    //主动怪控制升级版!

    //主动怪控制
    private int[] randNumber;
    private int m = 0;
    private int _randNumber = 1;
    private int _times = 1;
    //主动怪控制

    private float _enableControlCoundDown = 30;

    private float _randcoundDown;
    private bool _ableRandCoundDown;
    #region AI
    private bool AbleAi = false;
    #endregion

    #region potion
    private int counta = 0;
    private bool _ableAoe = false;
    #endregion

    #region 受击
    private bool _beHitting = false;
    private float _heHittingCoundDown;
    #endregion
    private GameObject _audioSource_0;//喷毒
    private GameObject _audioSource_1;//光束
    private GameObject _audioSource_2;//aoe
    private GameObject _audioSource_3;//脚步声
    private void Awake()
    {
            rotation = 0;
            isTurnAround = false;
            ResetTargetObj();
            InfactHP = HP;
            Collider2D = gameObject.GetComponent<CircleCollider2D>();
            randNumber = CaraMove.CreatChance(1, 10);
            ResetAudioClips();
    }

 

    // Start is called before the first frame update
    private void Start()
    {
        // With open OFF, the boss gets control and loses protection here, but this branch sets
        // neither AbleAi nor _ableRandCoundDown.
        if (open == OnOff.ON)
            StartCoroutine(DelyaStart(delayStart));
        else
        {
            _ableControl = true;
            beProtected = false;
        }
        SetDamageFly();
        this.SetVisible(true, 0.7f);
    }
    IEnumerator DelyaStart(float delaytime)
    {
        // Control is granted before the wait, but AIAction does nothing until AbleAi is set, so
        // the boss stays idle for delaytime. For EggType.none, nothing is enabled after the wait.
        _ableControl = true;
        yield return new WaitForSeconds(delaytime);
        switch (eggType)
        {
            case EggType.egg:
                beProtected = false;
                _ableRandCoundDown = true;//  能发指令
                _ableAoe = true;
                AbleAi = true;//AI开启

                break;
            case EggType.potion:
                DoAttack_potion();
                break;
        }
    }

    // Update is called once per frame
    private void FixedUpdate()
    {
        AIAction();
        KeepingPosition();//keep position
        RandCoundDown();//下一个随机动作
        EnableControlCoundDown();//动作期间不受控制
        BeHittingCoundDown();//动作期间被攻击→取消！
    }

    #region AIAction

    private void AIAction()
    {
        if(AbleAi && _ableControl)
            switch (eggType)
            {
                case EggType.egg:
                    AIAction_egg();
                    break;
                case EggType.potion:
                    AIAction_potion();
                    break;
            }
    }
    private void AIAction_potion()
    {
        if (!animator.GetBool("run"))
        {
            animator.SetBool("run", true);
        }
        // Arrival means a Manhattan distance under 0.05, after which the boss snaps to the exact
        // point. DoAttack_potion turns AbleAi off for 5.5 s, so the cast is not repeated while the
        // boss stands on the point.
        if (Mathf.Abs(transform.position.x - targetPotion.x) + Mathf.Abs(transform.position.y - targetPotion.y) < .05f)
        {
            transform.position = targetPotion;
            DoAttack_potion();
        }
        else {

            transform.position= Vector3.MoveTowards(transform.position, targetPotion, _moveSpeed * Time.fixedDeltaTime);
        }

    }
    private void AIAction_egg()
    {
        // Before the first pick, _randNumber is 1, which walks, and values 6 to 8 stop the run
        // animation. A ray pick calls DoAttack_Ray on every step, but that method checks
        // _ableControl and turns it off, so the ray starts once.
        if(_randNumber<6)
            AIMoveDeltaTime();
        else if (_randNumber > 8)
        {
                DoAttack_Ray();
        }
        else
        {
            if (animator.GetBool("run"))
            {
                animator.SetBool("run", false);
            }
        }
    }

    /// <summary>
    /// Runs whether or not control is held, so picks keep changing during attacks and hit stun.
    /// After the last index it restarts at 0 once the array has gone through CaraMove.RandOrder.
    /// Setting _times to 1 lets the next walk turn around once.
    /// </summary>
    private void RandCoundDown()// ai期间不受冷却影响
    {
        if (eggType != EggType.potion && _ableRandCoundDown)
            if (_randcoundDown <= 0)
            {
                _randNumber = randNumber[m];
                if (m >= randNumber.Length - 1)
                {
                    m = 0;
                    CaraMove.RandOrder(randNumber);
                }
                else
                    m++;
                _times = 1;
                _randcoundDown = 3f;
            }
            else
                _randcoundDown -= Time.fixedDeltaTime;
    }
    private void AIMoveDeltaTime()//1
    {
        // _times makes AutoTurnAround run once per pick instead of each step, while MoveDown runs
        // on every step of the walk.
        if (_times != 0)
        {
            AutoTurnAround();
            _times--;
        }
        if (!animator.GetBool("run"))
        {
            animator.SetBool("run", true);
        }
        MoveDown();//up and down
    }
    #endregion

    #region WALKTODO
    private void SetAbleAi(bool i)
    {
        AbleAi = i;
    }
    private void SetAiAble()
    {
        SetAbleAi(true);
    }
    /// <summary>
    /// Invoke finds SetAiAble by name, so renaming that method stops the AI from resuming. With
    /// overlapping calls, the earliest pending Invoke turns AbleAi back on.
    /// </summary>
    private void WaitForSecond(float time)
    {
        SetAbleAi(false);
        Invoke("SetAiAble", time);
    }
    #endregion

    #region Doattack
    //=================potion==========
    private void DoAttack_potion()
    {
        SetEnableControl(5.5f);
        WaitForSecond(5.5f);
        ResetAnimation();
        StartCoroutine(potion());
    }

    IEnumerator potion()
    {
        clock.SetClocks(0, 4f,"Potion");
        animator.SetTrigger("aoe");
        CreatAttackArea(2, 4f);//范围预警
        yield return new WaitForSeconds(4);
        CreatAttackEffect(2, transform.position, transform.parent);
        // counta counts completed casts. With directions {up, left}, the first two casts send the
        // boss to targetPotions[1] and then [0], and the third cast finds counta equal to 2 and
        // hurts the boss 1.5 s later. Each direction's enum value (left 0, up 1, right 2, down 3)
        // is the index into targetPotions.
        if (counta >= directions.Length)
        {
            yield return new WaitForSeconds(1.5f);
            BeHurt(99999, false, false, false, 0, false, false, true);
        }
        else
        {
            targetPotion = targetPotions[(int)directions[counta]].transform.position;
            AutoTurnAround(targetPotions[(int)directions[counta]]);
            counta++;
        }
    }
    //=================Aoe==========
    private void DoAttack_Ray()
    {
        // The boss holds its position for 6 s, the warning lasts 3.5 s before the ray starts, and
        // AI stays off 1 s longer than control.
        if (_ableControl)
        {
            ResetAnimation();
            StartKeepPosition(transform.position);
            SetEnableControl(6.5f);//避免冲突
            WaitForSecond(7.5f);//AI
            AutoTurnAround();
            animator.SetTrigger("ray");
            damage = GetDamage(1);
            CreatAttackArea(1, 3.5f);//范围预警
            attackEffect[1].SetActive(true);
            StartCoroutine(StartRayAttack(3.5f));
            Invoke("StopKeepPosition",6f);
        }
    }
	
	public void SetRayAnimatorBegin() {
		attackEffect[1].SetActive(true);
	}
    private void AbleAoe()
    {
        if (_ableAoe)
        {
            _ableAoe = false;
            Invoke("SetAbleAoe", 12f);
        }
    }
    private void SetAbleAoe()
    {
        _ableAoe = true;
    }

    public void DoAttack_Aoe()
    {
        if (_ableAoe && eggType != EggType.potion && _ableControl && _ableAoe)
        {
            StartKeepPosition(transform.position);
            ResetAnimation();
            AbleAoe();
            SetEnableControl(4);//避免冲突
            WaitForSecond(5);//AI
            animator.SetTrigger("aoe");
            CreatAttackArea(0, 3f);//范围预警
            StartCoroutine(StartAoeAttack(3f));
            Invoke("StopKeepPosition", 3.5f);
        }
    }

    /// <summary>
    /// Unlike DoAttack_Aoe, skips the cooldown, control and mode checks and locks neither movement
    /// nor AI. Door calls it on its repeating timer.
    /// </summary>
    public void AOE()
    {
        CreatAttackArea(0, 3f);//范围预警
        StartCoroutine(StartAoeAttack(3f));
    }

    IEnumerator StartAoeAttack(float delay)
    {
        //预警区  吸引注意力!
        yield return new WaitForSeconds(delay);
        //  攻击区 large
        damage = GetDamage(1);
        CreatAttackAttack(0, .15f);//攻击区域
        CreatAttackEffect(0, 2f);
    }

    IEnumerator StartRayAttack(float delay)
    {
        //预警区  吸引注意力!
        yield return new WaitForSeconds(delay);
        //  攻击区 Long
        damage = GetDamage(1);
        CreatAttackAttack(1, 2f);//攻击区域
    }
    #endregion

    private void EnableControlCoundDown()
    {
        if (!_ableControl)
        {
            if (_enableControlCoundDown <= 0)
            {
                _ableControl = true;
            }
            else
                _enableControlCoundDown -= Time.fixedDeltaTime;
        }
    }
    /// <summary>
    /// Overwrites any running lock, so a later, shorter call shortens it. For example, a hit 1 s
    /// into a ray lock with limitTime 0.5 restores control after 0.5 s instead of 5.5 s more.
    /// </summary>
    private void SetEnableControl(float delayTime)
    {
        _ableControl = false;
        _enableControlCoundDown = delayTime;
    }
    private void BeHittingCoundDown()
    {
        if (_beHitting)
        {
            if (_heHittingCoundDown <= 0)
            {
                _ableControl = true;
                _beHitting = false;
            }
            else
                _heHittingCoundDown -= Time.fixedDeltaTime;
        }
    }
    private void ResetAnimation()
    {
        animator.SetBool("run", false);
        animator.ResetTrigger("behurt");
        animator.ResetTrigger("aoe");
        animator.ResetTrigger("ray");
    }
    public void SetEnableControl_Behurt(float limitTime)
    {
        // Hits interrupt only while the boss has control or is already stunned, so an attack in
        // progress is not cancelled, and a hit during stun restarts the stun timer. Potion mode
        // ignores hits.
        if (_beHitting || _ableControl)
        {
            if (eggType != EggType.potion)
            {
                SetEnableControl(limitTime);
                ResetAnimation();
                _heHittingCoundDown = limitTime;
                _beHitting = true;
                animator.SetTrigger("behurt");
            }
        }
    }

    private void ResetAudioClips()
    {
        // GameObject.Find takes a hierarchy path and returns null when no active object matches
        // it.
        _audioSource_0 = GameObject.Find("Audio/EggPool/hold");
        _audioSource_1 = GameObject.Find("Audio/EggPool/beam");
        _audioSource_2 = GameObject.Find("Audio/EggPool/aoe");
        _audioSource_3 = GameObject.Find("Audio/EggPool/steps");
    }
    public void PlayAudio(AudioType i) {
        switch (i)
        {
            case AudioType.hole:
                _audioSource_0.GetComponent<NumberPool>().SetAudio();
                break;
            case AudioType.beam:
                _audioSource_1.GetComponent<NumberPool>().SetAudio();
                break;
            case AudioType.aoe:
                _audioSource_2.GetComponent<NumberPool>().SetAudio();
                break;
            case AudioType.footSteps:
                _audioSource_3.GetComponent<NumberPool>().SetAudio();
                break;
        }
    }
}
