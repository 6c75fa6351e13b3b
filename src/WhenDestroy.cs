/*
 * Does a type-specific action when BeforeDestroy is called. The action can count a crew loss,
 * clean up a discus boss, spawn objects, or report to an area or challenge counter. ResetAreaEnemy
 * records the enemy's starting HP and watches for the first hit, so CheckPoints can score the kill
 * by HP per second.
 */
using System;
using UnityEngine;

public class WhenDestroy : MonoBehaviour
{
    public type _type;
    public GameObject[] creatAfterDie;
    ChallengeControle challenge;
    AreaEnemyCounta areaEnemy;
    enemy _enemy;
    int hp;
    /// <summary>
    /// Armed by ResetAreaEnemy and cleared on the first frame where InfactHP differs from the
    /// recorded HP.
    /// </summary>
    bool able;
    System.DateTime time_0;
    float time_start;

    private void Awake()
    {
        switch (_type)
        {
            case type.creatSth:
                // Awake caches the enemy only for creatSth. Other types get it through
                // ResetAreaEnemy.
                _enemy = GetComponent<enemy>();
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        CheckHp();
    }
    public void BeforeDestroy()
    {
        switch (_type)
        {
            case type.CrewCounta:
                BossControle.instance.CrewCounta();
                break;
            case type.discus:
                GetComponent<Boss_discus>().DestroyOthers();
                break;
            case type.enemysCheck:
                areaEnemy.CheckEnmeys(CheckPoints(), transform.position);
                break;
            case type.shootEnemysCheck:
                challenge.Enemys();
                break;
            case type.creatSth:
                foreach (var item in creatAfterDie)
                {
                    GameObject game = Instantiate(item, transform.position, transform.rotation);
                    // Each spawned object's up axis points away from the enemy's target.
                    game.transform.up = transform.position - _enemy.targetGameObject.transform.position;
                }
                break;
            case type.testCrew:
                break;
        }
    }
    public void ResetShootEnemy(ChallengeControle challengeControle)
    {
        challenge = challengeControle;
        // Switches the type, so a later BeforeDestroy reports to this challenge.
        _type = type.shootEnemysCheck;
    }
    public void ResetAreaEnemy(AreaEnemyCounta areaEnemyCounta)
    {
        _enemy = GetComponent<enemy>();
        hp = _enemy.HP;
        areaEnemy = areaEnemyCounta;
        _type = type.enemysCheck;
        able = true;
    }

    public enum type
    {
        none,
        CrewCounta,
        discus,
        testCrew,
        enemysCheck,
        shootEnemysCheck,
        creatSth,
    }
    void CheckHp()
    {
            if (able)
        {
            // Only the first change matters. After that able is false and time_start keeps the
            // time of the first hit.
            if (_enemy.InfactHP != hp)
            {
                able = false;
                time_start = Time.realtimeSinceStartup;
            }
        }

    }
    int CheckPoints()
    {
        // Only seconds and minutes are summed. Integer division then gives HP per second: HP 300,
        // first hit at 10 s and death at 25 s give 300 / 15 = 20.
        TimeSpan time = TimeSpan.FromSeconds(Time.realtimeSinceStartup - time_start);
        int _sec = time.Seconds + time.Minutes * 60;
        // An enemy that was never hit, or died within the same second, uses 1 second and scores
        // its full HP.
        if (_sec <= 0 || able) { _sec = 1; }
        return hp / _sec;
    }
}
