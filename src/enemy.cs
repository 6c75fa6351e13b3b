/*
 * Base MonoBehaviour for enemies and bosses. It tracks health, applies hits and heals, and shows
 * floating numbers from NumberPool objects. It also offers motion helpers (turn toward a target,
 * dash, push, walk, hold position) that advance by Time.fixedDeltaTime, so subclasses drive them
 * from their fixed-step loop. SetDamageFly has to run before any BeHurt call, because it binds the
 * number pools and loads the shake and DPS options. Each hit is scaled by _damageplus in tenths,
 * keeps InfactHP within 0..HP, latches Die once at zero and refreshes the HP bar. The turn
 * routines share the counter i and the sign memory _stop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class enemy : MonoBehaviour
{
    public bool _ifBeatBack = true;

    protected bool _ifbekill = true;

    public bool _beProtect;

    /// <summary>
    /// Current health. BeHurt keeps it between 0 and HP, and GetEnemyHP returns it.
    /// </summary>
    public int InfactHP = 1000;

    /// <summary>
    /// Ceiling for healing: a negative damage never raises InfactHP above this value.
    /// </summary>
    public int HP = 9999;

    public int damage = 100;

    protected Vector3 _center;

    protected Vector3 _safePoint;

    /// <summary>
    /// Set by LoadOption from saved option slot 5. When false, BeHurt skips the HP bar and clock
    /// shakes.
    /// </summary>
    private bool UIshake = true;

    /// <summary>
    /// Set from saved option slot 6. Together with the dpscheck argument, it decides whether a hit
    /// is reported to GameControle.instance.Behurt_boss.
    /// </summary>
    private bool DPSchecck = true;


    /// <summary>
    /// While beProtected is true, both BeHurt overloads leave health alone. The three-argument one
    /// plays the Block animation instead, and a killing blow in the long overload sets the flag so
    /// every later hit returns early.
    /// </summary>
    [Header("无敌")]

    public bool beProtected;

    /// <summary>
    /// Percent bonus applied by FloatDamage after the random roll. 0 leaves the roll unchanged, and
    /// 50 scales it by 150/100.
    /// </summary>
    protected int damage_Plus = 0;

    protected Quaternion _rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);

    /// <summary>
    /// Picks how numbers are shown. single instantiates this enemy's own pools from numberFLys;
    /// publec reuses scene-wide pools found by name.
    /// </summary>
    public numberType _numberType = numberType.publec;

    public difficulty _difficulty = difficulty.easy;

    /// <summary>
    /// Incoming damage multiplier in tenths. 10 passes damage through; 20, set by DamagePlus,
    /// doubles it, e.g. 35 * 20 / 10 = 70.
    /// </summary>
    private int _damageplus = 10;

    /// <summary>
    /// Shaken by ShakeClock on hits when UIshake is on.
    /// </summary>
    public GameObject _clock;

    public CreatAnyUI clock;

    /// <summary>
    /// Bar object that the long BeHurt overload activates on the first hit.
    /// </summary>
    public GameObject _HPbar;

    public HPbar _hpbar;

    public bool _validUnit = true;

    public bool _dieStop = true;

    /// <summary>
    /// In publec mode big and normal refer to the same pool object.
    /// </summary>
    private NumberPool normal;

    private NumberPool critical;

    private NumberPool big;

    /// <summary>
    /// Only SetDamageFly's publec branch assigns it, which is why every heal display goes through
    /// ?..
    /// </summary>
    private NumberPool _healFly;

    /// <summary>
    /// Prefabs for single mode: index 0 normal, 1 critical, 2 big. SetDamageFly reads all three.
    /// </summary>
    public GameObject[] numberFLys;

    /// <summary>
    /// Slot index given to per-enemy pools. NextNumber cycles it through 0..15.
    /// </summary>
    private int _number;

    public DieEffect effect_die;

    protected GameObject attackAreaObj;

    /// <summary>
    /// Latched by Die so the death trigger fires once; CheckDie reports it.
    /// </summary>
    private bool once_die = false;

    /// <summary>
    /// Aim point for turning, pushing and the off-screen ray. ResetTargetObj falls back to the
    /// object named Player.
    /// </summary>
    public GameObject targetGameObject;

    /// <summary>
    /// Cached by ResetTargetObj so the name lookup happens once.
    /// </summary>
    protected GameObject player;

    protected CaraMove playerCara;

    protected float rotation;

    /// <summary>
    /// Enables the gradual turn in RotationTurnningDeltaTime. Each AutoTurnAround overload clears
    /// it.
    /// </summary>
    public bool isTurnAround = false;

    /// <summary>
    /// Degrees per second for the gradual turn.
    /// </summary>
    public float turnSpeed = 360f;

    /// <summary>
    /// Shake cooldown. A shake clears it, and a coroutine restores it after duration plus 0.05 s,
    /// so rapid hits do not stack tweens.
    /// </summary>
    private bool ableshakeHpbar = true;

    private bool ableshakeclockk = true;



    /// <summary>
    /// Sign memory of the previous GetLeRi reading during a gradual turn. A sign change means the
    /// facing swept past the target.
    /// </summary>
    protected float _stop;

    /// <summary>
    /// Set by RotationRightTurnning; _angle is the number of degrees to spin.
    /// </summary>
    protected bool _turnAngleAround = false;

    protected float _angle;

    /// <summary>
    /// Shared progress counter: seconds in the timed turn, degrees in the angle spin. Each routine
    /// resets it to 0 when it ends.
    /// </summary>
    protected float i;

    /// <summary>
    /// Seconds that MoveToGameObjectDeltaTime keeps walking before it turns movement off.
    /// </summary>
    protected float _limitTime = 3f;

    /// <summary>
    /// Length in seconds of the current timed turn, set by TurnAround.
    /// </summary>
    protected float limiTime;

    public Animator animator;

    public GameObject shakeSprite;

    /// <summary>
    /// Dash state. JumpSpeed starts at twice the average speed, and jumpSpeed_a drains it to zero
    /// over JumpTime, so the distance covered matches the request.
    /// </summary>
    protected float JumpTime;

    protected float JumpSpeed;

    protected float jumpSpeed_a;

    protected bool ableDash;

    /// <summary>
    /// Only single mode assigns this in SetDamageFly; ShakeCamera uses it.
    /// </summary>
    protected Camera mainCamera;

    /// <summary>
    /// Seconds elapsed in the current dash.
    /// </summary>
    private float dashCoundDown;

    protected bool _ableMove;

    /// <summary>
    /// Seconds walked since SetAbleMove(true).
    /// </summary>
    private float _moveCoundDown;

    /// <summary>
    /// Units per second used by MoveDown without an argument.
    /// </summary>
    public float _moveSpeed = 4;

    /// <summary>
    /// Push state, mirroring the dash: speed falls linearly to zero over pushTime.
    /// </summary>
    private float pushSpeed;

    private float pushTime;

    private float pushSpeed_a;

    protected bool ablePush = false;

    private float pushCoundDown;

    /// <summary>
    /// Random spread in percent for FloatDamage. 9 means a roll between 91% and 109% of the base.
    /// </summary>
    protected int dagameFloat = 9;

    protected bool _keepPosition = false;

    /// <summary>
    /// Position that KeepingPosition pins while _keepPosition is set.
    /// </summary>
    protected Vector3 _fixedPosition;

    protected SpriteRenderer SpriteRenderer;

    /// <summary>
    /// Object carrying the Behurt component that flashes on hit. Behurt_Effect looks the component
    /// up on first use.
    /// </summary>
    [Header("击中白光")]
    public GameObject Behurt;

    protected Behurt _Behurt;

    /// <summary>
    /// Fetched lazily by the audio helpers on their first call.
    /// </summary>
    protected audioControler audioControler;

    /// <summary>
    /// Prefabs spawned by CreatAudio.
    /// </summary>
    public GameObject[] audios;

    /// <summary>
    /// When true, the long BeHurt overload plays _shields[2] on every hit. Publec mode and
    /// StopShield clear it; DamagePlus_stop sets it.
    /// </summary>
    [HideInInspector] public bool _damageSub = true;

    /// <summary>
    /// Shown with the damageplus value on non-lethal hits whose damageplus argument is positive.
    /// </summary>
    public GameObject damageplusBar;

    public damageplusBar _damageplusBar;

    /// <summary>
    /// Boss buff canvas, found by path on the first DamagePlus call.
    /// </summary>
    protected BuffsControle buff;

    /// <summary>
    /// Shield particles. 0 and 1 restart in DamagePlus_stop, 0 stops in StopShield, and 2 plays on
    /// hits while _damageSub is true.
    /// </summary>
    [Header("Extra")]
    public ParticleSystem[] _shields;

    protected System.Random _rand = new System.Random();

    /// <summary>
    /// Handle of the castRay coroutine, kept so StopOutSideRay can end it.
    /// </summary>
    protected Coroutine _enemyLocation;

    /// <summary>
    /// Marker prefab that castRay places where its ray hits.
    /// </summary>
    public GameObject enemyArrow;

    /// <summary>
    /// When set, LockThis makes this enemy the player's target.
    /// </summary>
    public bool LockThisEnemy;

    /// <summary>
    /// Binds the number pools for the chosen mode, then loads the option flags. BeHurt dereferences
    /// these pools, so this must run first.
    /// </summary>
    protected void SetDamageFly()
    {
        switch (_numberType)
        {
            case numberType.single:
                // Each instantiated pool gets the scene's Main Camera as its canvas camera.
                mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
                normal = Instantiate(numberFLys[0]).GetComponent<NumberPool>();
                normal.GetComponent<Canvas>().worldCamera = mainCamera;

                critical = Instantiate(numberFLys[1]).GetComponent<NumberPool>();
                critical.GetComponent<Canvas>().worldCamera = mainCamera;


                big = Instantiate(numberFLys[2]).GetComponent<NumberPool>();
                big.GetComponent<Canvas>().worldCamera = mainCamera;

                break;

            case numberType.publec:
                // Shared mode turns off the shield hit effect and aliases big to normal, so both
                // fields hold one pool.
                _damageSub = false;
                big = normal = GameObject.Find("normalDamageFly").GetComponent<NumberPool>();
                // Heal numbers come from a shared pool, so single mode leaves _healFly unassigned.
                _healFly = GameObject.Find("HealingFly").GetComponent<NumberPool>();
                critical = GameObject.Find("criticalDamageFly").GetComponent<NumberPool>();

                break;
            default:
                break;
        }



        LoadOption();




    }

    /// <summary>
    /// Reads saved settings: slot 5 toggles UI shake and slot 6 toggles DPS reporting. A failed
    /// read counts as 1 (on), and only an exact 0 turns a feature off.
    /// </summary>
    private void LoadOption()
    {
        int turn;
        try
        {
            turn = OptionControle.LoadPoints()[5];
        }
        catch (Exception)
        {
            turn = 1;
        }

        if (turn == 0)
        {
            UIshake = false;
        }
        else
        {
            UIshake = true;
        }

        try
        {
            turn = OptionControle.LoadPoints()[6];
        }
        catch (Exception)
        {
            turn = 1;
        }

        if (turn == 0)
        {
            DPSchecck = false;
        }
        else
        {
            DPSchecck = true;
        }
    }

    /// <summary>
    /// Advances and wraps the slot counter. From 15 it returns 0, otherwise the incremented value,
    /// so a fresh counter yields 1, 2, ... 15, 0, 1, and so on.
    /// </summary>
    int NextNumber()
    {
        if (_number >= 15)
        {
            _number = 0;
        }
        else
        {
            _number++;
        }

        return _number;
    }

    /// <summary>
    /// Returns the latched death flag. Each true result fires the Die trigger again.
    /// </summary>
    public bool CheckDie()
    {

        if (once_die == true)
        {

            animator.SetTrigger("Die");
        }

        return once_die;
    }

    /// <summary>
    /// Short hit path: scale, flash, number, health change, bar update. It has no shake, DPS
    /// report, shield effect or bar activation. A call with exactly three arguments binds here
    /// rather than to the longer overload, because C# prefers the candidate that needs no default
    /// parameters.
    /// </summary>
    public void BeHurt(int damage, bool ifcritical, bool scDamage)
    {




        if (!beProtected)
        {
            // Integer scaling in tenths: 35 with _damageplus 20 becomes 70, and with 10 it stays
            // 35.
            damage = damage * _damageplus / 10;
            if (damage > 0)
            {


                Behurt_Effect();


                switch (_numberType)
                {
                    case numberType.single:
                        // scDamage wins over ifcritical and uses the big pool.
                        if (scDamage)
                        {
                            // Single mode passes a rotating slot so consecutive numbers use
                            // different slots.
                            big.SetNumberActive(transform.position, damage, NextNumber());
                        }
                        else
                        {
                            if (ifcritical)
                            {
                                critical.SetNumberActive(transform.position, damage, NextNumber());
                            }
                            else
                            {
                                normal.SetNumberActive(transform.position, damage, NextNumber());
                            }
                        }

                        break;
                    case numberType.publec:
                        if (ifcritical)
                        {
                            critical.SetNumberActive(transform.position, damage);
                        }
                        else
                        {
                            normal.SetNumberActive(transform.position, damage);
                        }

                        break;
                }


                // A hit equal to or above remaining health kills. With 100 health, a 100 hit sets
                // 0 and calls Die, while a 99 hit leaves 1.
                if (InfactHP - damage > 0)
                {
                    InfactHP = InfactHP - damage;
                }
                else
                {
                    InfactHP = 0;
                    Die();

                }
            }
            else
            {
                // Zero or negative damage heals, since subtracting a negative adds. With HP 1000
                // and InfactHP 950, a -30 heal gives 980. A -80 heal would pass 1000, so it is cut
                // to 950 - 1000 = -50, and no number shows when health was already full.
                if (InfactHP - damage < HP)
                {
                    _healFly?.SetNumberActive(transform.position, damage);
                    InfactHP = InfactHP - damage;
                }
                else
                {
                    damage = InfactHP - HP;
                    if (InfactHP != HP)
                    {
                        _healFly?.SetNumberActive(transform.position, damage);
                    }

                    InfactHP = HP;
                }
            }


            // The bar gets the new value after both the damage and the heal branch.
            _hpbar.ChangeHP(InfactHP, false);
        }
        else
        {
            // A protected hit only plays Block; health and bar stay as they were.
            animator.ResetTrigger("Block");
            animator.SetTrigger("Block");
        }
    }

    /// <summary>
    /// Full hit path. hitbreak controls the multiplier and showNumber the popup. hurtEffect adds
    /// the flash and, with UIshake, the bar and clock shakes. dpscheck allows the boss DPS report,
    /// and damageplus drives the bonus bar. The HP bar is activated if it is hidden.
    /// </summary>
    public void BeHurt(int damage, bool ifcritical = false, bool hurtEffect = true, bool dpscheck = true, int damageplus = 0,
        bool hitbreak= true, bool scDamage=true, bool showNumber=true)
    {
        if (!beProtected)
        {
            // With hitbreak false the raw damage is used, ignoring DamagePlus.
            if (hitbreak)
            {
                damage = damage * _damageplus / 10;
            }

            // The shield effect plays even for zero or healing values. A missing _shields[2] is
            // swallowed by the catch.
            if (_damageSub)
            {
                try
                {
                    _shields[2].Play();
                }
                catch (Exception e)
                {

                }
            }
           

            if (damage > 0)
            {
                if (showNumber)
                {
                    switch (_numberType)
                    {
                        case numberType.single:
                            if (scDamage)
                            {
                                big.SetNumberActive(transform.position, damage, NextNumber());
                            }
                            else
                            {
                                if (ifcritical)
                                {
                                    critical.SetNumberActive(transform.position, damage, NextNumber());
                                }
                                else
                                {
                                    normal.SetNumberActive(transform.position, damage, NextNumber());
                                }
                            }

                            break;
                        case numberType.publec:
                            if (ifcritical)
                            {
                                critical.SetNumberActive(transform.position, damage);
                            }
                            else
                            {
                                normal.SetNumberActive(transform.position, damage);
                            }

                            break;
                    }
                }

             
                // Same kill rule as the short overload: reaching 0 sets health to 0 and calls Die.
                if (InfactHP - damage > 0)
                {
                    InfactHP = InfactHP - damage;
                    if (damageplus > 0)
                    {
                        damageplusBar.SetActive(true);
                        _damageplusBar.Change(damageplus);
                    }
                }
                else
                {
                    // Marking the enemy protected on the killing blow makes later BeHurt calls
                    // return at the top, so health stays 0.
                    beProtected = true;
                    InfactHP = 0;
                    Die();
                }

                // The flash is wrapped in try so a missing Behurt object does not stop the shakes
                // and report.
                if (hurtEffect)
                {
                    try
                    {
                        Behurt_Effect();
                    }
                    catch (Exception e)
                    {

                    }

                    if (UIshake) //屏幕震动
                    {
                        // The bar shakes with strength 3 and the clock with 0.25. Each has its own
                        // cooldown flag, so overlapping hits skip the shake.
                        ShakeHPbar(0.1f, 3f);
                        try
                        {
                            ShakeClock(0.1f, 0.25f);
                        }
                        catch (Exception e)
                        { }
                    }
                }

                // Only positive damage reaches this report, and both the saved option and the
                // caller must allow it.
                if (DPSchecck & dpscheck)
                {
                    GameControle.instance.Behurt_boss(damage, scDamage);
                }
            }
            else
            {
                // Heal branch, same clamping as the short overload, with the number gated by
                // showNumber.
                if (InfactHP - damage < HP)
                {
                    if (showNumber)
                    {
                        _healFly?.SetNumberActive(transform.position, damage);

                    }

                    InfactHP = InfactHP - damage;
                }
                else
                {
                    damage = InfactHP - HP;
                    if (showNumber)
                    {
                        if (InfactHP != HP)
                        {
                            _healFly?.SetNumberActive(transform.position, damage);
                        }
                    }

                    InfactHP = HP;
                }
            }

            // The first hit reveals a hidden bar. Without a bar the exception is logged and health
            // still changes.
            try
            {
                if (!_HPbar.activeSelf)
                {
                    _HPbar.SetActive(true);
                }

                _hpbar.ChangeHP(InfactHP, false);
            }
            catch (Exception e)
            {
                Debug.Log("Did not found any HPbar");
            }
        }


    }


    /// <summary>
    /// Only the first call flips the flag and fires the "Die" trigger that starts the death clip;
    /// repeated kills have no further effect. An enemy without an Animator only keeps the flag.
    /// </summary>
    public void Die()
    {
        if (once_die == false)
        {
            once_die = true;
            try
            {
                animator.SetTrigger("Die");
            }
            catch (Exception e)
            { }
        }
    }

    /// <summary>
    /// Widens health to long for callers.
    /// </summary>
    public long GetEnemyHP()
    {
        return InfactHP;
    }

    // Start is called before the first frame update
    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
    }

    protected void IsTurnAround(bool i)
    {
        this.isTurnAround = i;
    }

    /// <summary>
    /// Z angle that points the enemy's local down axis at the target. Vector3.Angle gives 0..180
    /// from world down, and the sign depends on which side the target is. A target straight right
    /// gives 90, straight left -90, directly below 0.
    /// </summary>
    protected float GetRotation(GameObject targetGameObject)
    {
        Vector3 vector_End_Current = targetGameObject.transform.position - transform.position;
        if (targetGameObject.transform.position.x >= transform.position.x)
        {
            return Vector3.Angle(Vector3.down, vector_End_Current);
        }
        else
        {
            return -Vector3.Angle(Vector3.down, vector_End_Current);
        }
    }

    /// <summary>
    /// Same as the GameObject overload for a point. A point at equal x counts as the right side.
    /// </summary>
    protected float GetRotation(Vector3 vector)
    {
        Vector3 vector_End_Current = vector - transform.position;
        if (transform.position.x <= vector.x)
        {
            return Vector3.Angle(Vector3.down, vector_End_Current);
        }
        else
        {
            return -Vector3.Angle(Vector3.down, vector_End_Current);
        }
    }

    /// <summary>
    /// Instant snap toward targetGameObject. If the target is gone, the exception lands in the
    /// catch, which retargets the player without turning this call.
    /// </summary>
    public void AutoTurnAround()
    {
        isTurnAround = false;

        try
        {
            transform.rotation = Quaternion.Euler(0, 0, GetRotation(targetGameObject));
        }
        catch (Exception e)
        {
            ResetTargetObj();
        }
    }


    public void AutoTurnAround(GameObject targetObject)
    {
        isTurnAround = false;
        try
        {
            transform.rotation = Quaternion.Euler(0, 0, GetRotation(targetObject));
        }
        catch (Exception e)
        {
            ResetTargetObj();
        }
    }

    /// <summary>
    /// Adds an offset in degrees to the snap angle; e.g. 30 rotates the facing 30 degrees
    /// counterclockwise past the target.
    /// </summary>
    public void AutoTurnAround(float angel)
    {
        isTurnAround = false;
        try
        {
            transform.rotation = Quaternion.Euler(0, 0, GetRotation(targetGameObject) + angel);
        }
        catch (Exception e)
        {
            ResetTargetObj();
        }
    }

    public void AutoTurnAround(Vector3 vector3)
    {
        isTurnAround = false;
        try
        {
            transform.rotation = Quaternion.Euler(0, 0, GetRotation(vector3));
        }
        catch (Exception e)
        {
            ResetTargetObj();
        }
    }

    /// <summary>
    /// Sets local up, so local down, the axis MoveDown and the dashes travel along, points the
    /// opposite way: Direction.up makes the enemy move down the screen.
    /// </summary>
    public void AutoTurnAround(Direction direction)
    {
        isTurnAround = false;
        switch (direction)
        {
            case Direction.up:
                transform.up = Vector3.up;
                break;
            case Direction.right:
                transform.up = Vector3.right;
                break;
            case Direction.down:
                transform.up = Vector3.down;
                break;
            case Direction.left:
                transform.up = Vector3.left;
                break;
        }
    }

    /// <summary>
    /// Finds the object named Player once and caches it with CaraMove.instance; later calls reuse
    /// the cached reference.
    /// </summary>
    protected void ResetTargetObj()
    {
        if (player == null)
        {
            targetGameObject = player = GameObject.Find("Player");
            playerCara = CaraMove.instance;
        }
        else
        {
            targetGameObject = player;
        }
    }

    /// <summary>
    /// Z of the cross product of local up and the direction to the target. Its sign tells which
    /// side of the up axis the target is on, and zero means the target is exactly along or against
    /// that axis.
    /// </summary>
    protected float GetLeRi()
    {
        Vector3 left = transform.up;
        Vector3 mb = targetGameObject.transform.position - transform.position;

        return Vector3.Cross(left, mb).z;
    }

    /// <summary>
    /// Steps the rotation at turnSpeed each fixed step: counterclockwise for a negative reading,
    /// clockwise for a positive one. When the reading reaches zero, or flips sign between steps,
    /// the facing has crossed the target, so the turn ends with an exact AutoTurnAround snap.
    /// </summary>
    protected void RotationTurnningDeltaTime()
    {
        if (isTurnAround)
        {
            float leri = GetLeRi();
            if (leri < 0)
            {
                transform.Rotate(Vector3.forward * turnSpeed * Time.fixedDeltaTime, Space.Self);
            }
            else if (leri > 0)
            {
                transform.Rotate(Vector3.back * turnSpeed * Time.fixedDeltaTime, Space.Self);
            }
            else
            {
                isTurnAround = false;
                i = 0;
                Debug.Log(" isTurnAround = false");
                Debug.Log(transform.rotation.eulerAngles);
                AutoTurnAround();
                Debug.Log(transform.rotation.eulerAngles);
                _stop = 0;
            }

            // _stop is 0 on the first step, so the product cannot be negative then. After that, a
            // negative product means the sign flipped.
            if (_stop * leri < 0)
            {
                isTurnAround = false;
                i = 0;
                _stop = 0;
                AutoTurnAround();
            }
            else
            {
                _stop = leri;
            }
        }
    }

    /// <summary>
    /// Starts a counterclockwise spin of angle degrees. RotationTurnningAngleCoundDown must run
    /// each fixed step for it to advance.
    /// </summary>
    protected void RotationRightTurnning(float angle)
    {
        _angle = angle;
        _turnAngleAround = true;
    }

    /// <summary>
    /// Spins counterclockwise at 720 degrees per second, counting degrees in i. Because i grows in
    /// whole steps, the spin can pass _angle by up to one step before the fixed back-rotation of
    /// 7.2 degrees is applied.
    /// </summary>
    protected void RotationTurnningAngleCoundDown()
    {
        if (_turnAngleAround)
        {
            if (i >= _angle)
            {
                _turnAngleAround = false;
                transform.Rotate(new Vector3(0, 0, -7.2f), Space.Self);
                i = 0;
            }
            else
            {
                transform.Rotate(Vector3.forward * 360 * 2 * Time.fixedDeltaTime, Space.Self);
                i += 360 * 2 * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Timed wrapper around the gradual turn. After limiTime seconds it stops even if the target
    /// was never reached.
    /// </summary>
    protected void RotationTurnningCoundDown()
    {
        if (isTurnAround)
        {
            if (i >= limiTime)
            {
                IsTurnAround(false);
                i = 0;
                _stop = 0;
            }
            else
            {
                RotationTurnningDeltaTime();
                i += Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Starts a timed turn of time seconds and plays the turnaround animation.
    /// RotationTurnningCoundDown must run each fixed step.
    /// </summary>
    public void TurnAround(float time = 1f)
    {
        limiTime = time;
        i = 0;
        IsTurnAround(true);
        animator.SetTrigger("turnaround");
    }

    /// <summary>
    /// A call without arguments binds here rather than to the overload with default 1, so the turn
    /// lasts 0.5 s.
    /// </summary>
    public void TurnAround()
    {
        limiTime = 0.5f;
        i = 0;
        IsTurnAround(true);
        animator.SetTrigger("turnaround");
    }


    /// <summary>
    /// DOTween camera shake. It uses mainCamera, which only single mode assigns.
    /// </summary>
    protected void ShakeCamera(float duration, float strength)
    {
        mainCamera.DOShakePosition(duration, strength);
    }

    protected void ShakeHPbar(float duration, float strength)
    {
        if (ableshakeHpbar)
        {
            ableshakeHpbar=false;

            try
            {
                _HPbar.transform.DOShakePosition(duration, strength);
                StartCoroutine(ResetAbleShakeHpbar(duration));
            }
            catch (Exception e)
            {

            }
        }
    }

    /// <summary>
    /// The 0.05 s margin lets the shake tween finish before the flag allows another.
    /// </summary>
    private IEnumerator ResetAbleShakeHpbar(float duration)
    {
        yield return new WaitForSeconds(duration+0.05f);
        ableshakeHpbar = true;
    }

    /// <summary>
    /// Shakes the clock with vibrato 1 and randomness 0 under its own cooldown flag. BeHurt wraps
    /// this call in try.
    /// </summary>
    protected void ShakeClock(float duration, float strength)
    {
        if (ableshakeclockk)
        {
            ableshakeclockk = false;
            _clock.transform.DOShakePosition(duration, strength,1, 0f);
            StartCoroutine(ResetAbleShakeClock(duration));
        }

       
    }

    private IEnumerator ResetAbleShakeClock(float duration)
    {
        yield return new WaitForSeconds(duration+0.05f);
        ableshakeclockk = true;
    }

    /// <summary>
    /// Decelerating dash: starting at 2d/t and losing all speed over t covers d. For time 0.5 and
    /// distance 3, JumpSpeed is 12 and jumpSpeed_a is 24, averaging 6 per second over 0.5 s, which
    /// is 3 units.
    /// </summary>
    public void Dash(float time, float distance)
    {
        JumpTime = time;
        JumpSpeed = distance * 2 / time;
        jumpSpeed_a = JumpSpeed / time;
        Debug.Log("JumpSpeed" + JumpSpeed);
        dashCoundDown = 0;
        ableDash = true;
    }

    /// <summary>
    /// DOTween move to the target's position at call time. It does not follow the target
    /// afterwards.
    /// </summary>
    public void Dash(float time, GameObject targetObjec)
    {
        transform.DOMove(targetObjec.transform.position, time);
    }

    /// <summary>
    /// Same speed profile as the distance overload, using the distance to the point.
    /// </summary>
    public void Dash(float time, Vector3 position)
    {
        JumpTime = time;
        JumpSpeed = Vector3.Distance(position, transform.position)*2 / time;
        jumpSpeed_a = JumpSpeed / time;
        dashCoundDown = 0;
        ableDash = true;
    }

    /// <summary>
    /// Snaps to face the target, then tweens onto its position over 0.4 s.
    /// </summary>
    public void DashToPlayer()
    {
        AutoTurnAround();
        Dash(0.4f, targetGameObject);
    }

    public void DashToPlayer(GameObject gobj)
    {
        AutoTurnAround(gobj);
        Dash(0.4f, gobj);
    }

    /// <summary>
    /// Does nothing when the point equals the current position.
    /// </summary>
    public void DashToPlayer(Vector3 posit)
    {
        if (posit != transform.position)
        {
            AutoTurnAround(posit);

            Dash(0.4f, posit);
        }
    }


    /// <summary>
    /// Moves along local down each fixed step while lowering speed linearly, and ends after
    /// JumpTime seconds.
    /// </summary>
    protected void DashDetalTime()
    {
        if (ableDash)
        {
            if (dashCoundDown >= JumpTime)
            {
                ableDash = false;
            }
            else
            {
                transform.Translate(Vector3.down * JumpSpeed * Time.fixedDeltaTime);
                dashCoundDown += Time.fixedDeltaTime;
                JumpSpeed -= jumpSpeed_a * Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Starting a walk resets its timer, so every SetAbleMove(true) grants a fresh _limitTime.
    /// </summary>
    public void SetAbleMove(bool i)
    {
        _ableMove = i;
        if (i == true)
        {
            animator.SetBool("move", true);
            _moveCoundDown = 0;
        }
        else
        {
            animator.SetBool("move", false);
        }
    }

    protected void MoveDown()
    {
        transform.Translate(Vector3.down * _moveSpeed * Time.fixedDeltaTime);
    }

    protected void MoveDown(float speed)
    {
        transform.Translate(Vector3.down * speed * Time.fixedDeltaTime);
    }

    /// <summary>
    /// Re-aims every step, so the enemy follows a moving target until _limitTime seconds pass.
    /// </summary>
    protected void MoveToGameObjectDeltaTime()
    {
        if (_ableMove)
        {
            if (_moveCoundDown >= _limitTime)
            {
                SetAbleMove(false);
            }
            else
            {
                AutoTurnAround();
                MoveDown();
                _moveCoundDown += Time.fixedDeltaTime;
            }
        }
    }

    /// <summary>
    /// Toggles the fly animation with the push flag. Push itself sets ablePush without this
    /// animation.
    /// </summary>
    protected void SetAblePush(bool i)
    {
        ablePush = i;
        if (i == true)
        {
            animator.SetBool("fly", true);
            pushCoundDown = 0;
        }
        else
        {
            animator.SetBool("fly", false);
        }
    }

    /// <summary>
    /// Knockback away from the target. PushDetalTime moves along local up, with speed draining to 0
    /// over time, for a total distance of speed * time / 2. Speed 10 and time 0.4 cover 2 units.
    /// </summary>
    protected void Push(float speed, float time)
    {
        pushTime = time;
        pushSpeed = speed;
        pushSpeed_a = speed / time;
        try
        {
            // Pointing local up away from the target makes the enemy back off. Without a target
            // the facing stays as it was.
            transform.up = -targetGameObject.transform.position + transform.position;
        }
        catch (Exception e)
        {

        }

        pushCoundDown = 0;
        ablePush = true;
    }

    /// <summary>
    /// Advances the push one fixed step and ends it after pushTime seconds.
    /// </summary>
    protected void PushDetalTime()
    {
        if (ablePush)
        {
            if (pushCoundDown >= pushTime)
            {
                ablePush = false;
            }
            else
            {
                transform.Translate(Vector3.up * pushSpeed * Time.fixedDeltaTime);
                pushCoundDown += Time.fixedDeltaTime;
                pushSpeed -= pushSpeed_a * Time.fixedDeltaTime;
            }
        }
    }


    /// <summary>
    /// Rolls in [damage*91/100, damage*109/100) with the default spread, then scales by
    /// (100+damage_Plus)/100. Base 200 gives 182..217, unchanged when damage_Plus is 0.
    /// System.Random.Next excludes the upper bound and throws when the lower bound exceeds it, as
    /// with a negative damage.
    /// </summary>
    public int FloatDamage(int damage)
    {
        return _rand.Next((damage * (100 - dagameFloat) / 100), (damage * (100 + dagameFloat) / 100)) *
               (damage_Plus + 100) / 100;
    }

    /// <summary>
    /// Creates a new empty GameObject at the target's current position, giving a fixed aim point
    /// that ignores later movement. The marker stays in the scene until the caller destroys it.
    /// </summary>
    protected GameObject LockOn(string targetName)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.position = GameObject.Find(targetName).transform.position;

        return gameObject;
    }

    protected GameObject LockOn(GameObject target)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.position = target.transform.position;

        return gameObject;
    }

    protected GameObject LockOn(Vector3 vector)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.position = vector;

        return gameObject;
    }

    protected void KeepPosition(bool OnOff)
    {
        _keepPosition = OnOff;
    }

    protected void StartKeepPosition(Vector3 position)
    {
        _fixedPosition = position;
        KeepPosition(true);
    }

    protected void StopKeepPosition()
    {
        KeepPosition(false);
    }

    /// <summary>
    /// Pins the position on each call while enabled; subclasses call it from their loop.
    /// </summary>
    protected void KeepingPosition()
    {
        if (_keepPosition)
        {
            transform.position = _fixedPosition;
        }
    }

    /// <summary>
    /// Hiding is immediate, while showing waits delay seconds through the coroutine overload.
    /// </summary>
    protected void SetVisible(bool OnOff,float delay)
    {
        SpriteRenderer = GetComponent<SpriteRenderer>();
        if (OnOff)
        {
            StartCoroutine(SetVisible(delay));
        }
        else
        {
            SpriteRenderer.enabled = OnOff;
        }
    }

    protected IEnumerator SetVisible(float delay)
    {
        yield return new WaitForSeconds(delay);
        SpriteRenderer.enabled = true;
    }

    /// <summary>
    /// On the first call the cache is null, so the catch looks up the Behurt component and shows
    /// the flash. Later calls use the cached component.
    /// </summary>
    protected void Behurt_Effect()
    {
        try
        {
            _Behurt.ShowBehurt();
        }
        catch (Exception e)
        {
            _Behurt = this.Behurt.GetComponent<Behurt>();
            _Behurt.ShowBehurt();

        }
    }

    /// <summary>
    /// Same lazy lookup: the first call fails on the empty cache and fetches audioControler from
    /// this object.
    /// </summary>
    public void PlayAudio_Behurt(int array)
    {
        try
        {
            this.audioControler.PlayBehurt(array);
        }
        catch (Exception e)
        {

            audioControler = GetComponent<audioControler>();
            this.audioControler.PlayBehurt(array);
        }
    }

    public void PlayWeapons(int array)
    {
        try
        {
            this.audioControler.PlayWeapons_boss(array);
        }
        catch (Exception e)
        {

            audioControler = GetComponent<audioControler>();



            this.audioControler.PlayWeapons_boss(array);
        }
    }

    /// <summary>
    /// Spawns an audio prefab and destroys it after duration seconds.
    /// </summary>
    protected void CreatAudio(int array, float duration = 1f)
    {
        Destroy(Instantiate(audios[array]), duration);
    }

    /// <summary>
    /// Turns off the shield hit effect and stops shield particle 0.
    /// </summary>
    public void StopShield()
    {
        _damageSub = false;
        _shields[0].Stop();
    }

    /// <summary>
    /// Sets the incoming multiplier to 20 tenths (double damage) and adds an icon on the boss buff
    /// canvas, finding that canvas on first use.
    /// </summary>
    public void DamagePlus(int i)
    {
        if(buff == null)
        {
            buff = GameObject.Find("Main Camera/CanvasCards/CanvasBuffs_Boss").GetComponent<BuffsControle>();
        }
        _damageplus = 20;
        buff.CreatIcon(11,0,23,11,this.gameObject);
    }

    /// <summary>
    /// Restores normal damage, restarts shield particles 0 and 1 and re-enables the shield hit
    /// effect.
    /// </summary>
    public void DamagePlus_stop() 
    {
        _shields[0].Play();
        _shields[1].Play();
        _damageplus = 10;
        _damageSub = true;
    }

    /// <summary>
    /// Starts the once-per-second arrow ray, and only when an arrow prefab is set.
    /// </summary>
    public void StartOutSideRay()
    {
        if(enemyArrow != null)
        {
            _enemyLocation = StartCoroutine(castRay());
        }
    }

    public void StopOutSideRay()
    {
        if(_enemyLocation != null)
        {
            StopCoroutine(_enemyLocation);
        }
    }

    /// <summary>
    /// Each second, casts up to 500 units toward the target against layer bit 26 only. At a hit, an
    /// arrow is parented to the hit object with its up axis pointing back at the enemy.
    /// </summary>
    protected IEnumerator castRay()
    {
        while (true)
        {
            RaycastHit2D hit;
            hit = Physics2D.Raycast(transform.position, targetGameObject.transform.position - transform.position, 500f,
                1 << 26);
            if (hit)
            {
                Instantiate(enemyArrow, hit.point, transform.rotation, hit.transform).transform.up =
                    transform.position - new Vector3(hit.point.x, hit.point.y, transform.position.z);
            }

            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// Makes this enemy the player's current target when LockThisEnemy is set.
    /// </summary>
    public void LockThis()
    {
        if (LockThisEnemy)
        {
            CaraMove.instance._targetEnemyGameObject = this.gameObject;
        }
        
    }

    public enum ClockLotation
    {
        mid = 0,
        left = 1,
        right = 2,
        leftDown = 3,
        rightDown = 4,
        leftUp = 5,
        rightUp = 6,
    }

    public enum DieEffect
    {
        boom = 0,
        stone = 1,
        boss = 2,
        bossnotBoss = 3,
    }

    public enum Direction
    {
        up = 0,
        right = 1,
        down = 2,
        left = 3,
    }

    [HideInInspector]
    public enum difficulty
    {
        easy = 0,
        hard = 1,
        none = 2,
        test = 3,
        back_0 = 4,
        back_1 = 5,
        back_2 = 6,
        back_3 = 7,
        back_4 = 8,
        // Other spellings used by the bosses, each naming the schedule its switch branch starts.
        Normal = easy, Abnormal = hard, Unknown = test,
        Back_0 = back_0, Back_1 = back_1, Back_2 = back_2, Back_3 = back_3, Back_4 = back_4,
        Easy = easy, Hard = hard, Test = test, normal = hard, Extra = hard, Extra_1 = none,
    }

    public enum numberType
    {
        single = 0,
        publec = 1,
    }
}
