/*
 * A component on a child of an enemy or crew object that runs one of seven behaviours chosen by
 * its Type. Those behaviours spawn attack objects as the parent moves, teleport or push back the
 * parent when the player is near, pulse an aura, speed up crew inside a trigger, or link several
 * buffers to average their HP losses. Start does the setup for each type and sets ablePush, which
 * gates PushDetalTime; Update calls it every frame and it runs the type's action whenever counta
 * reaches counta_limit. For HP sharing, one buffer calls GetHpdifference on every linked buffer
 * before HPshare on every one, and both read the enemy and hp_now that the type 6 setup records.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EnemyBuffer : MonoBehaviour
{
    /// <summary>
    /// Start and PushDetalTime switch on the integer value of this field, so reordering the Type
    /// members changes which branch each buffer runs.
    /// </summary>
    public Type type;//这里选一个buffer
    public Material[] materials;
    public GameObject[] effecks;
    public GameObject[] attack;
    /// <summary>
    /// The player object for types 1 and 2; its distance from the parent decides when the action
    /// fires.
    /// </summary>
    GameObject targetobj;
    Crew crew;
    enemy enemy;
    CircleCollider2D collider2;
    LineRenderer lineRenderer;
    Animator animator;
    /// <summary>
    /// Seconds between timed actions; Start overrides it with 0.2 for type 0 and 0 for type 5, so
    /// the inspector value only matters for the other types.
    /// </summary>
    public float counta_limit = 0.5f;
    /// <summary>
    /// Time accumulated since the last action; it only grows on frames where the action does not
    /// fire, so the real period is counta_limit plus about one frame.
    /// </summary>
    float counta;
    public int damage = 100;
    /// <summary>
    /// Counts type 5 ticks; the HP averaging runs when it reaches 22, which is every 23rd tick (22
    /// increments, then one firing tick that resets it).
    /// </summary>
    int counta_1;
    /// <summary>
    /// The enemy's InfactHP at the last sync, used as the baseline by GetHpdifference.
    /// </summary>
    int hp_now;
    /// <summary>
    /// The loss recorded by the last GetHpdifference, subtracted in HPshare so this enemy's own
    /// loss is not applied to it twice.
    /// </summary>
    int hp_plus_sub;
    /// <summary>
    /// A sum of squared per-tick displacements, not a true path length.
    /// </summary>
    float distance;
    bool ablePush;
    Vector3 vector_now;
    Vector3 vector_past;

    [Header("share")]
    public EnemyBuffer[] enemyBuffers;
    List<EnemyBuffer> enemyBuffers_List;
    /// <summary>
    /// Set once a destroyed entry is removed and never cleared, so after that positionCount is
    /// refreshed on every tick.
    /// </summary>
    bool once;

    private void Start()
    {
        switch ((int)this.type)
        {
            case 0:
                counta_limit = 0.2f;
                // Seeds the previous position so that the first distance step measures movement
                // since spawn.
                vector_past = base.transform.parent.position;
                base.transform.parent.GetComponent<SpriteRenderer>().material = this.materials[0];
                ablePush = true;
                break;
            case 1:
                this.targetobj = CaraMove.instance.player;
                this.crew = base.transform.parent.GetComponent<Crew>();
                Instantiate(effecks[1], base.transform);
                ablePush = true;
                break;
            case 2:
                this.targetobj = CaraMove.instance.player;
                this.crew = base.transform.parent.GetComponent<Crew>();
                Instantiate(effecks[2], base.transform);
                ablePush = true;
                break;
            case 3:
                this.collider2 = base.GetComponent<CircleCollider2D>();
                this.enemy = base.transform.parent.GetComponent<enemy>();
                Instantiate(effecks[3], base.transform);
                ablePush = true;
                break;
            case 4:
                this.collider2 = base.GetComponent<CircleCollider2D>();
                Instantiate(effecks[4], base.transform);
                // Only crew parents get FastBuffer. The collider is enabled so that
                // OnTriggerEnter2D and OnTriggerExit2D can fire. Type 4 never sets ablePush, so it
                // has no timed action.
                if (base.transform.parent.CompareTag("Crew"))
                {
                    base.transform.parent.GetComponent<Crew>().FastBuffer();
                }
                collider2.enabled = true;
                break;
            case 5:
                this.gameObject.layer = 0;
                lineRenderer = GetComponent<LineRenderer>();
                animator = GetComponent<Animator>();
                lineRenderer.enabled = true;
                animator.enabled = true;
                enemyBuffers_List = new List<EnemyBuffer>();
                // With a limit of 0, counta >= counta_limit holds on every frame, so the sharing
                // logic runs every frame.
                counta_limit = 0;
                // The array is copied into a list so that destroyed members can later be removed
                // without touching the inspector array.
                foreach (EnemyBuffer enemyBuffer in enemyBuffers)
                {
                    try
                    {
                        enemyBuffers_List.Add(enemyBuffer);
                    }
                    catch { }
                }
                lineRenderer.positionCount = enemyBuffers.Length;
                ablePush = true;
                break;
            case 6:
                // Type 6 leaves ablePush false; it only spawns its effect and records the HP
                // baseline used by GetHpdifference and HPshare.
                Instantiate(effecks[5], base.transform);
                this.enemy = base.transform.parent.GetComponent<enemy>();
                hp_now = enemy.InfactHP;
                break;
        }
    }
    private void Update()
    {
        PushDetalTime();
    }

    /// <summary>
    /// Applies the shared average minus this enemy's own recorded loss, then re-baselines hp_now.
    /// For example, an average of 30 and an own loss of 50 gives BeHurt(-20). GetHpdifference must
    /// run first in the same cycle.
    /// </summary>
    public void HPshare(int damage)
    {
        enemy.BeHurt(damage - hp_plus_sub, false, false, false, 0, false, false, false);
        hp_now = enemy.InfactHP;
        print("damage - hp_plus_sub=" + (damage - hp_plus_sub));
    }
    /// <summary>
    /// Returns HP lost since the last sync, positive when InfactHP dropped (hp_now 500, InfactHP
    /// 420 gives 80), and stores it for HPshare.
    /// </summary>
    public int GetHpdifference()
    {
        hp_plus_sub = hp_now - enemy.InfactHP;
        print("hp_plus_sub=" + hp_plus_sub);
        return hp_plus_sub;
    }

    private void PushDetalTime()
    {
        if (ablePush)
        {
            if (counta >= counta_limit)
            {
                counta = 0;
                switch ((int)type)
                {
                    //碎花          
                    case 0:
                        vector_now = base.transform.parent.position;
                        // Adds the squared step length. Moving 0.5 units per 0.2 s tick adds 0.25
                        // per tick, so the threshold of 1 is reached after 4 ticks, or 2 units of
                        // travel.
                        distance = distance + (vector_past.x - vector_now.x) * (vector_past.x - vector_now.x) + (vector_past.y - vector_now.y) * (vector_past.y - vector_now.y);
                        vector_past = vector_now;
                        if (distance >= 1)
                        {
                            distance = 0;
                            Creatphenix();
                        }
                        break;
                    //传送
                    case 1:
                        // The squared distance is compared with 6, so this fires while the player
                        // is within about 2.45 units of the parent.
                        if ((targetobj.transform.position.x - base.transform.parent.position.x) * (targetobj.transform.position.x - base.transform.parent.position.x)
                            + (targetobj.transform.position.y - base.transform.parent.position.y) * (targetobj.transform.position.y - base.transform.parent.position.y) <= 6)
                        {

                            crew.Teleport();
                        }
                        break;
                    //击退
                    case 2:
                        // The squared distance is compared with 2*2, so this fires while the
                        // player is within 2 units.
                        if ((targetobj.transform.position.x - base.transform.parent.position.x) * (targetobj.transform.position.x - base.transform.parent.position.x)
                            + (targetobj.transform.position.y - base.transform.parent.position.y) * (targetobj.transform.position.y - base.transform.parent.position.y) <= 2 * 2)
                        {
                            crew.Reject();
                        }
                        break;
                    //光环
                    case 3:
                        // The collider is flipped on every tick, so it is enabled only on every
                        // other tick and OnTriggerEnter2D can run again after each re-enable.
                        if (collider2.enabled==true )
                        {
                            collider2.enabled = false;
                        }
                        else
                        {
                            collider2.enabled = true;
                        }
                        // The parent enemy also gets BeHurt with -damage/4; with the default
                        // damage of 100 that is -25 (integer division).
                        try { this.enemy.BeHurt(-this.damage / 4, false, false, false, 0, false, false, true); }

                        catch { }
                        break;
                    //觉醒
                    case 4:
                        break;
                    //分享生命值
                    case 5:
                        // Also prunes destroyed buffers from the list.
                        Vector3[] Locations_s = GetLocations_share();
                        print(Locations_s.Length);
                        if (once)
                        {
                            lineRenderer.positionCount = Locations_s.Length;
                        }
                        // With fewer than two live members left there is nothing to link, so the
                        // sharing buffer destroys itself.
                        if (Locations_s.Length > 1)
                        {
                            lineRenderer.SetPositions(Locations_s);
                            if (counta_1 >= 22)
                            {
                                counta_1 = 0;
                                int[] hp_difference = GetDamage_share();
                                int all_difference = 0;
                                foreach (int difference in hp_difference)
                                {
                                    all_difference = all_difference + difference;
                                }
                                // Integer average. Losses of 80, 0 and 10 sum to 90, giving 30
                                // each, and HPshare then applies -50, 30 and 20. The list has more
                                // than one member here, so the length is never zero.
                                if (all_difference != 0)
                                {
                                    SetDamage_share(all_difference / hp_difference.Length);
                                }

                            }
                            else
                            {
                                counta_1 = counta_1 + 1;
                            }
                        }
                        else
                        {
                            Destroy(this.gameObject);
                        }
                        break;
                    //分享buffer
                    case 6:
                        break;
                }
            }
            else
            {
                counta = counta + Time.deltaTime;
            }
        }
    }

    IEnumerator stopcollider()
    {
        yield return new WaitForSeconds(0.05f);

        collider2.enabled = false;
    }

    /// <summary>
    /// Spawns attack[0] at the parent with this buffer's damage, removed after 3.5 s, plus the
    /// effecks[0] visual, removed after 5 s; attack[0] must carry attackEffect.
    /// </summary>
    private void Creatphenix()
    {
        GameObject Phenix = Instantiate(attack[0], base.transform.parent.position, Quaternion.Euler(Vector3.zero));
        attackEffect SetDamage = Phenix.GetComponent<attackEffect>();
        SetDamage.damage = damage;
        Destroy(Phenix, 3.5f);
        Destroy(Instantiate(effecks[0], base.transform.parent.position, Quaternion.Euler(Vector3.zero)), 5f);
    }
    
    private void OnTriggerEnter2D(Collider2D collision)
    {   
        // Type 3 applies the same -damage/4 to any entering collider that has an enemy component;
        // type 4 speeds up entering crew, and OnTriggerExit2D undoes it.
        switch ((int)type)
        {
            //光环
            case 3:
                try { collision.GetComponent<enemy>().BeHurt(-this.damage / 4, false, false, false, 0, false, false, true); } catch { }
                break;
            case 4:
                //自己给自己buffer
                if (collision.CompareTag("Crew"))
                {
                    collision.GetComponent<Crew>().FastSpeed();
                }
                break;
        }
      
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        switch ((int)type)
        {
            case 4:
                //自己给自己buffer
                if (collision.CompareTag("Crew"))
                {
                    collision.GetComponent<Crew>().StopFastSpeed();
                }
                break;
        }

    }

    //获得位置数值
    private Vector3[] GetLocations_share()
    {
        
        //删除不存在的对象
        for (int a = enemyBuffers_List.Count - 1; a >= 0; a --)
        {
            // The loop walks backwards so RemoveAt does not skip the next entry; Unity's == null
            // is also true for destroyed objects.
            if(enemyBuffers_List[a] == null)
            {
                enemyBuffers_List.RemoveAt(a);
                once = true;
            }
          
        }
        //创建vector3数组
        Vector3[] vector3s = new Vector3[enemyBuffers_List.Count];
        for (int a = 0; a < enemyBuffers_List.Count; a++)
        {
          
            vector3s[a]  = enemyBuffers_List[a].gameObject.transform.position;
        }
        return vector3s;
    }
    //获取差值
    private int[] GetDamage_share()
    {
        // Each call also stores that member's hp_plus_sub, which HPshare relies on, so this must
        // run before SetDamage_share.
        int[] hp_difference = new int[enemyBuffers_List.Count];
        for (int a = 0; a < enemyBuffers_List.Count; a++)
        {
            hp_difference[a] = enemyBuffers_List[a].GetHpdifference();
        }
        return hp_difference;
    }
    //分享生命差值
    private void SetDamage_share(int _damage)
    {
        foreach(EnemyBuffer buffer in enemyBuffers_List)
        {
            buffer.HPshare(_damage);
        }
    }
    /// <summary>
    /// Values 0 to 6 match the switch cases in Start and PushDetalTime.
    /// </summary>
    public enum Type//这是一个枚举，用于选择
    {   
        fire,
        teleport,
        beatback,
        healhalo,
        fast,
        shareBrain,
        shareLayers,
    }
}
