/*
 * Runs a multi-phase boss fight as a chain of Unity coroutines. Each phase is a fixed timetable of
 * waits and calls on the boss components, plus prefab spawns and warning areas placed at arena
 * points read from child transforms in Awake. Start begins empair_start. ChangeLines, called from
 * outside when a boss falls, stops the running phase, sets a defeat flag and arms Counta, which
 * picks the next phase from the flags about a quarter second later. CrewCounta switches to
 * Secondmeeting after fifteen calls. All phases share the road fields and the reordered index
 * tables, and the current phase handle is kept in coroutine so it can be stopped before the next
 * one starts.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class BossControle : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start. Used as the lockon target, as the jump target in shanp_start, and to
    /// reach its audioControler footsteps.
    /// </summary>
    private GameObject player;

    /// <summary>
    /// Random choice shared by every phase coroutine, mostly 0 to 3. Several steps read it after an
    /// earlier step changed it, so a value set in one step carries into the next.
    /// </summary>
    private int road;

    /// <summary>
    /// A 0 or 1 choice. Most phase loops flip it at the end of a pass so the next pass takes the
    /// other branch.
    /// </summary>
    private  int road1;

    /// <summary>
    /// A 0 or 1 choice like road1. fristmeeting reads it without assigning it, so there it holds
    /// whatever value the earlier phases left.
    /// </summary>
    private int road2;

    /// <summary>
    /// Holds 0 to 5 in discus_dog, where it picks one of six spawn orders, and 0 or 1 in
    /// empair_start.
    /// </summary>
    private int road3;

    public Boss_Dog dog;

    public Boss shanp;

    /// <summary>
    /// discus[0] is the main boss, discus[3] to [6] are the satellites of discus_start, and
    /// discus[7] appears in Secondmeeting. fristmeeting raises damage on indexes 0 to 7, so the
    /// array needs at least eight entries.
    /// </summary>
    public Boss_discus[] discus;

    public boss_television tv;

    public Boss_Kuri kuri;

    public Boss_mouse mouse;

    /// <summary>
    /// Only entries 1 to 4 are used, all in Secondmeeting.
    /// </summary>
    public crew_empair[] mouses;

    /// <summary>
    /// Second shanp instance, used only in Secondmeeting and moved to safePoint afterwards.
    /// </summary>
    public Boss shanp_1;

    /// <summary>
    /// Parents whose child transforms become the point lists in Awake; entries 0 to 6 are read.
    /// </summary>
    public GameObject[] _locations;

    /// <summary>
    /// lockOn[0] marks the start point and lockOn[1] is linked to the target; both are spawned by
    /// lockon.
    /// </summary>
    public GameObject[] lockOn;

    /// <summary>
    /// Each point list holds child positions in hierarchy order and is indexed directly by the
    /// phases, so the scene must provide enough children for the largest index used.
    /// </summary>
    private List<Vector3> _locations_16;

    private List<Vector3> _locations_24;

    private List<Vector3> _locations_9;

    private List<Vector3> _locations_water;

    private List<Vector3> _locations_clock;

    private List<Vector3> _locations_9_s;

    private List<Vector3> _locations_9_s_1;

    /// <summary>
    /// Position of the first parent itself, not of one of its children; used as the middle target
    /// for jumps and teleports.
    /// </summary>
    private Vector3 _center;

    /// <summary>
    /// Position of the scene object BeHurtEffect_tansf, where bosses are moved out of the fight.
    /// </summary>
    private Vector3 safePoint;

    /// <summary>
    /// Position passed to the latest ChangeLines; rain spawns _effect[17] there.
    /// </summary>
    private Vector3 _Vector = Vector3.zero;

    /// <summary>
    /// Master gate for Counta. It is cleared once the discus or shanp branch runs, and nothing in
    /// this class sets it back.
    /// </summary>
    private bool _ablecounta_1 = true;

    /// <summary>
    /// Index tables filled by ResetRandomInt. a, b and f index _locations_16, c and e index
    /// _locations_9, and d holds _effect indexes.
    /// </summary>
    private int[] a;

    private int[] b;

    private int[] c;

    private int[] d;

    private int[] e;

    private int[] f;

    /// <summary>
    /// Health bar objects hidden in Counta: HPs[1] when _discus is handled, HPs[0] for _shanp,
    /// HPs[2] for _dog and HPs[3] for _empair.
    /// </summary>
    public GameObject[] HPs;

    /// <summary>
    /// Set in Awake to the last instance that woke.
    /// </summary>
    public static BossControle instance;

    /// <summary>
    /// Tinted with DOTween at the start of Secondmeeting.
    /// </summary>
    public Light[] lights;

    /// <summary>
    /// Handle of the running phase. ChangeLines and CrewCounta stop it, and every new phase start
    /// overwrites it.
    /// </summary>
    private Coroutine coroutine;

    /// <summary>
    /// coroutine_0 holds the latest beatbackk and coroutine_1 the latest lockon; ChangeLines stops
    /// each one for the matching boss.
    /// </summary>
    private Coroutine coroutine_0, coroutine_1;

    /// <summary>
    /// Avatars spawned by empair_start across all passes. They are pruned of destroyed entries
    /// before use and are hit by Rain.
    /// </summary>
    private List<avater> avaters;

    /// <summary>
    /// Mud ball objects returned by mouse.MudBallss; Rain destroys them.
    /// </summary>
    private List<GameObject> avaters_1;

    /// <summary>
    /// Prefab tables indexed by fixed numbers throughout: _effect up to 28, _attack 0 and 1, _area
    /// 0 to 3.
    /// </summary>
    public GameObject[] _effect, _attack, _area;

    /// <summary>
    /// Defeat flags set by ChangeLines and never cleared in this class. Counta, Secondmeeting and
    /// hpPlus branch on them.
    /// </summary>
    private bool _discus, _shanp, _dog, _empair;

    /// <summary>
    /// Number of CrewCounta calls so far.
    /// </summary>
    private int cres_amouts;

    /// <summary>
    /// Armed by ChangeLines and disarmed by Counta once it has acted.
    /// </summary>
    private bool _ablecounta;

    /// <summary>
    /// Seconds accumulated by Counta since the latest ChangeLines.
    /// </summary>
    private float counti;

    /// <summary>
    /// particles[0] is switched on by rain, stopped in Counta's dog branch and deactivated in
    /// fristmeeting.
    /// </summary>
    public ParticleSystem[] particles;

    /// <summary>
    /// Refills the six tables with fixed contents and hands each to CaraMove.RandOrder. The phases
    /// then read the tables by position, so whatever order RandOrder leaves decides which points
    /// each pass uses.
    /// </summary>
    private void ResetRandomInt()
    {
        // a and b together name each of the 16 _locations_16 points exactly once. This lets
        // shanp_start's first four passes place hazards on thirteen distinct cells: ten from b and
        // three from a.
        a = new[] { 5, 6, 9, 10 };
        b = new[] { 0, 1, 2, 3, 4, 8, 12, 7, 11, 15, 13, 14 };
        // c: _locations_9 points for discus_dog's _effect[16] markers, used one to four at a time.
        c = new[] { 0, 2, 6, 8 };
        // d: _effect indexes 11 to 14. discus_dog spawns them in this order and hands d to
        // RandOrder again after each pass.
        d = new[] { 11, 12, 13, 14 };
        // e: _locations_9 points for the fifth to eighth avatars in empair_start.
        e = new[] { 1, 3, 5, 7 };
        // f: _locations_16 points for the first four avatars in empair_start.
        f = new[] { 0, 3, 12, 15 };
        CaraMove.RandOrder(a);
        CaraMove.RandOrder(b);
        CaraMove.RandOrder(c);
        CaraMove.RandOrder(d);
        CaraMove.RandOrder(e);
        CaraMove.RandOrder(f);
    }

    /// <summary>
    /// Needs at least seven _locations entries. The indexes the phases use must exist as children:
    /// up to 15 for _locations_16 and _locations_water, 8 for _locations_9, and 7 for the clock and
    /// _9_s lists.
    /// </summary>
    private void GetLocations()
    {
        _locations_16 = GetLocations(_locations[0]);
        _locations_24 = GetLocations(_locations[1]);
        _locations_9 = GetLocations(_locations[2]);
        _locations_water = GetLocations(_locations[3]);
        // Taken from the parent's own transform, unlike the lists.
        _center = _locations[0].transform.position;
        _locations_clock = GetLocations(_locations[4]);
        _locations_9_s = GetLocations(_locations[5]);
        _locations_9_s_1 = GetLocations(_locations[6]);
    }

    /// <summary>
    /// Collects the world positions of locat's direct children in hierarchy order, so reordering
    /// children in the scene changes which point each index names. A parent with no children gives
    /// an empty list, and any later index into it throws.
    /// </summary>
    protected List<Vector3> GetLocations(GameObject locat)
    {
        var streetsLight = new List<Vector3>();
        foreach (Transform Localtion in locat.transform)
        {
            streetsLight.Add(Localtion.position);
        }

        return streetsLight;
    }

    /// <summary>
    /// Builds the point lists and index tables before Start launches the first phase, then
    /// publishes this object through instance.
    /// </summary>
    private void Awake()
    {
        GetLocations();
        ResetRandomInt();
        instance = this;
    }

    /// <summary>
    /// Counta runs every frame but only acts after a ChangeLines call has armed it.
    /// </summary>
    private void Update()
    {
        Counta();
    }

    /// <summary>
    /// Both lookups use GameObject.Find by name. The safePoint line throws if BeHurtEffect_tansf is
    /// missing or inactive; a missing Player only surfaces later, where player is used.
    /// </summary>
    private void Start()
    {
        player = GameObject.Find("Player");
        safePoint = GameObject.Find("BeHurtEffect_tansf").transform.position;
        // The fight opens with the mouse phase. Its handle goes into coroutine so ChangeLines can
        // stop it.
        coroutine = StartCoroutine(empair_start());
    }

    public void Test(int i)
    {
    }

    /// <summary>
    /// Phase started by Counta once _dog is set, with shanp and discus[0] fighting together. After
    /// a 6.5-second lead-in it plays one of four mirrored opening timetables chosen by road, then
    /// loops one long fixed cycle. Each pass raises both bosses' _damage_Bace by 25. It ends only
    /// when another call stops coroutine.
    /// </summary>
    private IEnumerator fristmeeting()
    {
        yield return new WaitForSeconds(6.5f);
        shanp.beProtected = false;
        // Both bosses leave protection and are placed at the scene objects named DOWN and UP,
        // looked up by name here.
        shanp.transform.position = GameObject.Find("DOWN").transform.position;
        discus[0].beProtected = false;
        discus[0].transform.position = GameObject.Find("UP").transform.position;
        // Deactivates the particle object that rain switched on; Counta has already called Stop on
        // it.
        particles[0].gameObject.SetActive(false);
        // road picks one of the four opening variants. road1 is drawn twice and only the second
        // draw counts.
        road = CaraMove.rand.Next(4);
        road1 = CaraMove.rand.Next(2);
        road1 = CaraMove.rand.Next(2);
        // Local pass counter: 4 on the first pass, raised by one per pass up to 7. It gates
        // WiseKeepBoom_double (only while 4) and the extra BoomA/BoomB steps (only above 4), and
        // is passed to TestRays.
        int counta = 4;
        // The four cases share one 14-second timetable and differ only in mirrored points and
        // directions. For example, road 0 jumps shanp to _locations_16[3] and turns discus[0]
        // left, while road 2 uses [0] and turns it up.
        switch (road)
        {
            case 0:
                tv.ThunderBalls(_locations_16[0], _locations_16[8], true, _locations_16[4],
                    Vector3.right, Vector3.left, 0, 1, 0);
                shanp.JustJump(_locations_16[3]);
                yield return new WaitForSeconds(1.5f);
                kuri.Boom(_locations_16[14], true,true);
                yield return new WaitForSeconds(3.5f);
                shanp.InsidePlusOutside();
                yield return new WaitForSeconds(0.75f);
                kuri.Boom(_locations_16[9], true,true);
                yield return new WaitForSeconds(3.75f);
                discus[0].Puls(_locations_16[15], true);
                yield return new WaitForSeconds(2.5f);
                shanp.TurnAround();
                yield return new WaitForSeconds(1f);
                shanp.BigCrash();
                discus[0].TurnDirection(enemy.Direction.left);
                yield return new WaitForSeconds(1f);
                discus[0].LineDash(enemy.ClockLotation.mid);
                break;
            case 2:
                tv.ThunderBalls(_locations_16[12], _locations_16[14], false, _locations_16[13],
                    Vector3.down, Vector3.up, 1, 3, 0);
                shanp.JustJump(_locations_16[0]);
                yield return new WaitForSeconds(1.5f);
                kuri.Boom(_locations_16[7], true,true);
                yield return new WaitForSeconds(3.5f);
                shanp.InsidePlusOutside();
                yield return new WaitForSeconds(0.75f);
                kuri.Boom(_locations_16[10], true,true);
                yield return new WaitForSeconds(3.75f);
                discus[0].Puls(_locations_16[3], true);
                yield return new WaitForSeconds(2.5f);
                shanp.TurnAround();
                yield return new WaitForSeconds(1f);
                shanp.BigCrash();
                discus[0].TurnDirection(enemy.Direction.up);
                yield return new WaitForSeconds(1f);
                discus[0].LineDash(enemy.ClockLotation.mid);
                break;
            case 1:
                tv.ThunderBalls(_locations_16[7], _locations_16[15], true, _locations_16[11],
                    Vector3.right, Vector3.left, 3, 2, 0);
                shanp.JustJump(_locations_16[12]);
                yield return new WaitForSeconds(1.5f);
                kuri.Boom(_locations_16[1], true,true);
                yield return new WaitForSeconds(3.5f);
                shanp.InsidePlusOutside();
                yield return new WaitForSeconds(0.75f);
                kuri.Boom(_locations_16[6], true,true);
                yield return new WaitForSeconds(3.75f);
                discus[0].Puls(_locations_16[0], true);
                yield return new WaitForSeconds(2.5f);
                shanp.TurnAround();
                yield return new WaitForSeconds(1f);
                shanp.BigCrash();
                discus[0].TurnDirection(enemy.Direction.right);
                yield return new WaitForSeconds(1f);
                discus[0].LineDash(enemy.ClockLotation.mid);
                break;
            case 3:
                tv.ThunderBalls(_locations_16[1], _locations_16[3], false, _locations_16[2],
                    Vector3.down, Vector3.up, 2, 0, 0);
                shanp.JustJump(_locations_16[15]);
                yield return new WaitForSeconds(1.5f);
                kuri.Boom(_locations_16[8], true,true);
                yield return new WaitForSeconds(3.5f);
                shanp.InsidePlusOutside();
                yield return new WaitForSeconds(0.75f);
                kuri.Boom(_locations_16[5], true,true);
                yield return new WaitForSeconds(3.75f);
                discus[0].Puls(_locations_16[12], true);
                yield return new WaitForSeconds(2.5f);
                shanp.TurnAround();
                yield return new WaitForSeconds(1f);
                shanp.BigCrash();
                discus[0].TurnDirection(enemy.Direction.down);
                yield return new WaitForSeconds(1f);
                discus[0].LineDash(enemy.ClockLotation.mid);
                break;
            default:
                break;
        }

        yield return new WaitForSeconds(5f);
        while (true)
        {
            // Fresh draws each pass: road picks the first CrossBoom pattern and dash direction,
            // road1 which pair of _locations_9 points discus[0] works from.
            road = CaraMove.rand.Next(4);
            road1 = CaraMove.rand.Next(2); road1 = CaraMove.rand.Next(2);
            //中心跳跃
            shanp.JumpCenter();
            yield return new WaitForSeconds(3.5f);
            shanp.TurnAroundDown();
            shanp.CrossBoom(road);
            yield return new WaitForSeconds(1f);
            shanp.AutoTurnAround(enemy.Direction.up);
            yield return new WaitForSeconds(1f);
            discus[0].CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            // Dash directions map 0 to left, 1 to right, 2 to up and 3 to down, the same table
            // every DashPlayer switch in this phase uses. CheckPlayerArea is always called 0.05
            // seconds before the dash.
            switch (road)
            {
                case 0:
                    discus[0].DashPlayer(enemy.Direction.left);
                    break;
                case 1:
                    discus[0].DashPlayer(enemy.Direction.right);
                    break;
                case 2:
                    discus[0].DashPlayer(enemy.Direction.up);
                    break;
                case 3:
                    discus[0].DashPlayer(enemy.Direction.down);
                    break;
            }

            // Moves road to the other pair so the second CrossBoom and dash cross the first: 0
            // becomes 2, 1 becomes 3, 2 becomes 0 and 3 becomes 1.
            if (road > 1)
            {
                road -= 2;
            }
            else
            {
                road += 2;
            }

            yield return new WaitForSeconds(7f);
            //X边框
            shanp.CrossBoom(road);
            yield return new WaitForSeconds(2f);
            discus[0].CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            switch (road)
            {
                case 0:
                    discus[0].DashPlayer(enemy.Direction.left);
                    break;
                case 1:
                    discus[0].DashPlayer(enemy.Direction.right);
                    break;
                case 2:
                    discus[0].DashPlayer(enemy.Direction.up);
                    break;
                case 3:
                    discus[0].DashPlayer(enemy.Direction.down);
                    break;
            }

            yield return new WaitForSeconds(7f);
            //边
            switch (road1)
            {
                case 0:
                    discus[0].Jump(_locations_9[2], false);
                    break;
                case 1:
                    discus[0].Jump(_locations_9[8], false);
                    break;
            }

            //排边boom
            yield return new WaitForSeconds(2f);
            shanp.BoomA();
            shanp.BoomB();

            yield return new WaitForSeconds(2f);
            switch (road1)
            {
                case 0:
                    discus[0].Puls(_locations_9[8], true);
                    break;
                case 1:
                    discus[0].Puls(_locations_9[2], true);
                    break;
            }

            yield return new WaitForSeconds(3.75f);
            // road2 is not assigned in this coroutine. The choice between BigCrash and Tail30
            // follows whatever value the earlier phases last left in the field.
            if (road2 == 0)
            {
                shanp.BigCrash();
            }
            else
            {
                shanp.Tail30();
            }

            switch (road1)
            {
                case 0:
                    discus[0].Puls(_locations_9[6], true);
                    break;
                case 1:
                    discus[0].Puls(_locations_9[0], true);
                    break;
            }

            yield return new WaitForSeconds(3.75f);
            shanp.BigCrash();
            switch (road1)
            {
                case 0:
                    discus[0].Puls(_locations_9[0], true);
                    break;
                case 1:
                    discus[0].Puls(_locations_9[6], true);
                    break;
            }

            yield return new WaitForSeconds(5f);
            // Steps road to the next value with wrap-around, so 3 becomes 0. The straight dash
            // therefore never repeats the direction just used.
            road = NextRoad(road);
            //穿直线
            switch (road)
            {
                case 0:
                    discus[0].DashPlayer(enemy.Direction.left);
                    break;
                case 1:
                    discus[0].DashPlayer(enemy.Direction.right);
                    break;
                case 2:
                    discus[0].DashPlayer(enemy.Direction.up);
                    break;
                case 3:
                    discus[0].DashPlayer(enemy.Direction.down);
                    break;
            }

            yield return new WaitForSeconds(2.5f);
            shanp.Reject(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(2.5f);
            //中心
            road = CaraMove.rand.Next(4);
            switch (road)
            {
                case 0:
                    shanp.JustJump(_locations_16[0]);
                    break;
                case 1:
                    shanp.JustJump(_locations_16[3]);
                    break;
                case 2:
                    shanp.JustJump(_locations_16[12]);
                    break;
                case 3:
                    shanp.JustJump(_locations_16[15]);
                    break;
            }

            yield return new WaitForSeconds(2);
            discus[0].Jump(_center, false);
            yield return new WaitForSeconds(2);
            discus[0].TurnAroundDown();
            shanp.TurnAround();
            yield return new WaitForSeconds(1f);
            discus[0].AutoTurnAround(enemy.Direction.up);
            discus[0].Square_in_out();
            // counta goes straight through, so TestRays sees 4 on the first pass and up to 7
            // later.
            shanp.TestRays(counta);
            yield return new WaitForSeconds(7f);
            shanp.InsidePlusOutside();
            yield return new WaitForSeconds(2);
            discus[0].Puls(discus[0].transform.position, true);
            yield return new WaitForSeconds(5f);
            shanp.CrossBoom(road);
            yield return new WaitForSeconds(3.75f);
            discus[0].Square_in_out();
            yield return new WaitForSeconds(7f);
            // Stored in coroutine_1 so ChangeLines can stop the lock-on when shanp falls.
            coroutine_1 = StartCoroutine(lockon(shanp.transform.position, player));
            yield return new WaitForSeconds(3f);
            shanp.JumpPlusInsidePlusOutside();
            yield return new WaitForSeconds(4.5f);
            discus[0].Puls(discus[0].transform.position, true);
            yield return new WaitForSeconds(3.5f);
            // Each road sends shanp to one _locations_9 point and, in the next switch, discus[0]
            // to the opposite one. Road 0 pairs [0] with [8], 1 pairs [6] with [2], 2 pairs [8]
            // with [0], and 3 pairs [2] with [6].
            switch (road)
            {
                case 0:
                    shanp.JustJump(_locations_9[0]);
                    break;
                case 1:
                    shanp.JustJump(_locations_9[6]);
                    break;
                case 2:
                    shanp.JustJump(_locations_9[8]);
                    break;
                case 3:
                    shanp.JustJump(_locations_9[2]);
                    break;
            }

            yield return new WaitForSeconds(2);
            switch (road)
            {
                case 0:
                    discus[0].Jump(_locations_9[8], false);
                    break;
                case 1:
                    discus[0].Jump(_locations_9[2], false);
                    break;
                case 2:
                    discus[0].Jump(_locations_9[0], false);
                    break;
                case 3:
                    discus[0].Jump(_locations_9[6], false);
                    break;
            }

            yield return new WaitForSeconds(2.5f);
            // True only on the first pass, since counta starts at 4 and is raised at the end of
            // each pass.
            if (counta == 4)
            {
                shanp.WiseKeepBoom_double(road1);
                yield return new WaitForSeconds(2.75f);
            }

            // The later block tests road1 == 1 with this same pattern. Each pass therefore plays
            // both swap patterns once, and road1 only decides their order.
            if (road1 == 0)
            {
                switch (road)
                {
                    case 0:
                        shanp.JustJump(_locations_9[2]);
                        discus[0].Puls(_locations_9[6], true);
                        break;
                    case 1:
                        shanp.JustJump(_locations_9[0]);
                        discus[0].Puls(_locations_9[8], true);
                        break;
                    case 2:
                        shanp.JustJump(_locations_9[6]);
                        discus[0].Puls(_locations_9[2], true);
                        break;
                    case 3:
                        shanp.JustJump(_locations_9[8]);
                        discus[0].Puls(_locations_9[0], true);
                        break;
                }
            }
            else
            {
                switch (road)
                {
                    case 0:
                        shanp.JustJump(_locations_9[6]);
                        discus[0].Puls(_locations_9[2], true);
                        break;
                    case 1:
                        shanp.JustJump(_locations_9[8]);
                        discus[0].Puls(_locations_9[0], true);
                        break;
                    case 2:
                        shanp.JustJump(_locations_9[2]);
                        discus[0].Puls(_locations_9[6], true);
                        break;
                    case 3:
                        shanp.JustJump(_locations_9[0]);
                        discus[0].Puls(_locations_9[8], true);
                        break;
                }
            }

            yield return new WaitForSeconds(3.5f);
            // Skipped on the first pass. From the second pass on, BoomA and BoomB add 2.75 seconds
            // here and again after the second swap.
            if (counta > 4)
            {
                shanp.BoomA();
                shanp.BoomB();
                yield return new WaitForSeconds(2.75f);
            }

            switch (road)
            {
                case 0:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[8]);
                    discus[0].Puls(_locations_9[0], true);
                    break;
                case 1:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[2]);
                    discus[0].Puls(_locations_9[6], true);
                    break;
                case 2:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[0]);
                    discus[0].Puls(_locations_9[8], true);
                    break;
                case 3:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[6]);
                    discus[0].Puls(_locations_9[2], true);
                    break;
            }

            yield return new WaitForSeconds(3f);
            discus[0].Square_in_out();
            yield return new WaitForSeconds(6f);
            if (road1 == 1)
            {
                switch (road)
                {
                    case 0:
                        shanp.JustJump(_locations_9[2]);
                        discus[0].Puls(_locations_9[6], true);
                        break;
                    case 1:
                        shanp.JustJump(_locations_9[0]);
                        discus[0].Puls(_locations_9[8], true);
                        break;
                    case 2:
                        shanp.JustJump(_locations_9[6]);
                        discus[0].Puls(_locations_9[2], true);
                        break;
                    case 3:
                        shanp.JustJump(_locations_9[8]);
                        discus[0].Puls(_locations_9[0], true);
                        break;
                }
            }
            else
            {
                switch (road)
                {
                    case 0:
                        shanp.JustJump(_locations_9[6]);
                        discus[0].Puls(_locations_9[2], true);
                        break;
                    case 1:
                        shanp.JustJump(_locations_9[8]);
                        discus[0].Puls(_locations_9[0], true);
                        break;
                    case 2:
                        shanp.JustJump(_locations_9[2]);
                        discus[0].Puls(_locations_9[6], true);
                        break;
                    case 3:
                        shanp.JustJump(_locations_9[0]);
                        discus[0].Puls(_locations_9[8], true);
                        break;
                }
            }

            yield return new WaitForSeconds(3.5f);
            if (counta > 4)
            {
                shanp.BoomA();
                shanp.BoomB();
                yield return new WaitForSeconds(2.75f);
            }

            switch (road)
            {
                case 0:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[0]);
                    discus[0].Puls(_locations_9[8], true);
                    break;
                case 1:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[6]);
                    discus[0].Puls(_locations_9[2], true);
                    break;
                case 2:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[8]);
                    discus[0].Puls(_locations_9[0], true);
                    break;
                case 3:
                    shanp.JumpPlusInsidePlusOutside(_locations_9[2]);
                    discus[0].Puls(_locations_9[6], true);
                    break;
            }

            yield return new WaitForSeconds(3f);
            discus[0].Square_in_out();
            yield return new WaitForSeconds(6f);
            // Caps counta at 7, because the increment is allowed only while it is 6 or less.
            if (counta <= 6)
            {
                counta++;
            }

            // Damage grows by 25 per pass with no cap, for shanp and for discus[0] to discus[7].
            shanp._damage_Bace += 25;
            for (int i = 0; i < 8; i++)
            {
                discus[i]._damage_Bace += 25;
            }
        }
    }


    /// <summary>
    /// Interlude started by CrewCounta. It tints the lights, brings out four mouses, shows shanp_1
    /// and discus[7] at mirrored cells for a short combined attack, removes them, and plays a
    /// four-wave water-dragon sweep. It then starts shanp_start or discus_start depending on which
    /// of _discus and _shanp is set. If neither is set, it just ends.
    /// </summary>
    private IEnumerator Secondmeeting()
    {
        // Each light is tweened with DOTween's DOColor to this tint over 1.5 seconds; the 3-second
        // wait lets the tween finish first.
        var colorStart = new Color(1f, 0.8431373f, 0.80784315f);
        foreach (var variablelight in lights)
        {
            variablelight.DOColor(colorStart, 1.5f);
        }

        yield return new WaitForSeconds(3f);
        road = CaraMove.rand.Next(4);
        road1 = CaraMove.rand.Next(2);
        // road2 and road1 together pick one of four layouts, and the two bosses always take the
        // two cells of one pair, swapped. road2 0 uses cells 5 and 8, road2 1 uses cells 9 and 4,
        // and road1 decides which boss gets which.
        road2 = CaraMove.rand.Next(2);
        // mouses[1] to [4] break out at clock points 1, 3, 5 and 7. Pairs 2 and 4, then 1 and 3,
        // are removed later through Desapir.
        mouses[1].BreakOut(_locations_clock[1]);
        mouses[2].BreakOut(_locations_clock[3]);
        mouses[3].BreakOut(_locations_clock[5]);
        mouses[4].BreakOut(_locations_clock[7]);
        // Both are deactivated first, so they reappear with _effect[18] only after being moved.
        shanp_1.gameObject.SetActive(false);
        discus[7].gameObject.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        if (road2 == 0)
        {
            if (road1 == 0)
            {
                shanp_1.transform.position = _locations_16[5];
            }
            else
            {
                shanp_1.transform.position = _locations_16[8];
            }
        }
        else
        {
            if (road1 == 0)
            {
                shanp_1.transform.position = _locations_16[9];
            }
            else
            {
                shanp_1.transform.position = _locations_16[4];
            }
        }

        Instantiate(_effect[18]);
        shanp_1.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        if (road2 == 0)
        {
            if (road1 == 0)
            {
                discus[7].transform.position = _locations_16[8];
            }
            else
            {
                discus[7].transform.position = _locations_16[5];
            }
        }
        else
        {
            if (road1 == 0)
            {
                discus[7].transform.position = _locations_16[4];
            }
            else
            {
                discus[7].transform.position = _locations_16[9];
            }
        }

        Instantiate(_effect[18]);
        discus[7].gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        // road2 also chooses the thunder ball layout, so the bolts match the cells the bosses
        // occupy.
        if (road2 == 0)
        {
            tv.ThunderBalls(_locations_16[7], _locations_16[15], true, _locations_16[11],
                Vector3.right, Vector3.left, 3, 2, 0);
        }
        else
        {
            tv.ThunderBalls(_locations_16[3], _locations_16[11], true, _locations_16[7],
                Vector3.right, Vector3.left, 3, 1, 0);
        }

        yield return new WaitForSeconds(0.5f);
        mouses[2].Desapir();
        mouses[4].Desapir();
        shanp_1.InsidePlusOutside();
        yield return new WaitForSeconds(1f);
        discus[7].Square_in_out();
        yield return new WaitForSeconds(1.5f);
        mouses[1].Trangle();
        mouses[3].Trangle();
        yield return new WaitForSeconds(3f);
        Instantiate(_effect[19]);
        yield return new WaitForSeconds(2f);
        Instantiate(_effect[20], shanp_1.transform.position, Quaternion.Euler(Vector3.zero));
        Instantiate(_effect[20], discus[7].transform.position, Quaternion.Euler(Vector3.zero));
        // shanp_1 is moved to safePoint rather than deactivated; discus[7] is deactivated.
        shanp_1.transform.position = safePoint;
        discus[7].gameObject.SetActive(false);
        mouses[1].Desapir();
        mouses[3].Desapir();
        yield return new WaitForSeconds(0.5f);
        // With road2 0, water points fire in pairs 8/3, 9/2, 10/1 and 11/0; otherwise in pairs 0/4
        // through 3/7. The 1.5-second gaps make four waves, and WaterDragon sets each rotation
        // from its index.
        if (road2 == 0)
        {
            kuri.Boom(_locations_16[4], false,true);
            kuri.Boom(_locations_16[12], false,true);
            yield return new WaitForSeconds(1f);
            kuri.Boom(_locations_16[1], false,true);
            WaterDragon(8);
            WaterDragon(3);
            yield return new WaitForSeconds(1.5f);
            WaterDragon(9);
            WaterDragon(2);
            yield return new WaitForSeconds(1.5f);
            WaterDragon(10);
            WaterDragon(1);
            yield return new WaitForSeconds(1.5f);
            WaterDragon(11);
            WaterDragon(0);
        }
        else
        {
            kuri.Boom(_locations_16[0], false,true);
            kuri.Boom(_locations_16[8], false,true);
            yield return new WaitForSeconds(1f);
            kuri.Boom(_locations_16[13], false,true);
            WaterDragon(0);
            WaterDragon(4);
            yield return new WaitForSeconds(1.5f);
            WaterDragon(1);
            WaterDragon(5);
            yield return new WaitForSeconds(1.5f);
            WaterDragon(2);
            WaterDragon(6);
            yield return new WaitForSeconds(1.5f);
            WaterDragon(3);
            WaterDragon(7);
        }

        yield return new WaitForSeconds(6f);
        // Checked in this order, so if both flags are set, shanp_start wins. The new handle
        // replaces coroutine so later stops reach it.
        if (_discus)
        {
            coroutine = StartCoroutine(shanp_start());
        }
        else if (_shanp)
        {
            coroutine = StartCoroutine(discus_start());
        }
    }

    /// <summary>
    /// Dog phase, started at the end of rain. An intro spawns three effects in one of six orders
    /// plus one water dragon; then the dog teleports to the center. The loop alternates dog attacks
    /// with thunder balls, corner bombs, water dragons and effect bursts. Each pass raises counta,
    /// which adds jumps, corner hazards and dragon waves, and raises the dog's _damage_Bace by 25.
    /// </summary>
    private IEnumerator discus_dog()
    {
        road = CaraMove.rand.Next(4);
        road1 = CaraMove.rand.Next(2);
        road2 = CaraMove.rand.Next(2);
        // road3 has six values because the intro and the later burst each play one of the six
        // possible orders of three spawns. It is redrawn at the end of every pass.
        road3 = CaraMove.rand.Next(6);
        var counta = 0;
        // Let X be _effect[4] when road1 is 0 and _effect[5] otherwise. Cases 0 to 5 spawn 2-3-X,
        // 3-2-X, X-2-3, 3-X-2, 2-X-3 and X-3-2, 0.75 seconds apart.
        switch (road3)
        {
            case 0:
                Instantiate(_effect[2]);
                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[3]);
                yield return new WaitForSeconds(0.75f);
                if (road1 == 0)
                {
                    Instantiate(_effect[4]);
                }
                else
                {
                    Instantiate(_effect[5]);
                }

                break;
            case 1:
                Instantiate(_effect[3]);
                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[2]);
                yield return new WaitForSeconds(0.75f);
                if (road1 == 0)
                {
                    Instantiate(_effect[4]);
                }
                else
                {
                    Instantiate(_effect[5]);
                }

                break;
            case 2:
                if (road1 == 0)
                {
                    Instantiate(_effect[4]);
                }
                else
                {
                    Instantiate(_effect[5]);
                }

                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[2]);
                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[3]);
                break;
            case 3:
                Instantiate(_effect[3]);
                yield return new WaitForSeconds(0.75f);
                if (road1 == 0)
                {
                    Instantiate(_effect[4]);
                }
                else
                {
                    Instantiate(_effect[5]);
                }

                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[2]);
                break;
            case 4:
                Instantiate(_effect[2]);
                yield return new WaitForSeconds(0.75f);
                if (road1 == 0)
                {
                    Instantiate(_effect[4]);
                }
                else
                {
                    Instantiate(_effect[5]);
                }

                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[3]);
                break;
            case 5:
                if (road1 == 0)
                {
                    Instantiate(_effect[4]);
                }
                else
                {
                    Instantiate(_effect[5]);
                }

                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[3]);
                yield return new WaitForSeconds(0.75f);
                Instantiate(_effect[2]);
                break;
            default:
                break;
        }

        yield return new WaitForSeconds(0.5f);
        if (road2 == 0)
        {
            WaterDragon(0);
        }
        else
        {
            WaterDragon(3);
        }

        yield return new WaitForSeconds(8f);
        // Teleport to _center, show _effect[1] at the dog, then Charge_2, with 2-second gaps
        // before the loop begins.
        dog.TeleportSw(_center);
        yield return new WaitForSeconds(2);
        Instantiate(_effect[1], dog.transform.position, Quaternion.Euler(Vector3.zero));
        yield return new WaitForSeconds(2);
        dog.Charge_2();
        yield return new WaitForSeconds(2f);
        while (true)
        {
            dog.JumpBackOrCross();
            yield return new WaitForSeconds(0.75f);
            // From the second pass on, the dog jumps twice instead of once, adding 0.75 seconds.
            if (counta > 0)
            {
                dog.JumpBackOrCross();
                yield return new WaitForSeconds(0.75f);
            }

            dog.FireBall_3();
            yield return new WaitForSeconds(2.5f);
            dog.FireBall_2();
            yield return new WaitForSeconds(2.5f);
            dog.JumpBackOrCross();
            // road picks one of four thunder ball layouts, all with 3.5 as their last argument.
            switch (road)
            {
                case 0:
                    tv.ThunderBalls(_locations_16[5], _locations_16[7], false, _locations_16[6],
                        Vector3.down, Vector3.up, 2, 1, 3.5f);
                    break;
                case 1:
                    tv.ThunderBalls(_locations_16[9], _locations_16[1], true, _locations_16[5],
                        Vector3.left, Vector3.right, 1, 1, 3.5f);
                    break;
                case 2:
                    tv.ThunderBalls(_locations_16[10], _locations_16[8], false, _locations_16[9],
                        Vector3.up, Vector3.down, 1, 2, 3.5f);
                    break;
                case 3:
                    tv.ThunderBalls(_locations_16[6], _locations_16[14], true, _locations_16[10],
                        Vector3.right, Vector3.left, 2, 2, 3.5f);
                    break;
            }

            yield return new WaitForSeconds(0.75f);
            dog.FireBall_3();
            yield return new WaitForSeconds(1.5f);
            yield return new WaitForSeconds(1f);
            dog.FireBall_2();
            yield return new WaitForSeconds(0.25f);
            // Two opposite corners are bombed. Roads 0 and 2 use cells 0 and 15; roads 1 and 3 use
            // 12 and 3, in different order.
            switch (road)
            {
                case 0:
                    kuri.Boom(_locations_16[0], true,true);
                    kuri.Boom(_locations_16[15], true,true);
                    break;
                case 1:
                    kuri.Boom(_locations_16[12], true,true);
                    kuri.Boom(_locations_16[3], true,true);
                    break;
                case 2:
                    kuri.Boom(_locations_16[0], true,true);
                    kuri.Boom(_locations_16[15], true,true);
                    break;
                case 3:
                    kuri.Boom(_locations_16[3], true,true);
                    kuri.Boom(_locations_16[12], true,true);
                    break;
            }

            yield return new WaitForSeconds(2.25f);
            dog.TeleportFull(_center);
            yield return new WaitForSeconds(3.5f);
            dog.TurnAroundDown();
            yield return new WaitForSeconds(3.5f);
            dog.Shield();
            yield return new WaitForSeconds(0.5f);
            //额外增加
            switch (road)
            {
                // Adds one _effect[7] hazard per completed pass, capped at the four corners;
                // counta 0 places none. Each road starts from a different corner, so counta 2 with
                // road 1 places [12] and then [3].
                case 0:
                    if (counta > 0)
                    {
                        Instantiate(_effect[7], _locations_16[0], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 1)
                    {
                        Instantiate(_effect[7], _locations_16[15], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 2)
                    {
                        Instantiate(_effect[7], _locations_16[3], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 3)
                    {
                        Instantiate(_effect[7], _locations_16[12], Quaternion.Euler(Vector3.zero));
                    }

                    break;
                case 1:
                    if (counta > 0)
                    {
                        Instantiate(_effect[7], _locations_16[12], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 1)
                    {
                        Instantiate(_effect[7], _locations_16[3], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 2)
                    {
                        Instantiate(_effect[7], _locations_16[0], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 3)
                    {
                        Instantiate(_effect[7], _locations_16[15], Quaternion.Euler(Vector3.zero));
                    }

                    break;
                case 2:
                    if (counta > 0)
                    {
                        Instantiate(_effect[7], _locations_16[15], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 1)
                    {
                        Instantiate(_effect[7], _locations_16[0], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 2)
                    {
                        Instantiate(_effect[7], _locations_16[12], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 3)
                    {
                        Instantiate(_effect[7], _locations_16[3], Quaternion.Euler(Vector3.zero));
                    }

                    break;
                case 3:
                    if (counta > 0)
                    {
                        Instantiate(_effect[7], _locations_16[3], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 1)
                    {
                        Instantiate(_effect[7], _locations_16[12], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 2)
                    {
                        Instantiate(_effect[7], _locations_16[15], Quaternion.Euler(Vector3.zero));
                    }

                    if (counta > 3)
                    {
                        Instantiate(_effect[7], _locations_16[0], Quaternion.Euler(Vector3.zero));
                    }

                    break;
                default:
                    break;
            }

            //额外增加
            yield return new WaitForSeconds(2f);
            dog.FireBall_3();
            yield return new WaitForSeconds(2.5f);
            dog.FireBall_2();
            yield return new WaitForSeconds(3f);
            dog.TurnAroundDown();
            dog.Shield();
            yield return new WaitForSeconds(1f);
            // A fresh road picks which of water points 4 to 7 fires first; the other three follow
            // 1.5 seconds later.
            road = CaraMove.rand.Next(4);
            switch (road)
            {
                case 0:
                    WaterDragon(4);
                    yield return new WaitForSeconds(1.5f);
                    WaterDragon(5);
                    WaterDragon(6);
                    WaterDragon(7);
                    break;
                case 1:
                    WaterDragon(5);
                    yield return new WaitForSeconds(1.5f);
                    WaterDragon(4);
                    WaterDragon(6);
                    WaterDragon(7);
                    break;
                case 2:
                    WaterDragon(6);
                    yield return new WaitForSeconds(1.5f);
                    WaterDragon(5);
                    WaterDragon(4);
                    WaterDragon(7);
                    break;
                case 3:
                    WaterDragon(7);
                    yield return new WaitForSeconds(1.5f);
                    WaterDragon(5);
                    WaterDragon(6);
                    WaterDragon(4);
                    break;
            }

            //update
            if (counta > 0)
            {
                // From the second pass, a redrawn road fires two of points 0 to 3 and, 1.5 seconds
                // later, the remaining two.
                road = CaraMove.rand.Next(4);
                switch (road)
                {
                    case 0:
                        WaterDragon(0);
                        WaterDragon(2);
                        yield return new WaitForSeconds(1.5f);
                        WaterDragon(1);
                        WaterDragon(3);
                        break;
                    case 1:
                        WaterDragon(2);
                        WaterDragon(3);
                        yield return new WaitForSeconds(1.5f);
                        WaterDragon(1);
                        WaterDragon(0);
                        break;
                    case 2:
                        WaterDragon(0);
                        WaterDragon(1);
                        yield return new WaitForSeconds(1.5f);
                        WaterDragon(2);
                        WaterDragon(3);
                        break;
                    case 3:
                        WaterDragon(1);
                        WaterDragon(3);
                        yield return new WaitForSeconds(1.5f);
                        WaterDragon(0);
                        WaterDragon(2);
                        break;
                }
            }

            //update
            if (counta > 1)
            {
                // From the third pass, road1 picks which of points 8 to 11 fires last: 10 when 0,
                // 9 when 1.
                switch (road1)
                {
                    case 0:
                        WaterDragon(8);
                        WaterDragon(9);
                        WaterDragon(11);
                        yield return new WaitForSeconds(1.5f);
                        WaterDragon(10);
                        break;
                    case 1:
                        WaterDragon(8);
                        WaterDragon(11);
                        WaterDragon(10);
                        yield return new WaitForSeconds(1.5f);
                        WaterDragon(9);
                        break;
                }
            }

            yield return new WaitForSeconds(4.5f);
            // road3 is still the value from the intro or the previous pass. Cases 0 to 5 spawn
            // _effect[8], [9] and [10] in each of the six possible orders, one second apart.
            switch (road3)
            {
                case 0:
                    Instantiate(_effect[8]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[9]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[10]);
                    break;
                case 1:
                    Instantiate(_effect[9]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[10]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[8]);
                    break;
                case 2:
                    Instantiate(_effect[10]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[8]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[9]);
                    break;
                case 3:
                    Instantiate(_effect[9]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[8]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[10]);
                    break;
                case 4:
                    Instantiate(_effect[8]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[10]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[9]);
                    break;
                case 5:
                    Instantiate(_effect[10]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[9]);
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[8]);
                    break;
            }

            yield return new WaitForSeconds(2.5f);
            // Three of points 3, 4, 11 and 12 fire, and road picks which one is left out: 12, 4, 3
            // or 11 for roads 0 to 3.
            road = CaraMove.rand.Next(4);
            switch (road)
            {
                case 0:
                    WaterDragon(3);
                    WaterDragon(4);
                    WaterDragon(11);
                    break;
                case 1:
                    WaterDragon(3);
                    WaterDragon(11);
                    WaterDragon(12);
                    break;
                case 2:
                    WaterDragon(11);
                    WaterDragon(12);
                    WaterDragon(4);
                    break;
                case 3:
                    WaterDragon(12);
                    WaterDragon(4);
                    WaterDragon(3);
                    break;
            }

            yield return new WaitForSeconds(6f);
            //2次
            if (counta >= 4)
            {
                // From counta 4 on, all four entries of c are used, which keeps c[i] inside the
                // table.
                for (int i = 0; i <= 3; i++)
                {
                    Instantiate(_effect[16], _locations_9[c[i]], Quaternion.Euler(Vector3.zero));
                }
            }
            else
            {
                // For counta 0 to 3 this places counta+1 markers, for example two on the second
                // pass and four on the fourth.
                for (int i = 0; i <= counta; i++)
                {
                    Instantiate(_effect[16], _locations_9[c[i]], Quaternion.Euler(Vector3.zero));
                }
            }

            yield return new WaitForSeconds(2f);
            dog.Shield();
            yield return new WaitForSeconds(2f);
            // Two waves of four dragons. road2 decides which set goes first, and because road2
            // flips at the end of each pass, the order alternates. Indexes 14 and 15 need at least
            // sixteen water points.
            if (road2 == 0)
            {
                WaterDragon(1);
                WaterDragon(9);
                WaterDragon(14);
                WaterDragon(6);
                yield return new WaitForSeconds(2f);
                WaterDragon(0);
                WaterDragon(8);
                WaterDragon(15);
                WaterDragon(7);
            }
            else
            {
                WaterDragon(0);
                WaterDragon(8);
                WaterDragon(15);
                WaterDragon(7);
                yield return new WaitForSeconds(2f);
                WaterDragon(1);
                WaterDragon(9);
                WaterDragon(14);
                WaterDragon(6);
            }

            yield return new WaitForSeconds(6.5f);
            // Spawns the four _effect entries listed in d, half a second apart and in d's current
            // order. d is reordered below, so the next pass uses a new sequence.
            for (int i = 0; i < 4; i++)
            {
                Instantiate(_effect[d[i]]);
                yield return new WaitForSeconds(0.5f);
            }

            dog.Shield();
                yield return new WaitForSeconds(1f);
                WaterDragon(4);
                WaterDragon(3);
                WaterDragon(11);
                WaterDragon(12);
                // counta grows without limit. road3 and road are redrawn, and road1 and road2
                // flip, so the next pass takes the other branch of each binary choice.
                counta++;
                road3 = CaraMove.rand.Next(6);
                road = CaraMove.rand.Next(4);
                //改变
                if (road1 == 0)
                {
                    road1 = 1;
                }
                else
                {
                    road1 = 0;
                }

                if (road2 == 0)
                {
                    road2 = 1;
                }
                else
                {
                    road2 = 0;
                }

                CaraMove.RandOrder(d);
                yield return new WaitForSeconds(8.5f);
                // The dog's base damage rises by 25 at the end of every pass, after the 8.5-second
                // pause.
                dog._damage_Bace += 25;
        }
    }


    /// <summary>
    /// Solo phase for discus[0], started from Secondmeeting when _shanp is set. discus[0] charges
    /// at the center and brings out satellites discus[3] to [6] on four edge points. The loop
    /// chains MasterSpark, satellite dashes, regrouping at corners and square attacks. counta
    /// counts passes and unlocks the double MasterSpark, the CrossBoom_discus steps and an extra
    /// right MasterSpark.
    /// </summary>
    private IEnumerator discus_start()
    {
        yield return new WaitForSeconds(2.5f);
        // Same setup as shanp_start: drop protection, switch to the boss death effect, and move to
        // the UP object.
        discus[0].beProtected = false;
        discus[0].effect_die = enemy.DieEffect.boss;
        discus[0].transform.position = GameObject.Find("UP").transform.position;
        var counta = 0;
        road = CaraMove.rand.Next(4);
        road1 = CaraMove.rand.Next(2);
        road2 = CaraMove.rand.Next(2);
        discus[0].Jump(_center, false);
        yield return new WaitForSeconds(1);
        discus[0].TurnAroundDown();
        yield return new WaitForSeconds(1f);
        Instantiate(_effect[1], discus[0].transform.position, Quaternion.Euler(Vector3.zero));
        yield return new WaitForSeconds(2f);
        discus[0].Charge_1();
        yield return new WaitForSeconds(4f);
        discus[0].AutoTurnAround(enemy.Direction.up);
        discus[0].Squares_outside(enemy.ClockLotation.left);
        yield return new WaitForSeconds(2f);
        discus[0].MasterSpark(enemy.ClockLotation.right);
        yield return new WaitForSeconds(3.5f);
        discus[0].Transform_0();
        yield return new WaitForSeconds(5.5f);
        // The satellites are activated only here. They pulse to _locations_9 points 1, 3, 7 and 5,
        // and each keeps a fixed dash direction in the loop: left, up, right, down.
        discus[3].gameObject.SetActive(true);
        discus[4].gameObject.SetActive(true);
        discus[5].gameObject.SetActive(true);
        discus[6].gameObject.SetActive(true);
        discus[3].Puls(_locations_9[1], true);
        discus[4].Puls(_locations_9[3], true);
        discus[5].Puls(_locations_9[7], true);
        discus[6].Puls(_locations_9[5], true);
        yield return new WaitForSeconds(1.5f);
        while (true)
        {
            //十字激光
            if (counta < 1)
            {
                // On the first pass a single mid MasterSpark fires; later passes fire left then
                // right. Both variants take 2.5 seconds before the first satellite dash.
                discus[0].MasterSpark(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(2.5f);
            }
            else
            {
                discus[0].MasterSpark(enemy.ClockLotation.left);
                yield return new WaitForSeconds(1.5f);
                discus[0].MasterSpark(enemy.ClockLotation.right);
                yield return new WaitForSeconds(1f);
            }

            discus[3].CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            discus[3].DashPlayer(enemy.Direction.left);

            // From the third pass, an extra right MasterSpark fits between dashes. Its 0.45 + 1
            // seconds equals the 1.45-second wait it replaces, so the dash rhythm is unchanged.
            if (counta > 1)
            {
                yield return new WaitForSeconds(0.45f);
                discus[0].MasterSpark(enemy.ClockLotation.right);
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return new WaitForSeconds(1.45f);
            }

            discus[4].CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            discus[4].DashPlayer(enemy.Direction.up);
            yield return new WaitForSeconds(1.45f);
            discus[5].CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            discus[5].DashPlayer(enemy.Direction.right);
            yield return new WaitForSeconds(1.45f);
            discus[0].Squares_outside(enemy.ClockLotation.mid);
            discus[6].CheckPlayerArea();
            yield return new WaitForSeconds(0.05f);
            discus[6].DashPlayer(enemy.Direction.down);
            yield return new WaitForSeconds(8f);
            //归位，另一种归位
            discus[0].Puls(_center, true);
            // Satellites move to corner points 12, 15, 3 and 0, from which TurnAndDash sends each
            // across: down, left, up, right.
            discus[3].Puls(_locations_16[12], true);
            discus[4].Puls(_locations_16[15], true);
            discus[5].Puls(_locations_16[3], true);
            discus[6].Puls(_locations_16[0], true);
            yield return new WaitForSeconds(4f);
            //X十字
            if (counta > 0)
            {
                // From the second pass, CrossBoom_discus runs here with road and later with the
                // next road from NextRoad, adding 5.25 and 3.625 seconds.
                discus[0].CrossBoom_discus(road);
                yield return new WaitForSeconds(5.25f);
            }

            discus[3].TurnAndDash(enemy.Direction.down);
            discus[4].TurnAndDash(enemy.Direction.left);
            discus[5].TurnAndDash(enemy.Direction.up);
            discus[6].TurnAndDash(enemy.Direction.right);
            yield return new WaitForSeconds(6f);
            discus[0].Square_in_out();
            yield return new WaitForSeconds(2f);
            // NextRoad is applied before each use, so the four satellite squares run in cyclic
            // order starting one after the draw. A draw of 3 gives 0, 1, 2, 3, which is discus[3]
            // to discus[6], each exactly once.
            int county = CaraMove.rand.Next(4);
            county = NextRoad(county);
            discus[county + 3].Square_in_out();
            yield return new WaitForSeconds(2f);
            county = NextRoad(county);
            discus[county + 3].Square_in_out();
            yield return new WaitForSeconds(2f);
            county = NextRoad(county);
            discus[county + 3].Square_in_out();
            yield return new WaitForSeconds(2f);
            county = NextRoad(county);
            discus[county + 3].Square_in_out();
            yield return new WaitForSeconds(2f);
            discus[0].Square_out_in();
            yield return new WaitForSeconds(6.5f);
            if (counta > 0)
            {
                road = NextRoad(road);
                discus[0].CrossBoom_discus(road);
                yield return new WaitForSeconds(3.625f);
            }

            discus[0].Square_in_out();
            discus[3].Square_in_out();
            discus[4].Square_in_out();
            discus[5].Square_in_out();
            discus[6].Square_in_out();
            // counta grows without limit. road is redrawn for the next CrossBoom_discus, and road1
            // and road2 flip.
            counta++;
            road = CaraMove.rand.Next(4);
            if (road1 == 0)
            {
                road1 = 1;
            }
            else
            {
                road1 = 0;
            }

            if (road2 == 0)
            {
                road2 = 1;
            }
            else
            {
                road2 = 0;
            }

            yield return new WaitForSeconds(9f);
        }
    }

    /// <summary>
    /// Solo phase for shanp, started from Secondmeeting when _discus is set. After charging at the
    /// center, shanp crashes both ways. Each pass then makes counta lock-on jumps at the player,
    /// returns to the center, and covers arena cells with _effect[0] hazards before a set of crash
    /// and jump attacks. counta starts at 1 and grows by one per pass, so both jumps and hazards
    /// increase.
    /// </summary>
    private IEnumerator shanp_start()
    {
        yield return new WaitForSeconds(3f);
        shanp.beProtected = false;
        shanp.effect_die = enemy.DieEffect.boss;
        shanp.transform.position = GameObject.Find("UP").transform.position;
        road = CaraMove.rand.Next(4);
        road1 = CaraMove.rand.Next(2);
        road2 = CaraMove.rand.Next(2);
        // countb and countc are read positions in b and a, and only grow. The counta branches keep
        // them in range: after passes 1 to 4, countb is 1, 3, 6 and 10 (of 12) and countc is 0, 1,
        // 2 and 3 (of 4).
        int countb = 0; int countc = 0;
        int counta = 1;
        // list stores the hazard object spawned on each of the 16 cells, indexed by cell number,
        // so the later fill can skip cells that still hold one.
        var list = new GameObject[16];
        shanp.JumpCenter();
        yield return new WaitForSeconds(3.5f);
        shanp.TurnAroundDown();
        yield return new WaitForSeconds(1f);
        Instantiate(_effect[1], shanp.transform.position, Quaternion.Euler(Vector3.zero));
        yield return new WaitForSeconds(2f);
        shanp.Charge_0();
            yield return new WaitForSeconds(4f);
            shanp.TurnAround(0.5f);
            yield return new WaitForSeconds(0.5f);
            shanp.BigCrash(enemy.ClockLotation.left);
            yield return new WaitForSeconds(1.5f);
            shanp.BigCrash(enemy.ClockLotation.right,180f);
            yield return new WaitForSeconds(1.5f);
            shanp.JustJump_extra(shanp.transform.position,enemy.ClockLotation.left);
            yield return new WaitForSeconds(4f);

            while (true)
            {
                //弹跳次数
                for (int i = 0; i < counta; i++)
                {
                    // Each jump follows a lockon on the player. The target is the player's
                    // position three seconds later, read at jump time, not when the marker
                    // appeared.
                    coroutine_1 = StartCoroutine(lockon(shanp.transform.position, player));
                    yield return new WaitForSeconds(3f);
                    shanp.JustJump_extra(player.transform.position,enemy.ClockLotation.mid);
                }

                
                yield return new WaitForSeconds(3f);
                shanp.JustJump_extra(_center,enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3f);
                // Pass 1 covers one cell from b. Passes 2 to 4 cover counta cells from b plus one
                // from a. From pass 5, every cell whose list entry is null is covered. Each hazard
                // is paired with a CreatAttackArea area removed after 3 seconds.
                if (counta == 1)
                {
                    CreatAttackArea(0, _locations_16[b[countb]], 3f);
                    list[b[countb]] = Instantiate(_effect[0], _locations_16[b[countb]], Quaternion.Euler(Vector3.zero));
                    countb++;
                }
                else if (counta < 5)
                {
                    for (int i = 0; i < counta; i++)
                    {
                        CreatAttackArea(0, _locations_16[b[countb]], 3f);
                        list[b[countb]] = Instantiate(_effect[0], _locations_16[b[countb]],
                            Quaternion.Euler(Vector3.zero));
                        countb++;
                    }

                    CreatAttackArea(0, _locations_16[a[countc]], 3f);
                    list[a[countc]] = Instantiate(_effect[0], _locations_16[a[countc]], Quaternion.Euler(Vector3.zero));
                    countc++;
                }
                else
                {
                    if (road1 == 0)
                    {
                        for (int i = 0; i < list.Length; i++)
                        {
                            // UnityEngine.Object's == treats destroyed objects as null, so cells
                            // whose hazard has since been destroyed are covered again. road1 only
                            // changes the fill order, ascending or descending.
                            if (list[i] == null)
                            {
                                CreatAttackArea(0, _locations_16[i], 3f);
                                list[i] = Instantiate(_effect[0], _locations_16[i], Quaternion.Euler(Vector3.zero));
                            }
                        }
                    }
                    else
                    {
                        for (int i = list.Length - 1; i >= 0; i--)
                        {
                            if (list[i] == null)
                            {
                                CreatAttackArea(0, _locations_16[i], 3f);
                                list[i] = Instantiate(_effect[0], _locations_16[i], Quaternion.Euler(Vector3.zero));
                            }
                        }
                    }
                }

                yield return new WaitForSeconds(3.5f);
                shanp.TurnAround(0.5f);
                yield return new WaitForSeconds(0.5f);
                shanp.BigCrash(enemy.ClockLotation.left);
                yield return new WaitForSeconds(1.5f);
                shanp.BigCrash(enemy.ClockLotation.right,180f);
                // road1 and road2 each choose between two endings of the pass. Both flip at the
                // end, so consecutive passes alternate.
                if (road1 == 0)
                {
                    yield return new WaitForSeconds(2f);
                    shanp.OutsidePlusInside(enemy.ClockLotation.leftUp,enemy.ClockLotation.rightUp);
                    yield return new WaitForSeconds(1f);
                    shanp.Crash_10(enemy.ClockLotation.leftDown);
                    yield return new WaitForSeconds(1f);
                    shanp.Crash_10(enemy.ClockLotation.rightDown);
                    yield return new WaitForSeconds(4f);
                }
                else
                {
                    yield return new WaitForSeconds(1.5f);
                    shanp.JustJump_extra(_center,enemy.ClockLotation.leftDown);
                    shanp.OutsidePlusInside(enemy.ClockLotation.leftUp,enemy.ClockLotation.rightUp);
                    yield return new WaitForSeconds(6f);
                }

                if (road2 == 0)
                {
                    shanp.InsidePlusOutside(enemy.ClockLotation.leftDown,enemy.ClockLotation.rightDown);
                    yield return new WaitForSeconds(2f);
                    shanp.Reject(enemy.ClockLotation.leftUp);
                    yield return new WaitForSeconds(2.5f);
                    shanp.JustJump_extra(_center,enemy.ClockLotation.rightUp);
                    yield return new WaitForSeconds(4f);
                }
                else
                {
                    shanp.JustJump_extra(_center,enemy.ClockLotation.leftDown);
                    shanp.Reject(enemy.ClockLotation.rightDown);
                    shanp.OutsidePlusInside(enemy.ClockLotation.leftUp,enemy.ClockLotation.rightUp);
                    yield return new WaitForSeconds(7f);
                }


                // counta has no cap, so each pass adds one more three-second lock-on jump.
                counta++;
                road = CaraMove.rand.Next(4);

                if (road1 == 0)
                {
                    road1 = 1;
                }
                else
                {
                    road1 = 0;
                }

                if (road2 == 0)
                {
                    road2 = 1;
                }
                else
                {
                    road2 = 0;
                }
            }
    }


    /// <summary>
    /// Opening phase, started in Start and built around mouse. After a BeatBack, BreakOut, BeatBack
    /// opener, each pass spawns more avater objects at corner and edge points and has the survivors
    /// act with rounds of mouse.Trangle. It also places groups of four warning areas on
    /// _locations_9_s and _locations_9_s_1 points, each followed by an _effect[24] strike. counta
    /// counts passes, and each pass raises mouse._damage_Bace by 25.
    /// </summary>
    private IEnumerator empair_start()
    {
        yield return new WaitForSeconds(5.0f);
        road = CaraMove.rand.Next(4);
        road1 = CaraMove.rand.Next(2);
        road2 = CaraMove.rand.Next(2);
        road3 = CaraMove.rand.Next(2);
        var counta = 1;
        // The only place both lists are created. Rain walks them, so it relies on this phase
        // having started.
        avaters = new List<avater>();
        avaters_1 = new List<GameObject>();
        // road1 decides which of mouse.BeatBack(0) and (1) comes first; the call after BreakOut
        // uses the other side.
        if (road1 == 0)
        {
            mouse.BeatBack(0);
        }
        else
        {
            mouse.BeatBack(1);
        }

        yield return new WaitForSeconds(1f);
        mouse.BreakOut(1);
        yield return new WaitForSeconds(1f);
        if (road1 == 1)
        {
            mouse.BeatBack(0);
        }
        else
        {
            mouse.BeatBack(1);
        }

        yield return new WaitForSeconds(4.5f);

        mouse.Jump(_center);
        while (true)
        {
            // Each pass spawns counta+1 avatars, capped at eight. counta 1 gives two at f corners;
            // counta 5 gives four corners plus two e edge points. Avatars from earlier passes stay
            // in the list, so totals accumulate.
            if (counta <= 3)
            {
                for (int i = 0; i <= counta; i++)
                {
                    avaters.Add((Instantiate(_effect[25], _locations_16[f[i]], Quaternion.Euler(Vector3.zero)))
                        .GetComponent<avater>());
                }
            }
            else if (counta <= 7)
            {
                for (int i = 0; i <= 3; i++)
                {
                    avaters.Add((Instantiate(_effect[25], _locations_16[f[i]], Quaternion.Euler(Vector3.zero)))
                        .GetComponent<avater>());
                }

                for (int i = 4; i <= counta; i++)
                {
                    avaters.Add((Instantiate(_effect[25], _locations_9[e[i - 4]], Quaternion.Euler(Vector3.zero)))
                        .GetComponent<avater>());
                }
            }
            else
            {
                for (int i = 0; i <= 3; i++)
                {
                    avaters.Add((Instantiate(_effect[25], _locations_16[f[i]], Quaternion.Euler(Vector3.zero)))
                        .GetComponent<avater>());
                }

                for (int i = 4; i <= 7; i++)
                {
                    avaters.Add((Instantiate(_effect[25], _locations_9[e[i - 4]], Quaternion.Euler(Vector3.zero)))
                        .GetComponent<avater>());
                }
            }

            yield return new WaitForSeconds(1f);
            mouse.TurnAroundDown();
            yield return new WaitForSeconds(3f);
            // Destroyed avatars compare equal to null and are removed. Walking backwards keeps
            // RemoveAt from shifting an entry that is still unchecked.
            for (int i = avaters.Count - 1; i >= 0; i--)
            {
                if (avaters[i]==null)
                {
                    avaters.RemoveAt(i);
                }
            }

            // Only the first eight entries get Tranglle with their slot number. With fewer than
            // eight, the out-of-range access throws and the empty catch moves on.
            for (int i = 0; i < 8; i++)
            {
                try
                {
                    avaters[i].Tranglle(i);
                }
                catch
                {
                    
                }
            }

            yield return new WaitForSeconds(2.5f);

            // Every round uses the same cue: SetClocks on mouse.clock, then a set of Trangle
            // indexes. This one uses the fixed set 0, 2, 3, 5, 7 and 8.
            mouse.clock.SetClocks(0,2.5f,"Muddy");
            mouse.Trangle(0);
            mouse.Trangle(2);
            mouse.Trangle(3);
            mouse.Trangle(5);
            mouse.Trangle(7);
            mouse.Trangle(8);
            yield return new WaitForSeconds(3f);

            // Each group of four points is marked by areas lasting 4 seconds and struck by
            // _effect[24] three seconds later. road3 picks points 0 to 3 or 4 to 7 of
            // _locations_9_s.
            if (road3 == 0)
            {
                CreatAttackArea(1, _locations_9_s[0], 4f);
                CreatAttackArea(1, _locations_9_s[1], 4f);
                CreatAttackArea(1, _locations_9_s[2], 4f);
                CreatAttackArea(1, _locations_9_s[3], 4f);
                yield return new WaitForSeconds(3f);
                Instantiate(_effect[24], _locations_9_s[0],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[1],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[2],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[3],
                    Quaternion.Euler(Vector3.zero));
            }
            else
            {
                CreatAttackArea(1, _locations_9_s[4], 4f);
                CreatAttackArea(1, _locations_9_s[5], 4f);
                CreatAttackArea(1, _locations_9_s[6], 4f);
                CreatAttackArea(1, _locations_9_s[7], 4f);
                yield return new WaitForSeconds(3f);
                Instantiate(_effect[24], _locations_9_s[4],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[5],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[6],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[7],
                    Quaternion.Euler(Vector3.zero));
            }
           

            yield return new WaitForSeconds(2.5f);
            for (int i = avaters.Count - 1; i >= 0; i--)
            {
                if (avaters[i]==null)
                {
                    avaters.RemoveAt(i);
                }
            }

            for (int i = 0; i < 8; i++)
            {
                try
                {
                    avaters[i].Tranglle(i);
                }
                catch
                {
                    
                }
            }

            yield return new WaitForSeconds(4.5f);

            mouse.clock.SetClocks(0,2.5f,"Muddy");
            // road2 picks the even or odd Trangle indexes from 0 to 9. The next round tests road2
            // == 1, so it uses the opposite set.
            if (road2 == 0)
            {
                mouse.Trangle(0);
                mouse.Trangle(2);
                mouse.Trangle(4);
                mouse.Trangle(6);
                mouse.Trangle(8);
            }
            else
            {
                mouse.Trangle(1);
                mouse.Trangle(3);
                mouse.Trangle(5);
                mouse.Trangle(7);
                mouse.Trangle(9);
            }

            yield return new WaitForSeconds(5f);
            for (int i = avaters.Count - 1; i >= 0; i--)
            {
                if (avaters[i]==null)
                {
                    avaters.RemoveAt(i);
                }
            }

            for (int i = 0; i < 8; i++)
            {
                try
                {
                    avaters[i].Tranglle(i);
                }
                catch
                {
                    
                }
            }

            yield return new WaitForSeconds(2.55f);

            mouse.clock.SetClocks(0,2.5f,"Muddy");
            if (road2 == 1)
            {
                mouse.Trangle(0);
                mouse.Trangle(2);
                mouse.Trangle(4);
                mouse.Trangle(6);
                mouse.Trangle(8);
            }
            else
            {
                mouse.Trangle(1);
                mouse.Trangle(3);
                mouse.Trangle(5);
                mouse.Trangle(7);
                mouse.Trangle(9);
            }

            yield return new WaitForSeconds(4f);
            // Two groups are warned one second apart and struck in the same order, each three
            // seconds after its warning. road1 chooses between _locations_9_s and
            // _locations_9_s_1, and road2 chooses which half goes first.
            if (road1 == 0)
            {
                if (road2 == 1)
                {
                    CreatAttackArea(1, _locations_9_s[0], 4f);
                    CreatAttackArea(1, _locations_9_s[1], 4f);
                    CreatAttackArea(1, _locations_9_s[2], 4f);
                    CreatAttackArea(1, _locations_9_s[3], 4f);
                    yield return new WaitForSeconds(1f);
                    CreatAttackArea(1, _locations_9_s[4], 4f);
                    CreatAttackArea(1, _locations_9_s[5], 4f);
                    CreatAttackArea(1, _locations_9_s[6], 4f);
                    CreatAttackArea(1, _locations_9_s[7], 4f);
                    yield return new WaitForSeconds(2f);
                    mouse.Disapair();
                    Instantiate(_effect[24], _locations_9_s[0],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[1],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[2],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[3],
                        Quaternion.Euler(Vector3.zero));

                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[24], _locations_9_s[4],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[5],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[6],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[7],
                        Quaternion.Euler(Vector3.zero));
                }
                else
                {
                    CreatAttackArea(1, _locations_9_s[4], 4f);
                    CreatAttackArea(1, _locations_9_s[5], 4f);
                    CreatAttackArea(1, _locations_9_s[6], 4f);
                    CreatAttackArea(1, _locations_9_s[7], 4f);
                    yield return new WaitForSeconds(1f);
                    CreatAttackArea(1, _locations_9_s[0], 4f);
                    CreatAttackArea(1, _locations_9_s[1], 4f);
                    CreatAttackArea(1, _locations_9_s[2], 4f);
                    CreatAttackArea(1, _locations_9_s[3], 4f);
                    yield return new WaitForSeconds(2f);
                    mouse.Disapair();
                    Instantiate(_effect[24], _locations_9_s[4],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[5],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[6],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[7],
                        Quaternion.Euler(Vector3.zero));
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[24], _locations_9_s[0],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[1],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[2],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[3],
                        Quaternion.Euler(Vector3.zero));
                }
            }
            else
            {
                if (road2 == 1)
                {
                    CreatAttackArea(1, _locations_9_s_1[4], 4f);
                    CreatAttackArea(1, _locations_9_s_1[5], 4f);
                    CreatAttackArea(1, _locations_9_s_1[6], 4f);
                    CreatAttackArea(1, _locations_9_s_1[7], 4f);
                    yield return new WaitForSeconds(1f);
                    CreatAttackArea(1, _locations_9_s_1[0], 4f);
                    CreatAttackArea(1, _locations_9_s_1[1], 4f);
                    CreatAttackArea(1, _locations_9_s_1[2], 4f);
                    CreatAttackArea(1, _locations_9_s_1[3], 4f);
                    yield return new WaitForSeconds(2f);
                    mouse.Disapair();
                    Instantiate(_effect[24], _locations_9_s_1[4],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[5],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[6],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[7],
                        Quaternion.Euler(Vector3.zero));

                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[24], _locations_9_s_1[0],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[1],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[2],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[3],
                        Quaternion.Euler(Vector3.zero));
                }
                else
                {
                    CreatAttackArea(1, _locations_9_s_1[0], 4f);
                    CreatAttackArea(1, _locations_9_s_1[1], 4f);
                    CreatAttackArea(1, _locations_9_s_1[2], 4f);
                    CreatAttackArea(1, _locations_9_s_1[3], 4f);
                    yield return new WaitForSeconds(1f);
                    CreatAttackArea(1, _locations_9_s_1[4], 4f);
                    CreatAttackArea(1, _locations_9_s_1[5], 4f);
                    CreatAttackArea(1, _locations_9_s_1[6], 4f);
                    CreatAttackArea(1, _locations_9_s_1[7], 4f);
                    yield return new WaitForSeconds(2f);
                    mouse.Disapair();
                    Instantiate(_effect[24], _locations_9_s_1[0],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[1],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[2],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[3],
                        Quaternion.Euler(Vector3.zero));
                    yield return new WaitForSeconds(1f);
                    Instantiate(_effect[24], _locations_9_s_1[4],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[5],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[6],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[7],
                        Quaternion.Euler(Vector3.zero));
                }
            }

            yield return new WaitForSeconds(2f);
            mouse.BreakOut(1);
            yield return new WaitForSeconds(5.5f);
            mouse.Jump(_center);
            yield return new WaitForSeconds(1f);
            mouse.TurnAroundDown();
            mouse.Disapair();
            yield return new WaitForSeconds(1f);
            // Mixes the two lists, using points 4 to 7 of each; road3 decides which list goes
            // first. mouse.BreakOut_0 at the center coincides with the first strike.
            if (road3 == 0)
            {
                CreatAttackArea(1, _locations_9_s[4], 4f);
                CreatAttackArea(1, _locations_9_s[5], 4f);
                CreatAttackArea(1, _locations_9_s[6], 4f);
                CreatAttackArea(1, _locations_9_s[7], 4f);
                yield return new WaitForSeconds(1f);
                CreatAttackArea(1, _locations_9_s_1[4], 4f);
                CreatAttackArea(1, _locations_9_s_1[5], 4f);
                CreatAttackArea(1, _locations_9_s_1[6], 4f);
                CreatAttackArea(1, _locations_9_s_1[7], 4f);
                yield return new WaitForSeconds(2f);
                mouse.BreakOut_0(_center);
                Instantiate(_effect[24], _locations_9_s[4],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[5],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[6],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[7],
                    Quaternion.Euler(Vector3.zero));
                yield return new WaitForSeconds(1f);
                Instantiate(_effect[24], _locations_9_s_1[4],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[5],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[6],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[7],
                    Quaternion.Euler(Vector3.zero));
            }
            else
            {
                CreatAttackArea(1, _locations_9_s_1[4], 4f);
                CreatAttackArea(1, _locations_9_s_1[5], 4f);
                CreatAttackArea(1, _locations_9_s_1[6], 4f);
                CreatAttackArea(1, _locations_9_s_1[7], 4f);
                yield return new WaitForSeconds(1f);
                CreatAttackArea(1, _locations_9_s[4], 4f);
                CreatAttackArea(1, _locations_9_s[5], 4f);
                CreatAttackArea(1, _locations_9_s[6], 4f);
                CreatAttackArea(1, _locations_9_s[7], 4f);
                yield return new WaitForSeconds(2f);
                mouse.BreakOut_0(_center);
                Instantiate(_effect[24], _locations_9_s_1[4],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[5],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[6],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[7],
                    Quaternion.Euler(Vector3.zero));
                yield return new WaitForSeconds(1f);
                Instantiate(_effect[24], _locations_9_s[4],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[5],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[6],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[7],
                    Quaternion.Euler(Vector3.zero));
            }

            yield return new WaitForSeconds(3f);
            mouse.Reject(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5f);
            // Odd passes call mouse.BeatBack(road2) and then this class's BeatBack(road1). Even
            // passes first spawn four mud balls tracked in avaters_1, and always use BeatBack(0).
            if (counta % 2 == 1)
            {
                mouse.BeatBack(road2);
                yield return new WaitForSeconds(1f);
                // This class's BeatBack, whose handle in coroutine_0 is what ChangeLines stops
                // when the mouse falls.
                BeatBack(road1);
                yield return new WaitForSeconds(2.4f);
                mouse.clock.SetClocks(0,2.5f,"Muddy");
                mouse.animator.SetBool("casting", true);
                mouse.Trangle(0);
                mouse.Trangle(2);
                mouse.Trangle(3);
                mouse.Trangle(5);
                mouse.Trangle(7);
                mouse.Trangle(8);
            }
            else
            {
                // Prunes destroyed mud balls before adding new ones, so avaters_1 holds only
                // objects Rain can still destroy.
                for (int i = avaters_1.Count - 1; i >= 0; i--)
                {
                    if (avaters_1[i]==null)
                    {
                        avaters_1.RemoveAt(i);
                    }
                }
                // road1 picks one of two sets of four _locations_16 cells: 1, 7, 8 and 14, or 2,
                // 4, 11 and 13.
                if (road1 == 0)
                {
                    avaters_1.Add(mouse.MudBallss(_locations_16[1]));
                    avaters_1.Add(mouse.MudBallss(_locations_16[7]));
                    avaters_1.Add(mouse.MudBallss(_locations_16[8]));
                    avaters_1.Add(mouse.MudBallss(_locations_16[14]));
                }
                else
                {
                    avaters_1.Add(mouse.MudBallss(_locations_16[2]));
                    avaters_1.Add(mouse.MudBallss(_locations_16[4]));
                    avaters_1.Add(mouse.MudBallss(_locations_16[11]));
                    avaters_1.Add(mouse.MudBallss(_locations_16[13]));
                }

                yield return new WaitForSeconds(1.5f);
                mouse.BeatBack(road2);
                yield return new WaitForSeconds(1.25f);
                BeatBack(0);
                yield return new WaitForSeconds(3.5f);
                mouse.Trangle(0);
                mouse.Trangle(2);
                mouse.Trangle(3);
                mouse.Trangle(5);
                mouse.Trangle(7);
                mouse.Trangle(8);
            }

            yield return new WaitForSeconds(2f);
            // Interleaved groups keep the same 3-second rule. road1's group is warned at second 0,
            // road2's at 2 and an optional third at 4; they strike at 3, 5 and 7.
            if (road1 == 0)
            {
                CreatAttackArea(1, _locations_9_s[0], 4f);
                CreatAttackArea(1, _locations_9_s[1], 4f);
                CreatAttackArea(1, _locations_9_s[2], 4f);
                CreatAttackArea(1, _locations_9_s[3], 4f);
            }
            else
            {
                CreatAttackArea(1, _locations_9_s_1[4], 4f);
                CreatAttackArea(1, _locations_9_s_1[5], 4f);
                CreatAttackArea(1, _locations_9_s_1[6], 4f);
                CreatAttackArea(1, _locations_9_s_1[7], 4f);
            }

            yield return new WaitForSeconds(1f);
            mouse.Disapair();
            yield return new WaitForSeconds(1f);
            if (road2 == 0)
            {
                CreatAttackArea(1, _locations_9_s[4], 4f);
                CreatAttackArea(1, _locations_9_s[5], 4f);
                CreatAttackArea(1, _locations_9_s[6], 4f);
                CreatAttackArea(1, _locations_9_s[7], 4f);
            }
            else
            {
                CreatAttackArea(1, _locations_9_s_1[0], 4f);
                CreatAttackArea(1, _locations_9_s_1[1], 4f);
                CreatAttackArea(1, _locations_9_s_1[2], 4f);
                CreatAttackArea(1, _locations_9_s_1[3], 4f);
            }

            yield return new WaitForSeconds(1f);
            if (road1 == 0)
            {
                Instantiate(_effect[24], _locations_9_s[0],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[1],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[2],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[3],
                    Quaternion.Euler(Vector3.zero));
            }
            else
            {
                Instantiate(_effect[24], _locations_9_s_1[4],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[5],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[6],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[7],
                    Quaternion.Euler(Vector3.zero));
            }

            yield return new WaitForSeconds(1f);
            // From the second pass a third group joins. With road3 0 it is the group road1 did not
            // choose above; with road3 1 it is the one road2 did not choose.
            if (road3 == 0 && counta >= 2)
            {
                if (road1 == 1)
                {
                    CreatAttackArea(1, _locations_9_s[0], 4f);
                    CreatAttackArea(1, _locations_9_s[1], 4f);
                    CreatAttackArea(1, _locations_9_s[2], 4f);
                    CreatAttackArea(1, _locations_9_s[3], 4f);
                }
                else
                {
                    CreatAttackArea(1, _locations_9_s_1[4], 4f);
                    CreatAttackArea(1, _locations_9_s_1[5], 4f);
                    CreatAttackArea(1, _locations_9_s_1[6], 4f);
                    CreatAttackArea(1, _locations_9_s_1[7], 4f);
                }
            }
            else if (road3 == 1 && counta >= 2)
            {
                if (road2 == 1)
                {
                    CreatAttackArea(1, _locations_9_s[4], 4f);
                    CreatAttackArea(1, _locations_9_s[5], 4f);
                    CreatAttackArea(1, _locations_9_s[6], 4f);
                    CreatAttackArea(1, _locations_9_s[7], 4f);
                }
                else
                {
                    CreatAttackArea(1, _locations_9_s_1[0], 4f);
                    CreatAttackArea(1, _locations_9_s_1[1], 4f);
                    CreatAttackArea(1, _locations_9_s_1[2], 4f);
                    CreatAttackArea(1, _locations_9_s_1[3], 4f);
                }
            }

            yield return new WaitForSeconds(1f);
            if (road2 == 0)
            {
                Instantiate(_effect[24], _locations_9_s[4],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[5],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[6],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s[7],
                    Quaternion.Euler(Vector3.zero));
            }
            else
            {
                Instantiate(_effect[24], _locations_9_s_1[0],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[1],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[2],
                    Quaternion.Euler(Vector3.zero));
                Instantiate(_effect[24], _locations_9_s_1[3],
                    Quaternion.Euler(Vector3.zero));
            }

            yield return new WaitForSeconds(1f);
            mouse.BreakOut_0(_center);
            yield return new WaitForSeconds(1f);
            if (road3 == 0 && counta >= 2)
            {
                if (road1 == 1)
                {
                    Instantiate(_effect[24], _locations_9_s[0],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[1],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[2],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[3],
                        Quaternion.Euler(Vector3.zero));
                }
                else
                {
                    Instantiate(_effect[24], _locations_9_s_1[4],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[5],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[6],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[7],
                        Quaternion.Euler(Vector3.zero));
                }
            }
            else if (road3 == 1 && counta >= 2)
            {
                if (road2 == 1)
                {
                    Instantiate(_effect[24], _locations_9_s[4],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[5],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[6],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s[7],
                        Quaternion.Euler(Vector3.zero));
                }
                else
                {
                    Instantiate(_effect[24], _locations_9_s_1[0],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[1],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[2],
                        Quaternion.Euler(Vector3.zero));
                    Instantiate(_effect[24], _locations_9_s_1[3],
                        Quaternion.Euler(Vector3.zero));
                }
            }


            yield return new WaitForSeconds(5.5f);
            // counta only grows. road1 to road3 are redrawn rather than flipped, so consecutive
            // passes can repeat a layout.
            counta++;
            road1 = CaraMove.rand.Next(2);
            road2 = CaraMove.rand.Next(2);
            road3 = CaraMove.rand.Next(2);
            mouse._damage_Bace += 25;
        }
    }

    /// <summary>
    /// Returns the next value in the cycle 0 to limit-1: i+1, or 0 when i is limit-1 or more. With
    /// the default 4, 0 gives 1, 2 gives 3 and 3 gives 0; 9 also gives 0, while a negative i just
    /// gains one.
    /// </summary>
    private int NextRoad(int i, int limit = 4)
    {
        //顺时针，下一个
        int county_1 = i;
        if (county_1 >= limit - 1)
        {
            county_1 = 0;
        }
        else
        {
            county_1++;
        }

        return county_1;
    }

    /// <summary>
    /// Spawns lockOn[0] at start with this object's rotation. One second later it spawns lockOn[1]
    /// at the target's current position and sets its Follow._gameobjectBornThis to the target, so
    /// the second marker is tied to the object rather than to a point.
    /// </summary>
    private IEnumerator lockon(Vector3 start, GameObject gameObject)
    {
        Instantiate(lockOn[0], start, transform.rotation);
        yield return new WaitForSeconds(1f);
        Instantiate(lockOn[1], gameObject.transform.position, gameObject.transform.rotation).GetComponent<Follow>()
            ._gameobjectBornThis = gameObject;
    }

    /// <summary>
    /// Places a 3-second area and, once it has run out, _effect[0] at the same point. shanp_start
    /// instead spawns the area and hazard together.
    /// </summary>
    private IEnumerator square(Vector3 vector)
    {
        CreatAttackArea(0, vector, 3f);
        yield return new WaitForSeconds(3f);
        Instantiate(_effect[0], vector, Quaternion.Euler(Vector3.zero));
    }

    /// <summary>
    /// Spawns _area[array] at _position and schedules its removal after destroyDelay seconds, using
    /// DestoryThis.Destroy first. If that throws, for example because the prefab lacks the
    /// component, Object.Destroy with the same delay is used. Only indexes 0 and 1 go through here;
    /// beatbackk spawns 2 and 3 directly.
    /// </summary>
    protected void CreatAttackArea(int array, Vector3 _position, float destroyDelay)
    {
        var attack = Instantiate(_area[array], _position, Quaternion.Euler(Vector3.zero));
        try
        {
            attack.GetComponent<DestoryThis>().Destroy(destroyDelay);
        }
        catch
        {
            Destroy(attack, destroyDelay);
        }
    }

    /// <summary>
    /// Called when a boss falls. It stops the running phase and the television's coroutines,
    /// records which boss fell and where, stops that boss's helper coroutine if it has one,
    /// destroys self, and arms Counta to pick the next phase. boss is compared by its integer value
    /// 1 to 4 (shanp, discus, dog, mouse); other values only stop, arm and destroy.
    /// </summary>
    public void ChangeLines(StopBossContreole.boss_crew boss, GameObject self, Vector3 vector)
    {
        // Resetting counti and arming _ablecounta is what makes Counta act about 0.25 seconds
        // later; without this the flag would be set but no phase chosen.
        counti = 0;
        _ablecounta = true;
        // coroutine holds the latest phase handle, so this stops whichever phase is running.
        StopCoroutine(coroutine);
        try
        {
            // The try/catch keeps an exception from this call from skipping the rest of the
            // handler.
            tv.StopCorous();
        }
        catch
        {
            
        }
        switch ((int) boss)
        {
            case 1:
                _shanp = true;
                _Vector = vector;
            try
            {
                // coroutine_1 is the latest lockon; stopping it keeps its second marker from
                // spawning.
                StopCoroutine(coroutine_1);
            }
            catch
            {
                    
            }
                break;
            case 2:
                _discus = true;
                _Vector = vector;
                break;
            case 3:
                // Clears the dog's areas before the flag is set.
                dog.DestroyArea();
                _dog = true;
                _Vector = vector;
                break;
            case 4:
                _empair = true;
                _Vector = vector;
                try
                {
                    // coroutine_0 is the latest beatbackk, so its pending effect and attack spawns
                    // are cut off.
                    StopCoroutine(coroutine_0);
                }
                catch
                {
                    
                }
                break;
            default:
                break;
        }

        // self is destroyed last, after the flags and stops.
        Destroy(self);
    }

    /// <summary>
    /// Deferred phase switch. While both gates are open it adds frame time; on the first frame
    /// counti exceeds 0.25 it closes _ablecounta and acts on the defeat flags in priority order:
    /// _discus, _shanp, _dog, _empair. Flags are never cleared here, so an earlier flag stays set
    /// but loses to any flag higher in that order.
    /// </summary>
    private void Counta()
    {
        if (_ablecounta && _ablecounta_1)
        {
            if (counti > 0.25f)
            {
                _ablecounta = false;
                counti = 0;
                // When both _discus and _shanp are set, no branch runs and no further phase starts
                // from here.
                if (!_discus || !_shanp)
                {
                    if (_discus)
                    {
                        // Closing _ablecounta_1 turns Counta off for good. The partner is then
                        // protected, HPs[1] is hidden, and hpPlus moves and restores the partner;
                        // the _shanp branch below mirrors this for discus[0].
                        _ablecounta_1 = false;
                        shanp.beProtected = true;
                        HPs[1].SetActive(false);
                        coroutine = StartCoroutine(hpPlus(shanp));
                    }
                    else if (_shanp)
                    {
                        _ablecounta_1 = false;
                        discus[0].beProtected = true;
                        HPs[0].SetActive(false);
                        coroutine = StartCoroutine(hpPlus(discus[0]));
                    }
                    else if (_dog)
                    {
                        // Hides HPs[2], shows _effect[28] for 3.25 seconds, stops the particles,
                        // switches the player's footsteps to stone, and starts fristmeeting.
                        HPs[2].SetActive(false);
                        Destroy(Instantiate(_effect[28]), 3.25f);
                        particles[0].Stop();
                        player.GetComponent<audioControler>().footsteps = audioControler.Clips.stone;
                        coroutine = StartCoroutine(fristmeeting());
                    }
                    else if (_empair)
                    {
                        // Hides HPs[3] and calls Rain, which starts the dog phase after its own
                        // delays instead of assigning coroutine here.
                        HPs[3].SetActive(false);
                        Rain();
                    }
                }
            }

           // Time is added only while armed, so counti measures time since the latest ChangeLines.
           counti += Time.deltaTime;
        }
    }

    /// <summary>
    /// Spawns _effect[6] at the given water point, rotated about z by its index range: 0 to 3 get
    /// 0, 4 to 7 get 90, 8 to 11 get 270, and 12 and above get 180. For example, 9 faces 270 and 14
    /// faces 180. A negative index, or one past the end of _locations_water, throws.
    /// </summary>
    private void WaterDragon(int array)
    {
        float rotation = 0;
        if (array > 3)
        {
            if (array >= 12)
                rotation = 180;
            else if (array >= 4 && array <= 7)
                rotation = 90;
            else
                rotation = 270;
        }

        Instantiate(_effect[6], _locations_water[array], Quaternion.Euler(0, 0, rotation));
    }

    /// <summary>
    /// Spawns _effect[17] at the position recorded by ChangeLines and waits delay seconds. It then
    /// switches on particles[0] and the waterH_2 footsteps, and six seconds later starts discus_dog
    /// as the new phase.
    /// </summary>
    private IEnumerator rain(float delay)
    {
        Instantiate(_effect[17], _Vector, Quaternion.Euler(Vector3.zero));
        yield return new WaitForSeconds(delay);
        particles[0].gameObject.SetActive(true);
        player.GetComponent<audioControler>().footsteps = audioControler.Clips.waterH_2;
        yield return new WaitForSeconds(6f);
        coroutine = StartCoroutine(discus_dog());
    }

    /// <summary>
    /// Passes 99999 as the amount to BeHurt on every tracked avatar, destroys every mud ball, then
    /// starts rain. It depends on empair_start having created both lists.
    /// </summary>
    public void Rain(float delay = 2f)
    {
        foreach (var avater in avaters)
        {
            avater.BeHurt(99999, false, false, false, 0, false, false, true);
        }

        foreach (var variable in avaters_1)
        {
            Destroy(variable);
        }
        // rain itself is not stored in coroutine; only the discus_dog it starts later is.
        StartCoroutine(rain(delay));
    }

    /// <summary>
    /// Brings back the surviving partner. After 8 seconds it spawns _effect[22] or [23] at the
    /// boss, depending on the flag, then moves the boss to safePoint. It activates _effect[21],
    /// drops protection and doubles HP, then passes -75 to BeHurt every 0.1 seconds until limitHp
    /// reaches 105000: 1400 steps over about 140 seconds.
    /// </summary>
    private IEnumerator hpPlus(Boss _enemy)
    {
        yield return new WaitForSeconds(8.0f);
        if (_discus)
        {
            Instantiate(_effect[22], _enemy.transform.position, Quaternion.Euler(Vector3.zero));
        }

        if (_shanp)
        {
            Instantiate(_effect[23], _enemy.transform.position, Quaternion.Euler(Vector3.zero));
        }

        yield return new WaitForSeconds(2f);
        _enemy.transform.position = safePoint;
        yield return new WaitForSeconds(1f);
        _effect[21].gameObject.SetActive(true);
        _enemy.beProtected = false;
        _enemy.HP *= 2;
        // limitHp is a field that is never reset, so the 105000 budget is spent once across all
        // hpPlus runs; a second run would skip this loop.
        while (limitHp < 105000)
        {
            _enemy.BeHurt(-75);
            limitHp += 75;
            yield return new WaitForSeconds(0.10f);
        }
    }

    /// <summary>
    /// Counts calls. At the fifteenth it stops the current phase and starts Secondmeeting.
    /// cres_amouts is never reset, so every later call again stops the running coroutine and
    /// restarts Secondmeeting.
    /// </summary>
    public void CrewCounta()
    {
        cres_amouts++;
        if (cres_amouts >= 15)
        {
            StopCoroutine(coroutine);
            coroutine = StartCoroutine(Secondmeeting());
        }
    }

    /// <summary>
    /// Keeps only the newest beatbackk handle in coroutine_0. An earlier sequence still running can
    /// no longer be stopped by ChangeLines.
    /// </summary>
    public void BeatBack(int i)
    {
        coroutine_0 = StartCoroutine(beatbackk(i));
    }

    /// <summary>
    /// Side 0 uses _area[2], _effect[26] and _attack[0]; any other i uses _area[3], _effect[27] and
    /// _attack[1]. The area appears first, the effect 4.5 seconds later and the attack half a
    /// second after that, all at the prefabs' own positions.
    /// </summary>
    private IEnumerator beatbackk(int i)
    {
        if (i == 0)
        {
            Instantiate(_area[2]);
            yield return new WaitForSeconds(4.5f);
            Instantiate(_effect[26]);
            yield return new WaitForSeconds(0.5f);
            Instantiate(_attack[0]);
        }
        else
        {
            Instantiate(_area[3]);
            yield return new WaitForSeconds(4.5f);
            Instantiate(_effect[27]);
            yield return new WaitForSeconds(0.5f);
            Instantiate(_attack[1]);
        }
    }

    /// <summary>
    /// Running total of the amounts hpPlus has counted toward its 105000 limit; starts at 0.
    /// </summary>
    private int limitHp;
}
