/*
 * Runs a boss fight as timed coroutine schedules, chosen in Start from _difficulty, that start
 * attack coroutines after fixed delays. Most attacks follow one shape: set a countdown on the
 * clock, spawn a warning area, wait, assign the damage field through GetDamage, then spawn the hit
 * at the same position or angle. crash also moves the boss to one of the _locations markers and
 * can chain stone drops onto the target. maze drops stones on fixed entries of locations_stones,
 * in patterns that Maze takes in the order held by mazeOrder. MoveCamera pans the camera by
 * counted steps, and the hard schedules pass follow-on schedules to LineChange along with HP
 * thresholds set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.UI;
using UnityEngine;
using Cinemachine;

/// <summary>
/// Sizes the code relies on: animators needs at least four entries, because lanes 0-3 index it in
/// attacks. _locations needs at least seven, because crash is given locations 0 to 6 and the hard
/// schedule reads index 5. _audios needs at least four, because slots 0 to 3 are played.
/// </summary>
public class Boss_tractor : Boss
{
    /// <summary>
    /// Lane animators. attacks moves and animates only animators[i] for lane i, while crash and
    /// ReserAnimators drive every entry together.
    /// </summary>
    public Animator[] animators;
    #region//主动技能
    /// <summary>
    /// Pattern numbers that Maze walks through. Start fills it with 0 to 7 and passes it to
    /// CaraMove.RandOrder, and each Maze call then reads it at index count.
    /// </summary>
    int[] mazeOrder;
    #endregion
    /// <summary>
    /// attackTarget and Trangle call StartCheck on this and read its _area half a second later as
    /// the lane or row to strike. attacks and trangles act only on the values 0 to 3.
    /// </summary>
    public StartByCollider byCollider;
    /// <summary>
    /// Taken from this GameObject in Awake.
    /// </summary>
    BoxCollider2D boxCollider;

    /// <summary>
    /// Landing spots for crash, picked by its location argument. After the hit, the boss is placed
    /// on the world position of the chosen spot. The hard schedule also reads the x of index 5.
    /// </summary>
    public GameObject[] _locations;

    /// <summary>
    /// Cached in Start from mainCamera. Both MoveCamera overloads tween this transform's x.
    /// </summary>
    Transform mainCameraTransform;
    /// <summary>
    /// Counts MoveCamera calls, shared by both overloads. Each call aims at an absolute x, the step
    /// times this count, rather than adding to the current position. With the step of 24, the first
    /// three pans aim at -24, -48 and -72.
    /// </summary>
    int moveCounta = 0;

    /// <summary>
    /// Sound slots as this class uses them: 0 when a lane strike lands, 1 at the start of a crash
    /// when its audio flag is true, 2 for each stone wave and at both ends of maze, and 3 when the
    /// crash slam lands.
    /// </summary>
    public NumberPool[] _audios;
    /// <summary>
    /// Root object handed to GetlocationGameObjects in Start. The list that call returns becomes
    /// locations_stones.
    /// </summary>
    public GameObject location_stone;
    /// <summary>
    /// Stone drop spots for maze. Its cases index entries 4 through 31, so the list must hold at
    /// least 32 entries.
    /// </summary>
    List<GameObject> locations_stones;
    /// <summary>
    /// Sets per-instance state and caches components before Start launches a schedule, so every
    /// coroutine finds them ready.
    /// </summary>
    private void Awake()
    {
        // The limits are fractions of HP. With an HP of 1000 they come to 600, 750 and 500. The
        // hard schedules pass Hp_Limit_2 and Hp_Limit_3 to LineChange.
        Hp_Limit_1 = HP * 3 / 5;
        Hp_Limit_2 = HP * 3 / 4;
        Hp_Limit_3 = HP / 2;
        // Three empty slots, each null until something assigns it.
        _shields = new ParticleSystem[3];
        boxCollider = GetComponent<BoxCollider2D>();
        rotation = 0;
        isTurnAround = false;
        // InfactHP starts equal to HP.
        InfactHP = HP;
        SpriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
    }
    /// <summary>
    /// Runs once per physics step and advances the three countdown helpers in the same fixed order
    /// every step.
    /// </summary>
    private void FixedUpdate()
    {
        RotationTurnningCoundDown();
        DashDetalTime();
        RotationTurnningAngleCoundDown();
    }
    /// <summary>
    /// The order of steps matters. StartCoroutine runs the chosen schedule at once, up to its first
    /// yield, and every schedule's first yield is a 4 second wait reached before any attack. So
    /// mainCameraTransform, locations_stones and mazeOrder, set further down, are ready before
    /// MoveCamera, maze or Maze can touch them. clock must be set first because the schedules'
    /// attacks call it.
    /// </summary>
    void Start()
    {
        // Stops every particle system, so none is playing when the opening attacks begin.
        Resetparticiles();
        clock = _clock.GetComponent<CreatAnyUI>();
        StartTimeLine(_difficulty);
        // GameObject.Find returns null when no active object is named DOWN. Reading transform from
        // null would then throw, and the rest of Start would not run, so the scene needs that
        // object.
        _safePoint = GameObject.Find("DOWN").transform.position;

        ResetTargetObj();
        SetDamageFly();
        mainCameraTransform = mainCamera.transform;
        // Must run before any maze pattern fires. The earliest one comes well after the opening 4
        // second wait.
        locations_stones = GetlocationGameObjects(location_stone);


        // Starts as one number for each of maze cases 0 to 7. Cases 8 and 9 are reached only
        // through the direct maze(road_1 + 8, ...) calls in the hard schedules.
        mazeOrder = new int[8] { 0, 1, 2, 3, 4, 5, 6, 7 };
        CaraMove.RandOrder(mazeOrder);
    }
    /// <summary>
    /// easy and hard keep their handle in the coroutine field, and hard sets _damage_Plus before it
    /// starts. The test branch starts Test without storing a handle. Any other difficulty value
    /// starts nothing, so the boss stays idle.
    /// </summary>
    void StartTimeLine(difficulty difficulty)
    {
        switch (difficulty)
        {
            case difficulty.easy:
                coroutine = StartCoroutine(TimeLine_easy());
                break;
            case difficulty.hard:
                _damage_Plus = true;
                coroutine = StartCoroutine(TimeLine_Hard());
                break;
            case difficulty.test:
                StartCoroutine(Test());
                break;
        }
    }
    /// <summary>
    /// After 4 seconds, crashes onto location 6 without the crash sound. After 12 more seconds,
    /// loops forever: every 12 seconds it crashes onto location 0 with one stone and pans the
    /// camera with step 8. The pans aim at -8, -16 and -24 as moveCounta grows.
    /// </summary>
    IEnumerator Test()
    {
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        yield return new WaitForSeconds(4f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 6, 1, false));
        yield return new WaitForSeconds(12);
        while (true)
        {
            StartCoroutine(crash(enemy.ClockLotation.mid, 0, 1));
            MoveCamera(8);
            yield return new WaitForSeconds(12);
        }
    }
    /// <summary>
    /// An opening part followed by an endless loop. Every crash slams 8 seconds after it starts and
    /// places the boss on its spot at 8.25 seconds. The opening crash starts at 4 seconds, then
    /// crashes onto locations 0, 1 and 2 start at 18, 21 and 24 seconds. The boss therefore lands
    /// on those spots at 26.25, 29.25 and 32.25 seconds.
    /// </summary>
    IEnumerator TimeLine_easy()
    {
        int road = _rand.Next(2);
        yield return new WaitForSeconds(4f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 6, 1, false));
        yield return new WaitForSeconds(14);
        StartCoroutine(crash(enemy.ClockLotation.rightDown, 0, 1));
        yield return new WaitForSeconds(3);
        StartCoroutine(crash(enemy.ClockLotation.rightDown, 1, 1, false));
        yield return new WaitForSeconds(3);
        StartCoroutine(crash(enemy.ClockLotation.rightDown, 2, 1, false));
        yield return new WaitForSeconds(10);
        // Each pass opens with three crashes one second apart onto locations 3, 4 and 5, and only
        // the first plays the crash sound. MoveCamera() here binds to the parameterless overload,
        // so each pass opening moves the target x by another 24.
        while (true)
        {
            StartCoroutine(crash(enemy.ClockLotation.leftDown, 3, 1));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 4, 1, false));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.leftUp, 5, 1, false));
            MoveCamera();
            yield return new WaitForSeconds(12);
            // Posion aims once, at the target's angle at this moment, and hits 3 seconds later.
            // The 3 second waits around it let each potion land before the next starts.
            Posion();
            yield return new WaitForSeconds(3);
            // attackTarget takes 0.5 seconds to read byCollider and then 2 seconds to strike, so
            // this lane hit lands 2.5 seconds after the call.
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            Posion();
            yield return new WaitForSeconds(3);
            Posion();
            yield return new WaitForSeconds(3);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            Posion();
            yield return new WaitForSeconds(3);
            // All four lanes start in the same frame, so every lane is warned and struck together,
            // 2 seconds later.
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(3);
            Posion();
            yield return new WaitForSeconds(3);
            // The potion and the crash one and a half seconds later run together. The potion lands
            // at 3 seconds, while the crash is still in its 8 second warning.
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(1.5f);
            StartCoroutine(crash(enemy.ClockLotation.right, 3, 1));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(11);
            // Trangle strikes a row picked from byCollider._area half a second after the call, at
            // the boss's x. The hit lands 3.5 seconds after the call.
            Trangle(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3);
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion(enemy.ClockLotation.right));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            // reject runs for 6.4 seconds from here. The 5.5 second wait means the crash below
            // starts while its last pulses are still firing.
            StartCoroutine(reject(enemy.ClockLotation.right));
            yield return new WaitForSeconds(5.5f);
            StartCoroutine(crash(enemy.ClockLotation.left, 1, 1));
            yield return new WaitForSeconds(1);
            // These row strikes follow the boss's current x, which the crash onto location 1 just
            // started will change once it lands 8.25 seconds later.
            Trangle(enemy.ClockLotation.right);
            yield return new WaitForSeconds(3);
            Trangle(enemy.ClockLotation.right);
            yield return new WaitForSeconds(8);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(1);
            Trangle(enemy.ClockLotation.right);
            yield return new WaitForSeconds(3);
            Trangle(enemy.ClockLotation.right);
            yield return new WaitForSeconds(2);
            StartCoroutine(crash(enemy.ClockLotation.left, 2, 1));
            yield return new WaitForSeconds(1);
            Trangle(enemy.ClockLotation.right);
            yield return new WaitForSeconds(3);
            Trangle(enemy.ClockLotation.right);
            yield return new WaitForSeconds(8);
            Posion();
            yield return new WaitForSeconds(3);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2f);
            StartCoroutine(posion(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            Posion();
            yield return new WaitForSeconds(3);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(3);
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            Posion();
            yield return new WaitForSeconds(3);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            // The same three-crash opening as at the top of the loop, followed by another 24 step
            // camera pan.
            StartCoroutine(crash(enemy.ClockLotation.leftDown, 3, 1));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 4, 1, false));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.leftUp, 5, 1, false));
            MoveCamera();
            yield return new WaitForSeconds(12);
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion(enemy.ClockLotation.right));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(3);
            // Three target strikes 3.25 seconds apart. Each lasts 2.5 seconds, so they do not
            // overlap.
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.25f);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.25f);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.25f);
            // Two full four-lane volleys 4 seconds apart. Each resolves in 2.75 seconds, counting
            // the animator's return.
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
        }
    }
    /// <summary>
    /// A looping schedule made of the same attacks as the easy loop, with longer waits: 4 to 6
    /// seconds where the easy loop mostly uses 3. Its crashes show the clock in the mid slot.
    /// </summary>
    IEnumerator TimeLine_easy_31()
    {
        // road is drawn but no branch here reads it.
        int road = _rand.Next(2);
        while (true)
        {
            StartCoroutine(crash(enemy.ClockLotation.leftDown, 3, 1));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 4, 1, false));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.leftUp, 5, 1, false));
            MoveCamera();
            yield return new WaitForSeconds(13);
            Posion();
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(5);
            Posion();
            yield return new WaitForSeconds(4);
            Posion();
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(5);
            Posion();
            yield return new WaitForSeconds(4);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(6);
            Posion();
            yield return new WaitForSeconds(4);
            Posion();
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(5);
            Posion();
            yield return new WaitForSeconds(4);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(6);
            StartCoroutine(crash(enemy.ClockLotation.mid, 3, 1));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(11);
            Trangle(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5);
            StartCoroutine(posion(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion(enemy.ClockLotation.right));
            yield return new WaitForSeconds(4);
            // Reject() shows its clock in the mid slot. Its four pulses end 6.4 seconds in, which
            // fits inside the 6.5 second wait.
            Reject();
            yield return new WaitForSeconds(6.5f);
            Trangle(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5);
            // With one stone, this crash ends its stone 11.8 seconds after it starts. The 13
            // second wait leaves the arena clear before Reject follows.
            StartCoroutine(crash(enemy.ClockLotation.mid, 1, 1));
            yield return new WaitForSeconds(13);
            Reject();
            yield return new WaitForSeconds(6);
            StartCoroutine(crash(enemy.ClockLotation.mid, 2, 1));
            yield return new WaitForSeconds(13);
            Posion();
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(5);
            Posion();
            yield return new WaitForSeconds(4);
            Posion();
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(5);
            Posion();
            yield return new WaitForSeconds(4);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(6);
            Posion();
            yield return new WaitForSeconds(4);
            Posion();
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(5);
            Posion();
            yield return new WaitForSeconds(4);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(6);
            StartCoroutine(crash(enemy.ClockLotation.leftDown, 3, 1));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 4, 1, false));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.leftUp, 5, 1, false));
            MoveCamera();
            yield return new WaitForSeconds(13);
            Posion();
            yield return new WaitForSeconds(4);
            Posion();
            yield return new WaitForSeconds(3);
            Posion();
            yield return new WaitForSeconds(5);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(5);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(5);
        }
    }

    /// <summary>
    /// road and road_1 are drawn once here and stay fixed for the whole coroutine, so every pass of
    /// the loop repeats the same lane orders. The opening starts seven crashes 0.25 seconds apart
    /// with moveduration 0, so no move tween plays. The boss snaps through locations 6, 0, 1, 2, 3,
    /// 4 and 5 in turn, between 12.25 and 13.75 seconds. Each crash also drops one stone.
    /// </summary>
    IEnumerator TimeLine_Hard()
    {
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        yield return new WaitForSeconds(4f);
        // The sixth argument is 0, so crash skips its move tween, and the boss only jumps when
        // each slam lands. Only the seventh crash of the series shakes for 1 second; the others
        // shake for 0.2.
        StartCoroutine(crash(enemy.ClockLotation.mid, 6, 1, false, 0.2f, 0));
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 0, 1, false, 0.2f, 0));
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 1, 1, false, 0.2f, 0));
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 2, 1, false, 0.2f, 0));
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 3, 1, false, 0.2f, 0));
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 4, 1, false, 0.2f, 0));
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(crash(enemy.ClockLotation.mid, 5, 1, false, 1f, 0));
        yield return new WaitForSeconds(2f);
        // _x is taken from _locations[5] before the camera pan. DOLocalMoveX moves the boss to it
        // over 2 seconds, 4.5 seconds later. Debug.Log only prints the value to the console.
        float _x = _locations[5].transform.position.x;
        Debug.Log(_x);
        MoveCamera();
        yield return new WaitForSeconds(4.5f);
        transform.DOLocalMoveX(_x, 2f);
        // Three stones 0.25 seconds apart, each aimed where targetGameObject stands at the moment
        // of its call.
        Stone();
        yield return new WaitForSeconds(0.25f);
        Stone();
        yield return new WaitForSeconds(0.25f);
        Stone();
        yield return new WaitForSeconds(0.25f);
        yield return new WaitForSeconds(6f);
        // Three stones follow this crash. Its last stone lands about 14.8 seconds after the start,
        // inside the 2 plus 14 seconds waited before the next attack.
        StartCoroutine(crash(enemy.ClockLotation.mid, 3, 3));
        yield return new WaitForSeconds(2);
        MoveCamera();
        yield return new WaitForSeconds(14f);
        StartCoroutine(attackTarget(enemy.ClockLotation.mid));
        yield return new WaitForSeconds(3);
        StartCoroutine(attackTarget(enemy.ClockLotation.mid));
        yield return new WaitForSeconds(2.75f);
        // Calling TimeLine_Hard_1() only builds its enumerator. None of its body, including its
        // own road draws, runs until something starts it. Its body repeats this schedule from the
        // crash onto location 1 further down, and TimeLine_Hard_2 repeats it from the crash onto
        // location 2. A change to this sequence or to its loop needs the same edit in both of
        // those methods.
        LineChange(Hp_Limit_2, TimeLine_Hard_1());
        yield return new WaitForSeconds(0.25f);
        // Lane sweep with one second between lanes. With road 0, this sweep runs 0, 1, 2, 3. The
        // next block tests road == 1, so its sweep runs 3, 2, 1, 0. With road 1 both are reversed,
        // so the two sweeps always run in opposite directions.
        if (road == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
                yield return new WaitForSeconds(1);
            }
        }
        else
        {
            for (int i = 3; i >= 0; i--)
            {
                Attacks(i);
                yield return new WaitForSeconds(1);
            }
        }
        yield return new WaitForSeconds(2);
        if (road == 1)
        {
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
                yield return new WaitForSeconds(1);
            }
        }
        else
        {
            for (int i = 3; i >= 0; i--)
            {
                Attacks(i);
                yield return new WaitForSeconds(1);
            }
        }
        yield return new WaitForSeconds(2.25f);
        LineChange(Hp_Limit_2, TimeLine_Hard_1());
        yield return new WaitForSeconds(0.25f);
        // road_1 picks the leading pair. With road_1 0, lanes 0 and 2 strike first and lanes 1 and
        // 3 follow 2.5 seconds later. The next block tests road_1 == 1, so it leads with the other
        // pair and uses only a 1 second gap.
        if (road_1 == 0)
        {
            Attacks(0);
            Attacks(2);
            yield return new WaitForSeconds(2.5f);
            Attacks(1);
            Attacks(3);
        }
        else
        {
            Attacks(1);
            Attacks(3);
            yield return new WaitForSeconds(2.5f);
            Attacks(0);
            Attacks(2);
        }
        yield return new WaitForSeconds(2.75f);
        LineChange(Hp_Limit_2, TimeLine_Hard_1());
        yield return new WaitForSeconds(0.25f);
        if (road_1 == 1)
        {
            Attacks(0);
            Attacks(2);
            yield return new WaitForSeconds(1);
            Attacks(1);
            Attacks(3);
        }
        else
        {
            Attacks(1);
            Attacks(3);
            yield return new WaitForSeconds(1);
            Attacks(0);
            Attacks(2);
        }
        yield return new WaitForSeconds(4);
        // With Stonestimes 3, the last stone lands about 14.8 seconds after the start. The 15.75
        // second wait covers it.
        StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3));
        yield return new WaitForSeconds(15.75f);
        // The second hand-off passes Hp_Limit_3 and a fresh TimeLine_Hard_2 enumerator.
        LineChange(Hp_Limit_3, TimeLine_Hard_2());
        yield return new WaitForSeconds(0.25f);
        // Tracks the target for 3 seconds, then sprays the frozen spot 3 seconds later. The 6.5
        // second wait clears those 6 seconds.
        Trangle_locking();
        yield return new WaitForSeconds(6.5f);
        StartCoroutine(looking_trangles(enemy.ClockLotation.left));
        yield return new WaitForSeconds(4);
        StartCoroutine(attackTarget(enemy.ClockLotation.right));
        yield return new WaitForSeconds(3);
        StartCoroutine(looking_trangles(enemy.ClockLotation.left));
        yield return new WaitForSeconds(1);
        StartCoroutine(attackTarget(enemy.ClockLotation.mid));
        yield return new WaitForSeconds(3);
        StartCoroutine(attackTarget(enemy.ClockLotation.right));
        yield return new WaitForSeconds(3);
        // This crash has sound and a 0.5 second move tween. The loop's first crash starts 0.75
        // seconds later, so the boss lands on location 2 and then on location 3, 0.75 seconds
        // apart.
        StartCoroutine(crash(enemy.ClockLotation.mid, 2, 3, true, 0.5f));
        yield return new WaitForSeconds(0.75f);
        // Each pass makes four Maze calls and one direct maze call with case 8 or 9. With count
        // wrapping at 8, two passes use every mazeOrder entry once.
        while (true)
        {
            StartCoroutine(crash(enemy.ClockLotation.mid, 3, 3, false));
            // Maze starts in the same frame as the crash. Its stones fall within about 5.7
            // seconds, well inside the crash's 8 second warning.
            Maze();
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(15f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            // posion_locking takes 6 seconds: 3 of tracking and 3 of warning. The 6.5 second waits
            // keep the two runs from overlapping.
            LockingPosion();
            yield return new WaitForSeconds(6.5f);
            LockingPosion();
            yield return new WaitForSeconds(6.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.left));
            yield return new WaitForSeconds(4);
            if (road_1 == 0)
            {
                // attacks(i, right) is the same lane strike as Attacks(i), but its countdown goes
                // to the right clock slot. This keeps it apart from the spray still counting in
                // the left slot.
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.left));
            yield return new WaitForSeconds(4);
            if (road_1 == 1)
            {
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(4);
            // reject pulses between 4.75 and 6.4 seconds from here. The locked sprays starting 2
            // seconds in overlap those pulses.
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(4.5f);
            // The second Maze of the pass. It starts 1 second before the crash pair, so the stones
            // and the crash warning overlap.
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 2, 3, false));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(15f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            // Spaced 3.5 seconds apart, two locking potions overlap. The second starts tracking
            // while the first's warning is still up.
            StartCoroutine(posion_locking(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(posion_locking(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(posion_locking(enemy.ClockLotation.right));
            yield return new WaitForSeconds(2);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion_locking(enemy.ClockLotation.right));
            yield return new WaitForSeconds(12);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 0, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3, false));
            yield return new WaitForSeconds(2);
            // Together with the 2 seconds before it, this wait gives 15 seconds after the crash
            // pair before the volley.
            yield return new WaitForSeconds(13f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            if (road_1 == 0)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(3);
            if (road_1 == 1)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(3);
            if (road == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            if (road == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(6);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(1);
            // This crash pair shows its clocks in the left slot, so the locked sprays around it
            // can use the right slot.
            StartCoroutine(crash(enemy.ClockLotation.left, 2, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.left, 3, 3, false));
            yield return new WaitForSeconds(1);
            MoveCamera();
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(15);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            // Acceptive fires its four pulses between 4.9 and 6.4 seconds from here, while the
            // crash started 1 second later is still in its warning.
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.right, 1, 3));
            yield return new WaitForSeconds(15);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(crash(enemy.ClockLotation.right, 2, 3));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(13);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(0.5f);
            // With Stonestimes 0, each crash in this pair ends with one shake and no stones, 8.25
            // seconds after its start. The 9 second wait covers it.
            StartCoroutine(crash(enemy.ClockLotation.right, 0, 0, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.right, 1, 0, false));
            yield return new WaitForSeconds(9);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 2, 0, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            // The last crash of this pair shakes for 1.5 seconds instead of the default 1.
            StartCoroutine(crash(enemy.ClockLotation.mid, 3, 0, false, 1.5f));
            yield return new WaitForSeconds(1.5f);
            MoveCamera();
            yield return new WaitForSeconds(7);
            StartCoroutine(Acceptive(enemy.ClockLotation.leftDown));
            yield return new WaitForSeconds(1.75f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.leftUp));
            yield return new WaitForSeconds(2);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 1, 3, true, 0.5f));
            // road_1 + 8 selects maze case 8 or 9, outside the 0 to 7 that mazeOrder starts with.
            // It starts in the same frame as the crash.
            StartCoroutine(maze(road_1 + 8, 0.375f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 2, 3, false));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.leftDown));
            yield return new WaitForSeconds(10);
            // All four lanes strike together, each showing its countdown in the right slot.
            for (int i = 0; i < 4; i++)
            {
                StartCoroutine(attacks(i, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(2);
            if (road == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            if (road_1 == 1)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(2);
            if (road_1 == 0)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(2);
            if (road == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            // The final pair gap is 1 second, and road_1 == 1 picks which pair leads.
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(2);
            if (road_1 == 1)
            {
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(4);
        }
    }
    /// <summary>
    /// Follow-on schedule handed to LineChange with Hp_Limit_2. It draws its own road and road_1
    /// when it first runs, so its lane orders can differ from those of the schedule that built it.
    /// From the crash onto location 1, it replays TimeLine_Hard's sequence. Its own Hp_Limit_3
    /// hand-off comes after the attackTarget on the right slot, and its loop matches
    /// TimeLine_Hard's loop step for step.
    /// </summary>
    IEnumerator TimeLine_Hard_1()
    {
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        // The last stone of this three-stone crash lands about 14.8 seconds in, and the 16 second
        // wait covers it.
        StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3));
        yield return new WaitForSeconds(16f);
        Trangle_locking();
        yield return new WaitForSeconds(6.5f);
        StartCoroutine(looking_trangles(enemy.ClockLotation.left));
        yield return new WaitForSeconds(4);
        StartCoroutine(attackTarget(enemy.ClockLotation.right));
        yield return new WaitForSeconds(2.75f);
        // Like the other hand-offs, this builds a new TimeLine_Hard_2 enumerator on every call
        // without running it.
        LineChange(Hp_Limit_3, TimeLine_Hard_2());
        yield return new WaitForSeconds(0.25f);
        StartCoroutine(looking_trangles(enemy.ClockLotation.left));
        yield return new WaitForSeconds(1);
        StartCoroutine(attackTarget(enemy.ClockLotation.mid));
        yield return new WaitForSeconds(3);
        StartCoroutine(attackTarget(enemy.ClockLotation.right));
        yield return new WaitForSeconds(3);
        StartCoroutine(crash(enemy.ClockLotation.mid, 2, 3, true, 0.5f));
        yield return new WaitForSeconds(0.75f);
        // Four Maze calls per pass, as in TimeLine_Hard, so the shared count advances by four here
        // too.
        while (true)
        {
            StartCoroutine(crash(enemy.ClockLotation.mid, 3, 3, false));
            Maze();
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(15f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            LockingPosion();
            yield return new WaitForSeconds(6.5f);
            LockingPosion();
            yield return new WaitForSeconds(6.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.left));
            yield return new WaitForSeconds(4);
            // The two road_1 blocks of each pass lead with opposite pairs. The leading pair's
            // countdown shows in the right slot and the trailing pair's in the mid slot.
            if (road_1 == 0)
            {
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.left));
            yield return new WaitForSeconds(4);
            if (road_1 == 1)
            {
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(4.5f);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 2, 3, false));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(15f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(posion_locking(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(posion_locking(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(posion_locking(enemy.ClockLotation.right));
            yield return new WaitForSeconds(2);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion_locking(enemy.ClockLotation.right));
            yield return new WaitForSeconds(12);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 0, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3, false));
            yield return new WaitForSeconds(2);
            yield return new WaitForSeconds(13f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            if (road_1 == 0)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(3);
            if (road_1 == 1)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(3);
            // The sweep pair: the first sweep tests road == 0 and the second road == 1, so a road
            // of 1 gives 3, 2, 1, 0 first and then 0, 1, 2, 3.
            if (road == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            if (road == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(6);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.left, 2, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.left, 3, 3, false));
            yield return new WaitForSeconds(1);
            MoveCamera();
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(15);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.right, 1, 3));
            yield return new WaitForSeconds(15);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(crash(enemy.ClockLotation.right, 2, 3));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(13);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(crash(enemy.ClockLotation.right, 0, 0, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.right, 1, 0, false));
            yield return new WaitForSeconds(9);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 2, 0, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 3, 0, false, 1.5f));
            yield return new WaitForSeconds(1.5f);
            MoveCamera();
            yield return new WaitForSeconds(7);
            StartCoroutine(Acceptive(enemy.ClockLotation.leftDown));
            yield return new WaitForSeconds(1.75f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.leftUp));
            yield return new WaitForSeconds(2);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 1, 3, true, 0.5f));
            // Pattern 8 or 9 runs beside the rightDown crash. Its last stones land about 5.7
            // seconds later, before the crash slams.
            StartCoroutine(maze(road_1 + 8, 0.375f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 2, 3, false));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.leftDown));
            yield return new WaitForSeconds(10);
            for (int i = 0; i < 4; i++)
            {
                StartCoroutine(attacks(i, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(2);
            if (road == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            if (road_1 == 1)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(2);
            if (road_1 == 0)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(2);
            if (road == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(2);
            // The closing pair strikes 1 second apart. A road_1 of 1 leads with lanes 0 and 2, and
            // a road_1 of 0 leads with 1 and 3.
            if (road_1 == 1)
            {
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(4);
        }
    }
    /// <summary>
    /// Follow-on schedule handed to LineChange with Hp_Limit_3. It opens with the crash onto
    /// location 2 and then runs the same loop as TimeLine_Hard and TimeLine_Hard_1, with its own
    /// road and road_1 drawn when it first runs.
    /// </summary>
    IEnumerator TimeLine_Hard_2()
    {
        int road = _rand.Next(2);
        int road_1 = _rand.Next(2);
        // The 0.75 second gap before the loop's crash onto location 3 matches the spacing in the
        // other two schedules.
        StartCoroutine(crash(enemy.ClockLotation.mid, 2, 3, true, 0.5f));
        yield return new WaitForSeconds(0.75f);
        while (true)
        {
            StartCoroutine(crash(enemy.ClockLotation.mid, 3, 3, false));
            Maze();
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(15f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            LockingPosion();
            yield return new WaitForSeconds(6.5f);
            LockingPosion();
            yield return new WaitForSeconds(6.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.left));
            yield return new WaitForSeconds(4);
            if (road_1 == 0)
            {
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.left));
            yield return new WaitForSeconds(4);
            if (road_1 == 1)
            {
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
                yield return new WaitForSeconds(2.5f);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(4.5f);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 2, 3, false));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(15f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            // Two locking potions 3.5 seconds apart overlap. The second starts tracking while the
            // first's warning is still shown.
            StartCoroutine(posion_locking(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(posion_locking(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3.5f);
            StartCoroutine(posion_locking(enemy.ClockLotation.right));
            yield return new WaitForSeconds(2);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(posion_locking(enemy.ClockLotation.right));
            yield return new WaitForSeconds(12);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 0, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 1, 3, false));
            yield return new WaitForSeconds(2);
            yield return new WaitForSeconds(13f);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(3);
            if (road_1 == 0)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(3);
            if (road_1 == 1)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(3);
            if (road == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            if (road == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(4);
            // reject takes 6.4 seconds. The locked spray starting 2 seconds in tracks the target
            // while the pulses are still to come.
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(6);
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(2);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            StartCoroutine(reject(enemy.ClockLotation.left));
            yield return new WaitForSeconds(3);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.left, 2, 3, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.left, 3, 3, false));
            yield return new WaitForSeconds(1);
            MoveCamera();
            yield return new WaitForSeconds(0.25f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.right));
            yield return new WaitForSeconds(15);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.right, 1, 3));
            yield return new WaitForSeconds(15);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(crash(enemy.ClockLotation.right, 2, 3));
            yield return new WaitForSeconds(2);
            MoveCamera();
            yield return new WaitForSeconds(13);
            for (int i = 0; i < 4; i++)
            {
                Attacks(i);
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(Acceptive(enemy.ClockLotation.left));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(crash(enemy.ClockLotation.right, 0, 0, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.right, 1, 0, false));
            yield return new WaitForSeconds(9);
            Maze();
            yield return new WaitForSeconds(1);
            StartCoroutine(crash(enemy.ClockLotation.mid, 2, 0, true, 0.5f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.mid, 3, 0, false, 1.5f));
            yield return new WaitForSeconds(1.5f);
            MoveCamera();
            yield return new WaitForSeconds(7);
            StartCoroutine(Acceptive(enemy.ClockLotation.leftDown));
            yield return new WaitForSeconds(1.75f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.leftUp));
            yield return new WaitForSeconds(2);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 1, 3, true, 0.5f));
            // Cases 8 and 9 both open with a row of four stones at entries 8 to 11 after two
            // steps, then differ in later drops.
            StartCoroutine(maze(road_1 + 8, 0.375f));
            yield return new WaitForSeconds(0.75f);
            StartCoroutine(crash(enemy.ClockLotation.rightDown, 2, 3, false));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(looking_trangles(enemy.ClockLotation.leftDown));
            yield return new WaitForSeconds(10);
            for (int i = 0; i < 4; i++)
            {
                StartCoroutine(attacks(i, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(4);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(2);
            if (road == 0)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            if (road_1 == 1)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(2);
            if (road_1 == 0)
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(1, enemy.ClockLotation.right));
                StartCoroutine(attacks(3, enemy.ClockLotation.right));
            }
            else
            {
                StartCoroutine(posion_locking(enemy.ClockLotation.left));
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(2.5f);
                StartCoroutine(attacks(0, enemy.ClockLotation.right));
                StartCoroutine(attacks(2, enemy.ClockLotation.right));
            }
            yield return new WaitForSeconds(2);
            if (road == 1)
            {
                for (int i = 0; i < 4; i++)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            else
            {
                for (int i = 3; i >= 0; i--)
                {
                    Attacks(i);
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(2);
            StartCoroutine(attackTarget(enemy.ClockLotation.mid));
            yield return new WaitForSeconds(2);
            // This closing alternation ends each pass, and the 4 second wait lets its strikes
            // resolve before the loop restarts with a crash.
            if (road_1 == 1)
            {
                Attacks(0);
                Attacks(2);
                yield return new WaitForSeconds(1);
                Attacks(1);
                Attacks(3);
            }
            else
            {
                Attacks(1);
                Attacks(3);
                yield return new WaitForSeconds(1);
                Attacks(0);
                Attacks(2);
            }
            yield return new WaitForSeconds(4);
        }
    }
    /// <summary>
    /// DOTween shake of mainCamera with strength 0.4 for the given duration. crash passes its shank
    /// argument here.
    /// </summary>
    void ShakeCamera(float duration)
    {
        mainCamera.DOShakePosition(duration, 0.4f);
    }
    /// <summary>
    /// Fires the Reset trigger on every entry of animators.
    /// </summary>
    void ReserAnimators()
    {
        foreach (var item in animators)
        {
            item.SetTrigger("Reset");
        }
    }
    /// <summary>
    /// Stops each system in the ParticleSystem collection. Start calls this before any schedule
    /// runs.
    /// </summary>
    void Resetparticiles()
    {
        foreach (var item in ParticleSystem)
        {
            item.Stop();
        }
    }
    /// <summary>
    /// Lane strike with its countdown in the mid slot. i must be 0 to 3, because it indexes
    /// animators and selects particle 8+i and area i+2.
    /// </summary>
    public void Attacks(int i)
    {
        StartCoroutine(attacks(i, enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Two-second lane strike. The clock and the warning area both last 2 seconds, and the hit
    /// lands at 1.75 plus 0.25, which is 2 seconds. For lane 2, that means particle 10, warning
    /// area 4 and hit area 4. The lane's animator slides to local x -4 for the hit and back toward
    /// -2 half a second later.
    /// </summary>
    IEnumerator attacks(int i, enemy.ClockLotation clockLotation)
    {
        PlayParticleSystem(8 + i);
        clock.SetClocks((int)clockLotation, 2, "IronFist");
        CreatAttackArea(i + 2, 2);
        yield return new WaitForSeconds(1.75f);
        _audios[0].SetAudio();
        yield return new WaitForSeconds(0.25f);
        animators[i].transform.DOLocalMoveX(-4, 0.25f);
        animators[i].SetBool("attack", true);
        // damage is one field that every attack coroutine assigns just before its hit. Coroutines
        // running at the same time overwrite one another's value.
        damage = GetDamage(0);
        CreatAttackAttack(i + 2, 0.15f);
        yield return new WaitForSeconds(0.5f);
        animators[i].transform.DOLocalMoveX(-2, 0.25f);
        animators[i].transform.DOLocalMoveX(-2, 0.1f);
        animators[i].SetBool("attack", false);
    }
    /// <summary>
    /// Starts byCollider's check and the row strike. trangles reads _area only after a 0.5 second
    /// wait.
    /// </summary>
    public void Trangle(enemy.ClockLotation clockLotation = enemy.ClockLotation.mid)
    {
        byCollider.StartCheck();
        StartCoroutine(trangles(clockLotation));
    }
    /// <summary>
    /// Locked spray with its countdown in the mid slot.
    /// </summary>
    public void Trangle_locking()
    {
        StartCoroutine(looking_trangles(enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Six-second locked spray. A lockRowCol marker spawned from attackArea[11] follows the target
    /// through StartLock for 3 seconds. Its position at that moment is copied into MazePosition,
    /// and only then do the clock and the warning appear. The hit and a 4 second effect land there
    /// 3 seconds later, so moving after the copy does not move the strike.
    /// </summary>
    IEnumerator looking_trangles(enemy.ClockLotation clockLotation)
    {
        var stake = Instantiate(attackArea[11], transform.position, transform.rotation).GetComponent<lockRowCol>();
        stake.StartLock(targetGameObject);
        yield return new WaitForSeconds(3);
        Vector3 MazePosition = stake.transform.position;
        clock.SetClocks((int)clockLotation, 3, "Spray");
        CreatAttackArea(7, MazePosition, 3);
        // The marker is destroyed once its position has been copied. Later steps use only
        // MazePosition.
        Destroy(stake.gameObject);
        yield return new WaitForSeconds(3);
        damage = GetDamage(0);
        CreatAttackAttack(6, MazePosition, 0.15f);
        CreatAttackEffect(0, MazePosition, 4);
    }
    /// <summary>
    /// Strikes the lane byCollider reports: StartCheck, a 0.5 second wait, then attacks on _area.
    /// The hit lands 2.5 seconds after the call.
    /// </summary>
    IEnumerator attackTarget(enemy.ClockLotation clockLotation)
    {
        byCollider.StartCheck();
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(attacks(byCollider._area, clockLotation));
    }
    /// <summary>
    /// Maps _area to a fixed row at the boss's x: 0 gives y 3, 1 gives y 1, 2 gives y -1 and 3
    /// gives y -3, which is y = 3 - 2 * _area. The hit lands 3 seconds after the warning. An _area
    /// outside 0 to 3 matches no case, so only the clock is set and nothing spawns.
    /// </summary>
    IEnumerator trangles(enemy.ClockLotation clockLotation)
    {
        yield return new WaitForSeconds(.5f);
        clock.SetClocks((int)clockLotation, 3, "Spray");
        // The boss's x and z are read when the case runs, 0.5 seconds after the call, not when
        // Trangle was called.
        Vector3 MazePosition;
        switch (byCollider._area)
        {
            case 3:
                MazePosition = new Vector3(transform.position.x, -3, transform.position.z);
                CreatAttackArea(7, MazePosition, 3);
                yield return new WaitForSeconds(3);
                damage = GetDamage(0);
                CreatAttackAttack(6, MazePosition, 0.15f);
                CreatAttackEffect(0, MazePosition, 4);
                break;
            case 2:
                MazePosition = new Vector3(transform.position.x, -1, transform.position.z);
                CreatAttackArea(7, MazePosition, 3);
                yield return new WaitForSeconds(3);
                damage = GetDamage(0);
                CreatAttackAttack(6, MazePosition, 0.15f);
                CreatAttackEffect(0, MazePosition, 4);
                break;
            case 1:
                MazePosition = new Vector3(transform.position.x, 1, transform.position.z);
                CreatAttackArea(7, MazePosition, 3);
                yield return new WaitForSeconds(3);
                damage = GetDamage(0);
                CreatAttackAttack(6, MazePosition, 0.15f);
                CreatAttackEffect(0, MazePosition, 4);
                break;
            case 0:
                MazePosition = new Vector3(transform.position.x, 3, transform.position.z);
                CreatAttackArea(7, MazePosition, 3);
                yield return new WaitForSeconds(3);
                damage = GetDamage(0);
                CreatAttackAttack(6, MazePosition, 0.15f);
                CreatAttackEffect(0, MazePosition, 4);
                break;
        }
    }
    void CheckPlayerArea()
    {

    }
    /// <summary>
    /// Aimed potion with its countdown in the mid slot.
    /// </summary>
    public void Posion()
    {
        StartCoroutine(posion(enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Tracked potion with its countdown in the mid slot.
    /// </summary>
    public void LockingPosion()
    {
        StartCoroutine(posion_locking(enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Three-second aimed potion. The angle from GetRotation is read once at the start, so the
    /// warning and the hit share it even if the target moves. Its damage comes from GetDamage(1),
    /// while lane, stone, spray and row hits use GetDamage(0).
    /// </summary>
    IEnumerator posion(enemy.ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, 3, "Potion");
        float angle = GetRotation(targetGameObject);
        CreatAttackArea(12, 3, angle);
        yield return new WaitForSeconds(3);
        damage = GetDamage(1);
        CreatAttackAttack(9, angle, 3);
    }
    /// <summary>
    /// Like posion, but the aim keeps following for a while. A TurnAround1 from attackArea[10]
    /// tracks the target for 3 seconds, and its rotation at that moment is copied before the helper
    /// is destroyed. The warning and the hit 3 seconds later both use that copy, giving 6 seconds
    /// in all, and the hit uses area 10 instead of 9.
    /// </summary>
    IEnumerator posion_locking(enemy.ClockLotation clockLotation)
    {
        TurnAround1 game = Instantiate(attackArea[10], transform.position, transform.rotation).GetComponent<TurnAround1>();
        game.StartLock(targetGameObject);
        yield return new WaitForSeconds(3);
        Quaternion _rotation = game.transform.rotation;
        clock.SetClocks((int)clockLotation, 3, "Potion");
        Destroy(game.gameObject);
        CreatAttackArea(12, 3, _rotation);
        yield return new WaitForSeconds(3);
        damage = GetDamage(1);
        CreatAttackAttack(10, _rotation, 3);
    }
    /// <summary>
    /// Drops one stone at the target's present position.
    /// </summary>
    public void Stone()
    {
        StartCoroutine(stone(targetGameObject));
    }
    /// <summary>
    /// The target's position is copied once, so the stone falls where the target stood at the call.
    /// The warning is area 1 for 3 seconds, effect 2 plays at 2.9 seconds, and the hit follows 0.15
    /// seconds later, at 3.05. In maze the target is a fixed object from locations_stones, so those
    /// stones fall on set spots.
    /// </summary>
    IEnumerator stone(GameObject target)
    {
        Vector3 vector = target.transform.position;
        CreatAttackArea(1, vector, 3);
        yield return new WaitForSeconds(2.9f);
        CreatAttackEffect(2, vector);
        yield return new WaitForSeconds(0.15f);
        damage = GetDamage(0);
        CreatAttackAttack(1, vector, 0.15f);
    }
    /// <summary>
    /// Reject with its countdown in the mid slot.
    /// </summary>
    public void Reject()
    {
        StartCoroutine(reject(enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Sets the clock for 5 seconds and spawns attackArea[8] at the boss. After 4.75 seconds, four
    /// pulses follow 0.5 seconds apart. Each pulse is effect 3 and, 0.15 seconds later,
    /// attackAttack[7] at the boss's current position. The effects play at 4.75, 5.25, 5.75 and
    /// 6.25 seconds, and the hits at 4.9, 5.4, 5.9 and 6.4.
    /// </summary>
    IEnumerator reject(enemy.ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, 5, "Reject");
        Instantiate(attackArea[8], transform.position, transform.rotation);
        yield return new WaitForSeconds(4.75f);
        CreatAttackEffect(3, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[7], transform.position, transform.rotation);
        yield return new WaitForSeconds(0.35f);
        CreatAttackEffect(3, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[7], transform.position, transform.rotation);
        yield return new WaitForSeconds(0.35f);
        CreatAttackEffect(3, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[7], transform.position, transform.rotation);
        yield return new WaitForSeconds(0.35f);
        CreatAttackEffect(3, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[7], transform.position, transform.rotation);
    }
    /// <summary>
    /// Acceptive with its countdown in the mid slot.
    /// </summary>
    public void Acctive()
    {
        StartCoroutine(Acceptive(enemy.ClockLotation.mid));
    }
    /// <summary>
    /// Same timing as reject, using warning attackArea[9], effect 4 and hit attackAttack[8]. The
    /// four hits land at 4.9, 5.4, 5.9 and 6.4 seconds.
    /// </summary>
    IEnumerator Acceptive(enemy.ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, 5, "Acceptive");
        Instantiate(attackArea[9], transform.position, transform.rotation);
        yield return new WaitForSeconds(4.75f);
        CreatAttackEffect(4, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[8], transform.position, transform.rotation);
        yield return new WaitForSeconds(0.35f);
        CreatAttackEffect(4, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[8], transform.position, transform.rotation);
        yield return new WaitForSeconds(0.35f);
        CreatAttackEffect(4, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[8], transform.position, transform.rotation);
        yield return new WaitForSeconds(0.35f);
        CreatAttackEffect(4, 2);
        yield return new WaitForSeconds(0.15f);
        Instantiate(attackAttack[8], transform.position, transform.rotation);
    }
    /// <summary>
    /// Crash onto the given spot with three stone waves and the default sound, shake and move time.
    /// </summary>
    public void Crash(int location)
    {
        StartCoroutine(crash(enemy.ClockLotation.mid, location, 3));
    }
    /// <summary>
    /// 钛金砸地
    /// </summary>
    IEnumerator crash(enemy.ClockLotation clockLotation, int location, int Stonestimes, bool audio = true, float shank = 1f, float moveduration = 0.5f)
    {
        // Timeline from the call: the clock and warning area appear at 0 for 8 seconds, and the
        // optional move tween starts at 7.75. damage is set at 7.75, the hit comes at 8.0, and the
        // boss is placed on the spot at 8.25, followed by the stone waves. With Stonestimes 3, the
        // waves start at 8.25, 9.75 and 11.25, and their stones land at 11.8, 13.3 and 14.8.
        Vector3 vector = Vector3.zero;
        // Every animator holds crash true through the whole warning, and all of them are cleared
        // right after the hit.
        foreach (var item in animators)
        {
            item.SetBool("crash", true);
        }
        // location must be a valid index into _locations. The spot's position is read once here,
        // so moving the marker later does not change this crash.
        vector = _locations[location].transform.position;
        clock.SetClocks((int)clockLotation, 8, "Crack");
        if (audio)
        {
            _audios[1].SetAudio();
        }
        PlayParticleSystem(6);
        PlayParticleSystem(7);
        CreatAttackArea(0, vector, 8);

        yield return new WaitForSeconds(7.75f);
        // A moveduration of 0 skips the tween. The boss then moves only when transform.position is
        // set after the hit.
        if (moveduration != 0)
        {
            transform.DOLocalMove(vector, moveduration);
        }
        // This attack assigns damage 0.25 seconds before its hit; the other attacks assign it in
        // the same step as the hit.
        damage = GetDamage(8);
        yield return new WaitForSeconds(0.25f);
        CreatAttackAttack(0, vector, 0.15f);
        foreach (var item in animators)
        {
            item.SetBool("crash", false);
        }
        yield return new WaitForSeconds(0.25f);
        _audios[3].SetAudio();
        PlayParticleSystem(5);
        // Sets the world position directly, so the boss ends on the spot even when no tween ran.
        transform.position = vector;
        PlayParticleSystem(5);
        // Stonestimes 0 means one shake and no stones. Otherwise each wave shakes, plays sound 2
        // and particle 12, and half a second later drops a stone where targetGameObject stands
        // then, taking 1.5 seconds per wave.
        if (Stonestimes == 0)
        {
            ShakeCamera(shank);
        }
        else
        {
            for (int i = 0; i < Stonestimes / 1; i++)
            {
                ShakeCamera(shank);
                _audios[2].SetAudio();
                PlayParticleSystem(12);
                yield return new WaitForSeconds(.5f);
                StartCoroutine(stone(targetGameObject));
                yield return new WaitForSeconds(1f);
            }
        }
    }
    /// <summary>
    /// Calls written MoveCamera() bind to this overload, because C# prefers the candidate that
    /// needs no default arguments. Each call moves the 5.5 second x tween target another 24 further
    /// left.
    /// </summary>
    public void MoveCamera()
    {
        moveCounta++;
        mainCameraTransform.DOMoveX(-24 * moveCounta, 5.5f);
    }
    /// <summary>
    /// Used only when a distance is passed, as Test does with 8. moveCounta is shared by both
    /// overloads, so after two parameterless calls a call with 8 aims at -24, the same x as the
    /// first call.
    /// </summary>
    public void MoveCamera(float distance = 8f)
    {
        moveCounta++;
        mainCameraTransform.DOMoveX(-distance * moveCounta, 5.5f);
    }
    /// <summary>
    /// Drops stones on fixed entries of locations_stones in the pattern picked by i, from 0 to 9.
    /// An i outside that range matches no case, so only the opening and closing sound and particle
    /// run. Waits come in steps of t, and every case totals seven steps. At the t of 0.375 used
    /// here, a pattern spans 2.625 seconds, and its last stones land at most 5.675 seconds after
    /// the call.
    /// </summary>
    IEnumerator maze(int i, float t = 1)
    {
        _audios[2].SetAudio();
        PlayParticleSystem(12);
        switch (i)
        {
            case 0:
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[8]));
                StartCoroutine(stone(locations_stones[9]));
                StartCoroutine(stone(locations_stones[10]));
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[17]));
                StartCoroutine(stone(locations_stones[18]));
                StartCoroutine(stone(locations_stones[19]));
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[24]));
                StartCoroutine(stone(locations_stones[25]));
                StartCoroutine(stone(locations_stones[26]));
                yield return new WaitForSeconds(t);
                break;
            case 1:
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[4]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[10]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[13]));
                StartCoroutine(stone(locations_stones[14]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[19]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[21]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[25]));
                StartCoroutine(stone(locations_stones[26]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[28]));
                StartCoroutine(stone(locations_stones[30]));
                break;
            case 2:
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[4]));
                StartCoroutine(stone(locations_stones[6]));
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[13]));
                StartCoroutine(stone(locations_stones[14]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[19]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[21]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[26]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[28]));
                StartCoroutine(stone(locations_stones[31]));
                break;
            case 3:
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[5]));
                StartCoroutine(stone(locations_stones[7]));
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[12]));
                StartCoroutine(stone(locations_stones[14]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[17]));
                StartCoroutine(stone(locations_stones[18]));
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[25]));
                StartCoroutine(stone(locations_stones[26]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[31]));
                break;
            case 4:
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[4]));
                StartCoroutine(stone(locations_stones[6]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[11]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[13]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[18]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[20]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[24]));
                StartCoroutine(stone(locations_stones[25]));
                StartCoroutine(stone(locations_stones[27]));
                yield return new WaitForSeconds(t);
                break;
            case 5:
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[4]));
                StartCoroutine(stone(locations_stones[6]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[9]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[15]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[17]));
                StartCoroutine(stone(locations_stones[18]));
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[25]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[28]));
                StartCoroutine(stone(locations_stones[30]));
                break;
            case 6:
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[5]));
                StartCoroutine(stone(locations_stones[7]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[8]));
                StartCoroutine(stone(locations_stones[9]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[15]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[17]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[22]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[24]));
                StartCoroutine(stone(locations_stones[27]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[29]));
                break;
            case 7:
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[6]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[8]));
                StartCoroutine(stone(locations_stones[11]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[12]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[18]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[21]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[24]));
                StartCoroutine(stone(locations_stones[27]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[30]));
                break;
            case 8:
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[8]));
                StartCoroutine(stone(locations_stones[9]));
                StartCoroutine(stone(locations_stones[10]));
                StartCoroutine(stone(locations_stones[11]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[12]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[18]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[20]));
                StartCoroutine(stone(locations_stones[21]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[26]));
                StartCoroutine(stone(locations_stones[27]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[29]));
                StartCoroutine(stone(locations_stones[31]));
                break;
            case 9:
                yield return new WaitForSeconds(t);
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[8]));
                StartCoroutine(stone(locations_stones[9]));
                StartCoroutine(stone(locations_stones[10]));
                StartCoroutine(stone(locations_stones[11]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[13]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[19]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[21]));
                StartCoroutine(stone(locations_stones[22]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[27]));
                yield return new WaitForSeconds(t);
                StartCoroutine(stone(locations_stones[28]));
                StartCoroutine(stone(locations_stones[29]));
                StartCoroutine(stone(locations_stones[30]));
                StartCoroutine(stone(locations_stones[31]));
                break;
        }

        // The closing sound and particle play after the pattern's last step, seven steps of t
        // after the start.
        _audios[2].SetAudio();
        PlayParticleSystem(12);
    }

    /// <summary>
    /// Next index into mazeOrder. Maze reads it first and then advances it, wrapping from 7 back to
    /// 0.
    /// </summary>
    int count = 0;
    /// <summary>
    /// Each call runs one pattern, at t 0.375, taken from mazeOrder[count], so eight calls in a row
    /// use all eight entries once before repeating. Trace: with count 6, the call plays
    /// mazeOrder[6] and count becomes 7. The next call plays mazeOrder[7] and resets count to 0.
    /// </summary>
    public void Maze()
    {
        StartCoroutine(maze(mazeOrder[count], 0.375f));
        if (count >= 7)
        {
            count = 0;
        }
        else
        {
            count++;
        }
    }
}
