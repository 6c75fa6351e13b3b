/*
 * Runs a boss enemy's fight as a script of timed coroutines. Awake computes four hit-point
 * thresholds from HP and starts one timeline chosen by `_difficulty`; each timeline is a long list
 * of skill calls separated by `WaitForSeconds`. A phase ends by starting the next phase and
 * storing its handle in `coroutine`, and along the way it calls `LineChange` with a threshold and
 * the next phase's enumerator. Skills such as Shield, FireBall, Teleport and Smoke are public
 * wrappers that start their own coroutines, so they run alongside the timeline. Only the
 * timeline's waits keep one skill from overlapping the next. These coroutines share the `damage`
 * field, the sprite and collider enabled flags, and the `_defensing`/`_hp` pair that Update polls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss_Dog : Boss
{
    /// <summary>
    /// Thresholds and components are set up before the timeline starts, because a coroutine runs at
    /// once up to its first yield. Start has not run yet at this point, so `_center` and `clock`
    /// are still unset. The easy timeline waits 2 s and the hard one 4 s before using any skill,
    /// and by then Start has filled both in.
    /// </summary>
    private void Awake()
    {

        _shields = new ParticleSystem[3];
        rotation = 0;
        isTurnAround = false;
        ResetTargetObj();
        // `InfactHP` starts equal to HP. Shield later takes a snapshot of it and compares newer
        // values against that snapshot.
        InfactHP = HP;
        // Worked example: with HP 1000 the four limits come out as 950, 850, 750 and 500, which
        // are 95%, 85%, 75% and 50% of the starting value.
        Hp_Limit_0 = (HP * 19) / 20;
        Hp_Limit_1 = (HP*17) / 20;
        Hp_Limit_2 = (HP * 3) / 4;
        Hp_Limit_3 = (HP * 1) / 2;

        SpriteRenderer = GetComponent<SpriteRenderer>();
        CircleCollider2D = GetComponent<CircleCollider2D>();
        animator = GetComponent<Animator>();
        StartTimeLine(_difficulty);
        StopParticles();
       
    }
    /// <summary>
    /// Each value is cast to int and used as an index into `_corner`: LeUp 0, RiUp 1, LeDo 2, RiDo
    /// 3, safePoint 4, mid 5. So `_corner` needs six entries in this order.
    /// </summary>
    public enum corner
    {
        LeUp,
        RiUp,
        LeDo,
        RiDo,
        safePoint,
        mid
    }
    


    /// <summary>
    /// Holds the destination objects for TeleportCorner, indexed by the corner enum.
    /// </summary>
    public GameObject[] _corner;
    /// <summary>
    /// The timelines use indices up to 24 here, 14 in `_timelines_p2` and 11 in `_timelines_p3`.
    /// Entries 0–7 and 24 of this array are switched on with SetActive rather than cloned with
    /// Instantiate. Activating an object that is already active does nothing new.
    /// </summary>
    public GameObject[] _timelines;
    public GameObject[] _timelines_p2;
    public GameObject[] _timelines_p3;
    
    private CircleCollider2D CircleCollider2D;
    /// <summary>
    /// True only during the 0.7 s counter window that Shield opens; Defense clears it early if it
    /// fires.
    /// </summary>
    private bool _defensing;
    /// <summary>
    /// Snapshot of `InfactHP` taken when the window opens. A drop below it means the boss was hit
    /// inside the window.
    /// </summary>
    private int _hp;
    
    /// <summary>
    /// The four countdown calls run at the fixed physics timestep, not once per rendered frame.
    /// </summary>
    private void FixedUpdate()
    {
        RotationTurnningCoundDown();
        DashDetalTime();
        PushDetalTime();
        RotationTurnningAngleCoundDown();
    }
    private void Start()
    {
        SetDamageFly();
        // `GameObject.Find` only returns active objects, so an active object with this exact name
        // must be in the scene when Start runs. The position is copied once, so moving that object
        // later does not change `_center`.
        _center = GameObject.Find("Back_24").transform.position;
        // `clock` must be set before Shield, Charge, X, hard_2 or deadLine run, since all of them
        // call `clock.SetClocks`.
        clock = _clock.GetComponent<CreatAnyUI>();
       
    }
    // Update is called once per frame
    void Update()
    {
        // The hurt check is polled every frame instead of being driven by a damage event, so a hit
        // is noticed on the first Update after `InfactHP` drops.
        IfBehurt();
    }
    /// <summary>
    /// Distance from `_center` beyond which JumpBackOrCross jumps across instead of back. For
    /// example, 5 units away gives JumpCross and 3 units gives JumpBack.
    /// </summary>
    public float _distance = 4;
    /// <summary>
    /// `Vector2.Distance` drops the z component of both positions. If anything throws, the method
    /// calls ResetTargetObj and returns 0, and a result of 0 makes JumpBackOrCross choose JumpBack.
    /// </summary>
    private float GetDistanceFromCenter()
    {
        try
        {
            float distance;
            distance = Vector2.Distance(transform.position, _center);
            return distance;
        }
        catch
        {
            ResetTargetObj();
            return 0;
        }
    }
    /// <summary>
    /// A null or destroyed target throws on `.transform`. That is caught: ResetTargetObj runs and 0
    /// is returned, which sends the distance checks in hard_1 and hard_2 down their "near" branch.
    /// </summary>
    private float GetDistance(GameObject target)
    {
        try
        {
            float distance;
            distance = Vector2.Distance(transform.position, target.transform.position);
            return distance;
        }
        catch
        {
            ResetTargetObj();
            return 0;
        }
    }




    /// <summary>
    /// Returns at once. The move itself runs in Teleport for about 3.4 s (2 + 0.1 + 0.1 + 1.2).
    /// </summary>
    public void TeleportCorner(corner corner)
    {
        StartCoroutine(Teleport(corner));
    }
    IEnumerator Teleport(corner corner)
    {
        // Only the four real corners play sounds 6 and 5 here. For safePoint and mid the timelines
        // call PlayWeapons themselves: PlayWeapons(6) just before TeleportCorner, and
        // PlayWeapons(5) 2.2 s after TeleportCorner(mid). 2.2 s is the 2 + 0.1 + 0.1 at which this
        // coroutine reaches the same call.
        if(corner != Boss_Dog.corner.safePoint && corner != Boss_Dog.corner.mid)
        {
            PlayWeapons(6);
        }
        
        CreatAttackEffect(6, 3);

        // Casting holds for 2 s as a visible wind-up before the boss disappears.
        SetAnimation(Action.casting);
        yield return new WaitForSeconds(2);
        // Sprite and collider stay off from here until the end, about 1.4 s, so the boss can
        // neither be seen nor hit during the move.
        SpriteRenderer.enabled = false;
        CircleCollider2D.enabled = false;
        yield return new WaitForSeconds(0.1f);
        
        transform.position = _corner[(int)corner].transform.position;
        yield return new WaitForSeconds(0.1f);
        if (corner != Boss_Dog.corner.safePoint && corner != Boss_Dog.corner.mid)
        {
            PlayWeapons(5);
        }
        
        PlayParticleSystem(4);
        yield return new WaitForSeconds(1.2f);

        // Idle clears the casting bool set above before the boss reappears. Callers wait at least
        // 3.5 s after a corner teleport before the next attack, so the boss is visible again when
        // it fires.
        SetAnimation(Action.idle);
        SpriteRenderer.enabled = true;
        CircleCollider2D.enabled = true;        
    }




    /// <summary>
    /// Same sequence as Teleport, but to any position, and it plays sounds 6 and 5 unconditionally.
    /// </summary>
    IEnumerator teleport(Vector3 vector)
    {
        
        PlayWeapons(6);
        CreatAttackEffect(6, 3);

        SetAnimation(Action.casting);
        yield return new WaitForSeconds(2);
        SpriteRenderer.enabled = false;
        CircleCollider2D.enabled = false;
        yield return new WaitForSeconds(0.1f);

        transform.position = vector;
        yield return new WaitForSeconds(0.1f);
        
        PlayWeapons(5);
        PlayParticleSystem(4);
        yield return new WaitForSeconds(1.2f);

        SetAnimation(Action.idle);
        SpriteRenderer.enabled = true;
        CircleCollider2D.enabled = true;
    }
    public void TeleportFull(Vector3 vector)
    {
        StartCoroutine(teleport(vector));
    }





    /// <summary>
    /// Short form of teleport: no wind-up, casting animation or sound 6. The boss is hidden for 1.3
    /// s (0.05 + 0.05 + 1.2).
    /// </summary>
    public void TeleportSw(Vector3 vector)
    {
        StartCoroutine(teleport_0(vector));
    }
    IEnumerator teleport_0(Vector3 vector)
    {
        SpriteRenderer.enabled = false;
        CircleCollider2D.enabled = false;
        yield return new WaitForSeconds(0.05f);

        transform.position = vector;
        yield return new WaitForSeconds(0.05f);

        PlayWeapons(5);
        PlayParticleSystem(4);
        yield return new WaitForSeconds(1.2f);

        SetAnimation(Action.idle);
        SpriteRenderer.enabled = true;
        CircleCollider2D.enabled = true;
    }
    /// <summary>
    /// Worked example: with `_distance` 4, a boss 6 units from `_center` jumps across and one 2
    /// units away jumps back. A failed distance read returns 0 and so also jumps back.
    /// </summary>
    public void JumpBackOrCross()
    {
        if(GetDistanceFromCenter() > _distance)
        {
            JumpCross();
        }
        else
        {
            JumpBack();
        }
    }
    /// <summary>
    /// Faces `_center` first, so the jump heads across the arena. The collider is off for 0.5 s,
    /// the same figure passed to Dash.
    /// </summary>
    public void JumpCross()
    {
        AutoTurnAround(_center);
        SetAnimation(Action.jump);
        StartCoroutine(SetColliderEnable(0.5f));
        Dash(0.5f, 10);
    }
    /// <summary>
    /// Faces the player target instead of the center. The collider is off for 0.4 s, matching the
    /// 0.4 passed to Push.
    /// </summary>
    public void JumpBack()
    {
        AutoTurnAround(targetGameObject);
        SetAnimation(Action.jumpback);
        StartCoroutine(SetColliderEnable(0.4f));
        Push(16.5f, 0.4f);
    }
    /// <summary>
    /// Places the Defense clock in the middle slot. DeadLine_Hard calls the coroutine directly to
    /// put it on the left.
    /// </summary>
    public void Shield()
    {
        StartCoroutine(Shield(enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Timeline: 1.5 s casting with the clock and effect showing, then the attack animation, then a
    /// 0.7 s counter window. The coroutine lasts 2.2 s in all. The timelines space back-to-back
    /// Shield calls 2.5 s or more apart, so one window closes before the next opens.
    /// </summary>
    IEnumerator Shield(enemy.ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, 1.5f, "Defense");
        CreatAttackEffect(5, 2.0f);

        // `damage` is one field shared by every skill coroutine, and the last write wins. In
        // DeadLine_Hard, for example, deadLine writes GetDamage(10) at 10 s, after both Shields
        // have written GetDamage(0).
        damage = GetDamage(0);

        SetAnimation(Action.casting);
        yield return new WaitForSeconds(1.5f);

        SetAnimation(Action.attack);
        PlayWeapons(4);
        

        // The window opens only now, after the wind-up. Hits taken during the 1.5 s cast do not
        // trigger a counter.
        _defensing = true;
        // Taking the snapshot at the moment the window opens means only damage dealt from here on
        // counts.
        _hp = InfactHP;





        yield return new WaitForSeconds(0.7f);
        // The window closes after 0.7 s whether or not a counter fired.
        _defensing = false;
    }
    /// <summary>
    /// The flag is cleared before the counter is spawned, so a second hit in the same window cannot
    /// trigger it again.
    /// </summary>
    private void Defense()
    {
        if(_defensing)
        {
            _defensing = false;
            PlayWeapons(11);
            CreatAttackAttack(4, 0.15f);
            CreatAttackEffect(4, 2.0f);
        }
        
    }
    /// <summary>
    /// Worked example: the window opens with `InfactHP` 800, so `_hp` is 800. A hit lowering it to
    /// 780 within 0.7 s makes 780 &lt; 800 true and runs Defense once. The same hit 1 s later finds
    /// `_defensing` false and does nothing.
    /// </summary>
    private void IfBehurt()
    {
        if(_defensing && InfactHP < _hp)
        {
            Defense();
        }
    }
    /// <summary>
    /// The 3 s wind-up (2.6 + 0.4) matches the 3 s clock shown at the start.
    /// </summary>
    public void Charge()
    {
        StartCoroutine(charge());
    }
    IEnumerator charge()
    {
        clock.SetClocks(0, 3, "Charge");
        SetAnimation(Action.casting);
        yield return new WaitForSeconds(2.6f);
        CreatAttackEffect(7, 2);
        yield return new WaitForSeconds(0.4f);
        SpriteRenderer.material = material;
        PlayParticleSystem(5);
        SetAnimation(Action.attack);
        // Adds 25 on every call with no matching reset here, so repeated Charges stack. hard_2
        // guards its call with `n`, so it runs once per fight.
        _damage_Bace += 25;
        PlayWeapons(16);

    }



    /// <summary>
    /// Each Destroy has its own try, so a failure on `_fire3` still lets `_fire2` be destroyed.
    /// </summary>
    public void DestroyArea()
    {
        try
        {
            Destroy(_fire3);
        }
        catch { }
        try
        {
            Destroy(_fire2);
        }
        catch { }
    }
    /// <summary>
    /// Each field keeps only the most recent instance from FireBall_3 or FireBall_2. A second call
    /// overwrites the reference, so DestroyArea reaches only the latest one.
    /// </summary>
    private GameObject _fire3;
    private GameObject _fire2;
    /// <summary>
    /// The prefab is instantiated immediately, while the attack animation and sound 0 come 3 s
    /// later from FireBall_animation. The 3 s warning area covers the same span.
    /// </summary>
    public void FireBall_3()
    {
        AutoTurnAround();
        SetAnimation(Action.casting);
        StartCoroutine(FireBall_animation());
        CreatAttackArea(4, 3);
        _fire3 = Instantiate(attackAttack[6], transform.position, transform.rotation);
    }
    /// <summary>
    /// Unlike the other fireballs, this one does not turn first, and its warning and animation
    /// delay are both 1.5 s.
    /// </summary>
    public void FireBall_2()
    {
        
        SetAnimation(Action.casting);
        StartCoroutine(FireBall_animation(1.5f));
        CreatAttackArea(5, 1.5f);
        _fire2 = Instantiate(attackAttack[7], transform.position, transform.rotation);
    }
    /// <summary>
    /// Same pattern as FireBall_3 but with area 1 and `attackAttack[1]`. The instance is not
    /// stored, so DestroyArea cannot remove it.
    /// </summary>
    public void FireBall()
    {

        AutoTurnAround();
        SetAnimation(Action.casting);
        StartCoroutine(FireBall_animation());
        CreatAttackArea(1, 3);
        Instantiate(attackAttack[1], transform.position, transform.rotation);
        
    }
    /// <summary>
    /// Defaults to 3 s, the length of the warning areas the callers create.
    /// </summary>
    IEnumerator FireBall_animation(float delay = 3)
    {
        yield return new WaitForSeconds(delay);
        PlayWeapons(0);
        SetAnimation(Action.attack);
    }
     




    /// <summary>
    /// Aims a fireball at each object in `gamesForFire_0`, then fires one more through FireBall.
    /// </summary>
    public void FireBalls()
    {
        FireBalls(gamesForFire_0);
    }
    public GameObject[] gamesForFire_0;
    private void FireBalls(GameObject[] games)
    {
        // Each element has its own try, so a missing entry is logged and skipped without stopping
        // the rest. The projectile takes `transform.rotation` after AutoTurnAround(i), so the turn
        // must come first.
        foreach(var i in games)
        {
            try
            {
                Debug.Log(i.transform.position);
                AutoTurnAround(i);
                
                CreatAttackArea(1, 3);
                Instantiate(attackAttack[1], transform.position, transform.rotation);
            }
            catch
            {
                Debug.Log("did not find any object");
            }
        }
        // The final shot goes through FireBall, which calls AutoTurnAround() with no argument. Its
        // aim is therefore set by that default turn, not by the last array element.
        FireBall();
    }




    public GameObject FireTarget;
    public void FireBallsToTarget()
    {
        // Iterating a Transform visits only its direct children; grandchildren of FireTarget are
        // not aimed at.
        foreach (Transform i in FireTarget.transform)
        {
            FireBalls(i.gameObject);
        }
        FireBall();
    }
    /// <summary>
    /// Single-object form of the loop body above. A null or destroyed object is logged and skipped.
    /// </summary>
    private void FireBalls(GameObject gameObject)
    {
        try
        {
            Debug.Log(gameObject.transform.position);
            AutoTurnAround(gameObject);

            CreatAttackArea(1, 3);
            Instantiate(attackAttack[1], transform.position, transform.rotation);
        }
        catch
        {
            Debug.Log("did not find any object");
        }
    }




    /// <summary>
    /// Sets damage for index 2, then starts the effect (14) and the attack (13.4) together, with no
    /// animation change or wind-up of its own.
    /// </summary>
    public void XRays()
    {
        damage = GetDamage(2);
        CreatAttackEffect(2, 14);
        CreatAttackAttack(2, 13.4f);
    }



    /// <summary>
    /// Turns toward a given point; the timelines pass `_center`. The overload below uses the
    /// default turn.
    /// </summary>
    public void Smoke(Vector3 positon)
    {
        AutoTurnAround(positon);
        StartCoroutine(Somoke());
    }
    public void Smoke()
    {
        AutoTurnAround();
        StartCoroutine(Somoke());
    }
    /// <summary>
    /// Warning area for 3 s, casting for 2.9 s, then the effect, and the hit 0.1 s later at 3.0 s,
    /// exactly when the warning ends.
    /// </summary>
    IEnumerator Somoke()
    {
        damage = GetDamage(1);
        CreatAttackArea(0, 3);
        SetAnimation(Action.casting);
        yield return new WaitForSeconds(2.9f);
        SetAnimation(Action.attack);
        CreatAttackEffect(0, 2);
        yield return new WaitForSeconds(0.1f);
        CreatAttackAttack(0, 0.1f);
    }



    public void X()
    {
        StartCoroutine(X(enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Same 2.9 s + 0.1 s timing as Somoke against a 3 s area, with a 3 s "BlowOffX" clock, but no
    /// animation change.
    /// </summary>
    IEnumerator X(enemy.ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, 3, "BlowOffX");
        damage = GetDamage(1);
        CreatAttackArea(3, 3);
        yield return new WaitForSeconds(2.9f);
        CreatAttackEffect(3, 2);
        yield return new WaitForSeconds(0.1f);
        CreatAttackAttack(3, 0.1f);
    }




    
    public void ExplodBall()
    {
        StartCoroutine(explodball());
    }
    /// <summary>
    /// Drops two explosion effects near the target. Case 0 puts one at target + (a, b) and one at
    /// target − (c, d); case 1 uses (−a, b) and (c, −d). Every offset is a separate random draw.
    /// Worked example: in case 0 with draws 2, 1, 3, 0, the effects land at target + (2, 1) and
    /// target − (3, 0).
    /// </summary>
    public void ExplodBalls()
    {
        switch (_rand.Next(2))
        {
            case 0:
                CreatAttackEffect(1, targetGameObject.transform.position + new Vector3(_rand.Next(4), _rand.Next(4)), FireTarget);
                CreatAttackEffect(1, targetGameObject.transform.position - new Vector3(_rand.Next(4), _rand.Next(4)), FireTarget);
                break;
            case 1:
                CreatAttackEffect(1, targetGameObject.transform.position + new Vector3(-_rand.Next(4), _rand.Next(4)), FireTarget);
                CreatAttackEffect(1, targetGameObject.transform.position + new Vector3(_rand.Next(4), -_rand.Next(4)), FireTarget);
                break;
        }
    }
    /// <summary>
    /// The marker is spawned at the boss and linked to the target through Follow. After 3 s the
    /// effect is created at the marker's position at that moment, not where it was spawned, and the
    /// marker is then destroyed.
    /// </summary>
    IEnumerator explodball()
    {
        GameObject explodBall = Instantiate(attackArea[2], transform.position, transform.rotation);
        explodBall.GetComponent<Follow>()._gameobjectBornThis = targetGameObject;
        yield return new WaitForSeconds(3);
        CreatAttackEffect(1, explodBall.transform.position, FireTarget);
        Destroy(explodBall);
    }




    private void JumpCenter()
    {
        StartCoroutine(JumpCenter_0());
    }
    /// <summary>
    /// The collider is off for 0.4 s while DashToPlayer heads to `_center`. At 0.41 s the position
    /// is snapped to `_center` exactly, so later distance checks start from the true center
    /// wherever the dash stopped.
    /// </summary>
    IEnumerator JumpCenter_0()
    {
        AutoTurnAround(_center);
        SetAnimation(Action.jump);
        StartCoroutine(SetColliderEnable(0.4f));
     
        DashToPlayer(_center);
        yield return new WaitForSeconds(0.41f);
        transform.position = _center;
    }
    /// <summary>
    /// Teleport and the coroutines here all write `CircleCollider2D.enabled`, so the coroutine that
    /// runs last decides whether the collider ends up on.
    /// </summary>
    IEnumerator SetColliderEnable(float delay)
    {
        CircleCollider2D.enabled = false;
        yield return new WaitForSeconds(delay);
        CircleCollider2D.enabled = true;
    }
    private enum Action
    {
        idle,
        turnAround,
        casting,
        attack,
        jump,
        jumpback,
    }
    /// <summary>
    /// Each case resets the triggers it does not use, so an unconsumed trigger from an earlier
    /// action cannot fire later. `casting` is a bool and stays true until idle, attack, jump or
    /// jumpback clears it.
    /// </summary>
    private void SetAnimation(Action action)
    {
        switch (action)
        {
            case Action.idle:
                animator.ResetTrigger("turnaround");
                animator.SetBool("casting", false);
                animator.ResetTrigger("attack");
                animator.ResetTrigger("jump");
                animator.ResetTrigger("jumpback");
                break;
            // turnAround leaves the animator untouched.
            case Action.turnAround:
                break;
            case Action.casting:
                animator.ResetTrigger("attack");
                animator.ResetTrigger("jump");
                animator.ResetTrigger("jumpback");
                animator.ResetTrigger("turnaround");
                animator.SetBool("casting", true);
                break;
            case Action.attack:
                animator.ResetTrigger("turnaround");
                animator.SetBool("casting", false);
                animator.ResetTrigger("jump");
                animator.ResetTrigger("jumpback");
                animator.SetTrigger("attack");
                break;
            case Action.jump:
                animator.ResetTrigger("turnaround");
                animator.SetBool("casting", false);
                animator.ResetTrigger("attack");
                animator.ResetTrigger("jumpback");
                animator.SetTrigger("jump");
                break;
            case Action.jumpback:
                animator.ResetTrigger("turnaround");
                animator.SetBool("casting", false);
                animator.ResetTrigger("attack");
                animator.ResetTrigger("jump");
                animator.SetTrigger("jumpback");
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// The easy and hard handles go into `coroutine`; the test timeline is started without storing
    /// one. Any other difficulty starts nothing.
    /// </summary>
    private void StartTimeLine(enemy.difficulty difficulty)
    {
        switch (difficulty)
        {
            case enemy.difficulty.easy:
                coroutine = StartCoroutine(TimeLine_easy());
                break;
            case enemy.difficulty.hard:
                coroutine = StartCoroutine(TimeLine_Hard());
                break;
            case enemy.difficulty.test:
                StartCoroutine(TimeLine_test());
                break;
            default:
                break;
        }
    }
    IEnumerator TimeLine_test()
    {
        

        yield break;
    }

    /// <summary>
    /// First phase of the hard fight. It ends by starting hard_0, which ends by starting hard_1,
    /// which ends by starting hard_2, whose loop never exits.
    /// </summary>
    IEnumerator TimeLine_Hard()
    {
        int randomNumber = _rand.Next(2);

        yield return new WaitForSeconds(4f);

        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3f);

        JumpBack();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(3.25f);

        TurnAround();
        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3f);
        
        Shield();
        yield return new WaitForSeconds(3.5f);
        _timelines[0].SetActive(true);
        yield return new WaitForSeconds(1f);

        JumpCenter();
        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(6.5f);
        TurnAroundDown();
        yield return new WaitForSeconds(0.5f);

        // Calling `hard_0()` only builds a new enumerator; its body does not run until that
        // enumerator is started, so the call alone starts nothing. The threshold passed is the 95%
        // limit.
        LineChange(Hp_Limit_0, hard_0());


        yield return new WaitForSeconds(0.25f);
        Instantiate(_timelines[23]);
        yield return new WaitForSeconds(10f);
        
        // Four rounds of ExplodBalls with a jump between each, so the two markers land around
        // wherever the target is at that moment.
        ExplodBalls();
        yield return new WaitForSeconds(2f);

        JumpBackOrCross();
        yield return new WaitForSeconds(1f);
        ExplodBalls();
        yield return new WaitForSeconds(3f);

        JumpBackOrCross();
        yield return new WaitForSeconds(1f);
        ExplodBalls();
        yield return new WaitForSeconds(3f);

        JumpBackOrCross();
        yield return new WaitForSeconds(1f);
        ExplodBalls();
        yield return new WaitForSeconds(3f);

        JumpCenter();
        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(4f);

        FireBallsToTarget();
        yield return new WaitForSeconds(4.5f);

        TurnAroundDown();
        yield return new WaitForSeconds(1f);
        // Reached only if this phase plays to its end. The new handle replaces the old one in
        // `coroutine`.
        coroutine = StartCoroutine(hard_0());

    }
    /// <summary>
    /// `road` is drawn once and picks the mirrored version of each paired prefab, for example
    /// `_timelines_p2[0]` or `[1]` and `_timelines[8]` or `[9]`.
    /// </summary>
    IEnumerator hard_0()
    {
        int road = _rand.Next(2);
        Instantiate(_timelines[17]);
        yield return new WaitForSeconds(2f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(3.5f);

        Instantiate(_timelines[18]);
        yield return new WaitForSeconds(2f);

        TurnAround();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(3.5f);
        TurnAroundDown();
        yield return new WaitForSeconds(1f);
        // Sound 6 is played here because TeleportCorner skips it for safePoint.
        PlayWeapons(6);
        TeleportCorner(Boss_Dog.corner.safePoint);
        yield return new WaitForSeconds(2.5f);
        // While the boss sits at the safe point, prefabs 23 and 19 to 22 are spawned at 1.5 s
        // intervals, with a longer 3.5 s pause after the last one.
        Instantiate(_timelines[23]);
        Instantiate(_timelines[19]);
        yield return new WaitForSeconds(1.5f);

        Instantiate(_timelines[20]);
        yield return new WaitForSeconds(1.5f);

        Instantiate(_timelines[21]);
        yield return new WaitForSeconds(1.5f);

        Instantiate(_timelines[22]);
        yield return new WaitForSeconds(3.5f); ;
        TeleportCorner(Boss_Dog.corner.mid);
        yield return new WaitForSeconds(2.2f);
        PlayWeapons(5);
        yield return new WaitForSeconds(1.8f);
        PlayWeapons(15);
        // The 85% threshold is passed here and again later with the same arguments, each time with
        // a new hard_1 enumerator.
        LineChange(Hp_Limit_1, hard_1());

        yield return new WaitForSeconds(0.25f);
        if (road == 0)
        {
            Instantiate(_timelines_p2[0]);
        }
        else
        {
            Instantiate(_timelines_p2[1]);
        }
        

        TurnAround();
        yield return new WaitForSeconds(0.5f);


        JumpBackOrCross();
        yield return new WaitForSeconds(0.5f);
        JumpCross();
        yield return new WaitForSeconds(0.5f);
        JumpBackOrCross();
        yield return new WaitForSeconds(0.5f);
        JumpBackOrCross();
        yield return new WaitForSeconds(0.5f);
        JumpCenter();
        yield return new WaitForSeconds(0.5f);

        TurnAroundDown();
        yield return new WaitForSeconds(1f);
        LineChange(Hp_Limit_1, hard_1());

        yield return new WaitForSeconds(0.25f);

        FireBall();
        yield return new WaitForSeconds(3.5f);
        if (road == 0)
        {
            Instantiate(_timelines[8]);
        }
        else
        {
            Instantiate(_timelines[9]);
        }
        

        TurnAround();
        yield return new WaitForSeconds(1f);
        TurnAround();
        yield return new WaitForSeconds(1f);
        FireBall();
        yield return new WaitForSeconds(4f);
        coroutine = StartCoroutine(hard_1());
    }
    /// <summary>
    /// `road` is drawn afresh here, so this phase's mirroring does not depend on hard_0's choice.
    /// </summary>
    IEnumerator hard_1()
    {
        int road = _rand.Next(2);
        if(road == 0)
        {
            Instantiate(_timelines_p2[2]);
        }
        else
        {
            Instantiate(_timelines_p2[3]);
        }
        
        TurnAroundDown();
        yield return new WaitForSeconds(1f);
        PlayWeapons(6);
        TeleportCorner(Boss_Dog.corner.safePoint);
        yield return new WaitForSeconds(2.5f);
        
        Instantiate(_timelines[20]);
        yield return new WaitForSeconds(2.5f);
        
        TeleportCorner(Boss_Dog.corner.mid);
        yield return new WaitForSeconds(2.2f);
        PlayWeapons(5);
        yield return new WaitForSeconds(1.3f);
        LineChange(Hp_Limit_2, hard_2());
        
        yield return new WaitForSeconds(0.25f);
        Instantiate(_timelines_p2[4]);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        
        Shield();
        yield return new WaitForSeconds(3.5f);
        
        Shield();
        yield return new WaitForSeconds(3.5f);
        
        Shield();
        yield return new WaitForSeconds(3f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(3.5f);

        if(road == 0)
        {
            Instantiate(_timelines_p2[5]);
        }
        else
        {
            Instantiate(_timelines_p2[6]);
        }
        

        TurnAround();
        yield return new WaitForSeconds(2.5f);
        TurnAround();
        yield return new WaitForSeconds(2f);
        TurnAround();
        yield return new WaitForSeconds(2f);
        FireBall();
        yield return new WaitForSeconds(4f);
        TurnAroundDown();
        yield return new WaitForSeconds(0.5f);
        LineChange(Hp_Limit_2, hard_2());

        yield return new WaitForSeconds(0.25f);
        if (road == 0)
        {
            TeleportCorner(Boss_Dog.corner.LeUp);
        }
        else
        {
            TeleportCorner(Boss_Dog.corner.RiUp);
        }
        yield return new WaitForSeconds(3.5f);
        FireBall();
        yield return new WaitForSeconds(3.5f);
        if (road == 0)
        {
            Instantiate(_timelines_p2[7]);
        }
        else
        {
            Instantiate(_timelines_p2[8]);
        }
        
        yield return new WaitForSeconds(2f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3.5f);
        Shield();
        yield return new WaitForSeconds(3.5f);
        Instantiate(_timelines_p2[9]);
        yield return new WaitForSeconds(2f);
        // Worked example: with road 0, a target 12 units away gives LeUp and one 4 units away
        // gives RiDo. With road 1 the same cases give RiUp and LeDo. A failed read returns 0,
        // which counts as near.
        var distance = GetDistance(targetGameObject);
        if(road == 0)
        {
            if(distance >= 10f)
            {
                TeleportCorner(Boss_Dog.corner.LeUp);
            }
            else
            {
                TeleportCorner(Boss_Dog.corner.RiDo);
            }
        }
        else
        {
            if (distance >= 10f)
            {
                TeleportCorner(Boss_Dog.corner.RiUp);
            }
            else
            {
                TeleportCorner(Boss_Dog.corner.LeDo);
            }
        }
        yield return new WaitForSeconds(2f);
        TurnAround();
        yield return new WaitForSeconds(1f);
        Smoke(_center);
        yield return new WaitForSeconds(3.5f);
        LineChange(Hp_Limit_2, hard_2());

        yield return new WaitForSeconds(0.25f);

        TurnAround();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(5.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        JumpCenter();
        yield return new WaitForSeconds(0.5f);
        TurnAroundDown();
        yield return new WaitForSeconds(1f);
        LineChange(Hp_Limit_2, hard_2());
        yield return new WaitForSeconds(0.25f);
        if (road == 0)
        {
            Instantiate(_timelines_p2[10]);
        }
        else
        {
            Instantiate(_timelines_p2[11]);
        }
        
        yield return new WaitForSeconds(15f);
        coroutine = StartCoroutine(hard_2());
    }
    /// <summary>
    /// The final hard phase: a fixed opening at the safe point, followed by a loop that never
    /// exits.
    /// </summary>
    IEnumerator hard_2()
    {
        int road = _rand.Next(2);
        var distance = GetDistance(targetGameObject);
        if (road == 0)
        {
            Instantiate(_timelines_p2[2]);
        }
        else
        {
            Instantiate(_timelines_p2[3]);
        }
        yield return new WaitForSeconds(1f);

        // A 3 s "PartyRock" clock runs before the boss leaves for the safe point.
        clock.SetClocks(0, 3, "PartyRock");
        yield return new WaitForSeconds(3f);

        PlayWeapons(6);
        TeleportCorner(Boss_Dog.corner.safePoint);
        yield return new WaitForSeconds(3f);
        PlayWeapons(15);
        // Clears the player controller's enemy target reference on its static instance.
        CaraMove.instance._targetEnemyGameObject = null;
        if (road == 0)
            {
                Instantiate(_timelines_p2[5]);
            }
            else
            {
                Instantiate(_timelines_p2[6]);
            }
            yield return new WaitForSeconds(1.5f);
            Instantiate(_timelines[20]);

        yield return new WaitForSeconds(2f);
        yield return new WaitForSeconds(1f);
        Instantiate(_timelines[22]);
        yield return new WaitForSeconds(3f);

        Instantiate(_timelines[23]);
        Instantiate(_timelines[19]);
        yield return new WaitForSeconds(3f);

        Instantiate(_timelines[21]);
        yield return new WaitForSeconds(4f);

        // Switched on once, before the loop.
        _timelines[24].SetActive(true);
        while (true)
        {
            TeleportCorner(Boss_Dog.corner.mid);
            yield return new WaitForSeconds(2.2f);
            PlayWeapons(5);
            yield return new WaitForSeconds(2.3f);
            // `n` starts true and is set false on the first pass, so FireBalls and Charge run only
            // in the first pass; later passes take the short TurnAroundDown branch.
            if (n)
            {
                n = false;
                FireBalls();
                yield return new WaitForSeconds(5f);
                TurnAroundDown();
                yield return new WaitForSeconds(0.6f);
                Charge();
                yield return new WaitForSeconds(4f);
            }
            else
            {
                TurnAroundDown();
                yield return new WaitForSeconds(0.6f);
            }
            PlayWeapons(15);
            // `road` is flipped here and flipped back at the end of each pass, so every pass runs
            // with the same value. Worked example: if the draw was 0, each pass uses 1 from this
            // point on, while the opening before the loop used 0.
            if (road == 0)
            {
                road = 1;
            }
            else
            {
                road = 0;
            }
            if (road == 0)
            {
                Instantiate(_timelines_p3[2]);
            }
            else
            {
                Instantiate(_timelines_p3[3]);
            }
            yield return new WaitForSeconds(15f);
            if (road == 0)
            {
                TeleportCorner(Boss_Dog.corner.LeUp);
            }
            else
            {
                TeleportCorner(Boss_Dog.corner.RiUp);
            }
            yield return new WaitForSeconds(3.5f);
            FireBall_3();
            yield return new WaitForSeconds(3.5f);
            if (road == 0)
            {
                Instantiate(_timelines_p3[6]);
            }
            else
            {
                Instantiate(_timelines_p3[7]);
            }
            yield return new WaitForSeconds(3f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            Shield();
            yield return new WaitForSeconds(2.5f);
            Shield();
            yield return new WaitForSeconds(2.5f);
            Instantiate(_timelines_p2[9]);
            yield return new WaitForSeconds(2f);
            // The same near/far corner choice as in hard_1, but the cut-off here is 9 units
            // instead of 10.
            distance = GetDistance(targetGameObject);
            if (road == 0)
            {
                if (distance >= 9f)
                {
                    TeleportCorner(Boss_Dog.corner.LeUp);
                }
                else
                {
                    TeleportCorner(Boss_Dog.corner.RiDo);
                }
            }
            else
            {
                if (distance >= 9f)
                {
                    TeleportCorner(Boss_Dog.corner.RiUp);
                }
                else
                {
                    TeleportCorner(Boss_Dog.corner.LeDo);
                }
            }

            yield return new WaitForSeconds(2f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            Smoke(_center);
            yield return new WaitForSeconds(3.5f);
            TurnAround();
            yield return new WaitForSeconds(0.5f);
            FireBall_3();
            yield return new WaitForSeconds(3.5f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            if(road == 0)
            {
                Instantiate(_timelines_p2[0]);
            }
            else
            {
                Instantiate(_timelines_p2[1]);
            }
            TurnAround();
            yield return new WaitForSeconds(0.5f);
            JumpBackOrCross();
            yield return new WaitForSeconds(0.5f);
            JumpCross();
            yield return new WaitForSeconds(0.5f);
            JumpBackOrCross();
            yield return new WaitForSeconds(0.5f);
            if(road == 0)
            {
                Instantiate(_timelines[15]);
            }
            else
            {
                Instantiate(_timelines[16]);
            }
            JumpBackOrCross();
            yield return new WaitForSeconds(0.5f);
            JumpCenter();
            yield return new WaitForSeconds(0.5f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            if (road == 0)
            {
                Instantiate(_timelines_p3[0]);
            }
            else
            {
                Instantiate(_timelines_p3[1]);
            }
            yield return new WaitForSeconds(3.5f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            if (road == 0)
            {
                Instantiate(_timelines_p2[2]);
            }
            else
            {
                Instantiate(_timelines_p2[3]);
            }
            yield return new WaitForSeconds(1f);
            TurnAroundDown();
            yield return new WaitForSeconds(1f);
            PlayWeapons(6);
            TeleportCorner(Boss_Dog.corner.safePoint);
            yield return new WaitForSeconds(2.5f);

            Instantiate(_timelines[20]);
            yield return new WaitForSeconds(1.5f);

            Instantiate(_timelines[19]);
            yield return new WaitForSeconds(1.5f);

            Instantiate(_timelines[22]);
            yield return new WaitForSeconds(1.5f);

            TeleportCorner(Boss_Dog.corner.mid);
            yield return new WaitForSeconds(2.2f);
            PlayWeapons(5);
            yield return new WaitForSeconds(1.3f);

            Instantiate(_timelines_p2[4]);
            TurnAround();
            yield return new WaitForSeconds(1f);

            Shield();
            yield return new WaitForSeconds(2.5f);

            Shield();
            yield return new WaitForSeconds(2.5f);

            Shield();
            yield return new WaitForSeconds(2f);

            TurnAround();
            yield return new WaitForSeconds(1f);
            // Maps the player's area number to a corner: 1 → RiDo, 2 → LeDo, 3 → LeUp, 4 → RiUp.
            // Any other value leaves the boss where it is. The target must carry a CaraMove
            // component.
            switch (targetGameObject.GetComponent<CaraMove>().GetPlayerArea())
            {
                case 1:
                    TeleportCorner(Boss_Dog.corner.RiDo);
                    break;
                case 2:
                    TeleportCorner(Boss_Dog.corner.LeDo);
                    break;
                case 3:
                    TeleportCorner(Boss_Dog.corner.LeUp);
                    break;
                case 4:
                    TeleportCorner(Boss_Dog.corner.RiUp);
                    break;

            }
            yield return new WaitForSeconds(1f);
            if (road == 0)
            {
                Instantiate(_timelines_p2[5]);
            }
            else
            {
                Instantiate(_timelines_p2[6]);
            }

            yield return new WaitForSeconds(1f);
            TurnAround();
            yield return new WaitForSeconds(1f);

            FireBall_3();
            yield return new WaitForSeconds(4.5f);

            TurnAround();
            yield return new WaitForSeconds(1f);
            TurnAround();
            yield return new WaitForSeconds(1f);

            Shield();
            yield return new WaitForSeconds(2.5f);

            Shield();
            yield return new WaitForSeconds(2.5f);

            Shield();
            yield return new WaitForSeconds(3.5f);

            PlayWeapons(6);
            TeleportCorner(Boss_Dog.corner.mid);
            yield return new WaitForSeconds(2.2f);
            PlayWeapons(5);
            yield return new WaitForSeconds(2.5f);

            TurnAroundDown();
            if (road == 0)
            {
                Instantiate(_timelines_p3[8]);
            }
            else
            {
                Instantiate(_timelines_p3[9]);
            }
            yield return new WaitForSeconds(7.5f);

            PlayWeapons(6);
            TeleportCorner(Boss_Dog.corner.safePoint);
            yield return new WaitForSeconds(5.2f);

            if (road == 0)
            {
                Instantiate(_timelines[22]);
                yield return new WaitForSeconds(1f);
                Instantiate(_timelines[19]);
            }
            else
            {
                Instantiate(_timelines[20]);
                yield return new WaitForSeconds(1f);
                Instantiate(_timelines[19]);
            }
            yield return new WaitForSeconds(5f);

            TeleportCorner(Boss_Dog.corner.mid);
            yield return new WaitForSeconds(2.2f);
            PlayWeapons(5);
            yield return new WaitForSeconds(1.5f);
            if (road == 0)
            {
                Instantiate(_timelines_p3[10]);
            }
            else
            {
                Instantiate(_timelines_p3[11]);
            }
            yield return new WaitForSeconds(20.5f);
            // The deadline attack lands 10 s after this call, inside the 13.5 s wait that follows,
            // so it resolves before the next pass begins.
            DeadLine();
            if (road == 0)
            {
                road = 1;
            }
            else
            {
                road = 0;
            }
            yield return new WaitForSeconds(13.5f);
        }
    }



    private void DeadLine()
    {
        StartCoroutine(DeadLine_Hard());
    }
    /// <summary>
    /// Starts a 10 s deadline with its clock on the right, together with two Shields 3.5 s apart
    /// whose clocks sit on the left. All three coroutines run side by side.
    /// </summary>
    IEnumerator DeadLine_Hard()
    {
        StartCoroutine(deadLine(5, 10, enemy.ClockLotation.right));
        StartCoroutine(Shield(enemy.ClockLotation.left));
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(Shield(enemy.ClockLotation.left));
    }


    /// <summary>
    /// Worked example: with castingTime 10, the prefab `_timelines_p2[14]` appears after 7.8 s (10
    /// − 2.2). Its sound plays and the hit lands 2.2 s later, exactly as the clock runs out.
    /// </summary>
    IEnumerator deadLine(int arrayNumber, float castingTime, enemy.ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, castingTime, "DeadLine");
        yield return new WaitForSeconds(castingTime - 2.2f);
        GameObject particleSystem = Instantiate(_timelines_p2[14]);
        yield return new WaitForSeconds(2.2f);
        // The prefab must carry an AudioSource component.
        particleSystem.GetComponent<AudioSource>().Play();
        // `damage` is written just before the attack is created, so values written earlier by
        // overlapping Shields do not apply to it.
        damage = GetDamage(10);
        
        CreatAttackAttack(arrayNumber, 0.1f);

    }

    /// <summary>
    /// First easy phase. It checks the 95% limit twice through LineChange and ends by starting
    /// TimeLine_easy_1.
    /// </summary>
    IEnumerator TimeLine_easy()
    {

        yield return new WaitForSeconds(2);
        TeleportCorner(corner.mid);
        yield return new WaitForSeconds(2.2f);
        PlayWeapons(5);
        yield return new WaitForSeconds(1.8f);

        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3);

        JumpBack();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(4.5f);

        TurnAround();
        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3);

        FireBall();
        yield return new WaitForSeconds(4.5f);

        JumpCross();
        yield return new WaitForSeconds(0.5f);
        LineChange(Hp_Limit_0, TimeLine_easy_1());
        AutoTurnAround();
        yield return new WaitForSeconds(0.3f);
        Smoke();
        yield return new WaitForSeconds(4);

        TurnAround();
        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3);

        JumpCross();
        yield return new WaitForSeconds(0.5f);
        LineChange(Hp_Limit_0, TimeLine_easy_1());
        AutoTurnAround();
        yield return new WaitForSeconds(0.3f);
        Smoke();
        yield return new WaitForSeconds(4);

        // A following marker is created directly instead of through ExplodBall, because the
        // explosion effect made from it is kept for aiming a fireball afterwards.
        GameObject gameObjectArea_Explod = Instantiate(attackArea[2], transform.position, transform.rotation);
        gameObjectArea_Explod.GetComponent<Follow>()._gameobjectBornThis = targetGameObject;
        TurnAround();
        yield return new WaitForSeconds(1);

        Shield();
        yield return new WaitForSeconds(2);

        // The marker's position is read before it is destroyed. The effect created there becomes
        // the aim point for FireBalls below.
        GameObject gameobject_foreshadowing = Instantiate(attackEffect[1], gameObjectArea_Explod.transform.position, transform.rotation);
        Destroy(gameObjectArea_Explod);
        yield return new WaitForSeconds(3);

        JumpCross();
        yield return new WaitForSeconds(0.5f);
        // Uses the single-object FireBalls overload. If the effect object has already gone by this
        // point, the try/catch logs and skips the shot, and FireBall still fires.
        FireBalls(gameobject_foreshadowing);
        FireBall();
        yield return new WaitForSeconds(4.5f);





        coroutine = StartCoroutine(TimeLine_easy_1());
    }
    /// <summary>
    /// Second easy phase. LineChange is passed the 85% limit at five points, each time with a new
    /// TimeLine_easy_2 enumerator.
    /// </summary>
    IEnumerator TimeLine_easy_1()
    {


        JumpCenter();
        yield return new WaitForSeconds(0.5f);
        TurnAroundDown();
        yield return new WaitForSeconds(1.5f);
        _timelines[0].SetActive(true);
        yield return new WaitForSeconds(1.5f);

        JumpBack();
        yield return new WaitForSeconds(0.5f);
        FireBall();
        yield return new WaitForSeconds(4.5f);

        TurnAround();
        LineChange(Hp_Limit_1, TimeLine_easy_2());

        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3);

        FireBall();
        yield return new WaitForSeconds(4.5f);

        JumpCross();
        yield return new WaitForSeconds(0.5f);
        LineChange(Hp_Limit_1, TimeLine_easy_2());

        AutoTurnAround();
        yield return new WaitForSeconds(0.3f);
        Smoke();
        yield return new WaitForSeconds(4);

        TurnAround();
        LineChange(Hp_Limit_1, TimeLine_easy_2());

        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        Shield();
        yield return new WaitForSeconds(3);

        JumpCross();
        yield return new WaitForSeconds(0.5f);

        AutoTurnAround();
        LineChange(Hp_Limit_1, TimeLine_easy_2());
        yield return new WaitForSeconds(0.3f);
        Smoke();
        yield return new WaitForSeconds(3.5f);

        LineChange(Hp_Limit_1, TimeLine_easy_2());

        yield return new WaitForSeconds(0.5f);

        GameObject gameObjectArea_Explod = Instantiate(attackArea[2], transform.position, transform.rotation);
        gameObjectArea_Explod.GetComponent<Follow>()._gameobjectBornThis = targetGameObject;
        TurnAround();
        yield return new WaitForSeconds(1);

        Shield();
        yield return new WaitForSeconds(2);

        GameObject gameobject_foreshadowing = Instantiate(attackEffect[1], gameObjectArea_Explod.transform.position, transform.rotation);
        Destroy(gameObjectArea_Explod);
        yield return new WaitForSeconds(3);

        JumpCross();
        yield return new WaitForSeconds(0.5f);
        FireBalls(gameobject_foreshadowing);
        FireBall();
        yield return new WaitForSeconds(4.5f);





        coroutine = StartCoroutine(TimeLine_easy_2());

    }
    /// <summary>
    /// `randomNumber` picks mirrored scene objects: `_timelines[1]` and `[2]` on 0, `[4]` and `[3]`
    /// on 1. Later it also picks the matching corners.
    /// </summary>
    IEnumerator TimeLine_easy_2()
    {


        JumpCenter();
        yield return new WaitForSeconds(0.5f);
        TurnAroundDown();
        yield return new WaitForSeconds(1.5f);
        int randomNumber = _rand.Next(2);
        if(randomNumber == 0)
        {
            _timelines[1].SetActive(true);
        }
        else
        {
            _timelines[4].SetActive(true);
        }
        

        yield return new WaitForSeconds(0.5f);

        TurnAround();
        yield return new WaitForSeconds(1f);
        Shield();
        yield return new WaitForSeconds(2f);

        JumpBackOrCross();
        yield return new WaitForSeconds(1f);
        FireBall();
        yield return new WaitForSeconds(4);

        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);
        if(randomNumber == 0)
        {
            _timelines[2].SetActive(true);
        }
        else
        {
            _timelines[3].SetActive(true);
        }
        

        yield return new WaitForSeconds(0.5f);

        TurnAround();
        yield return new WaitForSeconds(1f);
        Shield();
        yield return new WaitForSeconds(2f);

        JumpBackOrCross();
        yield return new WaitForSeconds(1f);
        FireBall();
        yield return new WaitForSeconds(4);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        JumpCenter();
        yield return new WaitForSeconds(0.5f);
        TurnAroundDown();
        yield return new WaitForSeconds(1.5f);

        TurnAround();
        yield return new WaitForSeconds(1f);
        Shield();
        yield return new WaitForSeconds(3.5f);

        Shield();
        yield return new WaitForSeconds(2.5f);

        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        if (randomNumber == 0)
        {
            TeleportCorner(corner.LeUp);
        }
        else
        {
            TeleportCorner(corner.RiUp);
        }
        yield return new WaitForSeconds(4.5f);


        FireBall();
        yield return new WaitForSeconds(4.5f);

        JumpBackOrCross();
        yield return new WaitForSeconds(1f);

        FireBall();
        yield return new WaitForSeconds(4.5f);

        JumpBackOrCross();
        yield return new WaitForSeconds(1f);

        FireBall();
        yield return new WaitForSeconds(4f);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        if (randomNumber == 0)
        {
            TeleportCorner(corner.LeDo);
        }
        else
        {
            TeleportCorner(corner.RiDo);
        }
        yield return new WaitForSeconds(4.5f);

        FireBall();
        yield return new WaitForSeconds(4);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        FireBall();
        yield return new WaitForSeconds(4f);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        // The corner and the object activated now swap sides from the first choice. For example,
        // with 0 the boss goes to RiUp and activates `_timelines[3]`.
        if (randomNumber == 0)
        {
            TeleportCorner(corner.RiUp);
            _timelines[3].SetActive(true);
        }
        else
        {
            TeleportCorner(corner.LeUp);
            _timelines[2].SetActive(true);
        }
        yield return new WaitForSeconds(4.5f);

        FireBall();
        yield return new WaitForSeconds(4);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        FireBall();
        yield return new WaitForSeconds(4);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);
        if (randomNumber == 0)
        {
            TeleportCorner(corner.RiDo);
            _timelines[4].SetActive(true);
        }
        else
        {
            TeleportCorner(corner.LeDo);
            _timelines[1].SetActive(true);
        }
        yield return new WaitForSeconds(4.5f);


        FireBall();
        yield return new WaitForSeconds(4);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        FireBall();
        yield return new WaitForSeconds(4);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);




        JumpCenter();
        yield return new WaitForSeconds(0.5f);
        TurnAroundDown();
        yield return new WaitForSeconds(1.5f);

        TurnAround();
        yield return new WaitForSeconds(1f);
        Shield();
        yield return new WaitForSeconds(2.5f);



        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);

        Shield();
        yield return new WaitForSeconds(3);

        coroutine = StartCoroutine(TimeLine_easy_3());
    }
    /// <summary>
    /// Last easy phase: a fixed opening at the safe point, followed by a loop that never exits.
    /// </summary>
    IEnumerator TimeLine_easy_3()
    {
        


        int randomNumber = _rand.Next(2);
        yield return new WaitForSeconds(1);
        PlayWeapons(6);
        TeleportCorner(Boss_Dog.corner.safePoint);
        yield return new WaitForSeconds(2.5f);
        if (randomNumber == 0)
        {
            _timelines[5].SetActive(true);
        }
        else
        {
            _timelines[6].SetActive(true);
        }
            
        yield return new WaitForSeconds(1f);
        _timelines[7].SetActive(true);
        yield return new WaitForSeconds(12);
        TeleportCorner(Boss_Dog.corner.mid);
        yield return new WaitForSeconds(2.2f);
        PlayWeapons(5);
        yield return new WaitForSeconds(1.8f);



        // `randomNumber` is flipped once per pass, so the mirrored prefabs and corners alternate.
        // A draw of 0 gives 1, 0, 1… across passes.
        while (true)
        {
            if(randomNumber == 0)
            {
                randomNumber = 1;
            }
            else
            {
                randomNumber = 0;
            }
            TurnAround();
            yield return new WaitForSeconds(1f);
            Shield();
            yield return new WaitForSeconds(3);

            JumpBackOrCross();
            yield return new WaitForSeconds(1f);
            TurnAround();
            yield return new WaitForSeconds(1.5f);
            TurnAround();
            yield return new WaitForSeconds(1.5f);
            JumpBackOrCross();
            yield return new WaitForSeconds(1f);
            JumpBackOrCross();
            yield return new WaitForSeconds(1f);
            FireBall();
            yield return new WaitForSeconds(4.5f);
            Instantiate(_timelines[12]);

            JumpBackOrCross();
            yield return new WaitForSeconds(1f);
            FireBall();
            yield return new WaitForSeconds(4.5f);

            JumpBackOrCross();
            yield return new WaitForSeconds(1f);
            FireBall();
            yield return new WaitForSeconds(4.5f);
            if(randomNumber == 0)
            {
                Instantiate(_timelines[8]);
                yield return new WaitForSeconds(2f);
                TeleportCorner(corner.LeUp);

            }
            else
            {
                Instantiate(_timelines[9]);
                yield return new WaitForSeconds(2f);
                TeleportCorner(corner.RiUp);
            }
            yield return new WaitForSeconds(5.5f);

            FireBall();
            yield return new WaitForSeconds(6);


            JumpCenter();
            yield return new WaitForSeconds(1f);
            TurnAroundDown();
            yield return new WaitForSeconds(2.5f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            Shield();
            yield return new WaitForSeconds(2);
            ExplodBall();
            yield return new WaitForSeconds(3f);

            JumpBackOrCross();
            yield return new WaitForSeconds(1f);
            FireBall();
            yield return new WaitForSeconds(4.5f);

            ExplodBall();
            TurnAround();
            yield return new WaitForSeconds(1f);
            Shield();
            yield return new WaitForSeconds(2);
            yield return new WaitForSeconds(3f);

            JumpBackOrCross();
            yield return new WaitForSeconds(1f);
            FireBall();
            yield return new WaitForSeconds(4.5f);
            Instantiate(_timelines[13]);
            yield return new WaitForSeconds(2f);
            if (randomNumber == 0)
            {
                TeleportCorner(corner.RiUp); ;
            }
            else
            {
                TeleportCorner(corner.LeUp); ;
            }
            yield return new WaitForSeconds(4.5f);

            FireBall();
            yield return new WaitForSeconds(6);

            JumpCenter();
            yield return new WaitForSeconds(1f);
            TurnAroundDown();
            yield return new WaitForSeconds(1.5f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            Shield();
            yield return new WaitForSeconds(3.5f);
            Shield();
            yield return new WaitForSeconds(3f);


            ExplodBall();
            FireBall();
            yield return new WaitForSeconds(4.5f);
            Instantiate(_timelines[10]);
            yield return new WaitForSeconds(2f);

            ExplodBall();
            FireBall();
            yield return new WaitForSeconds(4.5f);
            if (randomNumber == 0)
            {
                TeleportCorner(corner.LeDo);
            }
            else
            {
                TeleportCorner(corner.RiDo);
            }
            yield return new WaitForSeconds(4.5f);

            FireBall();
            yield return new WaitForSeconds(6);

            yield return new WaitForSeconds(3f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            Shield();
            yield return new WaitForSeconds(3);
            Smoke();
            yield return new WaitForSeconds(1.5f);
            ExplodBall();
            yield return new WaitForSeconds(4.5f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            Shield();
            yield return new WaitForSeconds(3f);
            ExplodBall();
            yield return new WaitForSeconds(1.5f);
            Smoke();
            yield return new WaitForSeconds(4.5f);


            yield return new WaitForSeconds(1);
            ExplodBall();
            Instantiate(_timelines[14]);
            yield return new WaitForSeconds(2f);
            if (randomNumber == 0)
            {
                TeleportCorner(corner.RiDo); 
            }
            else
            {
                TeleportCorner(corner.LeDo);
            }
            yield return new WaitForSeconds(6.5f);

            Smoke();
            yield return new WaitForSeconds(6);

            JumpCenter();
            yield return new WaitForSeconds(1f);
            TurnAroundDown();
            yield return new WaitForSeconds(1.5f);
        }
        
    }




    /// <summary>
    /// The same material swap, particle and sound as the end of Charge, without its clock, casting
    /// animation or damage increase.
    /// </summary>
    public void Charge_2()
    {
        StartCoroutine(charge_0());
    }
    IEnumerator charge_0()
    {
        CreatAttackEffect(7, 2);
        yield return new WaitForSeconds(0.4f);
        SpriteRenderer.material = material;
        PlayParticleSystem(5);
        PlayWeapons(16);
        
    }
    /// <summary>
    /// One-shot flag for the FireBalls and Charge branch in hard_2's loop.
    /// </summary>
    bool n = true;
   

    


    /// <summary>
    /// Plays particle systems 0 to 3 together.
    /// </summary>
    public void PlayJumpParticle()
    {
        PlayParticleSystem(0);
        PlayParticleSystem(1);
        PlayParticleSystem(2);
        PlayParticleSystem(3);
    }
}
