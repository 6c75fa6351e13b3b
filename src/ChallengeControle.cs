/*
 * Runs one challenge zone whose kind is set by _type. Entering the trigger locks input and, if
 * this challenge's reward is still pending in savePoints, starts it. ice and damu kinds spawn
 * checkpoints, which report through Points. shoot kinds spawn eggs that report through Enemys
 * within a one-second window. Reaching the goal count calls Win, which grants the star once,
 * raises the star total and saves. Leaving the trigger destroys the spawned eggs and unlocks
 * input.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeControle : MonoBehaviour
{
    /// <summary>
    /// The ordinal of _type is also used as an offset into savePoints: value + 16.
    /// </summary>
    public Type _type = Type.damu_1;
    public bool _LockTransform = true;
    public GameObject egg, checkpoint;
    private bool once = true;
    /// <summary>
    /// able_counta and counta form the one-second window used by shoot challenges.
    /// </summary>
    private bool able_counta;
    private float counta;
    private List<GameObject> objects;
    private List<CheckPoint> checkPoints;
    private int points_counta, _limit_Points;
    /// <summary>
    /// True after a shoot reset, so the next Enemys call opens the window.
    /// </summary>
    private bool first;
    public GameObject star, areas;

    private void Awake()
    {
        objects = new List<GameObject>();
        checkPoints = new List<CheckPoint>();
    }
    private void Update()
    {
        Countad();
    }
    private void Countad()
    {
        // While the window is open, deltaTime builds up each frame. The window closes as soon as
        // the total reaches 1 second.
        if (able_counta==true)
        {
            if (counta >= 1)
            {
                counta = 0;
                able_counta = false;
            }
            else
                counta += Time.deltaTime;
        }
    }
    public void CheckStart()
    {
        // Sets the goal count for the challenge kind and resets its counter. For example, ice_4
        // needs 5 checkpoint hits and shoot_4 needs 8 egg reports. Each damu kind needs 1.
        switch ((int)_type)
        {
            default:
                {
                    break;
                }
            case (int)Type.ice_1:
                {
                    points_counta = 0;
                    _limit_Points = 1;
                    ResetPoints();
                    break;
                }
            case (int)Type.ice_2:
                {
                    points_counta = 0;
                    _limit_Points = 2;
                    ResetPoints();
                    break;
                }
            case (int)Type.ice_3:
                {
                    points_counta = 0;
                    _limit_Points = 3;
                    ResetPoints();
                    break;
                }
            case (int)Type.ice_4:
                {
                    points_counta = 0;
                    _limit_Points = 5;
                    ResetPoints();
                    break;
                }
            case (int)Type.shoot_1:
                {
                    points_counta = 0;
                    _limit_Points = 4;
                    first = true;
                    EnemyReset();
                    break;
                }
            case (int)Type.shoot_2:
                {
                    points_counta = 0;
                    _limit_Points = 5;
                    first = true;
                    EnemyReset();
                    break;
                }
            case (int)Type.shoot_3:
                {
                    points_counta = 0;
                    _limit_Points = 6;
                    first = true;
                    EnemyReset();
                    break;
                }
            case (int)Type.shoot_4:
                {
                    points_counta = 0;
                    _limit_Points = 8;
                    first = true;
                    EnemyReset();
                    break;
                }
            case (int)Type.damu_1:
                {
                    points_counta = 0;
                    _limit_Points = 1;
                    ResetPoints();
                    break;
                }
            case (int)Type.damu_2:
                {
                    points_counta = 0;
                    _limit_Points = 1;
                    ResetPoints();
                    break;
                }
            case (int)Type.damu_3:
                {
                    points_counta = 0;
                    _limit_Points = 1;
                    ResetPoints();
                    break;
                }
            case (int)Type.damu_4:
                {
                    points_counta = 0;
                    _limit_Points = 1;
                    ResetPoints();
                    break;
                }
        }

    }
    public void Enemys()
    {
        // The first report after a reset starts the timer.
        if (first)
        {
            first = false;
            able_counta = true;
            counta = 0;
        }
        points_counta++;
        print(counta);
        // A win needs the limit reached while the window is still open. For shoot_1, four reports
        // within one second of the first one win. Reports after that cannot win until EnemyReset
        // sets first again.
        if (points_counta >= _limit_Points&&able_counta)
        {
            try
            {
                areas.SetActive(false);
            }
            catch
            { }
            TipsControle.instance_challenge.SetColor(2);
            Win((int)_type);
        }
    }
    public void Points()
    {
        points_counta++;
        // Calls after the limit also reach Win, but Win grants nothing once the reward flag is
        // cleared.
        if (points_counta >= _limit_Points)
        {
            TipsControle.instance_challenge.SetColor(1);
            Win((int)_type);
        }
    }
    private void Win(int array)
    {
        // array is the Type ordinal 0–11, so the flags live at 16–27. Index 15 holds the star
        // total. The reward is given only while the flag is above zero.
        if(OptionControle.instance._savePoints[array+16]>0)
        {
            Instantiate(star,CaraMove.instance.player.transform.position, Quaternion.Euler(Vector3.zero));
            OptionControle.instance._savePoints[15]++;
            OptionControle.instance._savePoints[array + 16] = 0;
            Save.SaveDataPath("Options", OptionControle.instance._savePoints);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")|| collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            // Input locking happens even when the challenge is already won and not restarted.
            if (OptionControle.instance._savePoints[(int)_type + 16] > 0)
            {
                CheckStart();
            }
                if (_LockTransform)
            {
                CaraMove.instance.LockInput_T1234(true);
            }
        }

    }
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player")|| collision.CompareTag("Finish") || collision.CompareTag("Desapair"))
        {
            // The restore steps are SetAllEnabl on the challenge tips, destroying every tracked
            // egg, and unlocking input.
            TipsControle.instance_challenge.SetAllEnabl();
            foreach (GameObject game in objects)
            {
                try
                {
                    Destroy(game);
                }
                catch { }
            }
            if (_LockTransform)
            {
                CaraMove.instance.LockInput_T1234(false);
            }
            objects.Clear();
        }
    }
    private void EnemyReset()
    {
        // Earlier eggs are destroyed first so that a restart does not stack duplicates.
        foreach (GameObject game in objects)
        {
            try
            {
                Destroy(game);
            }
            catch { }
        }
        objects.Clear();
        // 蛋數量
        foreach (Transform tra in transform)
        {
            objects.Add(Instantiate(egg, tra.transform.position, Quaternion.Euler(Vector3.zero)));
        }
        // 自爆蛋屬性
        foreach (GameObject game in objects)
        {
            // Each egg gets fixed HP and states, plus a WhenDestroy component holding this
            // controller.
            Egg egg = game.GetComponent<Egg>();
            egg.InfactHP = 75;
            egg.open = Egg.OnOff.OFF;
            egg._dieStop = false;       
            game.gameObject.AddComponent<WhenDestroy>().ResetShootEnemy(this);
        }
        TipsControle.instance_challenge.SetVisible(2, true);

    }
    private void ResetPoints()
    {
        // Checkpoints are spawned at the child positions only on the first call. Later calls
        // re-link and reset the same ones.
        if (once)
        {
            once = !once;
            foreach (Transform tra in transform)
            {
                checkPoints.Add(Instantiate(checkpoint, tra.transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<CheckPoint>());
            }
        }
        foreach (CheckPoint check in checkPoints)
        {
            check.challengeControle = this;
            check.Reset();
        }
        TipsControle.instance_challenge.SetVisible(1, true);
    }
    /// <summary>
    /// The order of the values matters because CheckStart and the savePoints offset both use the
    /// ordinal.
    /// </summary>
    public enum Type
    {
         ice_1,
         ice_2,
         ice_3,
         ice_4,
         shoot_1,
         shoot_2,
         shoot_3,
         shoot_4,
         damu_1,
         damu_2,
         damu_3,
         damu_4,
    }
}
