/*
 * Spawns copies of a prefab at positions taken from this object's children, making one spawn
 * decision on each call to Creat. Start collects the child positions and builds shuffled index
 * tables for the chosen Type. Creat walks those tables with counters, reshuffles a table when it
 * is used up, and places ob (or, in rusty1, a stone) turned 0 or 90 degrees about z. The modes
 * other than colOrRow also walk a ten-slot bool table, with persent slots set true, to decide
 * which calls may spawn at all. Every spawned object is destroyed 8 seconds later, and Start must
 * have run before Creat because the tables are built there.
 */
using UnityEngine;

public class PostCreater : MonoBehaviour
{
    public GameObject ob;
    /// <summary>
    /// Stone prefabs for rusty1; only element 0 is used, and its rotation is chosen by position
    /// index 0 to 3.
    /// </summary>
    public GameObject[] obs_stones;
    /// <summary>
    /// Shuffled position indices read at counta; in colOrRow the padding slots hold 99 and mean no
    /// spawn on that call.
    /// </summary>
    int[] rand;
    /// <summary>
    /// Second-half position indices, used only by colAndRow and paired with rand through the same
    /// counter.
    /// </summary>
    int[] rand_1;
    /// <summary>
    /// Ten on/off turns, persent of them true (at most ten), walked by counta_change so that
    /// persent of every ten Creat calls may spawn.
    /// </summary>
    bool[] change;
    int counta;
    int counta_change;
    /// <summary>
    /// Counts every rusty1 call and is never reset, so stones stay possible from the eighth call
    /// on.
    /// </summary>
    int counta_double;
    /// <summary>
    /// In rusty1, the number of plain spawns since the last stone; a stone comes after two.
    /// </summary>
    int counta_double_1;
    /// <summary>
    /// In colOrRow it sets the table size (position count times 10 / persent); in the other modes
    /// it is how many of each ten calls may spawn.
    /// </summary>
    public int persent = 5;
    //密度                  
    System.Collections.Generic.List<Vector3> vector3s;
    //存放生產位置
    public enum Type
    {
        colOrRow,
        colAndRow,
        stonePost,
        stonePost_colAndRow,
        rusty1,

    }
    public Type type;
    /// <summary>
    /// Consecutive spawning turns in colAndRow; the other modes read it and reset it but never
    /// raise it.
    /// </summary>
    int Continuity;
    void Awake()
    {

        vector3s = new System.Collections.Generic.List<Vector3>();

    }

    void Start()
    {
        // Only direct children are read, in hierarchy order, and that order decides which
        // positions count as the first and second half below.
        foreach (Transform v in transform)
        {
            vector3s.Add(v.position);
        }
        switch (type)
        {
            // default(Type) is the first enum value, colOrRow. The table is padded with 99
            // markers: e.g. 8 positions and persent 5 give 16 slots, 8 real and 8 empty, so about
            // half of all calls spawn. persent must be above zero here, because it is a divisor.
            case default(Type):
                rand = new int[vector3s.Count * 10 / persent];
                for (int i = 0; i < rand.Length; i++)
                {
                    if (i < vector3s.Count)
                    {
                        rand[i] = i;

                    }
                    else
                    {
                        rand[i] = 99;
                    }
                }
                CaraMove.RandOrder(rand);
                break;
            case Type.colAndRow:
                // The positions are split in halves, with rand taking the first half and rand_1
                // the second; e.g. with 7 children the tables hold 0 to 2 and 3 to 5, and child 6
                // is never used.
                rand = new int[vector3s.Count / 2];
                rand_1 = new int[vector3s.Count / 2];
                change = new bool[10];
                int l_a_r = 0;
                // Sets the first persent slots true, stopping at ten, and then shuffles them; e.g.
                // persent 3 gives three spawning turns in every ten, in random places.
                for (int i = 0; i < change.Length; i++)
                {
                    if (l_a_r >= persent)
                    {
                        break;
                    }
                    else
                    {
                        l_a_r++;
                        change[i] = true;
                    }
                }
                CaraMove.RandOrder(change);
                for (int i = 0; i < rand.Length; i++)
                {
                    if (i < vector3s.Count)
                    {
                        rand[i] = i;
                        rand_1[i] = i + rand.Length;
                    }
                }
                // Because both arrays are shuffled separately, a first-half position is paired
                // with a random second-half one on each pass.
                CaraMove.RandOrder(rand);
                CaraMove.RandOrder(rand_1);
                break;
            case (Type.stonePost):
                rand = new int[vector3s.Count];
                change = new bool[10];
                int s_s = 0;
                for (int i = 0; i < change.Length; i++)
                {
                    if (s_s >= persent)
                    {
                        break;
                    }
                    else
                    {
                        s_s++;
                        change[i] = true;
                    }
                }
                CaraMove.RandOrder(change);
                for (int i = 0; i < rand.Length; i++)
                {
                    if (i < vector3s.Count)
                    {
                        rand[i] = i;

                    }
                }
                CaraMove.RandOrder(rand);
                break;
            case Type.stonePost_colAndRow:
                rand = new int[vector3s.Count];
                change = new bool[10];
                int l_s_c_a_r = 0;
                for (int i = 0; i < change.Length; i++)
                {
                    if (l_s_c_a_r >= persent)
                    {
                        break;
                    }
                    else
                    {
                        l_s_c_a_r++;
                        change[i] = true;
                    }
                }
                CaraMove.RandOrder(change);
                for (int i = 0; i < rand.Length; i++)
                {
                    if (i < vector3s.Count)
                    {
                        rand[i] = i;

                    }
                }
                CaraMove.RandOrder(rand);

                break;
            case Type.rusty1:
                // rand is left in index order here and is first shuffled when Creat wraps counta.
                rand = new int[vector3s.Count];
                change = new bool[10];
                int l_s_c_a_r1 = 0;
                for (int i = 0; i < change.Length; i++)
                {
                    if (l_s_c_a_r1 >= persent)
                    {
                        break;
                    }
                    else
                    {
                        l_s_c_a_r1++;
                        change[i] = true;
                    }
                }
                CaraMove.RandOrder(change);
                for (int i = 0; i < rand.Length; i++)
                {
                    if (i < vector3s.Count)
                    {
                        rand[i] = i;

                    }
                }

                break;
        }
    }
    /// <summary>
    /// Makes one spawn step for the configured Type; it is meant to be called repeatedly, after
    /// Start.
    /// </summary>
    public void Creat()
    {


        switch (type)
        {
            case default(Type):
                // counta is advanced before it is read; at the last slot the table is reshuffled
                // and reading restarts at 0.
                if (counta >= rand.Length - 1)
                {
                    CaraMove.RandOrder(rand);
                    counta = 0;

                }
                else
                {
                    counta++;
                }
                if (rand[counta] != 99)
                {
                    // Lower-half positions spawn unrotated and upper-half ones turned 90 degrees
                    // about z; e.g. with 8 positions, indices 4 to 7 are turned.
                    if (rand[counta] >= (vector3s.Count) / 2)
                    {
                        Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.forward * 90)), 8f);
                    }
                    else
                    {
                        Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.zero)), 8f);
                    }
                }
                return;
            case Type.colAndRow:
                // A false slot skips the spawn, but counta_change is still advanced below.
                if (change[counta_change])
                {
                    // Four spawning turns in a row are allowed (Continuity 0 through 3); the fifth
                    // true turn only resets it to 0 and spawns nothing.
                    if (Continuity <= 3)
                    {
                        Continuity++;
                        if (counta >= rand.Length - 1)
                        {
                            CaraMove.RandOrder(rand);
                            CaraMove.RandOrder(rand_1);
                            counta = 0;
                        }
                        else
                        {
                            counta++;
                        }
                        if (rand[counta] < rand.Length)
                        {
                            Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.zero)), 8f);
                            // Each turn spawns a pair: one flat copy at a first-half position and
                            // one turned 90 degrees at a second-half position.
                            Destroy(Instantiate(ob, vector3s[rand_1[counta]], Quaternion.Euler(Vector3.forward * 90)), 8f);
                        }
                    }
                    else
                    {
                        Continuity = 0;
                    }
                }
                // After slot 9 the turn table is reshuffled, so each block of ten calls keeps the
                // same number of spawning turns in a new order.
                if (counta_change >= 9)
                {
                    CaraMove.RandOrder(change);
                    counta_change = 0;
                }
                else
                {
                    counta_change++;
                }
                return;
            case Type.stonePost:
                if (change[counta_change])
                {
                    if (Continuity <= 3)
                    {
                        if (counta >= rand.Length - 1)
                        {
                            CaraMove.RandOrder(rand);
                            counta = 0;
                        }
                        else
                        {
                            counta++;
                        }
                        // The half split here uses rand.Length, which in this mode equals the
                        // position count.
                        if (rand[counta] < (rand.Length) / 2)
                        {
                            Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.zero)), 8f);
                        }
                        else
                        {
                            Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.forward * 90)), 8f);
                        }
                    }
                    else
                    {
                        Continuity = 0;
                    }
                }
                if (counta_change >= 9)
                {
                    CaraMove.RandOrder(change);
                    counta_change = 0;
                }
                else
                {
                    counta_change++;
                }
                break;
            case Type.stonePost_colAndRow:
                if (change[counta_change])
                {
                    if (Continuity <= 3)
                    {
                        // Only the first half of the shuffled table is read on each pass. E.g.
                        // with 8 positions counta runs 0 to 3; a value below 4, say 2, spawns a
                        // flat copy at 2 and a turned one at 6, while values 4 to 7 spawn nothing.
                        if (counta >= rand.Length / 2 - 1)
                        {
                            CaraMove.RandOrder(rand);
                            counta = 0;
                        }
                        else
                        {
                            counta++;
                        }
                        if (rand[counta] < rand.Length / 2)
                        {
                            Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.zero)), 8f);
                            Destroy(Instantiate(ob, vector3s[rand[counta] + rand.Length / 2], Quaternion.Euler(Vector3.forward * 90)), 8f);
                        }
                    }
                    else
                    {
                        Continuity = 0;
                    }
                }
                if (counta_change >= 9)
                {
                    CaraMove.RandOrder(change);
                    counta_change = 0;
                }
                else
                {
                    counta_change++;
                }
                break;
            case Type.rusty1:
                // This is counted before the turn check, so skipped turns also bring stones
                // closer.
                counta_double++;
                if (change[counta_change])
                {
                    if (Continuity <= 3)
                    {
                        if (counta >= rand.Length - 1)
                        {
                            CaraMove.RandOrder(rand);
                            counta = 0;
                        }
                        else
                        {
                            counta++;
                        }
                        if (rand[counta] < rand.Length)
                        {
                            if (counta_double < 8)//8番で岩、質量だけど。
                            {
                                Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.zero)), 8f);
                            }
                            else
                            {
                                // From the eighth call on, every third spawning turn places a
                                // stone: two plain spawns raise counta_double_1, and the third
                                // resets it.
                                if (counta_double_1 >= 2)
                                {
                                    counta_double_1 = 0;
                                    // The position index picks the stone's rotation: 0, -90, 180
                                    // and 90 degrees for indices 0 to 3. Any other index places
                                    // nothing on that turn.
                                    switch (rand[counta])
                                    {
                                        case (0):
                                            Destroy(Instantiate(obs_stones[0], vector3s[rand[counta]], Quaternion.Euler(Vector3.zero)), 8);
                                            break;
                                        case (1):
                                            Destroy(Instantiate(obs_stones[0], vector3s[rand[counta]], Quaternion.Euler(Vector3.forward * -90)), 8);
                                            break;
                                        case (2):
                                            Destroy(Instantiate(obs_stones[0], vector3s[rand[counta]], Quaternion.Euler(Vector3.forward * 180)), 8);
                                            break;
                                        case (3):
                                            Destroy(Instantiate(obs_stones[0], vector3s[rand[counta]], Quaternion.Euler(Vector3.forward * 90)), 8);
                                            break;
                                    }

                                }
                                else
                                {
                                    counta_double_1++;
                                    Destroy(Instantiate(ob, vector3s[rand[counta]], Quaternion.Euler(Vector3.zero)), 8f);
                                }
                            }
                        }
                    }
                    else
                    {
                        Continuity = 0;
                    }
                }
                if (counta_change >= 9)
                {
                    CaraMove.RandOrder(change);
                    counta_change = 0;
                }
                else
                {
                    counta_change++;
                }
                break;
        }



    }
}
