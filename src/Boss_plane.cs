/*
 * Runs a scripted boss fight as a chain of Unity coroutines. Start fills three position lists from
 * scene objects and launches p1. Each phase from p1 to p5 starts the next one and stores its
 * handle in the inherited coroutine field, and p5 returns to p4 again and again. Phases fire small
 * attack patterns after fixed WaitForSeconds delays and pick variants by random coin flips and by
 * CaraMove.instance.GetPlayerArea. Each pattern writes the shared damage field just before it
 * spawns its hit object, in the same frame. PathMove tweens the boss along an arc and turns on a
 * per-frame facing mode that Update ends after the move's duration minus 0.1 s.
 */
using DG.Tweening;
using System.Collections;                                       
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;

/// <summary>
/// Boss subclass whose Unity hooks set up data (Awake), resolve scene objects and start the fight
/// (Start), and drive the per-frame facing (Update). Every attack is a coroutine started on this
/// component.
/// </summary>
public class Boss_plane : Boss
{

    /// <summary>
    /// Fetched as a CircleCollider2D in Awake. disapir turns it off before the boss is moved away.
    /// apir turns it back on only as its last step, 0.5 s after the teleport.
    /// </summary>
    Collider2D collider2d;  

    /// <summary>
    /// Read in Start from the object named Back_16. Callers index it from 0 to 15: fireCire index
    /// sets, spray and PathMove targets, and the four-way lockingArrow calls at 0, 3, 12 and 15. It
    /// must therefore hold at least sixteen entries.
    /// </summary>
    List<Vector3> loca16;
    /// <summary>
    /// Read from the object named Back_4 and indexed 0 to 3, only by bomb.
    /// </summary>
    List<Vector3> loca4;
    /// <summary>
    /// Read from the object named Back_9. It is used only at indices 0, 2, 6 and 8, by Bigbomb and
    /// by the PathMove calls that follow the player's area.
    /// </summary>
    List<Vector3> loca9;
    /// <summary>
    /// 要与16对应地面放射顺序 几号位置为弹道目标
    /// </summary>
    int[] a;
    /// <summary>
    /// Index set into loca16 for fireCire, with no index in common with a. Together a and b cover
    /// twelve of the sixteen slots and leave out 0, 3, 12 and 15, which are the slots the four-way
    /// lockingArrow calls aim at.
    /// </summary>
    int[] b;
    int[] c;
    /// <summary>
    /// d and e split all sixteen loca16 slots into two groups of eight. p2 fires one of them,
    /// chosen by two2.
    /// </summary>
    int[] d;
    int[] e;
    /// <summary>
    /// Twelve indices: every loca16 slot except 5, 6, 9 and 10. p4 fires it between its two rays
    /// and its long spray sweep.
    /// </summary>
    int[] f;
    /// <summary>
    /// Switched on in p3 together with particle system 9. No code in this class switches it off
    /// again.
    /// </summary>
    public GameObject back3;
    /// <summary>
    /// Pivot that PathMove moves and turns for every move. It must have at least one child, because
    /// that child's world position becomes the centre of the arc.
    /// </summary>
    public GameObject Center;

    /// <summary>
    /// Facing mode shared by two methods. PathMove sets it, and forwardTarget() in Update clears it
    /// once the time limit is passed.
    /// </summary>
    bool ablefoward;
    /// <summary>
    /// Time limit for the current facing mode, in seconds: the move's duration minus 0.1.
    /// </summary>
    float forwar_t;
    /// <summary>
    /// Seconds spent in the current facing mode, summed from Time.deltaTime. Every PathMove call
    /// resets it to zero, so a new move restarts the timer.
    /// </summary>
    float forwar_coun_t;

    /// <summary>
    /// Number of finished p5 passes. p5 takes its first branch only while this is 0, and it adds
    /// one just before going back to p4.
    /// </summary>
    int counta_;

    /// <summary>
    /// Shown by apir and hidden by disapir, in step with the sprite.
    /// </summary>
    public GameObject propeller;
    /// <summary>
    /// p3 plays clip on this source and raises its volume from 0 in ten steps.
    /// </summary>
    public AudioSource source;
    public AudioClip clip;

    /// <summary>
    /// Sets fixed data before Start runs: the fireCire index sets, the HP thresholds and the
    /// component references.
    /// </summary>
    private void Awake()
    {
        // Creates three empty slots. apir plays element 0 and disapir stops it, so that slot has
        // to be filled before either of them runs.
        _shields = new ParticleSystem[3];
        collider2d = GetComponent<CircleCollider2D>();

        // a and b each hold six loca16 slots, and d and e each hold eight. All the values lie
        // between 0 and 15.
        a = new int[] { 1, 4, 6, 9, 11, 14 };
        b = new int[] { 2, 5, 7, 8, 10, 13 };
        c = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11 };
        d = new int[] { 0, 4, 9, 13, 2, 6, 11, 15 };
        e = new int[] { 1, 5, 3, 7, 8, 12, 10, 14 };
        f = new int[] { 0, 1, 2, 3, 4, 7, 8, 11, 12, 13, 14, 15 };


        rotation = 0;
        isTurnAround = false;

        // InfactHP starts equal to HP.
        InfactHP = HP;
        // Thresholds handed to LineChange: p1 passes Hp_Limit_0 and p2 passes Hp_Limit_1. With HP
        // 1000 they come out at 900 and 600. The multiplication runs before the division, so an
        // integer HP is rounded down only once.
        Hp_Limit_0 = HP * 9 / 10;
        Hp_Limit_1 = HP * 3 / 5;
        SpriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Per-frame part of PathMove. While the facing mode is on, it turns the boss each frame and
    /// ends the mode once its time is up.
    /// </summary>
    private void Update()
    {
        forwardTarget();
    }

    /// <summary>
    /// Calls three inherited methods once per physics step, in this fixed order.
    /// </summary>
    private void FixedUpdate()
    {
        RotationTurnningCoundDown();
        DashDetalTime();
        RotationTurnningAngleCoundDown();

    }


    /// <summary>
    /// Order matters here. The scene lookups and Getlocations must finish before Test launches p1.
    /// Each GameObject.Find result is used at once, so a missing Back_16, safe or Audio/FootSteps
    /// object throws a NullReferenceException.
    /// </summary>
    void Start()
    {
        // clock receives every SetClocks call in this class, so it must be resolved before any
        // phase starts.
        clock = _clock.GetComponent<CreatAnyUI>();

        // _center is the position of the Back_16 object itself. apir teleports the boss there, and
        // every return-to-centre PathMove ends there.
        _center = GameObject.Find("Back_16").transform.position;
        // Point where disapir parks the boss while it is hidden.
        _safePoint = GameObject.Find("safe").transform.position;

        tr = GameObject.Find("Audio/FootSteps").GetComponent<NumberPool>();
        // Inherited setup steps. They run after the lookups and before the fight starts.
        ResetTargetObj();
        SetDamageFly();
        StopParticles();
        // Fills loca16, loca4 and loca9. p1's first indexing of loca16 comes 4 s after Test, but
        // the lists are ready long before that.
        Getlocations();
        // Starts the fight. Nothing else in Start runs after this call.
        Test();

    }

    private void Getlocations()
    {
        // Each list comes from the object with the matching name. All three objects must exist in
        // the scene when Start runs.
        loca16 = GetLocations(GameObject.Find("Back_16"));
        loca4 = GetLocations(GameObject.Find("Back_4"));
        loca9 = GetLocations(GameObject.Find("Back_9"));
    }
    /// <summary>
    /// 锁定一个任意位置的Arrow 目标当前位置
    /// </summary>
    public void LickingArrow()
    {
        // Passes the target's position at this moment. lockingArrow therefore starts with the
        // target standing on its own point, and the heading is decided 1.5 s later from wherever
        // the target has moved by then.
        StartCoroutine(lockingArrow(targetGameObject.transform.position));
    }


    /// <summary>
    /// Three-step pattern at a fixed point. A warning area (index 0) appears at once. After 1.5 s a
    /// B area (index 1) appears, turned toward the target. 1.4 s later a B effect (index 0) appears
    /// with the same heading. The whole pattern takes about 2.9 s.
    /// </summary>
    IEnumerator lockingArrow(Vector3 vector3)
    {
        // The point is fixed when the coroutine starts. Later target movement changes only the
        // heading, never the position.
        CreatAttackArea(0, vector3, 3);//量线

        yield return new WaitForSeconds(1.5f);

        // Inside this coroutine, the local a hides the field a of the same name.
        var a = CreatAttackAreaB(1, vector3, 3);//爆区



        // Heading from the locked point to where the target is now. Example: a point at (0,0,0)
        // and a target that has moved to (3,0,0) give (3,0,0), so the area's up axis points along
        // +x.
        Vector3 direction = targetGameObject.transform.position - vector3;
        // A zero vector cannot give a heading. When the target has not moved, the target's own up
        // axis is used instead, and that value is also stored in direction for the final effect.
        if (direction == Vector3.zero)
        {
            a.transform.up = direction = targetGameObject.transform.up;//指向target
        }
        else
        {
            a.transform.up = direction;
        }

        Debug.Log(a.transform.up);

        // 1.4 s after the area, the effect appears at the same point.
        yield return new WaitForSeconds(1.4f);

        // Reuses direction instead of reading the target again, so the effect lines up with the
        // area shown 1.4 s earlier.
        var g = CreatAttackEffectB(0, vector3, 7);//画 
        g.transform.up = direction;

    }



    /// <summary>
    /// Always fires index set a.
    /// </summary>
    public void FireCiecle()
    {
        StartCoroutine(fireCire(a));
    }

    /// <summary>
    /// For every loca16 index in the set: warning area 4 appears at once, effect 2 at 4.8 s, and
    /// two hits follow at 5.0 s and 5.2 s. Indices are read straight from the array, so every value
    /// must be a valid loca16 index. Duplicate values would spawn everything twice at that slot.
    /// </summary>
    IEnumerator fireCire(int[] vector)
    {
        foreach (var item in vector)
        {
            CreatAttackArea(4, loca16[item], 5);
        }

        yield return new WaitForSeconds(4.8f);

        foreach (var item in vector)
        {
            CreatAttackEffect(2, loca16[item], 15);
        }

        // damage is a shared field that many running coroutines write. It is set right before the
        // spawn loop with no yield in between. Coroutines only switch at a yield, so no other
        // pattern can change it before these spawns.
        yield return new WaitForSeconds(0.2f);
        damage = GetDamage(2);
        foreach (var item in vector)
        {
            CreatAttackAttack(2, loca16[item], 0.15f);
        }

        yield return new WaitForSeconds(0.2f);
        // The second hit wave uses GetDamage(4) and attack index 1, with 11.5 passed instead of
        // 0.15.
        damage = GetDamage(4);
        foreach (var item in vector)
        {
            CreatAttackAttack(1, loca16[item], 11.5f);
        }

    }

    /// <summary>
    /// Callers pass only 0 to 3.
    /// </summary>
    public void Bomb(int i)
    {
        StartCoroutine(bomb(i));
    }

    /// <summary>
    /// i selects one of the four loca4 points and the facing of both prefabs: 0 and 1 face right, 2
    /// and 3 face left. The B area appears at once. 2.5 s later comes the hit, using attack-B index
    /// 3 + i (3 to 6), at the same point and with the same facing.
    /// </summary>
    IEnumerator bomb(int i)
    {
        // The area is spawned before the switch, so it appears whatever i is. The switch only sets
        // its facing.
        var g = CreatAttackAreaB(5, loca4[i], 6);


        switch (i)
        {
            case 0:
                g.transform.up = Vector3.right;
                break;
            case 1:
                g.transform.up = Vector3.right;
                break;
            case 2:
                g.transform.up = Vector3.left;
                break;
            case 3:
                g.transform.up = Vector3.left;
                break;
            default:
                break;
        }


        yield return new WaitForSeconds(2.5f);

        // Set before the switch, in the same frame as the spawn.
        damage = GetDamage(8);
        switch (i)
        {
            case 0:
                g = CreatAttackAttackB(3, loca4[i], 7);
                g.transform.up = Vector3.right;
                break;
            case 1:
                g = CreatAttackAttackB(4, loca4[i], 7);
                g.transform.up = Vector3.right;
                break;
            case 2:
                g = CreatAttackAttackB(5, loca4[i], 7);
                g.transform.up = Vector3.left;
                break;
            case 3:
                g = CreatAttackAttackB(6, loca4[i], 7);
                g.transform.up = Vector3.left;
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Callers pass only the six type values that ray handles.
    /// </summary>
    public void Ray(int type)
    {
        StartCoroutine(ray(type));
    }












    /// <summary>
    /// type picks a matching pair of warning-effect and area prefabs: 14 uses 3 and 6, 23 uses 4
    /// and 7, 12 and 34 use 5 and 8, 13 uses 7 and 9, and 24 uses 8 and 10. The warning effect
    /// appears at 0 s, the area at 1.5 s, and audio clip 1 plays at 2.85 s. Any other type shows
    /// nothing but still plays the audio.
    /// </summary>
    IEnumerator ray(int type)
    {
        switch (type)
        {
            case 14:
                CreatAttackEffect(3, 6);//预警
                break;
            case 23:
                CreatAttackEffect(4, 6);
                break;
            case 12:
                // Types 12 and 34 share prefabs. Type 12 passes a rotation built from
                // transform.rotation.z + 180 about z, and type 34 passes none.
                CreatAttackEffect(5, 6, Quaternion.Euler(0, 0, transform.rotation.z + 180));
                break;
            case 34:
                CreatAttackEffect(5, 6);
                break;
            case 13:
                CreatAttackEffect(7, 6);
                break;
            case 24:
                CreatAttackEffect(8, 6);
                break;
            default:
                break;
        }

        // Together with the next wait, this makes the 1.5 s gap between warning and area.
        yield return new WaitForSeconds(0.95f);

        yield return new WaitForSeconds(0.55f);

        switch (type)
        {
            case 14:
                CreatAttackArea(6, 2.4f);
                break;
            case 23:
                CreatAttackArea(7, 2.4f);
                break;
            case 12:
                CreatAttackArea(8, 2.4f, Quaternion.Euler(0, 0, transform.rotation.z + 180));
                break;
            case 34:
                CreatAttackArea(8, 2.4f);
                break;
            case 13:
                CreatAttackArea(9, 2.4f);
                break;
            case 24:
                CreatAttackArea(10, 2.4f);
                break;
            default:
                break;
        }

        // Together with the next wait, this makes the 1.35 s between the area and the sound.
        yield return new WaitForSeconds(0.4f);

        yield return new WaitForSeconds(0.95f);
        CreatAudio(1, 4f);

    }

    /// <summary>
    /// Maps area 1, 2, 3 and 4 to loca9 slots 0, 6, 2 and 8, and spawns attackEffect[6] there
    /// directly. It has no delay and no damage assignment of its own. Any other value does nothing.
    /// Phases usually follow a Bigbomb with a Ray about 2.5 s later.
    /// </summary>
    public void Bigbomb(int area)
    {
        switch (area)
        {
            case 1:
                Instantiate(attackEffect[6], loca9[0], Quaternion.Euler(Vector3.zero));
                break;
            case 2:
                Instantiate(attackEffect[6], loca9[6], Quaternion.Euler(Vector3.zero));
                break;
            case 3:
                Instantiate(attackEffect[6], loca9[2], Quaternion.Euler(Vector3.zero));
                break;
            case 4:
                Instantiate(attackEffect[6], loca9[8], Quaternion.Euler(Vector3.zero));
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Always uses the mid clock position. The left and right variants are started straight from
    /// test2 and test3.
    /// </summary>
    public void Beams(int times = 4)
    {
        StartCoroutine(beams(enemy.ClockLotation.mid, times));
    }

    /// <summary>
    /// A wind-up, then times shots. The clock entry lasts 3 s, the casting animation turns on, and
    /// an attackArea[2] child tracks the target object. After 3 s, each shot records the target's
    /// position, shows an attackArea[3] child locked on that point, and 0.35 s later spawns effect
    /// B 1 and attack B 0 at the boss. With times 4 the shots fire at about 3.35, 3.7, 4.05 and 4.4
    /// s. A times value of 1 or less still fires the first shot.
    /// </summary>
    IEnumerator beams(enemy.ClockLotation clockLotation, int times)
    {
        clock.SetClocks((int)clockLotation, 3, "Beams");
        animator.SetBool("casting", true);
        Instantiate(attackArea[2], transform).GetComponent<TurnAround1>().StartLock(targetGameObject);
        yield return new WaitForSeconds(3);
        animator.SetBool("casting", false);
        // The position is recorded once per shot, so each shot aims where the target stood 0.35 s
        // before firing.
        Vector3 vector3 = targetGameObject.transform.position;
        Instantiate(attackArea[3], transform).GetComponent<TurnAround1>().StartLock(vector3);
        yield return new WaitForSeconds(0.35f);
        var g = CreatAttackEffectB(1, 0.35f);
        // The up axis runs from the recorded point toward the object, the same sense PathMove's
        // facing uses.
        g.transform.up = g.transform.position - vector3;
        // Set right before the hit spawn, in the same frame.
        damage = GetDamage(5);
        g = CreatAttackAttackB(0, transform.position, 0.15f);
        g.transform.up = g.transform.position - vector3;

        for (int i = 1; i < times; i++)
        {
            // The target is read again at the start of each later shot.
            vector3 = targetGameObject.transform.position;
            Instantiate(attackArea[3], transform).GetComponent<TurnAround1>().StartLock(vector3);
            yield return new WaitForSeconds(0.35f);
            g = CreatAttackEffectB(1, 0.35f);
            g.transform.up = g.transform.position - vector3;
            damage = GetDamage(5);
            g = CreatAttackAttackB(0, transform.position, 0.15f);
            g.transform.up = g.transform.position - vector3;
        }
    }



    /// <summary>
    /// Two independent coin flips drive bigbomb2AndDoubleRay.
    /// </summary>
    public void B2aR2() //2&&2
    {
        int j = _rand.Next(2);
        int k = _rand.Next(2);
        StartCoroutine(bigbomb2AndDoubleRay(j, k));
    }

    /// <summary>
    /// j from 0 to 3 picks which three Bigbomb areas fire, and k from 0 to 1 picks the ray.
    /// </summary>
    public void B3aR1()//4&&2
    {
        int j = _rand.Next(4);
        int k = _rand.Next(2);
        StartCoroutine(bigbomb3AndRay(j, k));
    }

    /// <summary>
    /// two1 picks bombs 1 and 4, or bombs 2 and 3. After 2.5 s one of rays 12 and 34 fires, and 2 s
    /// later the other, so two2 only decides their order.
    /// </summary>
    IEnumerator bigbomb2AndDoubleRay(int two1, int two2)
    {
        switch (two1)
        {
            case 0:
                Bigbomb(1);
                Bigbomb(4);
                break;
            case 1:
                Bigbomb(2);
                Bigbomb(3);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(2.5f);
        switch (two2)
        {
            case 0:
                Ray(12);
                break;
            case 1:
                Ray(34);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(2f);
        switch (two2)
        {
            case 0:
                Ray(34);
                break;
            case 1:
                Ray(12);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// four chooses the area left out: 0 leaves out 3, 1 leaves out 1, 2 leaves out 4, and 3 leaves
    /// out 2. After 2.5 s one ray fires, chosen by both values. With two 0 it is ray 13 for four 0
    /// or 1 and ray 24 for four 2 or 3. With two 1 it is ray 23 for four 0 or 3 and ray 14 for four
    /// 1 or 2.
    /// </summary>
    IEnumerator bigbomb3AndRay(int four, int two)
    {
        switch (four)
        {
            case 0:
                Bigbomb(1);
                Bigbomb(2);
                Bigbomb(4);
                break;
            case 1:
                Bigbomb(2);
                Bigbomb(3);
                Bigbomb(4);
                break;
            case 2:
                Bigbomb(1);
                Bigbomb(2);
                Bigbomb(3);
                break;
            case 3:
                Bigbomb(1);
                Bigbomb(3);
                Bigbomb(4);
                break;
            default:
                break;
        }

        yield return new WaitForSeconds(2.5f);
        switch (two)
        {
            case 0:
                switch (four)
                {
                    case 0:
                        Ray(13);
                        break;
                    case 1:
                        Ray(13);
                        break;
                    case 2:
                        Ray(24);
                        break;
                    case 3:
                        Ray(24);
                        break;
                    default:
                        break;
                }
                break;
            case 1:
                switch (four)
                {
                    case 0:
                        Ray(23);
                        break;
                    case 1:
                        Ray(14);
                        break;
                    case 2:
                        Ray(14);
                        break;
                    case 3:
                        Ray(23);
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Called at the end of Start. It starts p1 with two coin flips and keeps the handle in the
    /// inherited coroutine field, which each later phase overwrites.
    /// </summary>
    public void Test()
    {
        coroutine = StartCoroutine(p1(_rand.Next(0, 2), _rand.Next(0, 2)));
    }

    /// <summary>
    /// Double spray run keyed by player area i (1 to 4). A 1.5 s wind-up is followed by a 1 s move
    /// to a start slot. Then particle system 4 and 2 s of damage ticks run while the boss sweeps
    /// over 2 s to a second slot. A second 2 s wind-up follows, then another sweep to a third slot.
    /// Slots per i: 4 uses 8, 3, 12; 1 uses 11, 0, 15; 2 uses 7, 12, 3; 3 uses 4, 15, 0. From start
    /// to the final rotation it takes about 9.55 s.
    /// </summary>
    IEnumerator test(int i)
    {
        clock.SetClocks(0, 2, "Spray");
        animator.SetBool("casting", true);
        yield return new WaitForSeconds(1.5f);
        switch (i)
        {
            case 4:
                // Spraying starts halfway through this 1 s approach. The sweep is issued 1.05 s
                // after the approach, just after it ends.
                PathMove(loca16[8], 1);
                yield return new WaitForSeconds(0.5f);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[3], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);
                yield return new WaitForSeconds(0.55f);
                // The second wind-up holds the boss at the second slot for 2 s.
                clock.SetClocks(0, 2, "Spray");
                animator.SetBool("casting", true);
                yield return new WaitForSeconds(2);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                // This last sweep's particles stop only after the shared 2.05 s wait that follows
                // the switch.
                PathMove(loca16[12], 2);
                break;

            case 1:
                PathMove(loca16[11], 1);

                yield return new WaitForSeconds(0.5f);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));

                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[0], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                clock.SetClocks(0, 2, "Spray");
                animator.SetBool("casting", true);
                yield return new WaitForSeconds(2);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[15], 2);
                break;
            case 2:
                PathMove(loca16[7], 1);

                yield return new WaitForSeconds(0.5f);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[12], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                clock.SetClocks(0, 2, "Spray");
                animator.SetBool("casting", true);
                yield return new WaitForSeconds(2);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[3], 2);
                break;
            case 3:
                PathMove(loca16[4], 1);

                yield return new WaitForSeconds(0.5f);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[15], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                clock.SetClocks(0, 2, "Spray");
                animator.SetBool("casting", true);
                yield return new WaitForSeconds(2);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[0], 2);
                break;

            default:
                break;
        }

        // Runs for every i, so even an area outside 1 to 4 ends with the return to _center.
        yield return new WaitForSeconds(2.05f);
        StopParticleSystem(4);

        // Returns to _center over 1 s. The 0.9 s wait matches the facing limit PathMove sets (1 −
        // 0.1), so the rotation tween to zero starts just as the per-frame facing stops turning
        // the boss.
        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
    }

    /// <summary>
    /// Damage ticks every 0.1 s until about duration seconds have been counted. A 2 s call gives
    /// about 20 ticks, each setting damage to GetDamage(1) right before spawning attack 7. The
    /// counter adds the nominal 0.1 instead of real time, and each WaitForSeconds lasts at least
    /// 0.1 s, so the run can take a little longer than duration.
    /// </summary>
    IEnumerator shi(float duration)
    {
        float a = 0;

        while (a < duration)
        {
            damage = GetDamage(1);
            CreatAttackAttack(7, 1);
            yield return new WaitForSeconds(0.1f);
            a += 0.1f;
        }
    }



    /// <summary>
    /// Follows the same slot routes as test, with clock positions 1 and 2. Beams starts on the
    /// right clock position 1 s in, and on the left one before the second wind-up. Only case 4
    /// clears the casting flag itself, and beams also clears it 3 s after starting. The run takes
    /// about 10.05 s to the final rotation, which fits in the 11.5 s p1 waits.
    /// </summary>
    IEnumerator test2(int i, int times = 4)
    {
        clock.SetClocks(1, 2, "Spray");
        animator.SetBool("casting", true);
        yield return new WaitForSeconds(1);
        // The beams run at the same time as the spray sweeps; nothing here waits for them to
        // finish.
        StartCoroutine(beams(enemy.ClockLotation.right, times));
        yield return new WaitForSeconds(0.5f);
        switch (i)
        {
            //右上
            case 4:
                PathMove(loca16[8], 1);

                yield return new WaitForSeconds(0.5f);
                animator.SetBool("casting", false);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[3], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);
                yield return new WaitForSeconds(0.55f);
                // The second beams start 0.5 s before the second clock entry, so beams and spray
                // overlap again.
                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[12], 2);
                break;
            //左上
            case 1:
                PathMove(loca16[11], 1);

                yield return new WaitForSeconds(0.5f);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));

                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[0], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[15], 2);
                break;
            //右下
            case 2:
                PathMove(loca16[7], 1);

                yield return new WaitForSeconds(0.5f);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[12], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[3], 2);
                break;
            //左下
            case 3:
                PathMove(loca16[4], 1);

                yield return new WaitForSeconds(0.5f);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[15], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[0], 2);
                break;
            default:
                break;
        }


        yield return new WaitForSeconds(2.05f);
        StopParticleSystem(4);

        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
    }

    /// <summary>
    /// Extends test2's routes. After each sweep the boss turns back to zero rotation, fires a Ray
    /// chosen by two and the route, then sends a lockingArrow at a fixed loca16 slot before moving
    /// on. It ends by returning to _center. The run takes about 21.15 s to the final rotation,
    /// leaving 1 s of p1's 22.15 s wait.
    /// </summary>
    IEnumerator test3(int i, int two, int times = 4)
    {
        clock.SetClocks(1, 2, "Spray");
        yield return new WaitForSeconds(1);
        StartCoroutine(beams(enemy.ClockLotation.right, times));
        yield return new WaitForSeconds(0.5f);
        switch (i)
        {
            //右上
            case 4:
                PathMove(loca16[8], 1);

                yield return new WaitForSeconds(0.5f);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[3], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);
                yield return new WaitForSeconds(0.55f);
                // The rotation tween runs 0.55 s after the particles stop, while no facing mode is
                // active, so the Ray starts from a zero rotation.
                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(12);

                        break;
                    case 1:
                        Ray(23);

                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);
                // The arrow aims from slot 15, and after the second sweep from slot 0. Each takes
                // about 2.9 s, well inside the 4 s wait.
                StartCoroutine(lockingArrow(loca16[15]));
                yield return new WaitForSeconds(4);
                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);

                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[12], 2);
                yield return new WaitForSeconds(2.05f);
                StopParticleSystem(4);

                // After the second sweep's 2 s move, the facing has ended by the 2.05 s mark, so
                // this tween is not overridden.
                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(23);
                        break;
                    case 1:
                        Ray(34);
                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);
                StartCoroutine(lockingArrow(loca16[0]));
                yield return new WaitForSeconds(4);

                break;
            //左上
            case 1:
                PathMove(loca16[11], 1);

                yield return new WaitForSeconds(0.5f);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));

                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[0], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(34);
                        break;
                    case 1:
                        Ray(14);
                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);
                StartCoroutine(lockingArrow(loca16[12]));
                yield return new WaitForSeconds(4);

                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);

                PlayParticleSystem(4);
                StartCoroutine(shi(2));
                PathMove(loca16[15], 2);
                yield return new WaitForSeconds(2.05f);
                StopParticleSystem(4);

                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(14);
                        break;
                    case 1:
                        Ray(12);
                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);
                StartCoroutine(lockingArrow(loca16[3]));
                yield return new WaitForSeconds(4);
                break;
            //右下
            case 2:
                PathMove(loca16[7], 1);

                yield return new WaitForSeconds(0.5f);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));

                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[12], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(34);
                        break;
                    case 1:
                        Ray(23);
                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);
                StartCoroutine(lockingArrow(loca16[0]));
                yield return new WaitForSeconds(4);

                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));

                PathMove(loca16[3], 2);
                yield return new WaitForSeconds(2.05f);
                StopParticleSystem(4);

                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(23);
                        break;
                    case 1:
                        Ray(12);
                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);

                StartCoroutine(lockingArrow(loca16[15]));
                yield return new WaitForSeconds(4);

                break;
            //左下
            case 3:
                PathMove(loca16[4], 1);

                yield return new WaitForSeconds(0.5f);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));

                yield return new WaitForSeconds(0.55f);
                PathMove(loca16[15], 2);
                yield return new WaitForSeconds(1.5f);
                StopParticleSystem(4);

                yield return new WaitForSeconds(0.55f);
                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(12);
                        break;
                    case 1:
                        Ray(14);
                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);
                StartCoroutine(lockingArrow(loca16[3]));
                yield return new WaitForSeconds(4);

                StartCoroutine(beams(enemy.ClockLotation.left, times));
                yield return new WaitForSeconds(0.5f);
                clock.SetClocks(2, 2, "Spray");
                yield return new WaitForSeconds(2);
                PlayParticleSystem(4);
                StartCoroutine(shi(2));

                PathMove(loca16[0], 2);
                yield return new WaitForSeconds(2.05f);
                StopParticleSystem(4);

                transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
                yield return new WaitForSeconds(0.55f);
                switch (two)
                {
                    case 0:
                        Ray(14);
                        break;
                    case 1:
                        Ray(34);
                        break;
                    default:
                        break;
                }
                yield return new WaitForSeconds(1);

                StartCoroutine(lockingArrow(loca16[12]));
                yield return new WaitForSeconds(4);

                break;
            default:
                break;
        }

        // Every route, and an area outside 1 to 4, ends here.
        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
    }

    /// <summary>
    /// Builds an arc from the boss to targetpoz and tweens along it. Center is placed at the
    /// midpoint with its right axis pointing from the target toward the boss, so its first child
    /// ends up at the same place relative to every move and becomes the arc centre. It then
    /// switches the boss to layer 13 and turns on the per-frame facing for duration − 0.1 s. Update
    /// puts the layer back to 9.
    /// </summary>
    public void PathMove(Vector3 targetpoz, float duration)
    {
        Center.transform.position = (this.transform.position + targetpoz) / 2;
        Center.transform.right = (this.transform.position - targetpoz);

        // This child must exist, and its position is read only after Center has been moved and
        // turned.
        Vector3 YunDong_center = Center.transform.GetChild(0).transform.position;

        // The start and end are taken as offsets from the arc centre, so Slerp rotates between
        // them around that point.
        Vector3 xiangliang_start = transform.position - YunDong_center;
        Vector3 xiangliang_startEnd = targetpoz - YunDong_center;

        // Eleven points: ten arc samples plus the end point. The path ends exactly on targetpoz
        // even though the slerp loop stops at t = 0.9.
        Vector3[] ee = new Vector3[11];
        ee[10] = targetpoz;//end的值加上

        //xiang liang equation - in time correlation
        for (int i = 0; i < 10; i++)
        {
            // Slerp also blends the two offsets' lengths. If the child is nearer one end, the
            // radius changes smoothly along the arc. At t = 0.5 the point lies at the direction
            // halfway between the offsets, at their average length.
            ee[i] = Vector3.Slerp(xiangliang_start, xiangliang_startEnd, i * 0.1f);
            ee[i] += YunDong_center;
        }

        // CatmullRom through the points gives a smooth curve; 10 is the path resolution DOTween
        // uses for curved paths.
        transform.DOPath(ee, duration, PathType.CatmullRom, PathMode.Full3D, 10);

        // Example: duration 1 gives 0.9 s of facing, which is the 0.9 s callers wait before
        // rotating back. Duration 1.5 gives 1.4 s, matched by the 1.4 s wait after those moves.
        forwar_t = duration - 0.1f;//预判判别式
        // The reset lets a new move that starts during the previous facing restart the timer. p4
        // issues moves every 0.9 s, which keeps layer 13 until the last move's timer runs out.
        forwar_coun_t = 0;
        ablefoward = true;
        this.gameObject.layer = 13;

    }

    /// <summary>
    /// Coroutine form of the facing. For duration seconds it turns the up axis to point from target
    /// to the boss, waiting Time.deltaTime per step and adding the same value to the elapsed count.
    /// </summary>
    IEnumerator forwardTarget(GameObject target, float duration)
    {
        float a = 0;
        while (a < duration)
        {
            transform.up = -target.transform.position + transform.position;
            yield return new WaitForSeconds(Time.deltaTime);
            a += Time.deltaTime;
        }
    }

    /// <summary>
    /// Per-frame facing driven by PathMove's fields. Each frame the mode is on, the up axis is set
    /// to point from the target to the boss. Once the summed frame time passes forwar_t, the layer
    /// goes back to 9 and the mode turns off on that frame without turning the boss.
    /// </summary>
    void forwardTarget()
    {
        if (ablefoward)
        {
            if (forwar_coun_t > forwar_t)
            {
                this.gameObject.layer = 9;
                forwar_coun_t = 0;
                ablefoward = false;
                return;
            }
            // Needs targetGameObject to be set. The facing follows the live target position, not
            // the one at the start of the move.
            transform.up = -targetGameObject.transform.position + transform.position;
            forwar_coun_t += Time.deltaTime;
        }
    }

    /// <summary>
    /// Called only from p4.
    /// </summary>
    void Charge()
    {
        StartCoroutine(charge());
    }

    /// <summary>
    /// A clock entry and casting animation for 3 s, with a slow warning effect at 2.6 s. Then it
    /// swaps in material, plays particle system 5, calls PlayWeapons(16) and raises _damage_Bace by
    /// 25.
    /// </summary>
    IEnumerator charge()
    {
        clock.SetClocks(0, 3, "Charge");
        animator.SetBool("casting", true);
        yield return new WaitForSeconds(2.6f);
        CreatAttackEffect(10, 2f);//慢预警
        yield return new WaitForSeconds(0.4f);
        animator.SetBool("casting", false);
        // disapir later replaces this material with material_1.
        SpriteRenderer.material = material;
        PlayParticleSystem(5);
        PlayWeapons(16);
        // The increase stacks. Every pass through p4 runs Charge again and this class never lowers
        // the value, so after three p4 passes it is 75 above its starting value.
        _damage_Bace += 25;

        //攻击
    }

    /// <summary>
    /// The boss reappears. It teleports to _center and triggers the animation first, shows the
    /// sprite and propeller 0.15 s later, and only at 0.5 s plays shield 0 (when _damageSub is set)
    /// and particle system 7 and re-enables the collider.
    /// </summary>
    IEnumerator apir()
    {
        transform.position = _center;
        animator.SetTrigger("apir");

        yield return new WaitForSeconds(0.15f);

        SpriteRenderer.enabled = true;
        propeller.SetActive(true);

        yield return new WaitForSeconds(0.35f);
        if (_damageSub)
        {
            _shields[0].Play();
        }

        PlayParticleSystem(7);
        // Turned on last, so the collider takes no part in contacts until the entrance has
        // finished.
        collider2d.enabled = true;
    }
    /// <summary>
    /// Exit over about 4.1 s. Casting runs for 3 s with a warning effect at 2.5 s and a second
    /// warning at 3.75 s. At about 4 s come the exit trigger, the collider switching off and
    /// damageplusBar being hidden. 0.15 s later the sprite, shield 0 and propeller turn off,
    /// CaraMove's target enemy is cleared, the boss moves to _safePoint and material_1 is set
    /// before damageplusBar is shown again.
    /// </summary>
    IEnumerator disapir()
    {
        clock.SetClocks(0, 3, "TakeOff");
        animator.SetBool("casting", true);
        yield return new WaitForSeconds(2.5f);
        CreatAttackEffect(11, 2f);//慢预警
        yield return new WaitForSeconds(0.5f);
        animator.SetBool("casting", false);
        yield return new WaitForSeconds(0.75f);
        CreatAttackEffect(12, 2f);//小预警
        yield return new WaitForSeconds(0.24f);
        animator.SetTrigger("disapair");
        // The collider turns off before the sprite hides, so nothing contacts the boss during the
        // 0.15 s of the exit animation.
        collider2d.enabled = false;
        damageplusBar.SetActive(false);

        yield return new WaitForSeconds(0.15f);
        StopParticleSystem(5);
        SpriteRenderer.enabled = false;
        _shields[0].Stop();
        propeller.SetActive(false);
        // Cleared while the boss is hidden, so CaraMove no longer holds this boss as its target.
        CaraMove.instance._targetEnemyGameObject = null;
        // The move happens after the collider and sprite are off, so the teleport is invisible and
        // causes no contacts.
        transform.position = _safePoint;
        SpriteRenderer.material = material_1;
        StopParticleSystem(5);
        damageplusBar.SetActive(true);
    }

    /// <summary>
    /// Opening phase. It runs the four-way arrows, the entrance, beams, area-based moves and rays,
    /// then the test, test2 and test3 spray runs. It ends by starting p2 with the same two and two2
    /// and a new four. two decides which ray family comes first in each pair, and two2 is passed on
    /// to test3 and p2.
    /// </summary>
    IEnumerator p1(int two, int two2)
    {
        //开局横向 主角位置归类（4种对其一到四个状态）
        yield return new WaitForSeconds(4);
        //两次“光锁”
        StartCoroutine(lockingArrow(loca16[0]));
        // All four arrows start in the same frame and each finishes about 2.9 s later, well inside
        // the 5 s wait.
        StartCoroutine(lockingArrow(loca16[3]));
        StartCoroutine(lockingArrow(loca16[12]));
        StartCoroutine(lockingArrow(loca16[15]));

        yield return new WaitForSeconds(5);
        // apir takes 0.5 s. The 2 s wait leaves the boss visible before the first beams.
        StartCoroutine(apir());
        yield return new WaitForSeconds(2);

        //落地四向紫线 turnningAround
        Beams(4);
        // Each Beams call with four shots lasts about 4.4 s, so the 5 s and 6 s gaps keep volleys
        // from overlapping.
        yield return new WaitForSeconds(5);
        Beams(4);
        yield return new WaitForSeconds(6);
        // The arrow locks the target's position first, and 0.5 s later the boss moves.
        LickingArrow();
        yield return new WaitForSeconds(0.5f);
        //落地方位90
        switch (CaraMove.instance.GetPlayerArea())
        {
            // Player area to loca9 slot: 1 goes to 8, 2 to 2, 3 to 0, and 4 to 6. An area outside
            // 1 to 4 leaves the boss where it is.
            case 1:
                PathMove(loca9[8], 1);
                break;
            case 2:
                PathMove(loca9[2], 1);
                break;
            case 3:
                PathMove(loca9[0], 1);
                break;
            case 4:
                PathMove(loca9[6], 1);
                break;
            default:
                break;
        }
        // The move takes 1 s, and the wait covers it plus a 1 s pause before the beams.
        yield return new WaitForSeconds(2);

        //落地横线扫17号位
        Beams(4);

        yield return new WaitForSeconds(6);
        // Return to centre, using the same 0.9 s wait and rotation tween as every return to
        // _center.
        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        // The arrow is locked on the target's position just after the return.
        LickingArrow();
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(2);

        // LineChange receives Hp_Limit_0 and a new p2 enumerator. Creating the enumerator runs
        // none of p2's body, but the random four is drawn here. p1 makes this call three times,
        // each time with a new enumerator and a new draw.
        LineChange(Hp_Limit_0, p2(two, two2, _rand.Next(0, 4)));

        ///一次射线交替三次并发争雷射-下了90
        yield return new WaitForSeconds(2);//***

        //赛道变窄
        if (two == 0)
        {
            // Ray family by two. With two 0, areas 1 and 2 get Ray(12) and areas 3 and 4 get
            // Ray(34). With two 1, areas 1 and 3 get Ray(14) and areas 2 and 4 get Ray(23). The
            // next block swaps the families, so each pair uses both.
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        // The area is read again after 5.5 s, so the second ray follows the player's new position.
        yield return new WaitForSeconds(5.5f);
        if (two == 1)
        {
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        yield return new WaitForSeconds(6f);
        // The Beams start 6 s after the second ray, once ray's 2.85 s timeline has finished.
        Beams(4);


        yield return new WaitForSeconds(5.5f);//懈怠时间

        LineChange(Hp_Limit_0, p2(two, two2, _rand.Next(0, 4)));

        yield return new WaitForSeconds(0.25f);
        //落地方位90
        #region
        int coj;
        // The area is stored once in i and coj. The ray 1.5 s later still follows the area the
        // player was in before the boss moved.
        int i = coj = CaraMove.instance.GetPlayerArea();
        switch (coj)
        {
            case 1:
                PathMove(loca9[8], 1);
                break;
            case 2:
                PathMove(loca9[2], 1);
                break;
            case 3:
                PathMove(loca9[0], 1);
                break;
            case 4:
                PathMove(loca9[6], 1);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.9f);
        // The arrow locks where the target stands as the boss arrives.
        LickingArrow();
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.6f);
        #endregion
        //应对射线90
        if (two == 0)
        {
            switch (i)
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }
        yield return new WaitForSeconds(5.5f);
        //落地方位171以上90

        i = coj = CaraMove.instance.GetPlayerArea();
        #region
        // This move takes 1.5 s, so the wait before rotating back is 1.4 s instead of 0.9 s.
        switch (coj)
        {
            case 1:
                PathMove(loca9[8], 1.5f);
                break;
            case 2:
                PathMove(loca9[2], 1.5f);
                break;
            case 3:
                PathMove(loca9[0], 1.5f);
                break;
            case 4:
                PathMove(loca9[6], 1.5f);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(1.4f);
        LickingArrow();
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.6f);
        #endregion
        //应对射线90（再次留意j的问题，有时会相反

        if (two == 1)
        {
            switch (i)
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }


        yield return new WaitForSeconds(6f);

        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);

        LineChange(Hp_Limit_0, p2(two, two2, _rand.Next(0, 4)));




        yield return new WaitForSeconds(1.5f);
        // i keeps this area for test, test2 and test3, so all three spray runs use the same route
        // even if the player moves.
        i = coj = CaraMove.instance.GetPlayerArea();
        ////应对环顾与57//轨迹与跳接
        StartCoroutine(test(coj));
        // test runs about 9.55 s, and the 11.5 s wait leaves time before the next Beams.
        yield return new WaitForSeconds(11.5f);
        Beams(4);

        yield return new WaitForSeconds(4.5f);


        //应对环顾与35//轨迹与跳接
        StartCoroutine(test2(i, 4));
        yield return new WaitForSeconds(11.5f);

        // test3 lasts about 21.15 s, inside the 22.15 s wait.
        StartCoroutine(test3(i, two2, 4));
        yield return new WaitForSeconds(22.15f);

        StartCoroutine(lockingArrow(loca16[0]));
        StartCoroutine(lockingArrow(loca16[3]));
        StartCoroutine(lockingArrow(loca16[12]));
        StartCoroutine(lockingArrow(loca16[15]));

        // After the arrows, p1 hands over to p2 with the same two and two2 and a newly drawn four,
        // storing the new handle in coroutine. p1 itself ends there.
        yield return new WaitForSeconds(7);

        /////////way1进入第二“阶段”


        coroutine = StartCoroutine(p2(two, two2, _rand.Next(0, 4)));
    }

    /// <summary>
    /// The return-to-centre step as a coroutine: a 1 s move, the rotation tween at 0.9 s, done at
    /// 1.4 s.
    /// </summary>
    IEnumerator changeP(int i)
    {

        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.5f);
    }



    /// <summary>
    /// Second phase. It uses the a and b fire sets, beams, rays and four-way arrows, then moves,
    /// bombs and custom fire sets keyed by area. Along the way it hands LineChange a p3 enumerator
    /// with Hp_Limit_1 nine times. The first of those keeps two and two2, and the rest draw new
    /// coin flips. It ends by starting p3 with its own arguments.
    /// </summary>
    IEnumerator p2(int two, int two2, int four)
    {
        // two2 picks which of a and b fires first, and the block after the rays fires the other,
        // so each set is used once.
        if (two2 == 0)
        {
            //fire left
            StartCoroutine(fireCire(a));
            //haoxuee right
        }
        else
        {
            //fire right
            StartCoroutine(fireCire(b));
            //haoxuee left

        }
        // fireCire's hits land 5.0 to 5.2 s after it starts, so the 5.5 s wait lets them finish
        // before Beams.
        yield return new WaitForSeconds(5.5f);
        Beams(4);
        yield return new WaitForSeconds(6);
        if (two == 0)
        {
            //left line
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            //right line
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }

        }
        yield return new WaitForSeconds(6);
        if (two2 == 1)
        {
            //fire left
            StartCoroutine(fireCire(a));
            //haoxuee right
        }
        else
        {
            //fire right
            StartCoroutine(fireCire(b));
            //haoxuee left
        }

        ////应对环顾//轨迹与跳接
        yield return new WaitForSeconds(5.5f);//留心以上在核心模仿得到的陷阱
        //环顾四方，瞬间扫射（左竖、右横）

        StartCoroutine(lockingArrow(loca16[0]));
        StartCoroutine(lockingArrow(loca16[3]));
        StartCoroutine(lockingArrow(loca16[12]));
        StartCoroutine(lockingArrow(loca16[15]));

        yield return new WaitForSeconds(5.5f);
        if (two == 1)
        {
            //left line
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            //right line
            switch (CaraMove.instance.GetPlayerArea())
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        yield return new WaitForSeconds(6);

        // Only this call passes two and two2 on; the eight later calls in p2 draw new coin flips
        // for p3.
        LineChange(Hp_Limit_1, p3(two, two2, _rand.Next(0, 4)));
        //Line2-0
        yield return new WaitForSeconds(0.25f);

        //Line3-1
        if (two2 == 1)
        {
            //fire right
            StartCoroutine(fireCire(d));
            //haoxuee right
        }
        else
        {
            //fire left
            StartCoroutine(fireCire(e));
            //haoxuee left
        }
        // The boss moves 4 s into the d or e pattern, while the warnings are still up and before
        // its hits at 5 s.
        yield return new WaitForSeconds(4);
        int i;
        int coj;
        //应对射线90
        i = coj = CaraMove.instance.GetPlayerArea();
        // Same area-to-slot mapping as in p1: 1 to 8, 2 to 2, 3 to 0, 4 to 6.
        switch (coj)
        {
            case 1:
                PathMove(loca9[8], 1);
                break;
            case 2:
                PathMove(loca9[2], 1);
                break;
            case 3:
                PathMove(loca9[0], 1);
                break;
            case 4:
                PathMove(loca9[6], 1);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.9f);
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.6f);
        if (two == 0)
        {
            switch (i)
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }
        yield return new WaitForSeconds(5.5f);
        //自行选择方式move towardto 前后左右，为下一跳准备 select from 4
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));//18s
        yield return new WaitForSeconds(0.25f);
        // The second move uses a different mapping (1 to 0, 2 to 6, 3 to 8, 4 to 2) but the same
        // stored area i.
        switch (i)
        {
            case 1:
                PathMove(loca9[0], 1);
                break;
            case 2:
                PathMove(loca9[6], 1);
                break;
            case 3:
                PathMove(loca9[8], 1);
                break;
            case 4:
                PathMove(loca9[2], 1);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.9f);
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.6f);
        // Here two 1 uses Ray(34) for areas 1 and 2 and Ray(12) for areas 3 and 4, the reverse of
        // the earlier pairing.
        if (two == 1)
        {
            switch (i)
            {
                case 1:
                    Ray(34);
                    break;
                case 2:
                    Ray(34);
                    break;
                case 3:
                    Ray(12);
                    break;
                case 4:
                    Ray(12);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        yield return new WaitForSeconds(6);
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));//12s
        yield return new WaitForSeconds(0.25f);
        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(2);
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));
        yield return new WaitForSeconds(0.25f);
        //落地爆破符//远程
        Bigbomb(four + 1);
        yield return new WaitForSeconds(2.5f);
        //激光扫射
        switch (four)
        {
            // The ray after the bomb: with two 0, four 0 or 1 gives 12 and four 2 or 3 gives 34.
            // With two 1, four 0 or 3 gives 14 and four 1 or 2 gives 23.
            case 0:
                //left
                if (two == 0)
                {
                    Ray(12);
                }
                else
                {
                    Ray(14);
                }
                break;
            case 1:
                //right
                if (two == 0)
                {
                    Ray(12);
                }
                else
                {
                    Ray(23);
                }
                break;
            case 2:
                //right
                if (two == 0)
                {
                    Ray(34);

                }
                else
                {
                    Ray(23);
                }
                break;
            case 3:
                //left
                if (two == 0)
                {
                    Ray(34);

                }
                else
                {
                    Ray(14);
                }
                break;
            default:
                break;
        }

        ////definition state turning
        yield return new WaitForSeconds(8);

        #region
        //落地爆破符np

        //爆破符four

        //左两||右两

        #endregion
        i = coj = CaraMove.instance.GetPlayerArea();
        // Two Bigbombs per area: areas 1 and 3 get 2 and 3, and areas 2 and 4 get 1 and 4.
        switch (coj)
        {
            //右上
            case 1:
                Bigbomb(3);
                Bigbomb(2);
                break;
            //左上
            case 2:
                Bigbomb(4);
                Bigbomb(1);
                break;
            //右下
            case 3:
                Bigbomb(2);
                Bigbomb(3);
                break;
            //左下
            case 4:
                Bigbomb(1);
                Bigbomb(4);
                break;
            default:
                break;
        }

        //激光扫射（左竖、右横）
        yield return new WaitForSeconds(1);
        // A custom four-slot fire set per area, started 1 s after the bombs. Any other area fires
        // nothing.
        switch (i)
        {
            //右上
            case 1:
                StartCoroutine(fireCire(new int[] { 6, 7, 9, 13 }));
                break;
            //左上
            case 2:
                StartCoroutine(fireCire(new int[] { 1, 5, 10, 11 }));
                break;
            //右下
            case 3:
                StartCoroutine(fireCire(new int[] { 2, 8, 9, 6 }));
                break;
            //左下
            case 4:
                StartCoroutine(fireCire(new int[] { 4, 5, 10, 14 }));
                break;
            default:
                break;
        }

        yield return new WaitForSeconds(4);
        // Uses the area read before the bombs, with the first mapping again.
        switch (i)
        {
            case 1:
                PathMove(loca9[8], 1);
                break;
            case 2:
                PathMove(loca9[2], 1);
                break;
            case 3:
                PathMove(loca9[0], 1);
                break;
            case 4:
                PathMove(loca9[6], 1);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.9f);
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.6f);
        if (two == 1)
        {
            //left line
            switch (i)
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            //right line
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }

        }
        yield return new WaitForSeconds(5.5f);
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));//18s
        yield return new WaitForSeconds(0.25f);
        // The second mapping again, keyed by the same i.
        switch (i)
        {
            case 1:
                PathMove(loca9[0], 1);
                break;
            case 2:
                PathMove(loca9[6], 1);
                break;
            case 3:
                PathMove(loca9[8], 1);
                break;
            case 4:
                PathMove(loca9[2], 1);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(0.9f);
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.6f);
        if (two == 0)
        {
            switch (i)
            {
                case 1:
                    Ray(34);
                    break;
                case 2:
                    Ray(34);
                    break;
                case 3:
                    Ray(12);
                    break;
                case 4:
                    Ray(12);
                    break;
                default:
                    break;
            }
        }
        else
        {
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        yield return new WaitForSeconds(6);
        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(2);
        //落地爆破符??
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));
        yield return new WaitForSeconds(0.25f);
        //0-1
        if (two2 == 0)
        {
            // two2 chooses bomb pair 1 and 3 or pair 2 and 4. The later block tests two2 == 1
            // instead, so the two pairs take turns.
            Bigbomb(1);
            Bigbomb(3);
        }
        else
        {
            Bigbomb(2);
            Bigbomb(4);
        }
        yield return new WaitForSeconds(2.5f);
        //激光扫射（左竖、右横）
        if (two == 1)
        {
            // The area is read again here, after the bombs, for the ray and for i.
            i = coj = CaraMove.instance.GetPlayerArea();
            switch (coj)
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            i = coj = CaraMove.instance.GetPlayerArea();
            switch (coj)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }
        yield return new WaitForSeconds(11);
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));
        //Line2-0
        yield return new WaitForSeconds(0.25f);
        i = coj = CaraMove.instance.GetPlayerArea();
        // Three bombs per area, leaving one out: area 1 leaves out 4, area 2 leaves out 3, area 3
        // leaves out 1, and area 4 leaves out 2.
        switch (coj)
        {
            case 1:
                Bigbomb(1);
                Bigbomb(2);
                Bigbomb(3);
                break;
            case 2:
                Bigbomb(1);
                Bigbomb(2);
                Bigbomb(4);
                break;
            case 3:
                Bigbomb(4);
                Bigbomb(2);
                Bigbomb(3);
                break;
            case 4:
                Bigbomb(1);
                Bigbomb(4);
                Bigbomb(3);
                break;
            default:
                break;
        }

        yield return new WaitForSeconds(1);

        // Areas 1 and 3 fire set a; areas 2 and 4 fire set b.
        switch (i)
        {
            //右上
            case 1:
                StartCoroutine(fireCire(a));
                break;
            //左上
            case 2:
                StartCoroutine(fireCire(b));
                break;
            //右下
            case 3:
                StartCoroutine(fireCire(a));
                break;
            //左下
            case 4:
                StartCoroutine(fireCire(b));
                break;
            default:
                break;
        }

        yield return new WaitForSeconds(4);
        // Both ray blocks reuse i from before the bombs.
        if (two == 0)
        {
            //left line
            switch (i)
            {
                case 1:
                    Ray(34);
                    break;
                case 2:
                    Ray(34);
                    break;
                case 3:
                    Ray(12);
                    break;
                case 4:
                    Ray(12);
                    break;
                default:
                    break;
            }
        }
        else
        {
            //right line
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        yield return new WaitForSeconds(6);
        if (two == 1)
        {
            //left line
            switch (i)
            {
                case 1:
                    Ray(34);
                    break;
                case 2:
                    Ray(34);
                    break;
                case 3:
                    Ray(12);
                    break;
                case 4:
                    Ray(12);
                    break;
                default:
                    break;
            }
        }
        else
        {
            //right line
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }
        yield return new WaitForSeconds(5);
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));//18s
        yield return new WaitForSeconds(0.25f);

        // The reverse test from the earlier bomb pair, so the other pair fires this time.
        if (two2 == 1)
        {
            Bigbomb(1);
            Bigbomb(3);
        }
        else
        {
            Bigbomb(2);
            Bigbomb(4);
        }
        yield return new WaitForSeconds(1f);

        //激光扫射（左竖、右横）
        if (two == 0)
        {
            i = coj = CaraMove.instance.GetPlayerArea();
            switch (coj)
            {
                case 1:
                    Ray(12);
                    break;
                case 2:
                    Ray(12);
                    break;
                case 3:
                    Ray(34);
                    break;
                case 4:
                    Ray(34);
                    break;
                default:
                    break;
            }
        }
        else
        {
            i = coj = CaraMove.instance.GetPlayerArea();
            switch (coj)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        yield return new WaitForSeconds(10);

        ////第二跳p3之前
        LineChange(Hp_Limit_1, p3(_rand.Next(2), _rand.Next(2), _rand.Next(0, 4)));//18s
        yield return new WaitForSeconds(0.25f);
        // side records whether a (1) or b (2) fires after the bombs. It stays 0 when the area is
        // outside 1 to 4, and the switch below then fires nothing.
        int side = 0;
        i = coj = CaraMove.instance.GetPlayerArea();
        switch (coj)
        {
            case 1:
                Bigbomb(1);
                Bigbomb(2);
                Bigbomb(3);
                side = 1;
                break;
            case 2:
                Bigbomb(1);
                Bigbomb(2);
                Bigbomb(4);
                side = 2;
                break;
            case 3:
                Bigbomb(4);
                Bigbomb(2);
                Bigbomb(3);
                side = 1;
                break;
            case 4:
                Bigbomb(1);
                Bigbomb(4);
                Bigbomb(3);
                side = 2;
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(1f);
        switch (side)
        {
            case 1:
                StartCoroutine(fireCire(a));
                break;
            case 2:
                StartCoroutine(fireCire(b));
                break;
        }

        ////右侧开始第二跳p3之后
        yield return new WaitForSeconds(4);
        // These rays use i as stored before the bombs.
        if (two == 1)
        {
            //left line
            switch (i)
            {
                case 1:
                    Ray(34);
                    break;
                case 2:
                    Ray(34);
                    break;
                case 3:
                    Ray(12);
                    break;
                case 4:
                    Ray(12);
                    break;
                default:
                    break;
            }
        }
        else
        {
            //right line
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }

        yield return new WaitForSeconds(6);
        if (two == 0)
        {
            //left line
            switch (i)
            {
                case 1:
                    Ray(34);
                    break;
                case 2:
                    Ray(34);
                    break;
                case 3:
                    Ray(12);
                    break;
                case 4:
                    Ray(12);
                    break;
                default:
                    break;
            }
        }

        else
        {
            //right line
            switch (i)
            {
                case 1:
                    Ray(14);
                    break;
                case 2:
                    Ray(23);
                    break;
                case 3:
                    Ray(14);
                    break;
                case 4:
                    Ray(23);
                    break;
                default:
                    break;
            }
        }


        ///跳转p3 内置2 指定一些大爆破***


        //爆破符
        //射线右
        //射线左
        yield return new WaitForSeconds(6.5f);
        // p2 ends by starting p3 with its own two, two2 and four and storing the handle in
        // coroutine.
        coroutine = StartCoroutine(p3(two, two2, four));
    }

    /// <summary>
    /// sp3:指定一些大爆破***
    /// </summary>



    IEnumerator p3(int two, int two2, int four)
    {

        // The boss leaves through disapir, which takes about 4.1 s, and the bombs start 7 s in.
        StartCoroutine(disapir());
        yield return new WaitForSeconds(7);
        // four sets the Bomb order: 0 gives 0 then 3, 1 gives 1 then 2, 2 gives 3 then 0, 3 gives
        // 2 then 1, 3 s apart. Each bomb hits 2.5 s after it starts, so the last hit lands as this
        // block ends.
        switch (four)//定点炸弹崩掌 qamed谱面投影
        {
            case 0:
                Bomb(0);

                yield return new WaitForSeconds(3);
                Bomb(3);
                yield return new WaitForSeconds(2.5f);
                break;
            case 1:
                Bomb(1);

                yield return new WaitForSeconds(3);
                Bomb(2);
                yield return new WaitForSeconds(2.5f);
                break;
            case 2:
                Bomb(3);

                yield return new WaitForSeconds(3);
                Bomb(0);
                yield return new WaitForSeconds(2.5f);
                break;
            case 3:
                Bomb(2);

                yield return new WaitForSeconds(3);
                Bomb(1);
                yield return new WaitForSeconds(2.5f);
                break;
            default:
                break;
        }


        // Fade-in: the volume starts at 0 and rises by 0.05 ten times, 0.1 s apart, ending near
        // 0.5 after about 1 s.
        source.clip = clip;
        source.volume = 0;
        source.Play();
        for (int i = 0; i < 10; i++)
        {
            source.volume += 0.05f;
            yield return new WaitForSeconds(0.1f);
        }


        //////射线
        ///***星矢壁
        yield return new WaitForSeconds(1);

        // Particle system 9 and back3 come on together and stay on into p4.
        PlayParticleSystem(9);
        back3.SetActive(true);

        yield return new WaitForSeconds(2.5f);
        StartCoroutine(lockingArrow(loca16[0]));
        StartCoroutine(lockingArrow(loca16[3]));
        StartCoroutine(lockingArrow(loca16[12]));
        StartCoroutine(lockingArrow(loca16[15]));
        yield return new WaitForSeconds(5);

        // p4 starts with three new random draws, not with p3's arguments.
        coroutine = StartCoroutine(p4(_rand.Next(0, 2), _rand.Next(0, 2), _rand.Next(0, 4)));
    }
    /// <summary>
    /// Main loop phase, entered from p3 and after every p5. The boss appears and charges, fires
    /// rays chosen by area, then Bigbomb pairs with alternating rays, spray sweeps, arrows and fire
    /// sets. It ends with four-way arrows and hands over to p5 with the same arguments.
    /// </summary>
    IEnumerator p4(int two, int two2, int four)
    {
        StartCoroutine(apir());

        // apir finishes in 0.5 s. Charge starts 3 s in, and its effects come 3 s later, inside the
        // 5 s wait.
        yield return new WaitForSeconds(3);

        Charge();

        yield return new WaitForSeconds(5);

        // Areas 1 and 2 fire Ray(12) then Ray(34), and areas 3 and 4 the reverse, 2.5 s apart. A
        // yield inside a case pauses the whole phase.
        switch (CaraMove.instance.GetPlayerArea())
        {
            //右上
            case 1:
                //先一后二
                Ray(12);
                yield return new WaitForSeconds(2.5f);

                Ray(34);
                break;
            //左上
            case 2:

                Ray(12);
                yield return new WaitForSeconds(2.5f);

                Ray(34);
                break;
            //右下
            case 3:

                Ray(34);
                yield return new WaitForSeconds(2.5f);

                Ray(12);
                break;
            //左下
            case 4:

                Ray(34);
                yield return new WaitForSeconds(2.5f);

                Ray(12);
                break;
            default:
                break;
        }
        //3&4
        yield return new WaitForSeconds(5.5f);
        // Areas 1 and 4 fire 13 then 24; areas 2 and 3 the reverse.
        switch (CaraMove.instance.GetPlayerArea())
        {
            //横
            case 1:

                Ray(13);
                yield return new WaitForSeconds(2.5f);

                Ray(24);
                break;
            //横
            case 2:

                Ray(24);
                yield return new WaitForSeconds(2.5f);

                Ray(13);
                break;
            //横
            case 3:

                Ray(24);
                yield return new WaitForSeconds(2.5f);
                Ray(13);
                break;
            //横
            case 4:

                Ray(13);
                yield return new WaitForSeconds(2.5f);
                Ray(24);
                break;
            default:
                break;
        }
        //5&6--
        yield return new WaitForSeconds(5.5f);
        //双线
        //am3

        //爆破符one");
        if (two2 == 0)
        {
            // two2 picks bombs 1 and 4 or bombs 2 and 3, and ray order 23 then 14 or 14 then 23.
            // The next bomb block tests two2 == 1 to swap the pairs.
            Bigbomb(1);
            Bigbomb(4);
        }
        else
        {
            Bigbomb(2);
            Bigbomb(3);
        }
        yield return new WaitForSeconds(2.5f);
        //交替出现射线
        if (two2 == 0)
        {
            Ray(23);
            yield return new WaitForSeconds(2.5f);
            Ray(14);
        }
        else
        {
            Ray(14);
            yield return new WaitForSeconds(2.5f);
            Ray(23);
        }

        yield return new WaitForSeconds(7);
        //爆破符two
        if (two2 == 1)
        {
            Bigbomb(1);
            Bigbomb(4);
        }
        else
        {
            Bigbomb(2);
            Bigbomb(3);
        }
        yield return new WaitForSeconds(3);
        switch (CaraMove.instance.GetPlayerArea())
        {
            //横
            case 1:

                Ray(13);
                yield return new WaitForSeconds(2.5f);

                Ray(24);
                break;
            //横
            case 2:

                Ray(24);
                yield return new WaitForSeconds(2.5f);

                Ray(13);
                break;
            //横
            case 3:

                Ray(24);
                yield return new WaitForSeconds(2.5f);
                Ray(13);
                break;
            //横
            case 4:

                Ray(13);
                yield return new WaitForSeconds(2.5f);
                Ray(24);
                break;
            default:
                break;
        }

        //2-5   3-6??
        yield return new WaitForSeconds(7);
        if (two2 == 0)
        {
            Bigbomb(1);
            Bigbomb(4);
        }
        else
        {
            Bigbomb(2);
            Bigbomb(3);
        }
        yield return new WaitForSeconds(3);
        //前进a'b'
        if (two2 == 0)
        {
            // With two2 0 the boss moves to loca9 slot 6, otherwise to slot 0.
            PathMove(loca9[6], 1);
        }
        else
        {
            PathMove(loca9[0], 1);
        }
        yield return new WaitForSeconds(0.9f);
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.5f);
        //交替出现射线
        if (two2 == 0)
        {
            Ray(23);
            yield return new WaitForSeconds(2.5f);
            Ray(14);
        }
        else
        {
            Ray(14);
            yield return new WaitForSeconds(2.5f);
            Ray(23);
        }
        yield return new WaitForSeconds(5.5f);
        if (two2 == 0)
        {
            Bigbomb(1);
            Bigbomb(4);
        }
        else
        {
            Bigbomb(2);
            Bigbomb(3);
        }
        yield return new WaitForSeconds(2.5f);
        if (two2 == 0)
        {
            PathMove(loca9[2], 1.5f);
        }
        else
        {
            PathMove(loca9[8], 1.5f);
        }
        // A 1.45 s wait for a 1.5 s move, slightly past its 1.4 s facing limit.
        yield return new WaitForSeconds(1.45f);
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.5f);
        //交替出现射线
        if (two2 == 0)
        {
            Ray(24);
            yield return new WaitForSeconds(2.5f);
            Ray(13);
        }
        else
        {
            Ray(13);
            yield return new WaitForSeconds(2.5f);
            Ray(24);
        }
        yield return new WaitForSeconds(5.5f);
        if (two == 0)
        {
            PathMove(loca9[6], 1);
            yield return new WaitForSeconds(1);
            Bigbomb(1);
            Bigbomb(4);

            yield return new WaitForSeconds(2.5f);

            // spray has its own 2 s wind-up, so this sweep starts 2 s after the call. The second
            // spray starts 2.5 s later, while the first is still sweeping.
            StartCoroutine(spray(loca9[2], 1, 0));
            yield return new WaitForSeconds(2.5f);

            StartCoroutine(spray(loca9[6], 1, 0));
        }
        else
        {
            PathMove(loca9[0], 1);
            yield return new WaitForSeconds(1);
            Bigbomb(2);
            Bigbomb(3);

            yield return new WaitForSeconds(2.5f);

            StartCoroutine(spray(loca9[8], 1, 0));
            yield return new WaitForSeconds(2.5f);

            StartCoroutine(spray(loca9[0], 1, 0));
        }

        yield return new WaitForSeconds(3.5f);


        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(1.5f);
        if (two == 0)
        {
            Bigbomb(3);
            yield return new WaitForSeconds(2);
            // Each arrow is sent 2 s after a single Bigbomb.
            LickingArrow();
            yield return new WaitForSeconds(4);
            Bigbomb(2);
            yield return new WaitForSeconds(2);
            LickingArrow();
            yield return new WaitForSeconds(5);
            // A 1 s move followed by a 2 s wait, so the boss is settled and the facing has ended
            // before the bombs.
            PathMove(loca9[6], 1);
            yield return new WaitForSeconds(2);
            Bigbomb(1);
            Bigbomb(4);

            yield return new WaitForSeconds(2.5f);

            StartCoroutine(spray(loca9[2], 1, 0));
            yield return new WaitForSeconds(2.5f);

            StartCoroutine(spray(loca9[6], 1, 0));
        }
        else
        {
            Bigbomb(4);
            yield return new WaitForSeconds(2);
            LickingArrow();
            yield return new WaitForSeconds(4);
            Bigbomb(1);
            yield return new WaitForSeconds(2);
            LickingArrow();
            yield return new WaitForSeconds(5);
            PathMove(loca9[0], 1);
            yield return new WaitForSeconds(2);
            Bigbomb(2);
            Bigbomb(3);

            yield return new WaitForSeconds(2.5f);

            StartCoroutine(spray(loca9[8], 1, 0));
            yield return new WaitForSeconds(2.5f);

            StartCoroutine(spray(loca9[0], 1, 0));
        }

        yield return new WaitForSeconds(3.5f);


        PathMove(_center, 1);
        yield return new WaitForSeconds(0.9f);//减去回转时间
        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(1.5f);

        if (two2 == 0)
        {
            // two2 chooses loca16 slot 0 or slot 12 as the starting point of this segment.
            PathMove(loca16[0], 1);
            yield return new WaitForSeconds(1);

            transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);

            yield return new WaitForSeconds(0.55f);
            Ray(23);
            yield return new WaitForSeconds(2.5f);

            Ray(14);

            yield return new WaitForSeconds(0.25f);
            //扫射-落点混落点free
            StartCoroutine(fireCire(f));

            yield return new WaitForSeconds(5.5f);
            // keepduration 4.65 stretches the damage ticks to 5.65 s while the move itself takes 1
            // s. The chain of moves below starts 2.9 s in, during the ticks and before spray stops
            // particle system 4.
            StartCoroutine(spray(loca16[0], 1, 4.65f));
            yield return new WaitForSeconds(2.9f);

        
            // Each move is issued 0.9 s after the previous one, just as that move's facing would
            // end. This restarts the facing timer every time, so the boss keeps facing until the
            // last move's timer runs out.
            PathMove(loca16[15], 1);
            yield return new WaitForSeconds(0.9f);
            PathMove(loca9[0], 1);
            yield return new WaitForSeconds(0.9f);
            PathMove(loca9[8], 1);
            yield return new WaitForSeconds(0.9f);

            PathMove(loca16[5], 1);
            yield return new WaitForSeconds(0.9f);
            PathMove(loca16[10], 0.75f);
            
        }
        else
        {
            PathMove(loca16[12], 1);
            yield return new WaitForSeconds(1);
            
            transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
            yield return new WaitForSeconds(0.55f);
            Ray(14);
            yield return new WaitForSeconds(2.5f);

            Ray(23);
            yield return new WaitForSeconds(0.25f);
            //扫射-落点混落点free
            StartCoroutine(fireCire(f));
            yield return new WaitForSeconds(5.5f);

            StartCoroutine(spray(loca16[12], 1, 4.65f));
            yield return new WaitForSeconds(2.9f);

            PathMove(loca16[3], 1);
            yield return new WaitForSeconds(0.9f);
            PathMove(loca9[6], 1);
            yield return new WaitForSeconds(0.9f);
            PathMove(loca9[2], 1);
            yield return new WaitForSeconds(0.9f);

            PathMove(loca16[9], 1);
            yield return new WaitForSeconds(0.9f);
            PathMove(loca16[6], 0.75f);
                      
        }

        yield return new WaitForSeconds(0.65f);
        // A 0.5 s move gives 0.4 s of facing, matched by the 0.4 s wait before the rotation tween.
        PathMove(_center, 0.5f);
        yield return new WaitForSeconds(0.4f);



        transform.DORotateQuaternion(Quaternion.Euler(Vector3.zero), 0.5f);
        yield return new WaitForSeconds(0.55f);
        // Same ray pairing by area as at the start of p4.
        switch (CaraMove.instance.GetPlayerArea())
        {
            //横
            case 1:
                //先一后二
                Ray(12);
                yield return new WaitForSeconds(2.5f);

                Ray(34);
                break;
            //横
            case 2:

                Ray(12);
                yield return new WaitForSeconds(2.5f);

                Ray(34);
                break;
            //横
            case 3:

                Ray(34);
                yield return new WaitForSeconds(2.5f);

                Ray(12);
                break;
            //横
            case 4:

                Ray(34);
                yield return new WaitForSeconds(2.5f);

                Ray(12);
                break;
            default:
                break;
        }
        //3&4
        yield return new WaitForSeconds(5.5f);
        //终章马赛克
        if (two == 0)
        {
           
            // Ten-slot fire sets: 0, 1, 2, 3, 12, 13, 14 and 15, plus either 5 and 10 or 6 and 9.
            StartCoroutine(fireCire(new int[] { 0, 1, 2, 3, 12, 13, 14, 15, 5, 10 }));//someeasy
            yield return new WaitForSeconds(1.5f);
            Bigbomb(1);
            Bigbomb(4);
        }
        else
        {


            StartCoroutine(fireCire(new int[] { 0, 1, 2, 3, 12, 13, 14, 15, 6, 9 }));//someeasy
            yield return new WaitForSeconds(1.5f);
            Bigbomb(2);
            Bigbomb(3);
        }
        yield return new WaitForSeconds(4.5f);
        switch (CaraMove.instance.GetPlayerArea())
        {
            //横
            case 1:

                Ray(13);
                yield return new WaitForSeconds(2.5f);

                Ray(24);
                break;
            //横
            case 2:

                Ray(24);
                yield return new WaitForSeconds(2.5f);

                Ray(13);
                break;
            //横
            case 3:

                Ray(24);
                yield return new WaitForSeconds(2.5f);
                Ray(13);
                break;
            //横
            case 4:

                Ray(13);
                yield return new WaitForSeconds(2.5f);
                Ray(24);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(8.5f);
        // The reverse test on two, so the other ten-slot set fires this time.
        if (two == 1)
        {

            StartCoroutine(fireCire(new int[] { 0, 1, 2, 3, 12, 13, 14, 15, 5, 10 }));//someeasy
        }
        else
        {


            StartCoroutine(fireCire(new int[] { 0, 1, 2, 3, 12, 13, 14, 15, 6, 9 }));//someeasy
        }
        yield return new WaitForSeconds(2.5f);

        // Three bombs per area, then two rays 2.5 s apart: area 1 leaves out 3, area 2 leaves out
        // 4, area 3 leaves out 1, and area 4 leaves out 2.
        switch (CaraMove.instance.GetPlayerArea())
        {
            //右上
            case 1:

                Bigbomb(1);
                Bigbomb(2);

                Bigbomb(4);
                yield return new WaitForSeconds(3);
                //交替出现射线
                Ray(23);
                yield return new WaitForSeconds(2.5f);
                Ray(14);
                break;
            //左上
            case 2:
                Bigbomb(1);
                Bigbomb(3);

                Bigbomb(2);
                yield return new WaitForSeconds(3);
                //交替出现射线
                Ray(14);
                yield return new WaitForSeconds(2.5f);
                Ray(23);
                break;
            //右下
            case 3:

                Bigbomb(4);
                Bigbomb(2);

                Bigbomb(3);
                yield return new WaitForSeconds(3);//交替出现射线
                Ray(14);
                yield return new WaitForSeconds(2.5f);
                Ray(23);
                break;
            //左下
            case 4:
                Bigbomb(1);
                Bigbomb(3);

                Bigbomb(4);
                yield return new WaitForSeconds(3);//交替出现射线
                Ray(23);
                yield return new WaitForSeconds(2.5f);
                Ray(14);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(4);
        StartCoroutine(lockingArrow(loca16[0]));
        StartCoroutine(lockingArrow(loca16[3]));
        StartCoroutine(lockingArrow(loca16[12]));
        StartCoroutine(lockingArrow(loca16[15]));
        // p4 ends with the four-way arrows and a 7 s gap. p5 receives the same two, two2 and four.
        yield return new WaitForSeconds(7);

        /////////way1进入最终通道


        coroutine = StartCoroutine(p5(two, two2, four));
    }
    /// <summary>
    /// Hidden phase between p4 passes. It runs disapir, a Bigbomb pair and a Bomb pair chosen by
    /// two2, an eight-slot fire set, and Bomb pairs chosen by four. On the first pass it then
    /// repeats those Bomb pairs; on later passes it mixes the same pairs with aimed arrows. It
    /// finishes with the four-way arrows and a return to p4 with new draws.
    /// </summary>
    IEnumerator p5(int two, int two2, int four)
    {
        StartCoroutine(disapir());

        yield return new WaitForSeconds(4);

        // Bigbomb 1 and 4 go with Bombs 0 then 3, and Bigbomb 2 and 3 with Bombs 2 then 1.
        if (two2 == 0)
        {
            Bigbomb(1);
            Bigbomb(4);

        }
        else
        {
            Bigbomb(2);
            Bigbomb(3);

        }

        yield return new WaitForSeconds(3);
        ////爆破符 <--新加引入阶段----
        if (two2 == 0)
        {

            Bomb(0);


            yield return new WaitForSeconds(2.5f);
            Bomb(3);
        }
        else
        {
            Bomb(2);


            yield return new WaitForSeconds(2.5f);
            Bomb(1);
        }
        yield return new WaitForSeconds(1);



        ////激光++强优先
        #region
        if (two2 == 0)
        {
            // The two eight-slot sets split all sixteen slots between them.
            StartCoroutine(fireCire(new int[] { 1, 3, 4, 6, 9, 11, 12, 14 }));
        }
        else
        {
            StartCoroutine(fireCire(new int[] { 0, 2, 5, 7, 8, 10, 13, 15 }));
        }
        #endregion

        yield return new WaitForSeconds(1.5f);
        // Same four-to-Bomb order as in p3, but 2.5 s apart instead of 3.
        switch (four)
        {
            case 0:
                Bomb(0);

                yield return new WaitForSeconds(2.5f);
                Bomb(3);
                break;
            case 1:
                Bomb(1);

                yield return new WaitForSeconds(2.5f);
                Bomb(2);
                break;
            case 2:
                Bomb(3);

                yield return new WaitForSeconds(2.5f);
                Bomb(0);
                break;
            case 3:
                Bomb(2);

                yield return new WaitForSeconds(2.5f);
                Bomb(1);
                break;
            default:
                break;
        }
        yield return new WaitForSeconds(1);


        // counta_ is 0 only during the first p5 pass.
        if (counta_ == 0)
        {
            yield return new WaitForSeconds(1.5f);
            switch (four)
            {
                case 0:
                    Bomb(0);

                    yield return new WaitForSeconds(2.5f);
                    Bomb(3);
                    break;
                case 1:
                    Bomb(1);

                    yield return new WaitForSeconds(2.5f);
                    Bomb(2);
                    break;
                case 2:
                    Bomb(3);

                    yield return new WaitForSeconds(2.5f);
                    Bomb(0);
                    break;
                case 3:
                    Bomb(2);

                    yield return new WaitForSeconds(2.5f);
                    Bomb(1);
                    break;
                default:
                    break;
            }
        }
        else
        {
            // Later passes add pairs of LickingArrow calls 1 s apart around the bombs. Each arrow
            // locks where the target stands when it is called.
            LickingArrow();
            yield return new WaitForSeconds(1);
            LickingArrow();
            yield return new WaitForSeconds(0.5f);
            switch (four)
            {
                case 0:
                    Bomb(0);
                    yield return new WaitForSeconds(0.5f);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    Bomb(3);
                    break;
                case 1:
                    Bomb(1);
                    yield return new WaitForSeconds(0.5f);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    Bomb(2);
                    break;
                case 2:
                    Bomb(3);
                    yield return new WaitForSeconds(0.5f);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    Bomb(0);
                    break;
                case 3:
                    Bomb(2);
                    yield return new WaitForSeconds(0.5f);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    LickingArrow();
                    yield return new WaitForSeconds(1);
                    Bomb(1);
                    break;
                default:
                    break;
            }
        }
        

        yield return new WaitForSeconds(1);


        StartCoroutine(lockingArrow(loca16[0]));
        StartCoroutine(lockingArrow(loca16[3]));
        StartCoroutine(lockingArrow(loca16[12]));
        StartCoroutine(lockingArrow(loca16[15]));

        yield return new WaitForSeconds(5);
        // Counted before going back to p4, so every pass after the first takes the arrow branch.
        counta_++;
        // A new p4 with new draws, so the p4 and p5 cycle repeats with changing variants.
        coroutine = StartCoroutine(p4(_rand.Next(0, 2), _rand.Next(0, 2), _rand.Next(0, 4)));
    }

    /// <summary>
    /// A wind-up, then a single sweep: a 2 s clock entry and casting animation, a PathMove to targ
    /// over duration, and particle system 4 with damage ticks from shi for duration + keepduration,
    /// after which the particles stop. Example: duration 1 and keepduration 0 give a 1 s sweep with
    /// about 10 ticks, finished 3 s after the call.
    /// </summary>
    IEnumerator spray(Vector3 targ, float duration, float keepduration = 0)
    {
        clock.SetClocks(0, 2, "Spray");
        animator.SetBool("casting", true);
        yield return new WaitForSeconds(2);
        animator.SetBool("casting", false);
        PathMove(targ, duration);

        PlayParticleSystem(4);
        // shi runs on its own while this coroutine waits the same span, so the particles stop when
        // the ticks do.
        StartCoroutine(shi(duration + keepduration));
        yield return new WaitForSeconds(duration + keepduration);
        StopParticleSystem(4);
    }
}
