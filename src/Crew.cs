/*
 * Drives one enemy with one of three behaviours, chosen by crewType, on fixed steps. FixedUpdate
 * advances a set of countdown timers and calls AIAction. While _ableControl is set, AIAction picks
 * a move or attack from the distance to targetGameObject and a number taken every 1.5 s, in turn,
 * from the randNumber array. Attacks and reactions clear _ableControl through SetEnableControl,
 * and EnableControlCoundDown gives it back when the delay runs out. Flags such as attacking,
 * flying, _ableBeatFly and _behitting each have their own countdown and decide which reactions may
 * interrupt. Speed buffs and slowdowns scale _moveSpeed from _moveSpeed_backup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Crew : enemy
{
    public enum CrewType
    {
        crew,
        balls,
        lurker,
    }

    public CrewType crewType = CrewType.crew;

    public bool _ableBeatFly = false;

    private enum MoveDirection
    {
        Forward,
        Right,
        Left,
        Back,
        Stay,
    }

    private bool ableReject = true;
    private bool ableTele = true;
    private bool _ifTurnBack = true;

    /// <summary>
    /// _distancePast and _distanceNow hold the target distance from the previous and the current
    /// GetDistance call. _distanceMin, _distanceMax, _angel and _distanceLimit are fixed in
    /// ResetAIVariable.
    /// </summary>
    private float _angel, _angleBace, _distance, _distanceMin, _distanceMax, _distancePast, _distanceNow, _distanceDelta, _distanceLimit;
    /// <summary>
    /// _randNumber is the value the AI branches on and stays 0 until the first draw; m is the index
    /// of the next randNumber element to take.
    /// </summary>
    private int _randNumber, m;

    /// <summary>
    /// Remaining time for which attacking stays set; it only counts down while attacking is true.
    /// </summary>
    private float _EnableBeatBackCoundDown = 5f;

    public float _speed = 18f;

    /// <summary>
    /// Dash duration in seconds for MoveCoundDown; multiplied by _speed it also gives _distanceMin.
    /// </summary>
    private float limitTime = 0.16f;

    private float _AbleFlyUpCoundDown = 5f;

    private float hittingTime = 1f;

    /// <summary>
    /// Until some SetEnableControl call replaces it, control that is cleared stays cleared for 300
    /// s of fixed steps; it only counts down while on is set.
    /// </summary>
    private float _enableControlCoundDown = 300f;

    protected CircleCollider2D Collider2D;

    public float delayStart;

    public Egg.OnOff open;
    /// <summary>
    /// Set in Awake when open is on; it gates EnableControlCoundDown in FixedUpdate.
    /// </summary>
    private bool on;

    private int[] randNumber;

    private float _randcoundDown = 0f;
    private bool _ableRandCoundDown = false;

    private float flyCoundDown = 0f;
    private float _CoundDown = 0f;

    /// <summary>
    /// True during the dash that follows DoAttack; MoveCoundDown clears it once limitTime has
    /// passed.
    /// </summary>
    private bool _ableMove_self = false;

    public ParticleSystem[] ParticleSystem;
    public GameObject[] attackArea, attackAttack, attackEffect;
    /// <summary>
    /// Last hitbox created by any CreatAttackAttack overload; StartMoveAttack activates whichever
    /// one is stored here.
    /// </summary>
    private GameObject _gameObject;

    /// <summary>
    /// Holds the ThunderBall or dig coroutine, whichever was started last; StopThunderBall stops
    /// what is stored here.
    /// </summary>
    public Coroutine coroutine;

    /// <summary>
    /// balls
    /// </summary>
    public GameObject ballWall;

    /// <summary>
    /// lurker
    /// </summary>
    private GameObject lurkerArea;
    /// <summary>
    /// The healing coroutine started by dig and stopped in Breakout.
    /// </summary>
    private Coroutine coroutine_1;

    /// <summary>
    /// undergroud is true from the end of dig until Breakout; lurkering is true while a lurker
    /// strike sequence runs.
    /// </summary>
    private bool undergroud;
    private bool lurkering;

    public enum AudioType
    {
        attack,
        footSteps,
    }

    public bool flying = false;
    public bool attacking = false;
    public bool _ableControl = false;
    private bool _behitting = false;

    private float hitCoundDownTime;

    private GameObject _audioSource_0, _audioSource_1;

    /// <summary>
    /// Once FastBuffer sets _fastBuffer, StopFastSpeed does nothing. _moveSpeed_backup is the base
    /// speed that every buff and slowdown is derived from or restored to.
    /// </summary>
    private bool _fastBuffer;
    private float _moveSpeed_backup;

    /// <summary>
    /// ableSlowdown lets only the first of several overlapping SlowDown calls scale the speed.
    /// slowdownControle is cleared by the fast-speed methods, and while it is clear it blocks
    /// SlowDown and its timer.
    /// </summary>
    private bool ableSlowdown = true;

    private float counta_slowdown;

    private bool slowdownControle = true;
    private bool isSlowdown;

    private void Awake()
    {
        rotation = 0f;
        isTurnAround = false;
        InfactHP = HP;

        // The backup must be set before ResetAIVariable, which derives _angel and _distanceLimit
        // from it.
        _moveSpeed_backup = _moveSpeed;
        ResetAIVariable();
        _limitTime = 1f;
        // Pool of values that RandCoundDown steps through to set _randNumber.
        randNumber = CaraMove.CreatChance(1, 10);

        _moveSpeed_backup = _moveSpeed;

        // Only when open is on does the enemy get control and start drawing numbers. Otherwise
        // _randNumber stays 0 and EnableControlCoundDown never runs.
        if (open == Egg.OnOff.on)
        {
            on = true;
            StartCoroutine(DelyaStart(delayStart));
        }

        animator = GetComponent<Animator>();
        Collider2D = GetComponent<CircleCollider2D>();
        SpriteRenderer = GetComponent<SpriteRenderer>();
        ResetAudioClips();
    }

    /// <summary>
    /// Grants control at once. After delaytime it drops protection and starts the number timer, so
    /// the AI runs on _randNumber 0 until then.
    /// </summary>
    private IEnumerator DelyaStart(float delaytime)
    {
        _ableControl = true;
        yield return new WaitForSeconds(delaytime);
        beProtected = false;
        _ableRandCoundDown = true;
    }

    private void Start()
    {
        SetDamageFly();
        ResetTargetObj();
        this.SetVisible(true, 0.7f);
    }
    /// <summary>
    /// MoveCoundDown runs before AIAction, so a dash in progress moves before the AI decides in the
    /// same step.
    /// </summary>
    private void FixedUpdate()
    {
        MoveCoundDown();
        AIAction();
        DashDetalTime();
        KeepingPosition();
        if (on) EnableControlCoundDown();
        PushDetalTime();
        AbleFlyUpCoundDown();
        EnableBeatBackCoundDown();
        RandCoundDown();
        BehurtCoundDown();
        FlyCoundDown();
    }

    /// <summary>
    /// The slowdown timer counts in frame time, not fixed steps.
    /// </summary>
    private void Update()
    {
        Cound_slowdown();
    }

    /// <summary>
    /// With _speed 18 and limitTime 0.16, _distanceMin is 2.88 and _distanceMax is 5.76. With a
    /// base move speed of 5 and a 0.02 s fixed step, _angel is 5*90/(2.88*π)*0.02 ≈ 0.99 degrees
    /// and _distanceLimit is 5*1.5*0.02 = 0.15.
    /// </summary>
    private void ResetAIVariable()
    {
        _distanceMin = _speed * limitTime;
        _distanceMax = 2f * _distanceMin;
        _distanceNow = _distancePast = GetDistance();
        _angel = _moveSpeed_backup * 90f / (_distanceMin * 3.1415927f) * Time.fixedDeltaTime;
        _distanceLimit = _moveSpeed_backup * 1.5f * Time.fixedDeltaTime;
    }

    /// <summary>
    /// Change between the last two GetDistance readings, so it only means something right after
    /// GetDistance.
    /// </summary>
    private float GetDistanceDelta()
    {
        return Mathf.Abs(_distanceNow - _distancePast);
    }

    /// <summary>
    /// Moves the old reading into _distancePast before measuring. If reading the target throws, the
    /// target is reset and the unchanged previous distance is returned.
    /// </summary>
    private float GetDistance()
    {
        _distancePast = _distanceNow;
        try
        {
            _distanceNow = Vector2.Distance(transform.position, targetGameObject.transform.position);   
        } catch
        {
            ResetTargetObj();
        }
        return _distanceNow;
    }

    /// <summary>
    /// Dispatches on the enum's integer value; nothing runs while control is locked.
    /// </summary>
    private void AIAction()
    {
        if (_ableControl)
        {
            switch ((int)crewType)
            {
                case 0: AIAction_crew(); return;
                case 1: AIAction_ball(); return;
                case 2: AIAction_lurker(); return;
            }
        }
    }

    /// <summary>
    /// True when a ray of length 8, cast from this enemy away from the target, hits anything on
    /// layer mask 1024 or, failing that, on 8192.
    /// </summary>
    private bool Checkroute()
    {
        RaycastHit2D raycastHit2D = Physics2D.Raycast(transform.position, transform.position - targetGameObject.transform.position, 8f, 1024);
        if (raycastHit2D)
        {
            return true;
        }

        if (Physics2D.Raycast(transform.position, transform.position - targetGameObject.transform.position, 8f, 8192))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Between _distanceMin and _distanceMax, with the distance changing by more than
    /// _distanceLimit per step, it attacks on values below 5 and otherwise idles this step. Farther
    /// out it turns back above 6, sidesteps when Checkroute hits, or moves with no turn. Inside
    /// _distanceMin it sidesteps on values below 3 and on 3–4, turns back above 6, and attacks on 5
    /// or 6. For example, 4 gives AIMoveDeltaTime(90 - _angel).
    /// </summary>
    private void AIAction_crew()
    {
        _distance = GetDistance();
        _distanceDelta = GetDistanceDelta();
        if (_distance > _distanceMin)
        {
            if (_distance < _distanceMax && _distanceDelta > _distanceLimit)
            {
                if (_randNumber < 5)
                {
                    DoAttack();
                }
                return;
            }
            else
            {
                if (_randNumber > 6) AIMoveDeltaTime(180f);
                else
                {
                    if (Checkroute())
                    {
                        if (_randNumber < 3) AIMoveDeltaTime(-90f + _angel);
                        else AIMoveDeltaTime(90f + _angel);
                    } else AIMoveDeltaTime();
                }
            }
        }
        else
        {
            if (_randNumber < 3) AIMoveDeltaTime(-90f + _angel);
            else if (_randNumber < 5) AIMoveDeltaTime(90f - _angel);
            else if (_randNumber > 6) AIMoveDeltaTime(180f);
            else if (_randNumber > 9) animator.SetBool("run", false);
            else DoAttack();
        }
    }

    /// <summary>
    /// Bands are 1.5 and 2.5 × _distanceMin (4.32 and 7.2 by default). In the inner band, with a
    /// changing distance, values 4–5 cast ThunderBall; beyond it 6 and above cast it; inside 1.5 ×
    /// _distanceMin it only moves.
    /// </summary>
    private void AIAction_ball()
    {
        _distance = GetDistance();
        _distanceDelta = GetDistanceDelta();
        if (_distance > 1.5*_distanceMin)
        {
            if (_distance < 2.5*_distanceMin && _distanceDelta > _distanceLimit)
            {
                if (_randNumber < 2) AIMoveDeltaTime(-90f + _angel);
                else if (_randNumber < 4) AIMoveDeltaTime(180f);
                else if (_randNumber > 9) animator.SetBool("run", false);
                else if (_randNumber > 5) AIMoveDeltaTime(180f);
                else ThunderBall();
            }
            else
            {
                if (_randNumber < 2) AIMoveDeltaTime(-90f + _angel);
                else if (_randNumber < 4) AIMoveDeltaTime();
                else if (_randNumber < 6) AIMoveDeltaTime(180f);
                else ThunderBall();
            }
        } else
        {
            if (_randNumber < 2) AIMoveDeltaTime(-90f + _angel);
            else if (_randNumber < 4) AIMoveDeltaTime(90f - _angel);
            else AIMoveDeltaTime(180f);
        }

    }

    /// <summary>
    /// Works at most once per 6 s, with resetReject restoring ableReject. It spawns attackAttack[3]
    /// for 0.15 s and effect 7 for 2 s, both at this enemy's rotation.
    /// </summary>
    public void Reject()
    {
        if (ableReject)
        {
            ableReject = false;
            StartCoroutine(resetReject());
            Destroy(Instantiate(attackAttack[3], transform.position, transform.rotation), 0.15f);
            CreatAttackEffect(7, 2, transform.rotation);
        }
    }

    private IEnumerator resetReject()
    {
        yield return new WaitForSeconds(6f);
        ableReject = true;
    }

    /// <summary>
    /// Blocked while underground, while attacking, and for 8 s after each use. A ray of length 5 on
    /// mask 1 &lt;&lt; 21 is cast away from the target. On a hit, the enemy jumps toward the
    /// target: to the hit point of a second ray toward the target, or else 5 units. The 5 units
    /// apply because the marker's up points away from the target and Translate moves down in local
    /// space. With no hit, it jumps 5 units away from the target.
    /// </summary>
    public void Teleport()
    {
        if (!undergroud && !attacking && ableTele)
        {
            ableTele = false;
            StartCoroutine(resetTele());
            RaycastHit2D raycastHit2D = Physics2D.Raycast(transform.position, transform.position - targetGameObject.transform.position, 5f, 1 << 21);
            if (raycastHit2D)
            {
                Destroy(Instantiate(attackEffect[5], transform.position, Quaternion.Euler(Vector3.zero)), 3f);
                GameObject gameObject = Instantiate(attackEffect[6], transform.position, Quaternion.Euler(Vector3.zero));
                RaycastHit2D raycastHit2D_1 = Physics2D.Raycast(transform.position, targetGameObject.transform.position - transform.position, 5f, 1 << 21);
                if (raycastHit2D_1)
                {
                    transform.position = new Vector3(raycastHit2D_1.point.x, raycastHit2D_1.point.y, transform.position.z);
                    Destroy(gameObject, 3f);
                }
                else
                {
                    gameObject.transform.up = transform.position - targetGameObject.transform.position;
                    gameObject.transform.Translate(Vector3.down * 5f);
                    Destroy(gameObject, 3f);
                    transform.position = gameObject.transform.position;
                }
            }
            else
            {
                Destroy(Instantiate(attackEffect[5], transform.position, Quaternion.Euler(Vector3.zero)), 3f);
                GameObject gameObject = Instantiate(attackEffect[6], transform.position, Quaternion.Euler(Vector3.zero));
                gameObject.transform.up = transform.position - targetGameObject.transform.position;
                gameObject.transform.Translate(Vector3.up * 5f);
                Destroy(gameObject, 3f);
                transform.position = gameObject.transform.position;
            }
        }
    }

    private IEnumerator resetTele()
    {
        yield return new WaitForSeconds(8f);
        ableTele = true;
    }

    /// <summary>
    /// By default it wanders beyond 7.2 units and digs within them. dig locks control before its
    /// first yield, so it is not restarted next step. When underground and not striking, it
    /// surfaces beyond 3.5 × _distanceMin (10.08) and otherwise starts lurker on values below 7.
    /// </summary>
    private void AIAction_lurker()
    {
        _distance = GetDistance();
        if (!undergroud)
        {
            if (_distance > 2.5 * _distanceMin)
            {
                if (_randNumber < 2) AIMoveDeltaTime(-90f + _angel);
                else if (_randNumber < 4) AIMoveDeltaTime(180f);
                else if (_randNumber < 6) AIMoveDeltaTime(90f + _angel);
                else  AIMoveDeltaTime();
            } else
            {
                coroutine = StartCoroutine(dig());
            }
        } else
        {
            if (!lurkering)
            {
                if (_distance > 3.5 * _distanceMin)
                {
                    Breakout();
                }
                else if (_randNumber < 7)
                {
                    StartCoroutine(lurker());
                }
            } 
        }
    }

    /// <summary>
    /// _ifTurnBack lets AutoTurnAround(180) run only once per run of consecutive 180 requests; any
    /// other angle re-arms it.
    /// </summary>
    private void AIMoveDeltaTime(float angel = 0)
    {
        if (angel != 180)
        {
            AutoTurnAround(angel);
            if (!_ifTurnBack) _ifTurnBack = true;
        } else
        {
            if (_ifTurnBack)
            {
                AutoTurnAround(angel);
                _ifTurnBack = false;
            }
        }
        if (!animator.GetBool("run")) animator.SetBool("run", true);
        MoveDown();
    }

    private void AiMove(MoveDirection direction)
    {
        switch ((int)direction)
        {
            case 0: AIMoveDeltaTime(); return;
            case 1: AIMoveDeltaTime(90f - _angel); return;
            case 2: AIMoveDeltaTime(-90f + _angel); return;
            case 3: AIMoveDeltaTime(180f); return;
            case 4: animator.SetBool("run", false); return;
        }
    }

    /// <summary>
    /// Every 1.5 s of fixed time it takes randNumber[m]. After the last element, m returns to 0 and
    /// the array is passed to CaraMove.RandOrder. The countdown starts at 0, so the first value is
    /// taken on the first enabled step.
    /// </summary>
    private void RandCoundDown()
    {
        if (_ableRandCoundDown)
        {
            if (_randcoundDown <= 0f)
            {
                _randNumber = randNumber[m];
                if (m >= (randNumber.Length - 1))
                {
                    m = 0;
                    CaraMove.RandOrder(randNumber);
                }
                else
                {
                    m++;
                }
                _randcoundDown = 1.5f;
            }
            else
            {
                _randcoundDown -= Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Ignored while protected or attacking. Cancels a pending ThunderBall, locks control for 3 s,
    /// and keeps flying set for 2 s, which blocks SetEnableControl_Behurt.
    /// </summary>
    public void BeatFly()
    {
        if (!beProtected && !attacking)
        {
            StopThunderBall();
            ResetAnimation();
            animator.SetBool("run", false);
            SetEnableControl(3);
            SetFlying(2);
            animator.SetTrigger("flyup");
            Debug.Log("FLYup");
        }
    }

    private void SetFlying(float limit)
    {
        flyCoundDown = limit;
        flying = true;
    }

    private void FlyCoundDown()
    {
        if (flying)
        {
            if (flyCoundDown <= 0f)
            {
                flying = false;
            } else flyCoundDown -= Time.fixedDeltaTime;
        }
    }

    public void PlayParticleSystem(int array)
    {
        ParticleSystem[array].Play();
    }

    public void StopParticleSystem(int array)
    {
        ParticleSystem[array].Stop();
    }

    /// <summary>
    /// Any exception from these calls silently skips the remaining steps.
    /// </summary>
    private void StopThunderBall()
    {
        try
        {
            clock.DeleteLastClock();
            StopCoroutine(coroutine);
            StopParticleSystem(2);
        }
        catch { }
    }

    /// <summary>
    /// Locks control for 3.5 s and sets _ableBeatFly for 2.4 s, which also blocks hurt reactions.
    /// Then it plays particle 1 and calls Push(10, 0.41).
    /// </summary>
    public void Fly()
    {
        if (!beProtected && !attacking)
        {
            StopThunderBall();
            animator.SetBool("run", false);
            ResetAnimation();
            SetEnableControl(3.5f);
            SetAbleFlyUp(2.4f);
            animator.SetTrigger("fly");
            PlayParticleSystem(1);
            Push(10f, 0.41f);
        }
    }

    /// <summary>
    /// attacking gates BeatFly, Fly, Teleport and hurt reactions; it clears once the countdown set
    /// by SetEnableBeatBack reaches zero.
    /// </summary>
    private void EnableBeatBackCoundDown()
    {
        if (attacking)
        {
            if (_EnableBeatBackCoundDown <= 0f)
            {
                attacking = false;
            }
            else
            {
                _EnableBeatBackCoundDown -= Time.fixedDeltaTime;
            }
        }   
    }

    private void SetEnableBeatBack(float delayTime)
    {
        attacking = true;
        _EnableBeatBackCoundDown = delayTime;
    }

    /// <summary>
    /// Calls MoveDown(_speed) each fixed step until limitTime (0.16 s) has accumulated, which is
    /// about 8 or 9 steps at 0.02 s.
    /// </summary>
    protected void MoveCoundDown()
    {
        if (_ableMove_self)
        {
            if (_CoundDown >= limitTime)
            {
                _ableMove_self = false;
                _CoundDown = 0f;
            }
            else 
            {
                MoveDown(_speed);
                _CoundDown += Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Run by Invoke 2.5 s after DoAttack. Activates the stored hitbox, with the try ignoring a
    /// missing one, and starts the dash.
    /// </summary>
    private void StartMoveAttack()
    {
        StopKeepPosition();
        animator.ResetTrigger("attack");
        try
        {
            _gameObject.SetActive(true);
        } catch { }
        _ableMove_self = true;
    }

    /// <summary>
    /// Indices 0–2 give base values 100, 150 and 200 (0 otherwise) before FloatDamage. Each call
    /// clears _beProtect; index 1 sets it and also sets _ifBeatBack, which this method never
    /// clears.
    /// </summary>
    private int GetDamage(int array)
    {
        int damage = 0;
        _beProtect = false;
        switch (array)
        {
            case 0: damage = 100; break;
            case 1: damage = 150; _ifBeatBack = true; _beProtect = true; break;
            case 2: damage = 200; break;
        }
        return FloatDamage(damage);
    }

    /// <summary>
    /// Keeps the newest area in attackAreaObj and destroys it after destoryDelay.
    /// </summary>
    private void CreatAttackArea(int array, float destoryDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], transform.position, transform.rotation);
        Destroy(attackAreaObj, destoryDelay);
    }

    private void CreatAttackArea(int array, Vector3 vector3, float destoryDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], vector3, transform.rotation);
        Destroy(attackAreaObj, destoryDelay);
    }

    /// <summary>
    /// Passes damage and this enemy as owner to attackEffect. _ifBeatBack is copied only when true
    /// and _beProtect only when false; otherwise the prefab keeps its own values. The hitbox lives
    /// delaytime + destoryDelay, e.g. 2.51 + 0.15 = 2.66 s.
    /// </summary>
    private void CreatAttackAttack(int array, float delaytime, float destoryDelay = 0.15f)
    {
        _gameObject = Instantiate(attackAttack[array], transform.position, transform.rotation);
        attackEffect attackEffect = _gameObject.GetComponent<attackEffect>();
        attackEffect.damage = damage;
        attackEffect._gameobjectBornThis = this.gameObject;
        if (_ifBeatBack) attackEffect._ifBeatBack = _ifBeatBack;
        if (!_beProtect) attackEffect._beProtect = _beProtect;
        Destroy(_gameObject, delaytime + destoryDelay);
    }

    /// <summary>
    /// Uses the prefab's DestoryThis when present; when GetComponent returns null, the call throws
    /// and Destroy is used instead.
    /// </summary>
    private void CreatAttackAttack(int array, Quaternion quaternion, float destoryDelay = 0.15f)
    {
        _gameObject = Instantiate(attackAttack[array], transform.position, quaternion);
        _gameObject.GetComponent<attackEffect>().damage = damage;
        try
        {
            _gameObject.GetComponent<DestoryThis>().Destroy(destoryDelay);
        }
        catch
        {
            Destroy(_gameObject, destoryDelay);
        }
    }

    private void CreatAttackAttack(int array, Vector3 vector3, float destoryDelay = 0.15f)
    {
        _gameObject = Instantiate(attackAttack[array], vector3, Quaternion.Euler(Vector3.zero));
        _gameObject.GetComponent<attackEffect>().damage = damage;

        Destroy(_gameObject, destoryDelay);
    }

    protected void CreatAttackEffect(int array, float destroyDelay, Quaternion rotation)
    {
        GameObject gameObject = Instantiate(attackEffect[array], transform.position, rotation);
        try
        {
            gameObject.GetComponent<DestoryThis>().Destroy(destroyDelay);
        }
        catch
        {
            Destroy(gameObject, destroyDelay);
        }
    }

    protected void CreatAttackEffect(int array, float destroyDelay, Vector3 vector3)
    {
        GameObject gameObject = Instantiate(attackEffect[array], vector3, Quaternion.Euler(Vector3.zero));
        try
        {
            gameObject.GetComponent<DestoryThis>().Destroy(destroyDelay);
        }
        catch
        {
            Destroy(gameObject, destroyDelay);
        }
    }

    /// <summary>
    /// Holds position, locks control for 4.1 s and sets attacking for 3 s. The warning area lasts
    /// 2.5 s, then the 0.16 s dash starts; the 2.66 s hitbox ends exactly as the dash does (2.5 +
    /// 0.16).
    /// </summary>
    public void DoAttack()
    {
        StartKeepPosition(transform.position);
        SetAbleControl(false);
        SetEnableBeatBack(3f);
        animator.SetBool("run", false);
        SetEnableControl(4.1f);
        AutoTurnAround();
        damage = GetDamage(1);
        CreatAttackArea(0, 2.5f);
        CreatAttackAttack(0, 2.51f);
        animator.SetTrigger("attack");
        Invoke("StartMoveAttack", 2.5f);
    }

    /// <summary>
    /// Shows a 2.5 s clock, locks control for 4.1 s and starts the charge in coroutine, so
    /// StopThunderBall can cancel it before the ball spawns.
    /// </summary>
    public void ThunderBall()
    {
        clock.SetClocks(0, 2.5f, "Sugg");
        SetAbleControl(false);
        animator.SetBool("run", false);
        SetEnableControl(4.1f);
        damage = GetDamage(0);
        coroutine = StartCoroutine(thunderBall());
    }

    /// <summary>
    /// The ball is rotated to GetRotation(target) + 180 and lasts 7 s.
    /// </summary>
    IEnumerator thunderBall()
    {
        PlayParticleSystem(2);
        yield return new WaitForSeconds(2.5f);
        CreatAttackAttack(1, Quaternion.Euler(0f, 0f, GetRotation(targetGameObject) + 180f), 7f);
    }

    /// <summary>
    /// The lock and clock start at once. After 3.5 s it hides the collider and sprite, marks the
    /// spot with lurkerArea and starts healing.
    /// </summary>
    IEnumerator dig()
    {       
        SetEnableControl(5f);
        clock.SetClocks(0, 3.5f, "Dig");
        animator.SetBool("run", false);
        yield return new WaitForSeconds(3.5f);
        lurkerArea = Instantiate(attackArea[2], this.transform.position, Quaternion.Euler(Vector3.zero));
        CreatAttackEffect(3, 3, this.transform.position);
        Collider2D.enabled = false;
        SpriteRenderer.enabled = false;
        PlayParticleSystem(3);
        ballWall.SetActive(false);
        undergroud = true;
        coroutine_1 = StartCoroutine(healing(-50));
    }

    /// <summary>
    /// damagePS / 2 is integer division, so -50 gives BeHurt(-25, ...) every 0.5 s until Breakout
    /// stops it.
    /// </summary>
    IEnumerator healing(int damagePS)
    {
        while (true)
        {
            BeHurt(damagePS / 2, false, false, false, 0, false, false, true);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Undoes dig and returns control after 1 s; the catch ignores a failed StopCoroutine.
    /// </summary>
    private void Breakout()
    {
        Destroy(lurkerArea);
        StopParticleSystem(3);
        Collider2D.enabled = true;
        SpriteRenderer.enabled = true;
        SetEnableControl(1);
        CreatAttackEffect(3, 3, this.transform.position);
        ballWall.SetActive(true);
        try
        {
            StopCoroutine(coroutine_1);
        }
        catch { }
        undergroud = false;
    }

    /// <summary>
    /// At t=0 effect 1 plays; at t=1 a Follow effect tracks the target; at t=3 the target position
    /// is fixed and a 1.5 s area is placed there. At t=4.5 the hit lands on that fixed point, and
    /// at t=6 lurkering clears, inside the 6.5 s lock.
    /// </summary>
    IEnumerator lurker()
    {
        SetEnableControl(6.5f);
        lurkering = true;
        CreatAttackEffect(1, 2, Quaternion.Euler(Vector3.zero));

        yield return new WaitForSeconds(1f);

        Instantiate(attackEffect[2], targetGameObject.transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<Follow>()._gameobjectBornThis = targetGameObject;

        yield return new WaitForSeconds(2f);

        Vector3 vector3 = targetGameObject.transform.position;
        CreatAttackArea(1, vector3, 1.5f);
        damage = GetDamage(2);
        yield return new WaitForSeconds(1.5f);
        CreatAttackEffect(4, 3, vector3);
        CreatAttackAttack(2, vector3);

        yield return new WaitForSeconds(1.5f);
        lurkering = false;
    }

    void ResetAction()
    {
        SetAbleControl(false);
    }

    void ResetAnimation()
    {
        animator.ResetTrigger("behurt");
        animator.ResetTrigger("flyup");
        animator.ResetTrigger("fly");
    }

    private void AbleFlyUpCoundDown()
    {
        if (_ableBeatFly)
        {
            if (_AbleFlyUpCoundDown <= 0f)
            {
                _ableBeatFly = false;
            }
            else
            {
                _AbleFlyUpCoundDown -= Time.fixedDeltaTime;
            }
        }
    }

    private void SetAbleFlyUp(float delayTime)
    {
        _AbleFlyUpCoundDown = delayTime;
        _ableBeatFly = true;
    }

    /// <summary>
    /// Ignored while flying, attacking, in the Fly window, or already reacting. Sets _behitting for
    /// hittingTime (1 s) and locks control for 2 s.
    /// </summary>
    public void SetEnableControl_Behurt()
    {
        if (!flying && !attacking && !_ableBeatFly && !_behitting)
        {
            StopThunderBall();
            animator.ResetTrigger("behurt");
            _behitting = true;
            hitCoundDownTime = 0f;
            animator.SetBool("run", false);
            animator.SetTrigger("behurt");

            SetEnableControl(2);
        }
    }

    private void BehurtCoundDown()
    {
        if (_behitting)
        {
            if (hitCoundDownTime >= hittingTime)
            {
                _behitting = false;
                hitCoundDownTime = 0f;
            }
            else
            {
                hitCoundDownTime += Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Each SetEnableControl replaces the remaining delay, so the most recent call decides when
    /// control returns.
    /// </summary>
    private void EnableControlCoundDown()
    {
        if (!_ableControl)
        {
            if (_enableControlCoundDown <= 0f)
            {
                SetAbleControl(true);
            }
            else
            {
                _enableControlCoundDown -= Time.fixedDeltaTime;
            }
        }
    }

    private void SetEnableControl(float delayTime)
    {
        _enableControlCoundDown = delayTime;
        SetAbleControl(false);
    }

    private void SetAbleControl(bool i)
    {
        _ableControl = i;
    }

    /// <summary>
    /// Looks up shared audio pool objects by scene path; PlayAudio asks their NumberPool to play.
    /// </summary>
    protected void ResetAudioClips()
    {
        _audioSource_0 = GameObject.Find("Audio/BallPoll/attack");
        _audioSource_1 = GameObject.Find("Audio/BallPoll/steps");
    }

    public void PlayAudio(AudioType i)
    {
        switch ((int)i)
        {
            case 0:
                _audioSource_0.GetComponent<NumberPool>().SetAudio();
                break;
            case 1:
                _audioSource_1.GetComponent<NumberPool>().SetAudio();
                break;
        }
    }

    /// <summary>
    /// Raises speed to 1.5 × backup (8 → 12) and keeps it. After this, StopFastSpeed returns early
    /// and slowdowns stay blocked.
    /// </summary>
    public void FastBuffer()
    {
        slowdownControle = false;
        _fastBuffer = true;
        _moveSpeed = _moveSpeed_backup * 1.5f;
    }

    public void FastSpeed()
    {
        slowdownControle = false;
        _moveSpeed = _moveSpeed_backup * 1.5f;
        PlayParticleSystem(5);
    }

    /// <summary>
    /// Restores base speed and re-enables slowdowns unless FastBuffer was used.
    /// </summary>
    public void StopFastSpeed()
    {
        if (!_fastBuffer)
        {
            slowdownControle = true;
            _moveSpeed = _moveSpeed_backup;
            StopParticleSystem(5);
            
        }
    }

    /// <summary>
    /// Only the first overlapping call quarters the speed (8 → 2); every call restarts the 2 s
    /// timer.
    /// </summary>
    public void SlowDown()
    {
        Debug.Log("slowdown!");

        if (ableSlowdown && slowdownControle)
        {
            ableSlowdown = false;
            _moveSpeed *= 0.25f;
            PlayParticleSystem(4);
        }
        counta_slowdown = 0f;
        isSlowdown = true;        
    }

    private void StopSlowDown()
    {
        _moveSpeed = _moveSpeed_backup;
        ableSlowdown = true;
    }

    /// <summary>
    /// Restores speed once more than 2 s of frame time has passed since the last SlowDown; the
    /// timer pauses while slowdownControle is off.
    /// </summary>
    private void Cound_slowdown()
    {
        if (isSlowdown && slowdownControle)
        {
            if(counta_slowdown > 2f)
            {
                this.isSlowdown = false;
                StopSlowDown();
                StopParticleSystem(4);
            } 
            counta_slowdown += Time.deltaTime;
            
        }       
    }
}
