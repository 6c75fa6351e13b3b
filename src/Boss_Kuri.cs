/*
 * Runs a boss fight as one long looping attack script chosen by difficulty, where each step starts
 * a skill and then waits a fixed number of seconds before the next step. Awake starts that script,
 * copies the positions of five inspector object arrays into vector arrays that ground explosions
 * later index, and passes five small index arrays to CaraMove.RandOrder so some steps pick skills
 * or spots by their current order. Each skill is a coroutine that shows a cast clock and warning
 * area, waits its cast time, sets the shared damage field, then spawns attack and effect objects
 * through inherited helpers. The script never waits on a skill, so several skills often run at
 * once and each overwrites damage as it goes. Shutdown and Charge bracket rest phases by setting
 * and clearing the animator's shundown flag and playing or stopping particle system 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss_Kuri : Boss
{
    /// <summary>
    /// Skill numbers 0 to 2 for RandSkills. Because the field is serialized, an inspector value
    /// replaces this default, and TimeLine_easy reads indices 0 to 2, so it needs at least three
    /// entries.
    /// </summary>
    [SerializeField]
    private int[] timeLine_0 = new int[]
    {
        0,1,2
    };

    /// <summary>
    /// Combo numbers for RandSkills_1; TimeLine_easy's inner loop reads indices 0 to 4, one per
    /// pass.
    /// </summary>
    private int[] timeLine_1 = new int[]
    {
        0,1,2,3,4
    };

    /// <summary>
    /// Used in TimeLine_Hard as position indices into the vector arrays; only the first three
    /// entries are read.
    /// </summary>
    private int[] timeLine_2 = new int[]
    {
        0,1,2,3
    };

    /// <summary>
    /// Index set for TimeLine_Hard when road is 0; timeLine_4 below is the set for road 1. The
    /// first three entries of each are used as vector indices, so no value may exceed 3.
    /// </summary>
    private int[] timeLine_3 = new int[]
    {
        0,1,3
    };

    private int[] timeLine_4 = new int[]
    {
       0,2,3
    };

    /// <summary>
    /// Scene objects that mark explosion spots. GetVector3_12 copies their positions into Vector3
    /// values once, so moving these objects after Awake does not move later explosions.
    /// </summary>
    public GameObject[] location_0;

    public GameObject[] location_1;

    public GameObject[] location_2;

    public GameObject[] location_3;

    public GameObject[] location_4;

    /// <summary>
    /// Cached positions of location_0 in the same index order; TimeLine_Hard reads indices 0 to 3
    /// of vector_0 through vector_3, and RandSkills_1 reads 0 to 3 of vector_4.
    /// </summary>
    private Vector3[] vector_0;

    private Vector3[] vector_1;

    private Vector3[] vector_2;

    private Vector3[] vector_3;

    private Vector3[] vector_4;

    /// <summary>
    /// Last index drawn for RandSkills_1 cases 3 and 4; it is read only right after being set.
    /// </summary>
    private int rand;

    /// <summary>
    /// MissileLaunch from this GameObject, fetched on first use by the gear coroutines and then
    /// shared by all of them.
    /// </summary>
    private MissileLaunch missile;

    /// <summary>
    /// Every array is read with the same index, bounded by location_0's length, so each other
    /// location array must have at least that many entries, or the copy throws
    /// IndexOutOfRangeException. Entries of a longer array past that length stay Vector3.zero. A
    /// null element throws when its transform is read.
    /// </summary>
    private void GetVector3_12()
    {
        this.vector_0 = new Vector3[this.location_0.Length];
        this.vector_1 = new Vector3[this.location_1.Length];
        this.vector_2 = new Vector3[this.location_2.Length];
        this.vector_3 = new Vector3[this.location_3.Length];
        this.vector_4 = new Vector3[this.location_4.Length];
        for (int i = 0; i < this.location_0.Length; i++)
        {
            this.vector_0[i] = this.location_0[i].transform.position;
            this.vector_1[i] = this.location_1[i].transform.position;
            this.vector_2[i] = this.location_2[i].transform.position;
            this.vector_3[i] = this.location_3[i].transform.position;
            this.vector_4[i] = this.location_4[i].transform.position;
        }
    }

    /// <summary>
    /// Arrays are reference types, so any reordering RandOrder makes is visible to every later
    /// index read in the timelines. The timelines call this during rest phases so the next stretch
    /// uses a fresh order.
    /// </summary>
    private void ResetRandTimeline()
    {
        CaraMove.RandOrder(this.timeLine_0);
        CaraMove.RandOrder(this.timeLine_1);
        CaraMove.RandOrder(this.timeLine_2);
        CaraMove.RandOrder(this.timeLine_3);
        CaraMove.RandOrder(this.timeLine_4);
    }

    /// <summary>
    /// Values other than 0, 1 or 2 fall to default and do nothing, so an out-of-range inspector
    /// entry silently skips that step.
    /// </summary>
    private void RandSkills(int i)
    {
        switch (i)
        {
            default:
                return;
            case 0:
                {
                    this.Aoe_0();
                    return;
                }
            case 1:
                {
                    this.AcidFog();
                    return;
                }
            case 2:
                {
                    this.X();
                    return;
                }
        }
    }

    /// <summary>
    /// Runs a short combo for combo number i. The waits in each case add up to 11, 14.5, 15.5, 12.5
    /// and 12.5 seconds for cases 0 to 4; for example, case 0 is 3.5 + 1 + 6.5. The caller does not
    /// wait on this coroutine and keeps its own wait list instead.
    /// </summary>
    private IEnumerator RandSkills_1(int i)
    {
        switch (i)
        {
            default:
                yield break;
            case 0:
                {
                    this.Gears3();
                    yield return new WaitForSeconds(3.5f);
                    this.BoomPlayer();
                    yield return new WaitForSeconds(1f);
                    this.X();
                    yield return new WaitForSeconds(6.5f);
                    yield break;
                }
            case 1:
                {
                    this.AntiClockRing();
                    yield return new WaitForSeconds(4.5f);
                    this.Gears3();
                    yield return new WaitForSeconds(3.5f);
                    this.Aoe_2();
                    yield return new WaitForSeconds(6.5f);
                    yield break;
                }
            case 2:
                {
                    this.AcidFog();
                    yield return new WaitForSeconds(3.5f);
                    this.X();
                    yield return new WaitForSeconds(3.5f);
                    this.Gears3();
                    yield return new WaitForSeconds(8.5f);
                    yield break;
                }
            case 3:
                {
                    // Next(0, 4) yields 0 to 3, so location_4 needs at least four entries. The
                    // explosion lands on one of those four cached spots 5.05 s after the call.
                    this.rand = this._rand.Next(0, 4);
                    this.Boom(this.vector_4[this.rand], false, true);
                    yield return new WaitForSeconds(2.5f);
                    this.Gears3();
                    yield return new WaitForSeconds(3.5f);
                    this.Aoe_0();
                    yield return new WaitForSeconds(6.5f);
                    yield break;
                }
            case 4:
                {
                    this.rand = this._rand.Next(0, 4);
                    this.Boom(this.vector_4[this.rand], false, true);
                    yield return new WaitForSeconds(2f);
                    this.Gears3();
                    yield return new WaitForSeconds(3.5f);
                    this.MoonRay(enemy.ClockLotation.mid);
                    yield return new WaitForSeconds(7f);
                    yield break;
                }
        }
    }

    /// <summary>
    /// Only the normal branch keeps its handle in the inherited coroutine field. Easy and test
    /// start without a stored handle, and any other value starts no script at all.
    /// </summary>
    private void StartTimeLine(enemy.difficulty difficulty)
    {
        switch (difficulty)
        {
            case enemy.difficulty.easy:
                {
                    base.StartCoroutine(this.TimeLine_easy());
                    return;
                }
            case enemy.difficulty.normal:
                {
                    this.coroutine = base.StartCoroutine(this.TimeLine_Hard());
                    return;
                }
            case enemy.difficulty.test:
                {
                    base.StartCoroutine(this.TimeLine_test());
                    return;
                }
            default:
                return;
        }
    }

    /// <summary>
    /// Script for test difficulty: it ends at once, so no skills are ever cast.
    /// </summary>
    private IEnumerator TimeLine_test()
    {
        yield break;
    }

    /// <summary>
    /// Easy script: a fixed opening, then an endless loop of phases separated by Shutdown and
    /// Charge rests. The first 5 s wait also gives Start time to assign clock before any skill
    /// calls SetClocks.
    /// </summary>
    private IEnumerator TimeLine_easy()
    {
        yield return new WaitForSeconds(5f);
        this.Gear();
        yield return new WaitForSeconds(6.5f);
        // Reads timeLine_0 in the order left by Awake's reordering. The array is not reordered
        // again until the first rest.
        this.RandSkills(this.timeLine_0[0]);
        yield return new WaitForSeconds(4.5f);
        this.RandSkills(this.timeLine_0[1]);
        yield return new WaitForSeconds(4.5f);
        this.RandSkills(this.timeLine_0[2]);
        yield return new WaitForSeconds(6.5f);
        this.Gear();
        yield return new WaitForSeconds(3.5f);
        this.RandSkills(this.timeLine_0[0]);
        yield return new WaitForSeconds(4.5f);
        this.Gear();
        yield return new WaitForSeconds(3.5f);
        this.RandSkills(this.timeLine_0[1]);
        yield return new WaitForSeconds(4.5f);
        // Shutdown sets the shundown flag 1.5 s after this call, and the Charge 4.5 s later clears
        // it after its own 3 s delay. The boss therefore stays in the shut state from 1.5 s to 7.5
        // s after Shutdown.
        this.Shutdown();
        yield return new WaitForSeconds(4.5f);
        this.Charge();
        // Reordered during the rest, so the loop below starts with a new order.
        this.ResetRandTimeline();
        yield return new WaitForSeconds(6.5f);
        // Each pass reorders first, so every pass reads timeLine_0 indices 0, 1 and 2 in an order
        // made at its start. Later rests reorder again within the same pass.
        for (; ; )
        {
            this.ResetRandTimeline();
            // Marks the player. The explosion comes 8.05 s later, at the player's position at the
            // 3 s point, and overlaps the next RandSkills.
            this.BoomPlayer();
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[0]);
            yield return new WaitForSeconds(4.5f);
            this.BoomPlayer();
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[1]);
            yield return new WaitForSeconds(4.5f);
            this.BoomPlayer();
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[2]);
            yield return new WaitForSeconds(4.5f);
            this.Shutdown();
            yield return new WaitForSeconds(4.5f);
            this.Charge();
            this.ResetRandTimeline();
            yield return new WaitForSeconds(6.5f);
            this.AntiClockRing();
            yield return new WaitForSeconds(12f);
            this.RandSkills(this.timeLine_0[0]);
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[1]);
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[2]);
            yield return new WaitForSeconds(4.5f);
            this.Shutdown();
            yield return new WaitForSeconds(4.5f);
            this.Charge();
            this.ResetRandTimeline();
            yield return new WaitForSeconds(6.5f);
            // AutoTurnAround is called right before each MoonRay here. MoonRay has no turning step
            // of its own and spawns its ray copy with the boss's current rotation.
            this.AutoTurnAround();
            this.MoonRay(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(4.5f);
            this.AutoTurnAround();
            this.MoonRay(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[0]);
            yield return new WaitForSeconds(4.5f);
            this.AutoTurnAround();
            this.MoonRay(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[1]);
            yield return new WaitForSeconds(4.5f);
            this.AutoTurnAround();
            this.MoonRay(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(4.5f);
            this.RandSkills(this.timeLine_0[2]);
            yield return new WaitForSeconds(4.5f);
            // TurnAroundDown and Rocks start together, and Rocks' 4 s clock ends inside the 5 s
            // wait.
            this.TurnAroundDown();
            this.Rocks();
            yield return new WaitForSeconds(5f);
            this.AntiClockRing();
            yield return new WaitForSeconds(4.5f);
            this.AcidFog();
            yield return new WaitForSeconds(4f);
            this.Aoe_2();
            yield return new WaitForSeconds(2.5f);
            this.BoomPlayer();
            yield return new WaitForSeconds(2f);
            this.AntiClockRing();
            yield return new WaitForSeconds(4.5f);
            this.BoomPlayer();
            yield return new WaitForSeconds(1.5f);
            this.TurnAroundDown();
            yield return new WaitForSeconds(1f);
            this.X();
            yield return new WaitForSeconds(3.5f);
            this.Aoe_2();
            yield return new WaitForSeconds(4f);
            this.Shutdown();
            // Holds the shut state from 1.5 s to 12 s after Shutdown, when the first Charge's 3 s
            // delay ends. The second Charge 3.5 s later replays the charge effects.
            yield return new WaitForSeconds(9f);
            this.Charge();
            yield return new WaitForSeconds(3.5f);
            this.Charge();
            this.ResetRandTimeline();
            yield return new WaitForSeconds(6.5f);
            // Starts five combos in timeLine_1 order. The wait after each one depends on the loop
            // position i, not on the combo number started: position 0 waits 11 s and position 1
            // waits 14.5 s. These values equal, in turn, the total lengths of RandSkills_1 cases 0
            // to 4. A combo longer than its slot's wait overlaps the next combo.
            for (int i = 0; i < 5; i++)
            {
                // The combo runs on its own coroutine alongside this loop.
                base.StartCoroutine(this.RandSkills_1(this.timeLine_1[i]));
                switch (i)
                {
                    case 0:
                        {
                            yield return new WaitForSeconds(11f);
                            continue;
                        }
                    case 1:
                        {
                            yield return new WaitForSeconds(14.5f);
                            continue;
                        }
                    case 2:
                        {
                            yield return new WaitForSeconds(15.5f);
                            continue;
                        }
                    case 3:
                        {
                            yield return new WaitForSeconds(12.5f);
                            continue;
                        }
                    case 4:
                        {
                            yield return new WaitForSeconds(12.5f);
                            continue;
                        }
                }
            }
            this.Shutdown();
            yield return new WaitForSeconds(9f);
            this.Charge();
            yield return new WaitForSeconds(5.5f);
        }
    }

    /// <summary>
    /// Normal-difficulty script. road and road_ are each 0 or 1, drawn once, and select mirrored
    /// variants for the whole fight. road mostly picks turn directions, such as LEFT or RIGHT and
    /// the order of UP and DOWN. The pair of values picks which cached spots explode.
    /// </summary>
    private IEnumerator TimeLine_Hard()
    {
        int road = this._rand.Next(2);
        int road_ = this._rand.Next(2);
        // i counts the two passes of the alternating loop near the end of each outer pass; a holds
        // the player area read in that loop.
        int i = 2;
        int a = 0;
        yield return new WaitForSeconds(5f);
        // Opens with Charge, so particle 0 is stopped and shundown is cleared 3 s in.
        this.Charge();
        yield return new WaitForSeconds(3.5f);
        for (; ; )
        {
            this.Gears3();
            yield return new WaitForSeconds(5.5f);
            // autoTurn true turns before the gears. The later calls pass false because an explicit
            // AutoTurnAround comes just before them.
            this.Gears3_ex(enemy.ClockLotation.mid, true);
            yield return new WaitForSeconds(5.5f);
            this.Gears3_ex_2(enemy.ClockLotation.left, true);
            yield return new WaitForSeconds(0.25f);
            // Starts 0.25 s after Gears3_ex_2. Its three plasma waves fire 3.05, 4.3 and 5.55 s
            // after this call.
            this.Aoe012(enemy.ClockLotation.right);
            yield return new WaitForSeconds(3.5f);
            this.MoonRay(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5.5f);
            this.BoomPlayer_H();
            yield return new WaitForSeconds(1f);
            this.AutoTurnAround();
            this.MoonRay(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5.5f);
            this.Gears3_ex_2(enemy.ClockLotation.left, true);
            yield return new WaitForSeconds(8.5f);
            // GameObject.Find runs on every call and needs active scene objects named LEFT, RIGHT,
            // UP and DOWN; it returns null when none is found.
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("LEFT"));
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("RIGHT"));
            }
            yield return new WaitForSeconds(1f);
            // AcidFog_Big has no turn of its own, so it uses the facing set one second earlier.
            this.AcidFog_Big(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3.5f);
            this.BoomPlayer_H();
            yield return new WaitForSeconds(1f);
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("RIGHT"));
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("LEFT"));
            }
            yield return new WaitForSeconds(1f);
            this.MoonRay(enemy.ClockLotation.mid);
            // The 3.3 s wait plus the 0.2 s after the turn puts this ray and the next 3.5 s apart.
            yield return new WaitForSeconds(3.3f);
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("LEFT"));
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("RIGHT"));
            }
            yield return new WaitForSeconds(0.2f);
            this.MoonRay(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3.5f);
            this.Aoe210(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(8.5f);
            // Each road and road_ pair picks its own two spots; for example, road 1 with road_ 0
            // explodes vector_1[1] and vector_3[3]. The same table appears again later in the
            // pass.
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_0[0], false, true);
                this.Boom(this.vector_2[2], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_0[3], false, true);
                this.Boom(this.vector_2[1], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_1[1], false, true);
                this.Boom(this.vector_3[3], false, true);
            }
            else
            {
                this.Boom(this.vector_1[2], false, true);
                this.Boom(this.vector_3[0], false, true);
            }
            yield return new WaitForSeconds(5.5f);
            this.Aoe012(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(7.5f);
            // road decides whether the two rays go UP then DOWN or DOWN then UP, with 3.5 s
            // between them.
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("UP"));
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3.5f);
                this.AutoTurnAround(GameObject.Find("DOWN"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("DOWN"));
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(3.5f);
                this.AutoTurnAround(GameObject.Find("UP"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            yield return new WaitForSeconds(5.5f);
            // The explosion is called first and the ray 1.75 s later; road 0 turns UP and road 1
            // turns DOWN.
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_2[0], false, true);
                yield return new WaitForSeconds(1.75f);
                this.AutoTurnAround(GameObject.Find("UP"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_3[1], false, true);
                yield return new WaitForSeconds(1.75f);
                this.AutoTurnAround(GameObject.Find("UP"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_0[2], false, true);
                yield return new WaitForSeconds(1.75f);
                this.AutoTurnAround(GameObject.Find("DOWN"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            else
            {
                this.Boom(this.vector_1[3], false, true);
                yield return new WaitForSeconds(1.75f);
                this.AutoTurnAround(GameObject.Find("DOWN"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            yield return new WaitForSeconds(3.5f);
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("DOWN"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("UP"));
                this.MoonRay(enemy.ClockLotation.mid);
            }
            yield return new WaitForSeconds(4.5f);
            this.Shutdown();
            yield return new WaitForSeconds(5f);
            this.Charge();
            // Reordered so the three explosions below use a new order from timeLine_2.
            this.ResetRandTimeline();
            yield return new WaitForSeconds(3.5f);
            // Each branch leaves out one of vector_0 to vector_3 and indexes the other three with
            // timeLine_2[0], [1] and [2]. For example, road 0 with road_ 0 skips vector_0.
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_1[this.timeLine_2[0]], false, true);
                this.Boom(this.vector_2[this.timeLine_2[1]], false, true);
                this.Boom(this.vector_3[this.timeLine_2[2]], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_0[this.timeLine_2[0]], false, true);
                this.Boom(this.vector_2[this.timeLine_2[1]], false, true);
                this.Boom(this.vector_3[this.timeLine_2[2]], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_0[this.timeLine_2[0]], false, true);
                this.Boom(this.vector_1[this.timeLine_2[1]], false, true);
                this.Boom(this.vector_3[this.timeLine_2[2]], false, true);
            }
            else
            {
                this.Boom(this.vector_0[this.timeLine_2[0]], false, true);
                this.Boom(this.vector_1[this.timeLine_2[1]], false, true);
                this.Boom(this.vector_2[this.timeLine_2[2]], false, true);
            }
            yield return new WaitForSeconds(3f);
            // Reordered 3 s after the reads above, while those explosions are still in their 5 s
            // warning. They already hold copied positions, so the new order only affects later
            // reads.
            this.ResetRandTimeline();
            yield return new WaitForSeconds(5f);
            this.BoomPlayer_H();
            yield return new WaitForSeconds(4f);
            // Same spot table as the first pair of explosions in this pass.
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_0[0], false, true);
                this.Boom(this.vector_2[2], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_0[3], false, true);
                this.Boom(this.vector_2[1], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_1[1], false, true);
                this.Boom(this.vector_3[3], false, true);
            }
            else
            {
                this.Boom(this.vector_1[2], false, true);
                this.Boom(this.vector_3[0], false, true);
            }
            yield return new WaitForSeconds(1f);
            // With the previous line, the boss waits 11 s before Charge.
            yield return new WaitForSeconds(10f);
            this.Charge();
            yield return new WaitForSeconds(5.5f);
            this.Reject(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(3.4f);
            // From here, each gear cast comes 0.1 s after an explicit turn. Each one passes
            // autoTurn false or is a variant with no turn step, so the facing comes only from that
            // explicit target.
            this.AutoTurnAround(GameObject.Find("DOWN"));
            yield return new WaitForSeconds(0.1f);
            this.Gears5(false);
            // 6.4 s plus the 0.1 s turn gap spaces gear casts 6.5 s apart.
            yield return new WaitForSeconds(6.4f);
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("LEFT"));
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("RIGHT"));
            }
            yield return new WaitForSeconds(0.1f);
            this.Gears5_ex();
            yield return new WaitForSeconds(6.4f);
            this.AutoTurnAround(GameObject.Find("UP"));
            yield return new WaitForSeconds(0.1f);
            this.Gears5_ex_3();
            yield return new WaitForSeconds(6.4f);
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("RIGHT"));
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("LEFT"));
            }
            yield return new WaitForSeconds(0.1f);
            this.Gears_wiseClock_full(false);
            // Matches the 6 s that Gears_wiseClock_full takes to fire its last missile.
            yield return new WaitForSeconds(6f);
            // Single explosions between gear casts take their spot from a per-pair table. Each
            // goes off 5.05 s after its call, so it lands during the next gear cast.
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_2[0], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_1[0], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_2[3], false, true);
            }
            else
            {
                this.Boom(this.vector_1[3], false, true);
            }
            yield return new WaitForSeconds(4f);
            this.AutoTurnAround(GameObject.Find("DOWN"));
            yield return new WaitForSeconds(0.1f);
            this.Gears5(false);
            yield return new WaitForSeconds(2.4f);
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_0[1], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_0[2], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_3[1], false, true);
            }
            else
            {
                this.Boom(this.vector_3[2], false, true);
            }
            yield return new WaitForSeconds(4f);
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("LEFT"));
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("RIGHT"));
            }
            yield return new WaitForSeconds(0.1f);
            this.Gears5_ex();
            yield return new WaitForSeconds(2.4f);
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_1[0], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_2[0], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_1[3], false, true);
            }
            else
            {
                this.Boom(this.vector_2[3], false, true);
            }
            yield return new WaitForSeconds(4f);
            this.AutoTurnAround(GameObject.Find("UP"));
            yield return new WaitForSeconds(0.1f);
            this.Gears5_ex_3();
            yield return new WaitForSeconds(2.4f);
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_0[2], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_0[1], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_3[2], false, true);
            }
            else
            {
                this.Boom(this.vector_3[1], false, true);
            }
            yield return new WaitForSeconds(4f);
            if (road == 0)
            {
                this.AutoTurnAround(GameObject.Find("RIGHT"));
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("LEFT"));
            }
            yield return new WaitForSeconds(0.1f);
            this.Gears_wiseClock_full(false);
            // Covers the 6 s clockwise pattern plus a 4 s gap before Rocks.
            yield return new WaitForSeconds(10f);
            this.ResetRandTimeline();
            this.Rocks();
            yield return new WaitForSeconds(4.5f);
            this.BoomPlayer_H();
            yield return new WaitForSeconds(5f);
            // XRays has no cast delay: its effect and attack are created at once, alongside a new
            // player mark.
            this.XRays();
            this.BoomPlayer_H();
            yield return new WaitForSeconds(6f);
            this.Aoe012(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(5f);
            // road 0 reads timeLine_3 and road 1 reads timeLine_4. road_ picks vector_2 when 0 or
            // vector_1 when 1 as the middle array; vector_0 and vector_3 are always used.
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_0[this.timeLine_3[0]], false, true);
                this.Boom(this.vector_2[this.timeLine_3[1]], false, true);
                this.Boom(this.vector_3[this.timeLine_3[2]], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_0[this.timeLine_3[0]], false, true);
                this.Boom(this.vector_1[this.timeLine_3[1]], false, true);
                this.Boom(this.vector_3[this.timeLine_3[2]], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_0[this.timeLine_4[0]], false, true);
                this.Boom(this.vector_2[this.timeLine_4[1]], false, true);
                this.Boom(this.vector_3[this.timeLine_4[2]], false, true);
            }
            else
            {
                this.Boom(this.vector_0[this.timeLine_4[0]], false, true);
                this.Boom(this.vector_1[this.timeLine_4[1]], false, true);
                this.Boom(this.vector_3[this.timeLine_4[2]], false, true);
            }
            yield return new WaitForSeconds(5.75f);
            this.Aoe210(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(4.75f);
            this.AcidFog_Big(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(0.5f);
            this.BoomPlayer_H();
            yield return new WaitForSeconds(5f);
            this.XRays();
            this.BoomPlayer_H();
            yield return new WaitForSeconds(6f);
            this.Aoe012(enemy.ClockLotation.mid);
            yield return new WaitForSeconds(10f);
            this.Shutdown();
            yield return new WaitForSeconds(9f);
            this.Charge();
            this.ResetRandTimeline();
            yield return new WaitForSeconds(3.5f);
            if (road == 0 && road_ == 0)
            {
                this.Boom(this.vector_2[0], false, true);
            }
            else if (road == 0 && road_ == 1)
            {
                this.Boom(this.vector_1[0], false, true);
            }
            else if (road == 1 && road_ == 0)
            {
                this.Boom(this.vector_2[3], false, true);
            }
            else
            {
                this.Boom(this.vector_1[3], false, true);
            }

            yield return new WaitForSeconds(1.9f);
            // road_ picks the ray order, UP-DOWN-UP or DOWN-UP-DOWN, and which array the
            // mid-sequence explosion uses. road picks index 3 or 0 in that array.
            if (road_ == 0)
            {
                this.AutoTurnAround(GameObject.Find("UP"));
                yield return new WaitForSeconds(0.1f);
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(2.5f);
                if (road == 0)
                {
                    this.Boom(this.vector_1[3], false, true);
                }
                else
                {
                    this.Boom(this.vector_1[0], false, true);
                }
                yield return new WaitForSeconds(0.5f);
                this.AutoTurnAround(GameObject.Find("DOWN"));
                yield return new WaitForSeconds(0.5f);
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(4.5f);
                this.AutoTurnAround(GameObject.Find("UP"));
                yield return new WaitForSeconds(0.1f);
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(4.5f);
            }
            else
            {
                this.AutoTurnAround(GameObject.Find("DOWN"));
                yield return new WaitForSeconds(0.1f);
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(2.5f);
                if (road == 0)
                {
                    this.Boom(this.vector_2[3], false, true);
                }
                else
                {
                    this.Boom(this.vector_2[0], false, true);
                }
                yield return new WaitForSeconds(0.5f);
                this.AutoTurnAround(GameObject.Find("UP"));
                yield return new WaitForSeconds(0.5f);
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(4.5f);
                this.AutoTurnAround(GameObject.Find("DOWN"));
                yield return new WaitForSeconds(0.1f);
                this.MoonRay(enemy.ClockLotation.mid);
                yield return new WaitForSeconds(4.5f);
            }

            yield return new WaitForSeconds(2f);
            // Runs exactly two passes. Each pass runs the branch for the current road, then sets
            // road to the other value and flips road_. Starting from road 0 and road_ 1, pass one
            // ends with road 1 and road_ 0, and pass two ends with road 0 and road_ 1. Both values
            // end where they began, so the next outer pass repeats the same variant.
            for(i=2;i>0;)
            {
                if (road == 0)
                {
                    this.AutoTurnAround(GameObject.Find("DOWN"));
                    yield return new WaitForSeconds(0.1f);
                    this.AcidFog_Big(enemy.ClockLotation.mid);
                    yield return new WaitForSeconds(4f);
                    this.AutoTurnAround(GameObject.Find("UP"));
                    yield return new WaitForSeconds(0.1f);
                    // autoTurn false keeps the facing from the UP turn 0.1 s earlier.
                    this.Gears3_ex_2(enemy.ClockLotation.mid,false);
                    yield return new WaitForSeconds(0.9f);
                    yield return new WaitForSeconds(1.25f);
                    // The two explosions are called 1.25 s apart and go off 5.05 s after each
                    // call. road_ decides whether vector_1[0] or vector_2[0] goes first.
                    if (road_ == 0)
                    {
                        this.Boom(this.vector_1[0], false, true);
                    }
                    else
                    {
                        this.Boom(this.vector_2[0], false, true);
                    }
                    yield return new WaitForSeconds(1.25f);
                    if (road_ == 0)
                    {
                        this.Boom(this.vector_2[0], false, true);
                    }
                    else
                    {
                        this.Boom(this.vector_1[0], false, true);
                    }
                    yield return new WaitForSeconds(4.5f);
                    this.Aoe210(enemy.ClockLotation.mid);
                    yield return new WaitForSeconds(7.5f);
                    if (road_ == 0)
                    {
                        road_ = 1;
                    }
                    else
                    {
                        road_ = 0;
                    }
                    road = 1;
                    i--;
                }
                else
                {
                    this.AutoTurnAround(GameObject.Find("DOWN"));
                    yield return new WaitForSeconds(0.1f);
                    this.AcidFog_Big(enemy.ClockLotation.mid);
                    yield return new WaitForSeconds(4f);
                    this.AutoTurnAround(GameObject.Find("UP"));
                    yield return new WaitForSeconds(0.1f);
                    this.Gears3_ex(enemy.ClockLotation.mid,false);
                    yield return new WaitForSeconds(1.3f);
                    this.BoomPlayer_H();
                    yield return new WaitForSeconds(4f);
                    // Reads the player's area from the target's CaraMove at this moment. Areas 1
                    // and 4 send the explosion to vector_3[0]; any other value sends it to
                    // vector_0[0]. If the target has no CaraMove, GetComponent returns null and
                    // this line throws.
                    a = this.targetGameObject.GetComponent<CaraMove>().GetPlayerArea();
                    if (a == 1 || a == 4)
                    {
                        this.Boom(this.vector_3[0], false, true);
                    }
                    else
                    {
                        this.Boom(this.vector_0[0], false, true);
                    }
                    yield return new WaitForSeconds(7f);
                    this.Aoe012(enemy.ClockLotation.mid);
                    yield return new WaitForSeconds(7.5f);
                    if (road_ == 0)
                    {
                        road_ = 1;
                    }
                    else
                    {
                        road_ = 0;
                    }
                    road = 0;
                    i--;
                }
            }
            yield return new WaitForSeconds(2.5f);
            // DeadLine hits 10 s after this call, and the 13.5 s wait lets it finish before the
            // closing rest.
            this.DeadLine();
            yield return new WaitForSeconds(13.5f);
            this.Shutdown();
            yield return new WaitForSeconds(9f);
            this.Charge();
            this.ResetRandTimeline();
            yield return new WaitForSeconds(3.5f);
        }
    }

    /// <summary>
    /// StartTimeLine runs the chosen script up to its first yield right away. That first stretch
    /// only draws road values and waits, so positions cached and arrays reordered after it are
    /// ready before any step reads them.
    /// </summary>
    private void Awake()
    {
        // New three-element array; each element starts null.
        this._shields = new ParticleSystem[3];
        this.rotation = 0f;
        this.isTurnAround = false;
        this.InfactHP = this.HP;
        // Both components come from this GameObject. Skills call animator triggers without null
        // checks, so an Animator must be present.
        this.SpriteRenderer = base.GetComponent<SpriteRenderer>();
        this.animator = base.GetComponent<Animator>();
        this.StartTimeLine(this._difficulty);
        this.GetVector3_12();
        this.ResetRandTimeline();
    }

    /// <summary>
    /// Runs after Awake. clock is assigned here, inside the scripts' opening wait, so it is set
    /// before any skill calls SetClocks. It needs a scene object named Back_16 and a CreatAnyUI
    /// component on _clock.
    /// </summary>
    private void Start()
    {
        this.ResetTargetObj();
        this._center = GameObject.Find("Back_16").transform.position;
        this.clock = this._clock.GetComponent<CreatAnyUI>();
        base.SetDamageFly();
        // Particle system 0 is the one Shundown plays and Charge stops, so it begins stopped.
        base.StopParticleSystem(0);
    }

    private void Update()
    {
    }

    /// <summary>
    /// Instant skill with no clock or cast wait: it sets damage, then creates effect 0 for 15 s and
    /// attack 0 for 14.4 s, both at angle 0.
    /// </summary>
    public void XRays()
    {
        this.damage = GetDamage(2);
        base.CreatAttackEffect(0, 15f, 0f);
        base.CreatAttackAttack(0, 14.4f);
    }

    /// <summary>
    /// Always casts at the mid clock slot.
    /// </summary>
    public void X()
    {
        base.StartCoroutine(this.X(enemy.ClockLotation.mid));
    }

    /// <summary>
    /// Warning area 0 and effect 12 last 3 s, matching the clock. At 3 s the hit effect appears and
    /// damage is set, and 0.05 s later the cast trigger fires with the 0.15 s attack, so the hit
    /// lands at 3.05 s.
    /// </summary>
    private IEnumerator X(enemy.ClockLotation clockLotation)
    {
        this.clock.SetClocks((int)clockLotation, 3f, "BlowOffX");
        this.animator.SetTrigger("casting");
        base.CreatAttackEffect(12, 3f, 0f);
        base.CreatAttackArea(0, 3f, 0f);
        yield return new WaitForSeconds(3f);
        base.CreatAttackEffect(1, 2f, 0f);
        this.damage = GetDamage(1);
        yield return new WaitForSeconds(0.05f);
        this.animator.SetTrigger("cast");
        base.CreatAttackAttack(1, 0.15f);
        yield break;
    }

    public void AntiClockRing()
    {
        base.StartCoroutine(this.AntiClockRing(enemy.ClockLotation.mid, 4f));
    }

    /// <summary>
    /// The attack comes castTime + 0.05 s after the start, 4.05 s from the public call. Its object
    /// lasts 8 s.
    /// </summary>
    private IEnumerator AntiClockRing(enemy.ClockLotation clockLotation, float castTime)
    {
        this.clock.SetClocks((int)clockLotation, castTime, "Saucer");
        this.animator.SetTrigger("casting");
        base.CreatAttackArea(1, castTime, 0f);
        yield return new WaitForSeconds(castTime);
        this.damage = GetDamage(5);
        yield return new WaitForSeconds(0.05f);
        this.animator.SetTrigger("cast");
        base.CreatAttackAttack(2, 8f);
        yield break;
    }

    /// <summary>
    /// autoTurn false lets TimeLine_Hard aim with its own explicit turn instead. Area 4 shows for 3
    /// s while Gears fires five missiles at 3.05 s.
    /// </summary>
    public void Gears5(bool autoTurn = true)
    {
        if (autoTurn)
        {
            this.AutoTurnAround(null);
        }
        base.StartCoroutine(this.Gears(enemy.ClockLotation.mid, 3f, 5));
        base.CreatAttackArea(4, 3f, 0f);
    }

    /// <summary>
    /// Always turns first, then shows area 11 while three missiles fire at 3.05 s.
    /// </summary>
    public void Gears3()
    {
        this.AutoTurnAround(null);
        base.StartCoroutine(this.Gears(enemy.ClockLotation.mid, 3f, 3));
        base.CreatAttackArea(11, 3f, 0f);
    }

    /// <summary>
    /// Area 12; Gears fires one missile, and Gears_ex3 adds two more at -150 and 150 degrees.
    /// </summary>
    private void Gears3_ex(enemy.ClockLotation clockLotation, bool autoTurn = true)
    {
        if (autoTurn)
        {
            this.AutoTurnAround(null);
        }
        base.StartCoroutine(this.Gears_ex3(clockLotation, 3f));
        base.CreatAttackArea(12, 3f, 0f);
    }

    /// <summary>
    /// Area 16; Gears_ex3_2 fires three missiles at -30, 30 and 180 degrees without going through
    /// Gears.
    /// </summary>
    private void Gears3_ex_2(enemy.ClockLotation clockLotation, bool autoTurn = true)
    {
        if (autoTurn)
        {
            this.AutoTurnAround(null);
        }
        base.StartCoroutine(this.Gears_ex3_2(clockLotation, 3f));
        base.CreatAttackArea(16, 3f, 0f);
    }

    /// <summary>
    /// No turn step. Area 13; Gears fires three missiles, plus two at -120 and 120 degrees.
    /// </summary>
    public void Gears5_ex()
    {
        base.StartCoroutine(this.Gears_ex5(enemy.ClockLotation.mid, 3f));
        base.CreatAttackArea(13, 3f, 0f);
    }

    /// <summary>
    /// No turn step. Area 19; one missile plus four at -60, 60, -150 and 150 degrees.
    /// </summary>
    private void Gears5_ex_3()
    {
        base.StartCoroutine(this.Gears_ex5_3(enemy.ClockLotation.mid, 3f));
        base.CreatAttackArea(19, 3f, 0f);
    }

    /// <summary>
    /// Shorter 2.5 s cast: area 3, with one missile at 2.55 s.
    /// </summary>
    public void Gear()
    {
        this.AutoTurnAround(null);
        base.StartCoroutine(this.Gears(enemy.ClockLotation.mid, 2.5f, 1));
        base.CreatAttackArea(3, 2.5f, 0f);
    }

    /// <summary>
    /// The coroutine draws its own area-3 markers, so no area is created here.
    /// </summary>
    public void Gears_wiseClock()
    {
        this.AutoTurnAround(null);
        base.StartCoroutine(this.Gears_wiseClock(enemy.ClockLotation.mid, 2.5f));
    }

    public void Gears_wiseClock_full(bool autoTurn = true)
    {
        if (autoTurn)
        {
            this.AutoTurnAround(null);
        }
        base.StartCoroutine(this.Gears_wiseClock_full(enemy.ClockLotation.mid, 2.5f));
    }

    /// <summary>
    /// Shared gear cast. It shows the clock and casting trigger, waits castTime, and fetches
    /// MissileLaunch on first use. It then sets the missile damage and knockback flag, and 0.05 s
    /// later fires the cast trigger and launches amout missiles through the int overload of
    /// CreatMissile. Variants add angled missiles through the float overload at the same moment.
    /// </summary>
    private IEnumerator Gears(enemy.ClockLotation clockLotation, float castTime, int amout)
    {
        this.clock.SetClocks((int)clockLotation, castTime, "Gears");
        this.animator.SetTrigger("casting");
        yield return new WaitForSeconds(castTime);
        if (this.missile == null)
        {
            this.missile = base.gameObject.GetComponent<MissileLaunch>();
        }
        this.missile.damage = GetDamage(1);
        this.missile._ifBeatBack = true;
        yield return new WaitForSeconds(0.05f);
        this.animator.SetTrigger("cast");
        this.missile.CreatMissile(amout);
        yield break;
    }

    /// <summary>
    /// Waits castTime + 0.05 s, the same total as Gears. The extra missiles at -120 and 120 degrees
    /// therefore launch alongside Gears' three, after Gears has set the missile damage.
    /// </summary>
    private IEnumerator Gears_ex5(enemy.ClockLotation clockLotation, float castTime)
    {
        base.StartCoroutine(this.Gears(clockLotation, castTime, 3));
        yield return new WaitForSeconds(castTime + 0.05f);
        if (this.missile == null)
        {
            this.missile = base.gameObject.GetComponent<MissileLaunch>();
        }
        this.missile.CreatMissile(-120f);
        this.missile.CreatMissile(120f);
        yield break;
    }

    private IEnumerator Gears_ex5_3(enemy.ClockLotation clockLotation, float castTime)
    {
        base.StartCoroutine(this.Gears(clockLotation, castTime, 1));
        yield return new WaitForSeconds(castTime + 0.05f);
        if (this.missile == null)
        {
            this.missile = base.gameObject.GetComponent<MissileLaunch>();
        }
        this.missile.CreatMissile(-60f);
        this.missile.CreatMissile(60f);
        this.missile.CreatMissile(-150f);
        this.missile.CreatMissile(150f);
        yield break;
    }

    /// <summary>
    /// Fetches missile before waiting, unlike Gears_ex5. The extra pair at -150 and 150 degrees
    /// fires with Gears' single missile.
    /// </summary>
    private IEnumerator Gears_ex3(enemy.ClockLotation clockLotation, float castTime)
    {
        base.StartCoroutine(this.Gears(clockLotation, castTime, 1));
        if (this.missile == null)
        {
            this.missile = base.gameObject.GetComponent<MissileLaunch>();
        }
        yield return new WaitForSeconds(castTime + 0.05f);
        this.missile.CreatMissile(-150f);
        this.missile.CreatMissile(150f);
        yield break;
    }

    /// <summary>
    /// Handles its own clock and animation instead of calling Gears, and never assigns
    /// missile.damage or _ifBeatBack. These three missiles use whatever values the component holds,
    /// such as those left by the last Gears run.
    /// </summary>
    private IEnumerator Gears_ex3_2(enemy.ClockLotation clockLotation, float castTime)
    {
        this.clock.SetClocks((int)clockLotation, castTime, "Gears");
        this.animator.SetTrigger("casting");
        if (this.missile == null)
        {
            this.missile = base.gameObject.GetComponent<MissileLaunch>();
        }
        yield return new WaitForSeconds(castTime + 0.05f);
        this.animator.SetTrigger("cast");
        this.missile.CreatMissile(-30f);
        this.missile.CreatMissile(30f);
        this.missile.CreatMissile(180f);
        yield break;
    }

    /// <summary>
    /// Sweeps area-3 markers at 0, -45, -90 and -135 degrees, 0.5 s apart. The wait of castTime -
    /// 1.5 + 0.05 brings the time to castTime + 0.05, which is 2.55 s for 2.5, when Gears fires its
    /// single missile. The three angled missiles follow at 3.05, 3.55 and 4.05 s, each 2.55 s after
    /// its own marker.
    /// </summary>
    private IEnumerator Gears_wiseClock(enemy.ClockLotation clockLotation, float castTime)
    {
        base.StartCoroutine(this.Gears(clockLotation, castTime, 1));
        base.CreatAttackArea(3, 3f, 0f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, -45f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, -90f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, -135f);
        yield return new WaitForSeconds(castTime - 1.5f + 0.05f);
        if (this.missile == null)
        {
            this.missile = base.gameObject.GetComponent<MissileLaunch>();
        }
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(-45f);
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(-90f);
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(-135f);
        yield break;
    }

    /// <summary>
    /// Full sweep of eight directions. Markers appear every 0.5 s from 0 to 3.5 s and last 3 s.
    /// From 3.0 s one missile fires every 0.5 s, each 2.5 s after its marker; for example, the -45
    /// marker appears at 0.5 s and its missile at 3.0 s. The 0 degree marker is answered by Gears
    /// at castTime + 0.05, the last missile fires at 6.0 s, and castTime affects only the Gears
    /// part.
    /// </summary>
    private IEnumerator Gears_wiseClock_full(enemy.ClockLotation clockLotation, float castTime)
    {
        if (this.missile == null)
        {
            this.missile = base.gameObject.GetComponent<MissileLaunch>();
        }
        base.StartCoroutine(this.Gears(clockLotation, castTime, 1));
        base.CreatAttackArea(3, 3f, 0f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, -45f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, -90f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, -135f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, -180f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, 135f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, 90f);
        this.missile.CreatMissile(-45f);
        yield return new WaitForSeconds(0.5f);
        base.CreatAttackArea(3, 3f, 45f);
        this.missile.CreatMissile(-90f);
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(-135f);
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(-180f);
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(135f);
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(90f);
        yield return new WaitForSeconds(0.5f);
        this.missile.CreatMissile(45f);
        yield break;
    }

    /// <summary>
    /// Turns before the 3 s acid fog cast.
    /// </summary>
    private void AcidFog()
    {
        this.AutoTurnAround(null);
        base.StartCoroutine(this.AcidFog(enemy.ClockLotation.mid, 3f));
    }

    private void AcidFog_Big(enemy.ClockLotation clockLotation)
    {
        base.StartCoroutine(this.AcidFog_Big(clockLotation, 3.5f));
    }

    /// <summary>
    /// Area 2 shows during the cast. At castTime, damage is set and fog effect 2 starts for 9 s;
    /// 0.05 s later the attack object is created with an 8 s lifetime, together with the cast
    /// trigger.
    /// </summary>
    private IEnumerator AcidFog(enemy.ClockLotation clockLotation, float castTime)
    {
        this.clock.SetClocks((int)clockLotation, castTime, "AcidFog");
        this.animator.SetTrigger("casting");
        base.CreatAttackArea(2, castTime, 0f);
        yield return new WaitForSeconds(castTime);
        this.damage = GetDamage(4);
        base.CreatAttackEffect(2, 9f, 0f);
        yield return new WaitForSeconds(0.05f);
        base.CreatAttackAttack(3, 8f);
        this.animator.SetTrigger("cast");
        yield break;
    }

    /// <summary>
    /// The waits castTime - 3 and 3 add up to castTime, 3.5 s when started from AcidFog_Big. It
    /// uses the larger area 17, effect 10 for 16 s and attack 10 for 15 s.
    /// </summary>
    private IEnumerator AcidFog_Big(enemy.ClockLotation clockLotation, float castTime)
    {
        this.clock.SetClocks((int)clockLotation, castTime, "AcidFog");
        this.animator.SetTrigger("casting");
        base.CreatAttackArea(17, castTime, 0f);
        yield return new WaitForSeconds(castTime - 3f);
        yield return new WaitForSeconds(3f);
        this.damage = GetDamage(4);
        base.CreatAttackEffect(10, 16f, 0f);
        yield return new WaitForSeconds(0.05f);
        this.animator.SetTrigger("cast");
        base.CreatAttackAttack(10, 15f);
        yield break;
    }

    private void BoomPlayer()
    {
        base.StartCoroutine(this.BoomPlayer_0());
    }

    private void BoomPlayer_H()
    {
        base.StartCoroutine(this.BoomPlayer_1());
    }

    /// <summary>
    /// Explosion at a fixed point. With the defaults it skips the reject hit and shows effect 9.
    /// </summary>
    public void Boom(Vector3 vector, bool reject = false, bool Ozuma = true)
    {
        base.StartCoroutine(this.boom(vector, reject, Ozuma));
    }

    /// <summary>
    /// Spawns marker attackArea[14] at the boss and assigns the player object to its Follow
    /// component's _gameobjectBornThis field. After 3 s the marker is destroyed, and boom starts at
    /// the player's position at that instant, with the reject hit and without effect 9. Impact
    /// comes 8.05 s after the start.
    /// </summary>
    private IEnumerator BoomPlayer_0()
    {
        GameObject casting = UnityEngine.Object.Instantiate<GameObject>(this.attackArea[14], base.transform.position, base.transform.rotation);
        casting.GetComponent<Follow>()._gameobjectBornThis = this.targetGameObject;
        yield return new WaitForSeconds(3f);
        UnityEngine.Object.Destroy(casting);
        base.StartCoroutine(this.boom(this.targetGameObject.transform.position, true, false));
        yield break;
    }

    /// <summary>
    /// Like BoomPlayer_0, but with marker 18, a 4 s wait and effect 9 enabled, so impact comes 9.05
    /// s after the start.
    /// </summary>
    private IEnumerator BoomPlayer_1()
    {
        GameObject casting = UnityEngine.Object.Instantiate<GameObject>(this.attackArea[18], base.transform.position, base.transform.rotation);
        casting.GetComponent<Follow>()._gameobjectBornThis = this.targetGameObject;
        yield return new WaitForSeconds(4f);
        UnityEngine.Object.Destroy(casting);
        base.StartCoroutine(this.boom(this.targetGameObject.transform.position, true, true));
        yield break;
    }

    /// <summary>
    /// vector is a copied struct, so the spot is fixed when the coroutine starts. reject picks
    /// warning area 5 over 15 and adds a second attack 5 and effect 4. The default Ozuma here is
    /// false, unlike Boom's true, but every call in this class passes it explicitly.
    /// </summary>
    private IEnumerator boom(Vector3 vector, bool reject = false, bool Ozuma = false)
    {
        if (reject)
        {
            base.CreatAttackArea(5, vector, 5f);
        }
        else
        {
            base.CreatAttackArea(15, vector, 5f);
        }
        yield return new WaitForSeconds(5f);
        this.damage = GetDamage(1);
        yield return new WaitForSeconds(0.05f);
        base.CreatAttackEffect(3, vector, 2f);
        base.CreatAttackAttack(4, vector, 0.15f);
        if (reject)
        {
            // damage is overwritten after attack 4 is created, so attack 5 is made while the field
            // holds GetDamage(3).
            this.damage = GetDamage(3);
            base.CreatAttackAttack(5, vector, 0.15f);
            base.CreatAttackEffect(4, vector, 2f);
        }
        if (Ozuma)
        {
            base.CreatAttackEffect(9, vector, 5f, 0f);
        }
        yield break;
    }

    /// <summary>
    /// Cast time 2.9 s.
    /// </summary>
    private void MoonRay(enemy.ClockLotation clockLotation)
    {
        base.StartCoroutine(this.MoonRay(clockLotation, 2.9f));
    }

    /// <summary>
    /// The hit does not wait for castTime. The cast trigger fires at once, and after 0.05 s the ray
    /// effect (6.5 s) and attack 12 (4.45 s) are created. A copy of attackAttack[6] is also made at
    /// the boss's position and rotation and destroyed after 4.5 s. Area 7 shows for castTime, and
    /// the sound plays castTime - 0.3 = 2.6 s after that, 2.65 s after the call.
    /// </summary>
    private IEnumerator MoonRay(enemy.ClockLotation clockLotation, float castTime)
    {
        this.clock.SetClocks((int)clockLotation, castTime, "Ray");
        this.animator.SetTrigger("casting");
        base.CreatAttackArea(7, castTime, 0f);
        this.animator.SetTrigger("cast");
        this.damage = GetDamage(2);
        yield return new WaitForSeconds(0.05f);
        base.CreatAttackEffect(5, 6.5f, 0f);
        base.CreatAttackAttack(12, 4.45f);
        UnityEngine.Object.Destroy(UnityEngine.Object.Instantiate<GameObject>(this.attackAttack[6], base.transform.position, base.transform.rotation), 4.5f);
        yield return new WaitForSeconds(castTime - 0.3f);
        base.GetComponent<audioControler>().PlayWeapons_Crew(7);
        yield break;
    }

    private void Reject(enemy.ClockLotation clockLotation)
    {
        base.StartCoroutine(this.Reject(clockLotation, 2.5f));
    }

    /// <summary>
    /// Sets damage at the start, before the 2.5 s wait, so another skill writing damage during the
    /// wait replaces it. The sound plays at castTime, and the 0.15 s attack follows 0.05 s later.
    /// </summary>
    private IEnumerator Reject(enemy.ClockLotation clockLotation, float castTime)
    {
        this.clock.SetClocks((int)clockLotation, castTime, "Reject");
        this.animator.SetTrigger("casting");
        base.CreatAttackArea(6, castTime, 0f);
        this.damage = GetDamage(3);
        yield return new WaitForSeconds(castTime);
        PlayWeapons(14);
        yield return new WaitForSeconds(0.05f);
        base.CreatAttackEffect(4, 6.5f, 0f);
        base.CreatAttackAttack(5, 0.15f);
        this.animator.SetTrigger("cast");
        base.CreatAttackEffect(14, 3f, 0f);
        yield break;
    }

    private void Aoe012(enemy.ClockLotation clockLotation)
    {
        base.StartCoroutine(this.Aoe012(clockLotation, 1.25f));
    }

    /// <summary>
    /// Starts plasma waves 0, 1 and 2, each delay seconds apart. Each AOE coroutine fires 3.05 s
    /// after its own start, so with delay 1.25 they hit at 3.05, 4.3 and 5.55 s, while the clock
    /// shows only 3 s.
    /// </summary>
    private IEnumerator Aoe012(enemy.ClockLotation clockLotation, float delay)
    {
        this.clock.SetClocks((int)clockLotation, 3f, "Plasma");
        this.animator.SetTrigger("casting");
        base.CreatAttackEffect(12, 3f, 0f);
        base.StartCoroutine(this.AOE_0(3f));
        yield return new WaitForSeconds(delay);
        base.StartCoroutine(this.AOE_1(3f));
        yield return new WaitForSeconds(delay);
        base.StartCoroutine(this.AOE_2(3f));
        yield break;
    }

    private void Aoe210(enemy.ClockLotation clockLotation)
    {
        base.StartCoroutine(this.Aoe210(clockLotation, 1.25f));
    }

    /// <summary>
    /// Same as Aoe012 with the order reversed: wave 2 first and wave 0 last.
    /// </summary>
    private IEnumerator Aoe210(enemy.ClockLotation clockLotation, float delay)
    {
        this.clock.SetClocks((int)clockLotation, 3f, "Plasma");
        this.animator.SetTrigger("casting");
        base.CreatAttackEffect(12, 3f, 0f);
        base.StartCoroutine(this.AOE_2(3f));
        yield return new WaitForSeconds(delay);
        base.StartCoroutine(this.AOE_1(3f));
        yield return new WaitForSeconds(delay);
        base.StartCoroutine(this.AOE_0(3f));
        yield break;
    }

    /// <summary>
    /// Passes clock slot 0 directly rather than casting a ClockLotation.
    /// </summary>
    public void Aoe_0()
    {
        base.StartCoroutine(this.AOE_0(3f));
        this.clock.SetClocks(0, 3f, "Plasma");
        this.animator.SetTrigger("casting");
    }

    /// <summary>
    /// Area 8 shows for castTime. Then damage is set, and 0.05 s later weapon sound 11, the cast
    /// trigger, attack 7 and effect 6 follow. AOE_1 and AOE_2 repeat these steps with the next
    /// area, attack and effect numbers.
    /// </summary>
    private IEnumerator AOE_0(float castTime)
    {
        base.CreatAttackArea(8, castTime, 0f);
        yield return new WaitForSeconds(castTime);
        this.damage = GetDamage(1);
        yield return new WaitForSeconds(0.05f);
        PlayWeapons(11);
        this.animator.SetTrigger("cast");
        base.CreatAttackAttack(7, 0.15f);
        base.CreatAttackEffect(6, 2f, 0f);
        yield break;
    }

    public void Aoe_1()
    {
        base.StartCoroutine(this.AOE_1(3f));
        this.clock.SetClocks(0, 3f, "Plasma");
        this.animator.SetTrigger("casting");
    }

    private IEnumerator AOE_1(float castTime)
    {
        base.CreatAttackArea(9, castTime, 0f);
        yield return new WaitForSeconds(castTime);
        this.damage = GetDamage(1);
        yield return new WaitForSeconds(0.05f);
        PlayWeapons(11);
        this.animator.SetTrigger("cast");
        base.CreatAttackAttack(8, 0.15f);
        base.CreatAttackEffect(7, 2f, 0f);
        yield break;
    }

    public void Aoe_2()
    {
        base.StartCoroutine(this.AOE_2(3f));
        this.clock.SetClocks(0, 3f, "Plasma");
        this.animator.SetTrigger("casting");
    }

    private IEnumerator AOE_2(float castTime)
    {
        base.CreatAttackArea(10, castTime, 0f);
        yield return new WaitForSeconds(castTime);
        this.damage = GetDamage(1);
        yield return new WaitForSeconds(0.05f);
        PlayWeapons(11);
        this.animator.SetTrigger("cast");
        base.CreatAttackAttack(9, 0.15f);
        base.CreatAttackEffect(8, 2f, 0f);
        yield break;
    }

    /// <summary>
    /// Pairs with Shutdown: the clock runs 3 s while the coroutine undoes the shut state.
    /// </summary>
    private void Charge()
    {
        this.clock.SetClocks(0, 3f, "Charge");
        base.StartCoroutine(this.Charge(3f));
    }

    /// <summary>
    /// Sets the trigger now and the shundown bool 1.5 s later.
    /// </summary>
    private void Shutdown()
    {
        this.clock.SetClocks(0, 1.5f, "Shutdown");
        this.animator.SetTrigger("shundowning");
        base.StartCoroutine(this.Shundown(1.5f));
    }

    private void Rocks()
    {
        this.clock.SetClocks(0, 4f, "DischargeRock");
        this.animator.SetTrigger("casting");
        base.StartCoroutine(this.RockCast(4f));
    }

    /// <summary>
    /// Shows effect 14 when the 4 s clock ends; no attack object is created.
    /// </summary>
    private IEnumerator RockCast(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.animator.SetTrigger("cast");
        base.CreatAttackEffect(14, 3f, 0f);
        yield break;
    }

    /// <summary>
    /// Shows effect 12 during the wait. At the end it clears shundown, stops the particle system 0
    /// that Shundown started, and shows effect 14.
    /// </summary>
    private IEnumerator Charge(float delay)
    {
        base.CreatAttackEffect(12, 3f, 0f);
        yield return new WaitForSeconds(delay);
        this.animator.SetBool("shundown", false);
        base.StopParticleSystem(0);
        base.CreatAttackEffect(14, 3f, 0f);
        yield break;
    }

    /// <summary>
    /// After the delay it sets shundown, shows effect 13 for 2 s and plays particle 0, which stays
    /// on until the next Charge stops it.
    /// </summary>
    private IEnumerator Shundown(float delay)
    {
        yield return new WaitForSeconds(delay);
        this.animator.SetBool("shundown", true);
        base.CreatAttackEffect(13, 2f, 0f);
        base.PlayParticleSystem(0);
        yield break;
    }

    /// <summary>
    /// Uses attack 11 with a 10 s cast at the mid slot.
    /// </summary>
    private void DeadLine()
    {
        base.StartCoroutine(this.deadLine(11, 10f, enemy.ClockLotation.mid));
        this.animator.SetTrigger("casting");
    }

    /// <summary>
    /// Damage is set 2.2 s before the hit, when attackEffect[11] is created with the
    /// single-argument Instantiate, which keeps the prefab's own position and rotation. At
    /// castingTime the clone's AudioSource plays, so the prefab must carry one, and attack
    /// arrayNumber is created for 0.1 s.
    /// </summary>
    private IEnumerator deadLine(int arrayNumber, float castingTime, enemy.ClockLotation clockLotation)
    {
        this.clock.SetClocks((int)clockLotation, castingTime, "DeadLine");
        this.animator.SetTrigger("casting");
        yield return new WaitForSeconds(castingTime - 2.2f);
        this.damage = GetDamage(10);
        GameObject go = UnityEngine.Object.Instantiate<GameObject>(this.attackEffect[11]);
        yield return new WaitForSeconds(2.2f);
        this.animator.SetTrigger("cast");
        go.GetComponent<AudioSource>().Play();
        base.CreatAttackAttack(arrayNumber, 0.1f);
        yield break;
    }
}
