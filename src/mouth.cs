/*
 * Boss that flies up and then moves each physics step until it either explodes or disappears. onfo
 * allows only one of these endings, because whichever starts first clears it. Movement needs
 * _ableMove, set after the start delay, movecontrol, cleared on explosion, and _ableControl,
 * cleared for a while by BeatFly. _countaExpo adds a clock and a timed explosion, and _turnAound
 * turns by a fixed angle each step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class mouth : Boss
{
    public float _startMoveDelay = 2f;
    private bool movecontrol = true;

    private bool onfo = true;

    private bool ableSlowdown = true;

    public CircleCollider2D _collider2D;

    private bool _ableControl = true;
    /// <summary>
    /// Read only while _ableControl is false, so SetEnableControl replaces the starting 300 before
    /// it is used.
    /// </summary>
    private float _enableControlCoundDown = 300;

    private float _angel;
    private float _angel_1;

    public bool _countaExpo;
    public bool _turnAound;

    public enum AudioType
    {
        attack,
        footSteps,
    };
    private GameObject _audioSource_1;

    protected void ResetAudioClips()
    {
        _audioSource_1 = GameObject.Find("Audio/BallPoll/steps");
    }

    public void PlayAudio(AudioType i)
    {
        switch (i)
        {
            case AudioType.attack:
                break;
            case AudioType.footSteps:
                _audioSource_1.GetComponent<NumberPool>().SetAudio();
                break;
            default:
                break;
        }
    }

    private void Awake()
    {
        isTurnAround = false;
        InfactHP = HP;
        StopParticleSystem(2);
        if (_countaExpo)
        {
            clock = _clock.GetComponent<CreatAnyUI>();
        }
        animator = GetComponent<Animator>();
        _collider2D = GetComponent<CircleCollider2D>();
        ResetAudioClips();
    }

    void Start()
    {
        SetDamageFly();
        if (_turnAound)
        {
            ResetTurnAround();
        }
        StartCoroutine(StartMove());
        if (_countaExpo)
            StartCoroutine(Counta());
    }
    void Update()
    {
    }
    void FixedUpdate()
    {
        if (_ableMove && movecontrol && _ableControl)
        {
            if (_turnAound)
            {
                TurnAoudn();
            }
            MoveDown();
        }
        // These run every step, even while movement is blocked.
        PushDetalTime();
        EnableControlCoundDown();
    }
    IEnumerator StartMove()
    {

        damage = GetDamage(2);
        CreatAttackEffect(1, 2);
        CreatAttackAttack(1, 0.1f);
        animator.SetTrigger("flyup");
        yield return new WaitForSeconds(_startMoveDelay);
        animator.ResetTrigger("flyup");
        _ableMove = true;
        animator.SetBool("run", true);
    }
    void ResetTurnAround()
    {


        targetGameObject = GameObject.Find("Back_24");
        // _angel is 90 minus speed*90/(distance*pi)*fixedDeltaTime, computed once from the
        // distance to Back_24. With speed 2, distance 10 and a step of 0.02: 180/31.42 = 5.73,
        // times 0.02 is 0.115, so _angel is about 89.885. _angel_1 uses 180 instead and gives
        // about 89.771.
        _angel = 90 - _moveSpeed * 90 / (Vector2.Distance(transform.position, targetGameObject.transform.position) * 3.1415927f) * Time.fixedDeltaTime;
        _angel_1 = 90 - _moveSpeed * 180 / (Vector2.Distance(transform.position, targetGameObject.transform.position) * 3.1415927f) * Time.fixedDeltaTime;
    }
    void TurnAoudn()
    {
        AutoTurnAround(_angel);
    }

    /// <summary>
    /// After 4.5 s the clock is set, and 3 s later the boss explodes unless another ending has
    /// already begun.
    /// </summary>
    IEnumerator Counta()
    {
        yield return new WaitForSeconds(4.5f);
        if (onfo)
        {
            clock.SetClocks(0, 3, " ");
        }
        yield return new WaitForSeconds(3f);
        if (onfo)
        {
            onfo = false;
            StartCoroutine(Explosion_0());
        }
    }

    public void Explosion()
    {
        if (onfo)
        {
            onfo = false;
            StartCoroutine(Explosion_0());
        }
    }

    public void StopMove()
    {
        _ableMove = false;
        animator.SetBool("run", false);
    }
    /// <summary>
    /// Movement stops at once, and the spawned area is linked to this boss through Follow. After
    /// 0.5 s the attack and effect are created and the boss is destroyed. TurnAround1 is turned off
    /// when present; the exception raised when it is absent is swallowed.
    /// </summary>
    IEnumerator Explosion_0()
    {
        if (_countaExpo)
        {
            _clock.SetActive(false);
        }
        try
        {
            GetComponent<TurnAround1>().enabled = false;
        }
        catch { }
        damage = GetDamage(1);
        animator.SetBool("run", false);
        animator.SetTrigger("attack");
        movecontrol = false;
        GameObject.Instantiate(attackArea[0], transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<Follow>()._gameobjectBornThis = gameObject;
        yield return new WaitForSeconds(0.5f);
        CreatAttackAttack(0, 0.15f);
        CreatAttackEffect(0, 2);

        Destroy(gameObject);
    }

        IEnumerator desapair()
    {
        // The collider is disabled first, so no further triggers reach this boss while it fades.
        _collider2D.enabled = false;
        animator.SetTrigger("fallenDesapair");
        _moveSpeed *= 0.7f;
        yield return new WaitForSeconds(0.5f);
        CreatAttackEffect(2, 2);

        Destroy(gameObject);
    }

    protected void OnTriggerEnter2D(Collider2D collision)
    {
        // Player or Finish contact also clears ablePush; wall contact makes the boss disappear
        // instead of exploding.
        if (collision.CompareTag("Player") || collision.CompareTag("Finish"))
        {
            ablePush = false;
            if (onfo)
            {
                onfo = false;
                StartCoroutine(Explosion_0());
            }
        }
        if (collision.CompareTag("wall"))
        {
            if (onfo)
            {
                onfo = false;
                StartCoroutine(desapair());
            }
        }
    }

    public void SlowDown()
    {
        Debug.Log("slowdown!");
        // Runs once per boss. A countdown boss slows to a tenth of its speed, a turning boss
        // doubles its speed and switches to _angel_1, and any other boss doubles its speed.
        if (ableSlowdown)
        {
            ableSlowdown = false;
            if (_countaExpo)
            {
                _moveSpeed *= 0.1f;
            }
            else if (_turnAound)
            {
                _moveSpeed *= 2;
                _angel = _angel_1;
            }
            else
            {
                _moveSpeed *= 2;
            }
            PlayParticleSystem(2);
        }
    }




    /// <summary>
    /// Ignored once an ending has started. Control is lost for enablcontrel seconds, counted down
    /// by EnableControlCoundDown, which then restores control and the run animation.
    /// </summary>
    public void BeatFly(Vector3 vector3, float speed = 16, float delay = 1,float enablcontrel = 3)
    {
        if (onfo)
        {
            transform.up = vector3;
            animator.SetBool("run", false);
            SetEnableControl(enablcontrel);
            animator.SetTrigger("fly");
            Push(speed,delay);
        }
    }

    private void EnableControlCoundDown()
    {
        if (!_ableControl)
        {
            if (_enableControlCoundDown <= 0)
            {
                animator.SetBool("run", true);
                _ableControl = true;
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
        _ableControl = false;
    }




}
