/*
 * Drives a boss enemy through scripted attack timelines. Spawn helpers create warning zones,
 * visual effects and damaging attacks from the inspector prefab arrays. Skill coroutines order
 * those spawns with clock warnings and animator triggers, and timeline coroutines chain the skills
 * with fixed waits. Awake derives the HP thresholds; Start finds scene objects, starts the
 * timeline for the chosen difficulty and then builds the position tables the area skills read. The
 * running phase is held in coroutine, and LineChange replaces it once InfactHP drops to a
 * threshold, while GetDamage writes the shared damage values that SetDamage copies onto each
 * attack as it spawns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss : enemy
{

    /// <summary>
    /// Pool taken from "Audio/FootSteps" in Start; FootSteps only forwards to it, so Start must
    /// have run before FootSteps is called.
    /// </summary>
    protected NumberPool tr;
    /// <summary>
    /// Copied onto attacks by SetDamage. GetDamage sets it back to true on every call except case
    /// 3, and StartTimeLine sets it true for both difficulties.
    /// </summary>
    protected bool _damage_Plus = true;
    /// <summary>
    /// Base multiplier for GetDamage; with the default 50, case 0 gives 150, case 2 gives 250 and
    /// case 8 gives 400 before FloatDamage is applied.
    /// </summary>
    public int _damage_Bace = 50;
    /// <summary>
    /// Damaging prefabs for the CreatAttackAttack family; each spawn gets SetDamage values and a
    /// short timed removal, 0.15 s unless the skill passes another delay.
    /// </summary>
    public GameObject[] attackAttack;
    /// <summary>
    /// Warning-zone prefabs indexed per skill: index 2 is drawn at every jump target, 3 along rays,
    /// 6 and 7 on boom cells, and 13 for Reject.
    /// </summary>
    public GameObject[] attackArea;
    /// <summary>
    /// Visual effect prefabs; Acceptive spawns attackEffect and attackAttack at the same index, so
    /// those two arrays must line up there.
    /// </summary>
    public GameObject[] attackEffect;
    public GameObject[] lockOn;
    /// <summary>
    /// Indexed by PlayParticleSystem and StopParticleSystem. Awake stops index 4 and the charge
    /// skills start it, so the array needs at least five entries.
    /// </summary>
    public ParticleSystem[] ParticleSystem;
    /// <summary>
    /// Assigned to the sprite by charge and charge_0 when they finish.
    /// </summary>
    public Material material;
    public Material material_1;
    private bool n = true;
    /// <summary>
    /// Records which option the last random corner jump chose; TimeLine_easy_3 reads it to send the
    /// boss to the other corner of the same pair.
    /// </summary>
    int cornerNumber;
    /// <summary>
    /// World positions of the Back_16 children, in child order. The boom patterns index it up to
    /// 15, so Back_16 needs at least 16 children.
    /// </summary>
    List<Vector3> arrayList;
    List<GameObject> gameObjectsList;
    /// <summary>
    /// Children of Back_clock; the timelines jump to entries 1 and 5, so it needs at least six.
    /// </summary>
    List<GameObject> gameObjectsList_9;
    /// <summary>
    /// Filled by ResetBoomArray from named cells. Tables 1 and 2 feed BoomA and BoomB, 3 and 4 feed
    /// BoomC and BoomD, and 5 holds the twelve-cell ring whose indices 0, 3, 6 and 9 are the corner
    /// jump targets.
    /// </summary>
    private Vector3[] _vector3_1;
    private Vector3[] _vector3_2;
    private Vector3[] _vector3_3;
    private Vector3[] _vector3_4;
    private Vector3[] _vector3_5;
    private Vector3[] _vector3_6;
    private Vector3[] _vector3_7;
    private Vector3[] _vector3_8;
    /// <summary>
    /// Random value in 0..3 drawn at the start of the combo block. The one value steers
    /// WiseKeepBoom_double, WiseBoom, CrossBoom and the Back_clock jump targets, so they stay
    /// consistent within one pass.
    /// </summary>
    private int _type_2;
    /// <summary>
    /// Cached by hard_2 the first time it switches the boss's collider off.
    /// </summary>
    Collider2D collider2;
    /// <summary>
    /// Handle of the timeline phase now running. LineChange stops this handle, so every phase start
    /// has to store its handle here.
    /// </summary>
    public Coroutine coroutine;
    public Coroutine coroutine_0;
    public Coroutine coroutine_1;
    /// <summary>
    /// Set in Awake as fractions of HP; the timelines compare InfactHP with them to decide when to
    /// move to the next phase.
    /// </summary>
    protected int Hp_Limit_0;
    protected int Hp_Limit_1;
    protected int Hp_Limit_2;
    protected int Hp_Limit_3;

    /// <summary>
    /// Boss_mouse names the boss first in its spawn calls; each forwards to the helper below with
    /// the same arguments.
    /// </summary>
    protected static class CreatAnyBase
    {
        /// <summary>
        /// The forwards run on the boss passed in, so effects and areas appear at that boss's
        /// transform, not at the caller's.
        /// </summary>
        public static void CreatAttackEffect(Boss boss, int array, float destroyDelay, Quaternion rotation) { boss.CreatAttackEffect(array, destroyDelay, rotation); }
        public static void CreatAttackEffect(Boss boss, int array, float destroyDelay) { boss.CreatAttackEffect(array, destroyDelay); }
        public static void CreatAttackEffect(Boss boss, int array, Vector3 _position, float destroyDelay) { boss.CreatAttackEffect(array, _position, destroyDelay); }
        public static void CreatAttackArea(Boss boss, int array, float destroyDelay) { boss.CreatAttackArea(array, destroyDelay); }
        public static void CreatAttackArea(Boss boss, int array, Vector3 _position, float destroyDelay) { boss.CreatAttackArea(array, _position, destroyDelay); }
    }

    /// <summary>
    /// Spawns an effect at the boss position with a rotation chosen by the caller, then schedules
    /// its removal.
    /// </summary>
    protected void CreatAttackEffect(int array, float destroyDelay, Quaternion rotation)
    {
        // array indexes attackEffect directly, so an index outside the inspector array throws
        // before anything is spawned.
        GameObject effect = Instantiate(attackEffect[array], transform.position, rotation) as GameObject;
        // If the DestoryThis call throws for any reason, the catch falls back to Unity's delayed
        // Destroy with the same delay, so the object is still removed. The same pattern repeats in
        // every timed spawn below.
        try { effect.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(effect, (destroyDelay)); }
    }
    /// <summary>
    /// Same as the rotation overload, but it uses the boss's current rotation and returns the
    /// instance so the caller can keep a handle to it.
    /// </summary>
    protected GameObject CreatAttackEffectB(int array, float destroyDelay = 2f)
    {
        GameObject effect = Instantiate(attackEffect[array], transform.position, transform.rotation) as GameObject;
        try { effect.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(effect, (destroyDelay)); }
        return effect;
    }
    /// <summary>
    /// Rotation is the boss's z angle plus angle, so angle 90 on a boss at z 30 gives z 120. A call
    /// with only an index, such as CreatAttackEffect(10), binds here with a 2 s delay.
    /// </summary>
    protected void CreatAttackEffect(int array, float destroyDelay = 2f, float angle = 0f)
    {
        GameObject effect = Instantiate(attackEffect[array], transform.position, Quaternion.Euler(0f, 0f, transform.eulerAngles.z + angle)) as GameObject;
        try { effect.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(effect, (destroyDelay)); }
    }
    /// <summary>
    /// No removal is scheduled from here, so the spawned effect stays unless the prefab removes
    /// itself. Jump and bigBoom use this form.
    /// </summary>
    protected void CreatAttackEffect(int array, Vector3 _position)
    {
        Instantiate(attackEffect[array], _position, transform.rotation);
    }

    /// <summary>
    /// The parameter named transform is the parent. base.transform is still the boss, so the effect
    /// takes the boss's rotation while being parented to the argument.
    /// </summary>
    protected void CreatAttackEffect(int array, Vector3 _position, Transform transform)
    {
        Instantiate(attackEffect[array], _position, base.transform.rotation, transform);
    }
    /// <summary>
    /// Same as the Transform overload, but it reads the parent from a GameObject.
    /// </summary>
    protected void CreatAttackEffect(int array, Vector3 _position, GameObject parent)
    {
        Instantiate(attackEffect[array], _position, base.transform.rotation, parent.transform);
    }

    /// <summary>
    /// Positioned counterpart of CreatAttackEffectB that also returns the instance.
    /// </summary>
    protected GameObject CreatAttackEffectB(int array, Vector3 _position, float destroyDelay)
    {
        GameObject effect = Instantiate(attackEffect[array], _position, transform.rotation) as GameObject;
        try { effect.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(effect, (destroyDelay)); }
        return effect;
    }

    /// <summary>
    /// Placed at _position with the boss's rotation; Booms and keepingBoom use it so the effect
    /// lives as long as the matching attack.
    /// </summary>
    protected void CreatAttackEffect(int array, Vector3 _position, float destroyDelay)
    {
        GameObject effect = Instantiate(attackEffect[array], _position, transform.rotation) as GameObject;
        try { effect.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(effect, (destroyDelay)); }
    }
    /// <summary>
    /// rotation is an absolute z angle in degrees, not an offset from the boss's facing.
    /// </summary>
    protected void CreatAttackEffect(int array, Vector3 _position, float destroyDelay, float rotation)
    {
        GameObject effect = Instantiate(attackEffect[array], _position, Quaternion.Euler(0, 0, rotation)) as GameObject;
        try { effect.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(effect, (destroyDelay)); }
    }
    /// <summary>
    /// Takes a full Quaternion. Jump_extra passes an identity rotation so its ground effects ignore
    /// which way the boss faces.
    /// </summary>
    protected void CreatAttackEffect(int array, Vector3 _position, Quaternion quaternion, float destroyDelay = 2f)
    {
        GameObject effect = Instantiate(attackEffect[array], _position, quaternion) as GameObject;
        try { effect.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(effect, (destroyDelay)); }
    }
    /// <summary>
    /// The CreatAttackAttack variants differ only in placement and removal delay; each runs
    /// SetDamage on the new instance before its removal is scheduled.
    /// </summary>
    protected void CreatAttackAttack(int array, float angle, float destroyDelay = 0.15f)
    {
        // Rotated by the boss's z angle plus angle, as in the matching effect overload.
        GameObject attack = Instantiate(attackAttack[array], transform.position, Quaternion.Euler(0f, 0f, transform.eulerAngles.z + angle)) as GameObject;
        SetDamage(attack, damage, _ifBeatBack, _beProtect, _ifbekill);
        try { attack.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attack, (destroyDelay)); }
    }
    /// <summary>
    /// Jump_extra calls this with an identity rotation, so its landing hitbox does not follow the
    /// boss's facing.
    /// </summary>
    protected void CreatAttackAttack(int array, Vector3 _position, Quaternion rotation, float destroyDelay = 0.15f)
    {
        GameObject attack = Instantiate(attackAttack[array], _position, rotation) as GameObject;
        SetDamage(attack, damage, _ifBeatBack, _beProtect, _ifbekill);
        try { attack.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attack, (destroyDelay)); }
    }
    protected void CreatAttackAttack(int array, Quaternion rotation, float destroyDelay = 0.15f)
    {
        GameObject attack = Instantiate(attackAttack[array], transform.position, rotation) as GameObject;
        SetDamage(attack, damage, _ifBeatBack, _beProtect, _ifbekill);
        try { attack.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attack, (destroyDelay)); }
    }
    /// <summary>
    /// A call with an int and one float, such as CreatAttackAttack(11, 0.1f) in deadLine, binds
    /// here rather than to the angle overload, because C# prefers the candidate that needs no
    /// default values.
    /// </summary>
    protected void CreatAttackAttack(int array, float destroyDelay = 0.15f)
    {
        GameObject attack = Instantiate(attackAttack[array], transform.position, transform.rotation) as GameObject;
        SetDamage(attack, damage, _ifBeatBack, _beProtect, _ifbekill);
        try { attack.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attack, (destroyDelay)); }
    }
    /// <summary>
    /// Returns the spawned attack after SetDamage, for callers that need to adjust it further.
    /// </summary>
    protected GameObject CreatAttackAttackB(int array, Vector3 _position, float destroyDelay = 0.15f)
    {
        GameObject attack = Instantiate(attackAttack[array], _position, transform.rotation) as GameObject;
        SetDamage(attack, damage, _ifBeatBack, _beProtect, _ifbekill);
        try { attack.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attack, (destroyDelay)); }
        return attack;
    }
    /// <summary>
    /// Spawns at a world point with the boss's rotation. keepingBoom passes 4.75 s, so its hitbox
    /// ends 0.25 s before its 5 s effect.
    /// </summary>
    protected void CreatAttackAttack(int array, Vector3 _position, float destroyDelay = 0.15f)
    {
        GameObject attack = Instantiate(attackAttack[array], _position, transform.rotation) as GameObject;
        SetDamage(attack, damage, _ifBeatBack, _beProtect, _ifbekill);
        try { attack.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attack, (destroyDelay)); }
    }
    /// <summary>
    /// Writes onto the attack's attackEffect component: the damage value, the hit flags, and the
    /// boss as the object that spawned it.
    /// </summary>
    protected void SetDamage(GameObject _gameObject, int _damage, bool ifBeatBack, bool beProtect, bool bekill)
    {
        attackEffect gameobject = _gameObject.GetComponent<attackEffect>();
        // The value written is the boss's damage field as it stands at spawn time, so whichever
        // GetDamage call ran last, from any skill, decides the damage.
        gameobject.damage = damage;
        // Each flag is copied in one direction only: knockback and _damage_Plus can only be
        // switched on, protection and _bekill only switched off. Otherwise the prefab's own
        // setting stands; for example, GetDamage(4) leaves the prefab's knockback setting as it
        // is.
        if (ifBeatBack) gameobject._ifBeatBack = ifBeatBack;
        if (!beProtect) gameobject._beProtect = beProtect;
        if (_damage_Plus) gameobject._damage_Plus = _damage_Plus;
        if (!bekill) gameobject._bekill = bekill;
        // Records the boss as the spawner of this hit.
        gameobject._gameobjectBornThis = this.gameObject;
    }

    /// <summary>
    /// Every area spawn stores its instance in attackAreaObj, so that field always holds the most
    /// recent warning zone from any skill.
    /// </summary>
    protected GameObject CreatAttackAreaB(int array,  float destroyDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], transform.position, transform.rotation) as GameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
        return attackAreaObj;
    }
    /// <summary>
    /// Like CreatAttackArea, but the new zone also gets a Follow component whose
    /// _gameobjectBornThis is the boss.
    /// </summary>
    protected void CreatAttackArea_follow(int array, float destroyDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], transform.position, transform.rotation) as GameObject;
        attackAreaObj.AddComponent<Follow>()._gameobjectBornThis = gameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
    }
    /// <summary>
    /// CreatAttackArea(0, 2f) binds here and shows zone 0 at the boss for 2 s, the same 2 s that
    /// Crash20 waits before its hit.
    /// </summary>
    protected void CreatAttackArea(int array, float destroyDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], transform.position, transform.rotation) as GameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
    }
    /// <summary>
    /// The angle is an offset from the boss's current z. crash_10 and BigCrash pass their angle
    /// through here, and DoubleCrash_ss passes 180.
    /// </summary>
    protected void CreatAttackArea(int array, float destroyDelay, float angle)
    {
        attackAreaObj = Instantiate(attackArea[array], transform.position, Quaternion.Euler(0f, 0f, transform.eulerAngles.z + angle)) as GameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
    }
    /// <summary>
    /// Absolute rotation; the boss's facing is ignored.
    /// </summary>
    protected void CreatAttackArea(int array, float destroyDelay, Quaternion rotation)
    {
        attackAreaObj = Instantiate(attackArea[array], transform.position, rotation) as GameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
    }
    protected GameObject CreatAttackAreaB(int array,Vector3 _position, float destroyDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], _position, transform.rotation) as GameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
        return attackAreaObj;
    }
    /// <summary>
    /// Used for grid cells by BoomAreas, keepingBoom, bigBoom and Boom. Each passes a lifetime
    /// equal to its wait before the hit, so the marker vanishes as the hit lands.
    /// </summary>
    protected void CreatAttackArea(int array, Vector3 _position, float destroyDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], _position, transform.rotation) as GameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
    }
    protected void CreatAttackArea(int array, Vector3 _position, Quaternion rotation, float destroyDelay)
    {
        attackAreaObj = Instantiate(attackArea[array], _position, rotation) as GameObject;
        try { attackAreaObj.GetComponent<DestoryThis>().Destroy(destroyDelay); }
        catch { Destroy(attackAreaObj, (destroyDelay)); }
    }




    /// <summary>
    /// Casts the enum to the integer slot that SetClocks takes, the same cast the skills make
    /// inline.
    /// </summary>
    protected void CreatClock(ClockLotation clockLotation, float coundTime, string skillName)
    {
        clock.SetClocks((int)clockLotation, coundTime, skillName);
    }

    /// <summary>
    /// Index into the ParticleSystem array with no bounds check; an index past the end throws.
    /// </summary>
    public void PlayParticleSystem(int array)
    {
        ParticleSystem[array].Play();
    }
    public void StopParticleSystem(int array)
    {
        ParticleSystem[array].Stop();
    }

    /// <summary>
    /// Stops every system in the array, including index 4 if charge has started it.
    /// </summary>
    public void StopParticles()
    {
        foreach(ParticleSystem ps in ParticleSystem)
        {
            ps.Stop();
        }
    }

    /// <summary>
    /// Awake runs before Start, so the thresholds exist before any timeline can reach LineChange.
    /// </summary>
    void Awake()
    {
        _shields = new ParticleSystem[3];
        rotation = 0f;
        isTurnAround = false;
        // InfactHP starts at full HP; the phase checks compare InfactHP, not HP.
        InfactHP = HP;
        // Integer arithmetic with the multiply first: HP 1000 gives 950, 850, 600 and 333 for
        // limits 0 to 3. The descending order is what makes the phases advance in sequence. HP
        // above int.MaxValue / 19 overflows the first product.
        Hp_Limit_0 = HP *19/ 20;
        Hp_Limit_1 = HP *17/ 20;
        Hp_Limit_2 = HP *3/ 5;
        Hp_Limit_3 = HP  *1/3;
        SpriteRenderer = GetComponent<SpriteRenderer>();
        animator = GetComponent<Animator>();
        // Index 4 is the system the charge skills start; stopping it here keeps it off until then.
        StopParticleSystem(4);
    }
    /// <summary>
    /// Advances three base-class countdowns once per physics step, so their timing follows the
    /// fixed timestep.
    /// </summary>
    private void FixedUpdate()
    {
        RotationTurnningCoundDown();
        DashDetalTime();
        RotationTurnningAngleCoundDown();
    }
    /// <summary>
    /// Order matters. clock and _center are set before StartTimeLine because StartCoroutine runs a
    /// timeline up to its first yield at once, and the easy timeline's first step jumps to _center
    /// and sets a clock. ResetBoomArray runs afterwards, which works only because neither timeline
    /// reads the position tables before its first yield.
    /// </summary>
    void Start()
    {
        clock = _clock.GetComponent<CreatAnyUI>();
        _center = GameObject.Find("Back_16").transform.position;
        StartTimeLine(_difficulty);
        _safePoint = GameObject.Find("DOWN").transform.position;
        // GameObject.Find treats a name containing a slash as a hierarchy path, so this finds
        // FootSteps under Audio.
        tr = GameObject.Find("Audio/FootSteps").GetComponent<NumberPool>();
        ResetTargetObj();
        SetDamageFly();
        ResetBoomArray();
    }
    /// <summary>
    /// Sets the shared hit flags and returns the scaled damage for one attack kind. Callers store
    /// the result in damage right before spawning, because SetDamage reads both.
    /// </summary>
    protected int GetDamage(int array)
    {
        int _damage = 0;
        // These three are reset on every call so a previous case 3, 6 or 10 does not carry into
        // the next attack. _ifBeatBack is set inside each listed case instead.
        _beProtect = true;
        _damage_Plus = true;
        _ifbekill = true;
        // An unlisted value such as 7 or 9 matches no case, keeps the previous _ifBeatBack and
        // returns FloatDamage(0).
        switch (array)
        {
            case 0:
                {
                    _damage = (_damage_Bace * 3);
                    _ifBeatBack = true;
                    break;
                }
            case 1:
                {
                    _damage = (_damage_Bace *4);
                    _ifBeatBack = true;
                    break;
                }
            case 2:
                {
                    _damage = (_damage_Bace * 5);
                    _ifBeatBack = true;
                    break;
                }
            case 3:
                {
                    // Case 3, used by Reject, carries no damage and switches protection and the
                    // damage bonus off, leaving only the knockback.
                    _damage = 0;
                    _ifBeatBack = true;
                    _beProtect = false;
                    _damage_Plus = false;
                    break;
                }
            case 4:
                {
                    _damage = (_damage_Bace);
                    _ifBeatBack = false;
                    break;
                }
            case 5:
                {
                    _damage = (_damage_Bace * 3);
                    _ifBeatBack = false;
                    break;
                }
            case 6:
                {
                    _damage = (_damage_Bace * 3);
                    _ifBeatBack = true;
                    _beProtect = false;
                    break;
                }
            case 8:
                {
                    _damage = (_damage_Bace * 8);
                    _ifBeatBack = true;
                    break;
                }
            case 10:
                {
                    // Case 10, used by deadLine, pairs 999999 with _ifbekill false.
                    _damage = 999999;
                    _ifBeatBack = true;
                    _ifbekill = false;
                    break;
                }
        }
        // FloatDamage is applied to every result, including the zero cases.
        return FloatDamage(_damage);
    }
    #region BastCrashSkills
    /// <summary>
    /// Clock slot 0 and area 0 both last 2 s, and Crash is invoked at 2 s, so the hit lands as the
    /// warning disappears.
    /// </summary>
    private void Crash20()
    {
        clock.SetClocks(0, 2f, "Crash");
        CreatAttackArea(0, 2f);
        animator.SetBool("crash20", true);
        Invoke("Crash", 2f);
    }
    /// <summary>
    /// Shows no warning and sets no clock: the animation starts and the hit follows 1 s later.
    /// Callers use it after another crash whose area already covers it.
    /// </summary>
    private void Crash08()
    {
        animator.SetBool("crash08", true);
        Invoke("Crash", 1f);
    }
    private void DoubleCrash()
    {
        StartCoroutine(DoubleCrash_ss());
    }
    /// <summary>
    /// Public entry for a 1 s crash, with the clock slot and zone angle chosen by the caller.
    /// </summary>
    public void Crash_10(ClockLotation clockLotation, float angle = 0f)
    {
        StartCoroutine(crash_10(clockLotation, angle));
    }
    IEnumerator crash_10(ClockLotation clockLotation, float angle)
    {
        // Area 10 at the given angle lives 1 s, the same as the wait before Crash.
        clock.SetClocks((int)clockLotation, 1f, "Crash");
        CreatAttackArea(10, 1f, angle);
        animator.SetBool("crash08", true);
        yield return new WaitForSeconds(1f);
        Crash();
    }
    /// <summary>
    /// Timeline: area 0 and slot 1 at 0 s, slot 2 at 1 s, first Crash at 2 s, and through Crash08 a
    /// second Crash at 3 s, when the 1 s area 10 placed at 2 s expires.
    /// </summary>
    IEnumerator DoubleCrash_ss()
    {
        clock.SetClocks(1, 2f, "Crash");
        CreatAttackArea(0, 2f);
        animator.SetBool("crash20", true);
        yield return new WaitForSeconds(1f);
        clock.SetClocks(2, 2f, "Crash");
        yield return new WaitForSeconds(1f);
        // Area 10 is placed before Crash turns the boss, so it is rotated 180° to match the
        // post-turn facing.
        CreatAttackArea(10, 1f, 180f);
        Crash();
        Crash08();
    }

    /// <summary>
    /// The shared crash hit: effect 0, damage kind 0 (150 with base 50 and knockback), attack 0 at
    /// the boss with its current rotation for 0.15 s, then animation bools cleared and
    /// RotationRightTurnning(180f).
    /// </summary>
    private void Crash()
    {
        CreatAttackEffect(0, 2f);
        damage = GetDamage(0);
        CreatAttackAttack(0);
        ResetAnimation();
        RotationRightTurnning(180f);
    }
    #endregion
    #region TailCrashSkills
    #region TailCrash
    private void TailPlusCrash()
    {
        StartCoroutine(TailPlusCrash_0());
    }

    /// <summary>
    /// In this coroutine, the Tail hit at 3 s ends zone 1's 3 s life. Crash08, started at 3.5 s,
    /// hits at 4.5 s, when the 2 s area 0 placed at 2.5 s expires.
    /// </summary>
    IEnumerator TailPlusCrash_0()
    {
        clock.SetClocks(1, 3f, "Swish");
        CreatAttackArea(1, 3f);
        animator.SetBool("tail30", true);
        // This Invoke schedules Tail for 3 s from now and is cancelled at 2.5 s; the explicit
        // Tail() call below lands at 2.5 + 0.5 = 3 s.
        Invoke("Tail", 3f);
        yield return new WaitForSeconds(2.5f);
        CancelInvoke("Tail");
        clock.SetClocks(2, 2f, "Crash");
        CreatAttackArea(0, 2f);
        yield return new WaitForSeconds(0.5f);
        Tail();
        yield return new WaitForSeconds(0.5f);
        Crash08();
    }
    /// <summary>
    /// 3 s tail swipe: slot 0 clock, area 1 for 3 s, the tail animation, and Tail invoked at 3 s.
    /// CancelInvoke("Tail") in TailPlusCrash_0 cancels every pending Tail, including one scheduled
    /// here.
    /// </summary>
    public void Tail30()
    {
        clock.SetClocks(0, 3f, "Swish");
        CreatAttackArea(1, 3f);
        animator.SetBool("tail30", true);
        Invoke("Tail", 3f);
    }
    /// <summary>
    /// Damage kind 2 (250 with base 50) with knockback; effect 1 lasts 2 s and attack 1 the default
    /// 0.15 s.
    /// </summary>
    private void Tail()
    {
        ShakeCamera(0.5f, 0.15f);
        damage = GetDamage(2);
        ResetAnimation();
        CreatAttackEffect(1, 2f);
        CreatAttackAttack(1);
    }
    /// <summary>
    /// Clears every bool the skills set, so the next skill starts from idle. Triggers such as
    /// casting and showing are cleared separately with ResetTrigger.
    /// </summary>
    private void ResetAnimation()
    {
        animator.SetBool("crash20", false);
        animator.SetBool("run", false);
        animator.SetBool("jump", false);
        animator.SetBool("crash08", false);
        animator.SetBool("tail30", false);
        animator.SetBool("tailOnly", false);
    }
    #endregion
    #endregion
    #region LaserSkill
    /// <summary>
    /// 超级射线
    /// </summary>
    private void Ray()
    {
        // A single ray fired 3 s after the call; the delay argument only matters when more than
        // one ray is cast.
        StartCoroutine(ThreadRays(1, 1.25f));
    }
    /// <summary>
    /// Each ray starts delayTime after the previous one and fires 3 s after its own start, so
    /// Rays(3, 1.5f) hits at 3, 4.5 and 6 s.
    /// </summary>
    public void Rays(int times = 1, float delayTime = 1.25f)
    {
        StartCoroutine(ThreadRays(times, delayTime));
    }

    public void TestRays(int times = 1)
    {
        StartCoroutine(ThreadRays(times, 1.25f));
    }
    /// <summary>
    /// With castingTime equal to areaTime, as ThreadRays passes, the first wait is zero and the
    /// beam zone appears at once. The object LockOn returns at the start is what both the zone and
    /// the final turn aim at, so the aim is fixed when the coroutine begins.
    /// </summary>
    IEnumerator ThreadRay(float castingTime, float areaTime)
    {
        AutoTurnAround(targetGameObject);
        GameObject whatch = LockOn("Player");
        yield return new WaitForSeconds(castingTime - areaTime);
        // GetRotation supplies the zone's z angle toward the marker. The zone is destroyed after
        // areaTime, the same moment the beam fires.
        Destroy(Instantiate(attackArea[3], transform.position, Quaternion.Euler(0f, 0f, GetRotation(whatch))), areaTime);
        yield return new WaitForSeconds(areaTime);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        AutoTurnAround(whatch);
        // CreatAttackAttack(3) below takes the boss's rotation, so the beam's direction depends on
        // the turn made just above.
        Destroy(whatch);
        damage = GetDamage(1);
        PlayWeapons(8);
        CreatAttackEffect(4, 2f);
        CreatAttackAttack(3);
    }
    /// <summary>
    /// The clock and the casting trigger are set once for the whole volley, not once per ray.
    /// </summary>
    IEnumerator ThreadRays(int times, float delayTime)
    {
        clock.SetClocks(0, 3f, "LaserL");
        animator.SetTrigger("casting");
        // With times of 0 or less the loop body never runs, leaving only the clock and the casting
        // trigger.
        for (i = 0f; i < times; i++)
        {
            StartCoroutine(ThreadRay(3f, 3f));
            yield return new WaitForSeconds(delayTime);
        }
    }

    private void Charge()
    {
        StartCoroutine(charge());
    }
    /// <summary>
    /// 2.6 s into the 3 s clock, effect 14 appears. At 3 s the sprite takes material, particle
    /// system 4 starts and weapon 16 plays. No damage is dealt.
    /// </summary>
    IEnumerator charge()
    {
        clock.SetClocks(0, 3f, "Charge");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(2.6f);
        CreatAttackEffect(14, 2f);
        yield return new WaitForSeconds(0.4f);
        SpriteRenderer.material = material;
        PlayParticleSystem(4);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        PlayWeapons(16);
    }

    public void Charge_0()
    {
        StartCoroutine(charge_0());
    }
    /// <summary>
    /// The last part of charge without the clock or the cast, so the change happens 0.4 s after the
    /// call.
    /// </summary>
    IEnumerator charge_0()
    {
        CreatAttackEffect(14, 2f);
        yield return new WaitForSeconds(0.4f);
        SpriteRenderer.material = material;
        PlayParticleSystem(4);
        PlayWeapons(16);
    }
    #endregion
    #region JumpSkills
    /// <summary>
    /// ThreadJumps starts a new 3 s jump every delayTime; with delayTime under 3 s the next marker
    /// appears before the previous landing.
    /// </summary>
    private void Jumps(int times, float delayTime)
    {
        StartCoroutine(ThreadJumps(times, delayTime));
    }
    private void Jumps(int times)
    {
        StartCoroutine(ThreadJumps(times, 2f));
    }
    /// <summary>
    /// Every corner wrapper uses a 3 s cast. The target cells come from the twelve-cell ring in
    /// _vector3_5.
    /// </summary>
    private void JumpCorner()
    {
        StartCoroutine(ThreadJumpToCorner(3f));
    }
    private void JumpCorner13()
    {
        StartCoroutine(ThreadJumpToCorner13(3f));
    }
    private void JumpCorner24()
    {
        StartCoroutine(ThreadJumpToCorner24(3f));
    }
    private void JumpCorner1()
    {
        StartCoroutine(ThreadJumpToAnyCorner(3f, 0));
    }
    private void JumpCorner2()
    {
        StartCoroutine(ThreadJumpToAnyCorner(3f, 1));
    }
    private void JumpCorner3()
    {
        StartCoroutine(ThreadJumpToAnyCorner(3f, 2));
    }
    private void JumpCorner4()
    {
        StartCoroutine(ThreadJumpToAnyCorner(3f, 3));
    }
    public void JumpCenter()
    {
        StartCoroutine(ThreadJumpToCenter(3f));
    }
    /// <summary>
    /// Targets _safePoint, the "DOWN" object's position taken in Start.
    /// </summary>
    private void JumpSafe()
    {

        StartCoroutine(ThreadJumpToSafe(3f));
    }
    #region JumpSkilling
    /// <summary>
    /// Variant with a fixed scene object as the target: its marker lasts 3 s and Jump starts at 2.1
    /// s, so the landing hits at 3 s. The target object itself is not destroyed.
    /// </summary>
    private IEnumerator ThreadJump(GameObject tget)
    {
        clock.SetClocks(0, 3f, "Jump");
        Destroy(Instantiate(attackArea[2], tget.transform.position, tget.transform.rotation), 3f);
        yield return new WaitForSeconds(2.1f);
        StartCoroutine(Jump(tget));
    }
    /// <summary>
    /// Jump spends 0.5 s winding up and 0.4 s dashing, so starting it at castingTime - 0.9 lands
    /// the hit exactly when the marker is removed. With castingTime 3, the jump starts at 2.1 s,
    /// dashes at 2.6 s and hits at 3.0 s.
    /// </summary>
    private IEnumerator ThreadJump(float castingTime)
    {
        GameObject go = LockOn("Player");
        clock.SetClocks(0, castingTime, "Jump");
        Destroy(Instantiate(attackArea[2], go.transform.position, go.transform.rotation), castingTime);
        // The target object is kept one second past the cast, so it still exists when Jump reads
        // its position at the landing.
        Destroy(go, castingTime + 1f);
        yield return new WaitForSeconds(castingTime - 0.9f);
        StartCoroutine(Jump(go));
    }
    /// <summary>
    /// Picks _vector3_5[0] (A1) or [6] (D4) and records the choice in cornerNumber.
    /// </summary>
    private IEnumerator ThreadJumpToCorner13(float castingTime)
    {
        // The local named gameObject hides the component property. It is an empty object used only
        // to hold a position, and it is destroyed a second after the cast.
        GameObject gameObject = new GameObject();
        int r;
        cornerNumber = r = _rand.Next(2);
        switch (r)
        {
            case 0:
                {
                    gameObject.transform.position = _vector3_5[0];
                }
                    break;
            case 1:
                {
                    gameObject.transform.position = _vector3_5[6];
                }
                break;
        }
        clock.SetClocks(0, castingTime, "Jump");
        Destroy(Instantiate(attackArea[2], gameObject.transform.position, gameObject.transform.rotation), castingTime);
        Destroy(gameObject, castingTime + 1f);
        yield return new WaitForSeconds(castingTime - 0.9f);
        StartCoroutine(Jump(gameObject));
    }
    /// <summary>
    /// Four-way pick: 0 gives A1, 1 gives D4, 2 gives D1 and 3 gives A4, following the ring order
    /// built in ResetBoomArray.
    /// </summary>
    private IEnumerator ThreadJumpToCorner(float castingTime)
    {
        GameObject gameObject = new GameObject();
        int r;
        cornerNumber = r = _rand.Next(4);
        switch (r)
        {
            case 0:
                {
                    gameObject.transform.position = _vector3_5[0];
                }
                    break;
            case 1:
                {
                    gameObject.transform.position = _vector3_5[6];
                }
                break;
            case 2:
                {
                    gameObject.transform.position = _vector3_5[3];
                }
                break;
            case 3:
                {
                    gameObject.transform.position = _vector3_5[9];
                }
                break;
        }
        clock.SetClocks(0, castingTime, "Jump");
        Destroy(Instantiate(attackArea[2], gameObject.transform.position, gameObject.transform.rotation), castingTime);
        Destroy(gameObject, castingTime + 1f);
        yield return new WaitForSeconds(castingTime - 0.9f);
        StartCoroutine(Jump(gameObject));
    }
    /// <summary>
    /// Picks D1 (index 3) or A4 (index 9); cornerNumber 0 means D1.
    /// </summary>
    private IEnumerator ThreadJumpToCorner24(float castingTime)
    {
        GameObject gameObject = new GameObject();
        int r;
        cornerNumber = r = _rand.Next(2);
        switch (r)
        {
            case 0:
                {
                    gameObject.transform.position = _vector3_5[3];
                }
                    break;
            case 1:
                {
                    gameObject.transform.position = _vector3_5[9];
                }
                break;
        }
        clock.SetClocks(0, castingTime, "Jump");
        Destroy(Instantiate(attackArea[2], gameObject.transform.position, gameObject.transform.rotation), castingTime);
        Destroy(gameObject, castingTime + 1f);
        yield return new WaitForSeconds(castingTime - 0.9f);
        StartCoroutine(Jump(gameObject));
    }
    /// <summary>
    /// corner 0 to 3 maps to A1, D1, D4 and A4. Any other value leaves the target at the new
    /// object's default position.
    /// </summary>
    private IEnumerator ThreadJumpToAnyCorner(float castingTime, int corner)
    {
        GameObject gameObject = new GameObject();
        switch (corner)
        {
            case 0:
                {
                    gameObject.transform.position = _vector3_5[0];
                }
                break;
            case 1:
                {
                    gameObject.transform.position = _vector3_5[3];
                }
                break;
            case 2:
                {
                    gameObject.transform.position = _vector3_5[6];
                }
                break;
            case 3:
                {
                    gameObject.transform.position = _vector3_5[9];
                }
                break;
        }
        clock.SetClocks(0, castingTime, "Jump");
        Destroy(Instantiate(attackArea[2], gameObject.transform.position, gameObject.transform.rotation), castingTime);
        Destroy(gameObject, castingTime + 1f);
        yield return new WaitForSeconds(castingTime - 0.9f);
        StartCoroutine(Jump(gameObject));
    }

    /// <summary>
    /// Same timing as the other jumps, but the clock shows "MissileRock".
    /// </summary>
    private IEnumerator ThreadJumpToSafe(float castingTime)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.position = _safePoint;
        clock.SetClocks(0, castingTime, "MissileRock");
        Destroy(Instantiate(attackArea[2], gameObject.transform.position, gameObject.transform.rotation), castingTime);
        Destroy(gameObject, castingTime + 1f);
        yield return new WaitForSeconds(castingTime - 0.9f);
        StartCoroutine(Jump(gameObject));
    }
    /// <summary>
    /// Fixed timing for a 3 s cast: marker 3 s, holder 4 s, Jump started at 2.1 s.
    /// </summary>
    private IEnumerator ThreadJumpToSw(Vector3 vector)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.position = vector;
        clock.SetClocks(0, 3f, "Jump");
        Destroy(Instantiate(attackArea[2], gameObject.transform.position, gameObject.transform.rotation), 3f);
        Destroy(gameObject, 4f);
        yield return new WaitForSeconds(2.1f);
        StartCoroutine(Jump(gameObject));
    }
    /// <summary>
    /// Creates no holder object: Jump_extra receives the Vector3 directly, and the marker is the
    /// larger zone 15.
    /// </summary>
    private IEnumerator ThreadJumpToSw_extra(Vector3 vector, ClockLotation clockLotation = ClockLotation.mid)
    {
        clock.SetClocks((int)clockLotation, 3f, "Jump+");
        Destroy(Instantiate(attackArea[15], vector, Quaternion.Euler(Vector3.zero)), 3f);
        yield return new WaitForSeconds(2.1f);
        StartCoroutine(Jump_extra(vector));
    }
    private IEnumerator ThreadJumpToCenter(float castingTime)
    {
        GameObject gameObject = new GameObject();
        gameObject.transform.position = _center;
        clock.SetClocks(0, castingTime, "Jump");
        Destroy(Instantiate(attackArea[2], gameObject.transform.position, gameObject.transform.rotation), castingTime);
        Destroy(gameObject, castingTime + 1f);
        yield return new WaitForSeconds(castingTime - 0.9f);
        StartCoroutine(Jump(gameObject));
    }
    /// <summary>
    /// Public jump to a world point with the standard 3 s timing.
    /// </summary>
    public void JustJump(Vector3 vector)
    {
        StartCoroutine(ThreadJumpToSw(vector));
    }
    public void JustJump_extra(Vector3 vector,ClockLotation clockLotation = ClockLotation.mid)
    {
        StartCoroutine(ThreadJumpToSw_extra(vector, clockLotation));
    }
    private IEnumerator Jump(Vector3 vector)
    {
        AutoTurnAround(vector);
        animator.SetBool("jump", true);
        yield return new WaitForSeconds(0.5f);
        CreatAttackEffect(2, 2f);
        DashToPlayer(vector);
        ResetAnimation();
        ResetTargetObj();
        damage = GetDamage(1);
        // The 0.4 s after the dash is the travel time that the 0.9 s offset in the ThreadJump
        // variants accounts for.
        yield return new WaitForSeconds(0.4f);

        ShakeCamera(0.75f, 0.15f);
        CreatAttackEffect(3, vector);
        CreatAttackAttack(2, vector);

    }
    /// <summary>
    /// Like the Vector3 Jump, but the landing uses identity rotations and adds effect 15 and attack
    /// 13.
    /// </summary>
    private IEnumerator Jump_extra(Vector3 vector)
    {
        AutoTurnAround(vector);
        animator.SetBool("jump", true);
        yield return new WaitForSeconds(0.5f);
        CreatAttackEffect(2, 2f);
        DashToPlayer(vector);
        ResetAnimation();
        ResetTargetObj();
        damage = GetDamage(1);
        yield return new WaitForSeconds(0.4f);

        ShakeCamera(0.75f, 0.15f);
        CreatAttackEffect(3, vector, Quaternion.Euler(Vector3.zero));
        CreatAttackEffect(15, vector, Quaternion.Euler(Vector3.zero), 2);
        CreatAttackAttack(13, vector,Quaternion.Euler(Vector3.zero));

    }
    /// <summary>
    /// The landing reads the target's position after 0.9 s, so a target that moves during that time
    /// moves the hit. The empty holders made by the corner, centre and safe jumps are never moved
    /// in this class.
    /// </summary>
    private IEnumerator Jump(GameObject targetGameObject)
    {
        AutoTurnAround(targetGameObject);
        animator.SetBool("jump", true);
        yield return new WaitForSeconds(0.5f);
        CreatAttackEffect(2, 2f);
        DashToPlayer(targetGameObject);
        ResetAnimation();
        ResetTargetObj();
        damage = GetDamage(1);
        yield return new WaitForSeconds(0.4f);

        ShakeCamera(0.75f, 0.15f);
        CreatAttackEffect(3, targetGameObject.transform.position);
        CreatAttackAttack(2, targetGameObject.transform.position);
    }
    /// <summary>
    /// Starts times 3 s jumps, each delayTime after the last; Jumps(2) in the timelines lands at 3
    /// s and 5 s.
    /// </summary>
    public IEnumerator ThreadJumps(int times, float delayTime)
    {
        for (i = 0f; i < times; i++)
        {
            StartCoroutine(ThreadJump(3f));
            yield return new WaitForSeconds(delayTime);

        }
    }
    #endregion
    #endregion
    #region BoomsSkills
    /// <summary>
    /// Collects only direct children, in hierarchy order; grandchildren are skipped.
    /// </summary>
    protected List<Vector3> Getlocations(GameObject father)
    {
        List<Vector3> locations = new List<Vector3>();
        foreach (Transform chlidrenObject in father.transform)
        {
            locations.Add(chlidrenObject.transform.position);
        }
        return locations;
    }
    protected List<GameObject> GetlocationGameObjects(GameObject father)
    {
        List<GameObject> go = new List<GameObject>();
        foreach (Transform chlidrenObject in father.transform)
        {
            go.Add(chlidrenObject.gameObject);
        }
        return go;
    }
    /// <summary>
    /// Rebuilds all three lists from scratch, so repeated calls do not duplicate entries.
    /// </summary>
    private void GetLocations()
    {
        arrayList = new List<Vector3>();
        gameObjectsList = new List<GameObject>();
        foreach (Transform chlidrenObject in GameObject.Find("Back_16").transform)
        {
            arrayList.Add(chlidrenObject.transform.position);
            gameObjectsList.Add(chlidrenObject.gameObject);
        }
        gameObjectsList_9 = new List<GameObject>();
        foreach (Transform chlidrenObject in GameObject.Find("Back_clock").transform)
        {
            gameObjectsList_9.Add(chlidrenObject.gameObject);
        }
    }
    /// <summary>
    /// Each string array lists cells by name in the order they fire; GetLocation resolves them
    /// against the SetAreaPosition on Back_16.
    /// </summary>
    private void ResetBoomArray()
    {
        string[] stringA = new string[] { "A1", "C1", "D2", "A3", "B4", "D4" };
        string[] stringB = new string[] { "A2", "A4", "B1", "C4", "D1", "D3" };
        string[] stringC = new string[] { "A1", "B2", "C3", "D4" };
        string[] stringD = new string[] { "A4", "B3", "C2", "D1" };
        // The ring lists twelve cells starting at A1: index 0 is A1, 3 is D1, 6 is D4 and 9 is A4,
        // the cells the corner jumps use.
        string[] stringE = new string[] { "A1", "B1", "C1", "D1", "D2", "D3", "D4", "C4", "B4", "A4", "A3", "A2" };
        string[] stringF = new string[] { "D4", "C4", "B4", "A4", "A3", "A2", "A1", "B1", "C1", "D1", "D2", "D3" };
        string[] stringG = new string[] { "A1", "A2", "A3", "A4", "B4", "C4", "D4", "D3", "D2", "D1", "C1", "B1" };
        string[] stringL = new string[] { "D4", "D3", "D2", "D1", "C1", "B1", "A1", "A2", "A3", "A4", "B4", "C4" };
        _vector3_1 = GetLocation("Back_16", stringA);
        _vector3_2 = GetLocation("Back_16", stringB);
        _vector3_3 = GetLocation("Back_16", stringC);
        _vector3_4 = GetLocation("Back_16", stringD);
        _vector3_5 = GetLocation("Back_16", stringE);
        _vector3_6 = GetLocation("Back_16", stringF);
        _vector3_7 = GetLocation("Back_16", stringG);
        _vector3_8 = GetLocation("Back_16", stringL);
        GetLocations();
    }
    /// <summary>
    /// Resolves each name by its index in _locationName and takes the entry at that index in
    /// _vector3. A name missing from the table gives index -1, which is out of range. Output order
    /// matches input order.
    /// </summary>
    protected Vector3[] GetLocation(string back, string[] skillLocationArray)
    {
        GameObject backG = GameObject.Find(back);
        Vector3[] getskillLocationArrays = new Vector3[skillLocationArray.Length];
        for (int i = 0; i < skillLocationArray.Length; i++)
        {
            getskillLocationArrays[i] = backG.GetComponent<SetAreaPosition>()._vector3[Array.IndexOf(backG.GetComponent<SetAreaPosition>()._locationName, skillLocationArray[i])];
        }
        return getskillLocationArrays;
    }
    /// <summary>
    /// Shows one zone per position, all with the same lifetime.
    /// </summary>
    private void BoomAreas(int arrayNumber, Vector3[] array, float actionTime)
    {
        foreach (Vector3 vector in array)
        {
            CreatAttackArea(arrayNumber, vector, actionTime);
        }
    }
    #region BigBoom
    /// <summary>
    /// Zone 7 for 5 s, then at 5 s damage kind 6 (150 with base 50, knockback, protection off) with
    /// effect 7 and a 0.15 s attack.
    /// </summary>
    private IEnumerator bigBoom(Vector3 vector)
    {
        CreatAttackArea(7, vector, 5f);
        yield return new WaitForSeconds(5f);
        damage = GetDamage(6);
        CreatAttackEffect(7, vector);
        CreatAttackAttack(7, vector);
    }
    private void BigBoom(Vector3 vector)
    {
        StartCoroutine(bigBoom(vector));
    }
    #endregion
    #region ??
    /// <summary>
    /// Zone 6 for 5 s, then damage kind 4 (50, no knockback) with effect 6 kept 5 s and attack 6
    /// kept 4.75 s, so the cell stays harmful from 5 s to 9.75 s after the call.
    /// </summary>
    private IEnumerator keepingBoom(Vector3 vector)
    {
        CreatAttackArea(6, vector, 5f);
        yield return new WaitForSeconds(5f);
        damage = GetDamage(4);
        CreatAttackEffect(6, vector, 5f);
        CreatAttackAttack(6, vector, 4.75f);
    }
    private void KeepingBoom(Vector3 vector)
    {
        StartCoroutine(keepingBoom(vector));
    }

    /// <summary>
    /// Picks one of four entry points on the same twelve-cell loop; a value outside 0 to 3 starts
    /// nothing.
    /// </summary>
    public void WiseKeepBoom(int i)
    {
        switch (i)
        {
            case 0:
                StartCoroutine(wiseKeepBoom_0(0.83f));
                break;
            case 1:
                StartCoroutine(wiseKeepBoom_1(0.83f));
                break;
            case 2:
                StartCoroutine(wiseKeepBoom_2(0.83f));
                break;
            case 3:
                StartCoroutine(wiseKeepBoom_3(0.83f));
                break;
        }
    }
    /// <summary>
    /// Starts two walkers half a loop apart: 0 pairs the walkers entering at cells 0 and 15, 1
    /// pairs 12 and 3, each six steps from the other on the twelve-step order.
    /// </summary>
    public void WiseKeepBoom_double(int i)
    {
        switch (i)
        {
            case 0:
                StartCoroutine(wiseKeepBoom_double_0(1.6f));
                StartCoroutine(wiseKeepBoom_double_2(1.6f));
                break;
            case 1:
                StartCoroutine(wiseKeepBoom_double_1(1.6f));
                StartCoroutine(wiseKeepBoom_double_3(1.6f));
                break;
        }
    }
    /// <summary>
    /// Each value starts the cross pattern from a different corner cell; other values do nothing.
    /// </summary>
    public void CrossBoom(int i)
    {
        switch (i)
        {
            case 0:
                StartCoroutine(wiseBoom_full_0(1.25f));
                break;
            case 1:
                StartCoroutine(wiseBoom_full_1(1.25f));
                break;
            case 2:
                StartCoroutine(wiseBoom_full_2(1.25f));
                break;
            case 3:
                StartCoroutine(wiseBoom_full_3(1.25f));
                break;
        }
    }

    /// <summary>
    /// Starts the inner-cell cycle 5, 9, 10, 6 at a different cell for each value, with no clock or
    /// cast.
    /// </summary>
    public void WiseBoom(int i)
    {
        switch (i)
        {
            case 0:
                StartCoroutine(wiseBigboom_0(1.4f));
                break;
            case 1:
                StartCoroutine(wiseBigboom_1(1.4f));
                break;
            case 2:
                StartCoroutine(wiseBigboom_2(1.4f));
                break;
            case 3:
                StartCoroutine(wiseBigboom_3(1.4f));
                break;
        }
    }
    /// <summary>
    /// After a 1.5 s cast, 25 KeepingBoom calls 0.83 s apart walk the loop 0, 4, 8, 12, 13, 14, 15,
    /// 11, 7, 3, 2, 1 twice and end on the start cell. The last call comes 1.5 + 24 × 0.83 ≈ 21.4 s
    /// after the start.
    /// </summary>
    private IEnumerator wiseKeepBoom_0(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
    }
    /// <summary>
    /// Same loop and count as wiseKeepBoom_0, entered at cell 12.
    /// </summary>
    private IEnumerator wiseKeepBoom_1(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
    }
    /// <summary>
    /// Same loop, entered at cell 15.
    /// </summary>
    private IEnumerator wiseKeepBoom_2(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
    }
    /// <summary>
    /// Same loop, entered at cell 3.
    /// </summary>
    private IEnumerator wiseKeepBoom_3(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
    }

    /// <summary>
    /// Seven big booms 1.4 s apart. Each still needs 5 s to land, so the last lands 6 × 1.4 + 5 =
    /// 13.4 s after the start.
    /// </summary>
    private IEnumerator wiseBigboom_0(float space)
    {
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[10]);
    }
    /// <summary>
    /// Same cycle, entered at cell 9.
    /// </summary>
    private IEnumerator wiseBigboom_1(float space)
    {
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[6]);
    }
    /// <summary>
    /// Same cycle, entered at cell 10.
    /// </summary>
    private IEnumerator wiseBigboom_2(float space)
    {
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
    }
    /// <summary>
    /// Same cycle, entered at cell 6.
    /// </summary>
    private IEnumerator wiseBigboom_3(float space)
    {
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
    }

 
    /// <summary>
    /// Thirteen steps 1.6 s apart: one full lap of the loop from cell 0 back to cell 0.
    /// </summary>
    private IEnumerator wiseKeepBoom_double_0(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
    }
    /// <summary>
    /// One lap from cell 12; runs together with double_3.
    /// </summary>
    private IEnumerator wiseKeepBoom_double_1(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
    }
    /// <summary>
    /// One lap from cell 15; runs together with double_0.
    /// </summary>
    private IEnumerator wiseKeepBoom_double_2(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
    }
    /// <summary>
    /// One lap from cell 3.
    /// </summary>
    private IEnumerator wiseKeepBoom_double_3(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        KeepingBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[2]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[1]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[4]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[8]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[13]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[14]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[11]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[7]);
        yield return new WaitForSeconds(space);
        KeepingBoom(arrayList[3]);
    }

    /// <summary>
    /// After the cast, the pattern hits one corner cell, one inner cell, the other three inner
    /// cells at once, then the other three corners. All eight of 0, 3, 5, 6, 9, 10, 12 and 15 are
    /// hit once.
    /// </summary>
    private IEnumerator wiseBoom_full_0(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        Debug.Log(arrayList[0]);
        BigBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        BigBoom(arrayList[6]);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[3]);
        BigBoom(arrayList[12]);
        BigBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
    }
    /// <summary>
    /// Same shape, starting from corner 12 and inner cell 9.
    /// </summary>
    private IEnumerator wiseBoom_full_1(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        BigBoom(arrayList[12]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        BigBoom(arrayList[6]);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[0]);
        BigBoom(arrayList[3]);
        BigBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
    }
    /// <summary>
    /// Same shape, starting from corner 15 and inner cell 10.
    /// </summary>
    private IEnumerator wiseBoom_full_2(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        BigBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        BigBoom(arrayList[9]);
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[3]);
        BigBoom(arrayList[12]);
        BigBoom(arrayList[0]);
        yield return new WaitForSeconds(space);
    }
    /// <summary>
    /// Same shape, starting from corner 3 and inner cell 6.
    /// </summary>
    private IEnumerator wiseBoom_full_3(float space)
    {
        clock.SetClocks(0, 1.5f, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(1.5f);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        BigBoom(arrayList[3]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        BigBoom(arrayList[9]);
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[0]);
        BigBoom(arrayList[12]);
        BigBoom(arrayList[15]);
        yield return new WaitForSeconds(space);
    }

    /// <summary>
    /// Shorter form: one inner cell, then the other three after space, with no clock or cast.
    /// </summary>
    private IEnumerator wiseBoom_short_0(float space)
    {
        BigBoom(arrayList[5]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[9]);
        BigBoom(arrayList[6]);
        BigBoom(arrayList[10]);
    }
    private IEnumerator wiseBoom_short_1(float space)
    {
        BigBoom(arrayList[9]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        BigBoom(arrayList[6]);
        BigBoom(arrayList[10]);
    }
    private IEnumerator wiseBoom_short_2(float space)
    {
        BigBoom(arrayList[10]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        BigBoom(arrayList[9]);
        BigBoom(arrayList[6]);
    }
    private IEnumerator wiseBoom_short_3(float space)
    {
        BigBoom(arrayList[6]);
        yield return new WaitForSeconds(space);
        BigBoom(arrayList[5]);
        BigBoom(arrayList[9]);
        BigBoom(arrayList[10]);
    }






    #region BoomA-D
    #region Booms
    /// <summary>
    /// keepTime sets the effect lifetime, and the attack ends 0.25 s earlier: with 5 the attack
    /// lasts 4.75 s, with 0.5 only 0.25 s.
    /// </summary>
    private void Booms(int arrayNumber, Vector3[] array, float keepTime)
    {
        foreach (Vector3 vector in array)
        {
            CreatAttackEffect(arrayNumber, vector, keepTime);
            CreatAttackAttack(arrayNumber, vector, keepTime - 0.25f);
        }
    }
    /// <summary>
    /// Used when keepTime is 0. Effect 6 is removed after 0.75 s, any other index's effect gets no
    /// scheduled removal, and the attack takes the 0.15 s default.
    /// </summary>
    private void Booms(int arrayNumber, Vector3[] array)
    {
        foreach (Vector3 vector in array)
        {
            if (arrayNumber == 6)
            {
                CreatAttackEffect(arrayNumber, vector, 0.75f);
            }
            else
            {
                CreatAttackEffect(arrayNumber, vector);
            }
            CreatAttackAttack(arrayNumber, vector);
        }
    }
    #endregion


    /// <summary>
    /// Single cell: zone for actionTime, then a hit of damage kind damageNumber kept for keepTime.
    /// </summary>
    private IEnumerator Boom(int arrayNumber, Vector3 i, float actionTime, float keepTime, int damageNumber)
    {
        CreatAttackArea(arrayNumber, i, actionTime);
        yield return new WaitForSeconds(actionTime);
        damage = GetDamage(damageNumber);
        CreatAttackAttack(arrayNumber, i, keepTime);
    }
    /// <summary>
    /// Starts one Boom per position, delayTime apart. Over the twelve ring cells at 0.85 s, the
    /// last starts at 9.35 s and the coroutine ends at 10.2 s.
    /// </summary>
    private IEnumerator BoomClockwise(int arrayNumber, Vector3[] array, float castingTime, float actionTime, float keepTime, float delayTime, int damageNumber)
    {
        foreach (Vector3 vector in array)
        {
            StartCoroutine(Boom(arrayNumber, vector, actionTime, keepTime, damageNumber));
            yield return new WaitForSeconds(delayTime);
        }
    }
    /// <summary>
    /// For BoomA: clock and cast for 1.5 s, zones from 1.5 s lasting 5 s, hits at 6.5 s. With
    /// keepTime 5 the hitboxes last until 11.25 s.
    /// </summary>
    private IEnumerator Booms(int arrayNumber, Vector3[] array, float castingTime, float actionTime, float keepTime, int damageNumber)
    {
        clock.SetClocks(0, castingTime, "Missile");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(castingTime);
        BoomAreas(arrayNumber, array, actionTime);
        yield return new WaitForSeconds(actionTime);
        animator.ResetTrigger("casting");
        damage = GetDamage(damageNumber);
        
      
        // keepTime 0 selects the short form; the easy variants pass 0.5, so they still take the
        // timed form.
        if (keepTime != 0) Booms(arrayNumber, array, keepTime);
        else Booms(arrayNumber, array);

    }
    /// <summary>
    /// Damage kind 4 is 50 with base 50, without knockback.
    /// </summary>
    public void BoomA()
    {
        StartCoroutine(Booms(6, _vector3_1, 1.5f, 5f, 5f, 4));
    }
    public void BoomB()
    {
        StartCoroutine(Booms(6, _vector3_2, 1.5f, 5f, 5f, 4));

    }
    /// <summary>
    /// The easy versions use damage kind 5 (150, no knockback) but keep only 0.5 s, so the hitbox
    /// lasts 0.25 s.
    /// </summary>
    private void BoomA_easy()
    {
        StartCoroutine(Booms(6, _vector3_1, 1.5f, 5f, 0.5f, 5));
    }
    private void BoomB_easy()
    {
        StartCoroutine(Booms(6, _vector3_2, 1.5f, 5f, 0.5f, 5));

    }
    /// <summary>
    /// Big-boom prefab 7 on the diagonal A1, B2, C3, D4 with damage kind 6; keepTime 0 selects the
    /// short form.
    /// </summary>
    private void BoomC()
    {
        StartCoroutine(Booms(7, _vector3_3, 1.5f, 5f, 0f, 6));

    }
    private void BoomD()
    {
        StartCoroutine(Booms(7, _vector3_4, 1.5f, 5f, 0f, 6));

    }

    /// <summary>
    /// The clockwise A and D versions run prefabs 6 and 7 over the same ring together, with
    /// different keep times and damage kinds.
    /// </summary>
    private void BoomClockwiseA()
    {
        StartCoroutine(BoomClockwise(6, _vector3_5, 1.5f, 5f, 5f, 0.85f, 4));
    }
    private void BoomClockwiseD()
    {
        StartCoroutine(BoomClockwise(7, _vector3_5, 1.5f, 5f, 0.15f, 0.85f, 1));
    }
    private void BoomAntiClockwiseA()
    {
        StartCoroutine(BoomClockwise(6, _vector3_7, 1.5f, 5f, 5f, 0.85f, 4));
    }
    private void BoomAntiClockwiseD()
    {
        StartCoroutine(BoomClockwise(7, _vector3_8, 1.5f, 5f, 0.15f, 0.85f, 1));
    }
    /// <summary>
    /// The second pass starts at 1.5 + 10.2 s, exactly when the first pass's BoomClockwise
    /// coroutines finish their 12 × 0.85 s run.
    /// </summary>
    private IEnumerator BoomClockA()
    {
        clock.SetClocks(0, 1.5f, "Missile");
        yield return new WaitForSeconds(1.5f);
        BoomClockwiseA();
        BoomClockwiseD();

        yield return new WaitForSeconds(10.2f);
        BoomClockwiseA();
        BoomClockwiseD();
    }

    private void BoomClock_A()
    {
        StartCoroutine(BoomClockA());
    }
    #endregion
    #region ChooseSkill
    private void X()
    {
        StartCoroutine(X(8, 5f));
    }
    /// <summary>
    /// Area and clock last castingTime; the hit uses damage kind 1, effect 11 and attack
    /// arrayNumber.
    /// </summary>
    private IEnumerator X(int arrayNumber, float castingTime)
    {
        CreatAttackArea(arrayNumber, castingTime);
        clock.SetClocks(0, castingTime, "BlowOffX");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(castingTime);
        animator.ResetTrigger("casting");
        animator.SetTrigger("showing");
        damage = GetDamage(1);
        CreatAttackEffect(11, 2f);
        CreatAttackAttack(arrayNumber);
    }

    /// <summary>
    /// Runs a 3 s OutSide_O on the left clock alongside a jump in place on the right clock; both
    /// hit at 3 s.
    /// </summary>
    public void OutSidePlusJumpextra()
    {
        StartCoroutine(OutSide_O(3f, ClockLotation.left,true,true,true));
        JustJump_extra(transform.position,ClockLotation.right);
    }
    private void OutSide_O()
    {
        StartCoroutine(OutSide_O(3f, ClockLotation.mid,true,true,true));
    }

    /// <summary>
    /// Zone 5 shows for castingTime; effect 10 appears 0.6 s before the end and attack 5 hits at
    /// castingTime. The flags gate each animator call, and combos pass false where a skill running
    /// in parallel already set casting.
    /// </summary>
    private IEnumerator OutSide_O(float castingTime, ClockLotation clockLotation, bool startcasting = true, bool resetcasting = true, bool showing = true)
    {
        clock.SetClocks((int)clockLotation, castingTime, "PlasmaO");
        CreatAttackArea(5, castingTime);
        if (startcasting)
        {
            animator.SetTrigger("casting");
        }
        yield return new WaitForSeconds(castingTime - 0.6f);
        if (resetcasting)
        {
            animator.ResetTrigger("casting");
        }
        if (showing)
        {
            animator.SetTrigger("showing");
        }
        CreatAttackEffect(10);
        yield return new WaitForSeconds(0.6f);
        damage = GetDamage(1);

        CreatAttackAttack(5);
        PlayWeapons(11);
    }

    //组合技能
    private void RejectPlusOutside()
    {
        StartCoroutine(RejectPlusOutside_0(0.5f));
    }
    /// <summary>
    /// Reject hits at 2.5 s; OutSide_O, started 0.5 s later without setting casting, hits at 3.5 s.
    /// </summary>
    IEnumerator RejectPlusOutside_0(float delay)
    {
        StartCoroutine(Reject(2.5f, ClockLotation.left, true, true, true));
        yield return new WaitForSeconds(delay);
        StartCoroutine(OutSide_O(3f, ClockLotation.right, false, true, true));
    }
    private void AcceptivePlusInside()
    {
        StartCoroutine(AcceptivePlusInside_0(1f));
    }
    

    /// <summary>
    /// InSide_O with prefab 4 hits at 5 s; Acceptive starts at 1 s with every animator flag false
    /// and fires at 4.5 s.
    /// </summary>
    IEnumerator AcceptivePlusInside_0(float delay)
    {
        StartCoroutine(InSide_O(4, 5f, ClockLotation.right, true, true, true));
        yield return new WaitForSeconds(delay);
        StartCoroutine(Acceptive(12, 3.5f,ClockLotation.left,false,false ,false));
    }
    private void RejectPlusInside()
    {
        StartCoroutine(RejectPlusInside_0(2f));
    }
    /// <summary>
    /// InSide_O hits at 5 s and Reject at 2 + 2.5 = 4.5 s.
    /// </summary>
    IEnumerator RejectPlusInside_0(float delay)
    {
        StartCoroutine(InSide_O(4, 5f, ClockLotation.right, true, true, true));
        yield return new WaitForSeconds(delay);
        StartCoroutine(Reject(2.5f, ClockLotation.left, false, true, true));
    }
    public void JumpPlusInside()
    {
        StartCoroutine(JumpPlusInside_0(1f));
    }
    

    private void JumpPlusOutside()
    {
        StartCoroutine(JumpPlusOutside_0(3f));
    }

    

    /// <summary>
    /// The jump lands at 3 s; OutSide_O starts after delay and hits 3 s later, at 6 s with the 3 s
    /// delay its wrapper passes.
    /// </summary>
    IEnumerator JumpPlusOutside_0(float delay)
    {
        StartCoroutine(ThreadJump(3f));
        yield return new WaitForSeconds(delay);
        StartCoroutine(OutSide_O(3f, ClockLotation.mid, true, true, true));
    }
    public void JumpPlusInsidePlusOutside()
    {
        StartCoroutine(JumpPlusInsidePlusOutside_0());
    }
    /// <summary>
    /// Marker at 0 s; InSide_O with prefab 11 at 1 s, showing its zone from 3 s and hitting at 6 s;
    /// jump started at 2.1 s, landing at 3 s; OutSide_O at 4.5 s, hitting at 7.5 s.
    /// </summary>
    IEnumerator JumpPlusInsidePlusOutside_0()
    {
        GameObject go = LockOn("Player");
        clock.SetClocks(1, 3f, "Jump");
        Destroy(Instantiate(attackArea[2], go.transform.position, go.transform.rotation), 3f);
        Destroy(go, 4f);
        yield return new WaitForSeconds(1f);
        StartCoroutine(InSide_O(11, 5f, ClockLotation.right, true, true, true));
        yield return new WaitForSeconds(1.1f);
        StartCoroutine(Jump(go));
        yield return new WaitForSeconds(2.4f);
        StartCoroutine(OutSide_O(3f, ClockLotation.left, false, false, true));
    }


    public void JumpPlusInsidePlusOutside(Vector3 vector)
    {
        StartCoroutine(JumpPlusInsidePlusOutside_0(vector));
    }
    /// <summary>
    /// Same as the player version on a shifted schedule: InSide_O at 2 s hits at 7 s, the jump
    /// still lands at 3 s, and OutSide_O at 5.5 s hits at 8.5 s.
    /// </summary>
    IEnumerator JumpPlusInsidePlusOutside_0(Vector3 vector)
    {
        GameObject go = LockOn(vector);
        clock.SetClocks(1, 3f, "Jump");
        Destroy(Instantiate(attackArea[2], go.transform.position, go.transform.rotation), 3f);
        Destroy(go, 4f);
        yield return new WaitForSeconds(2f);
        StartCoroutine(InSide_O(11, 5f, ClockLotation.right, true, true, true));
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(Jump(go));
        yield return new WaitForSeconds(3.4f);
        StartCoroutine(OutSide_O(3f, ClockLotation.left, false, false, true));
    }
    /// <summary>
    /// The two waits add up to 2.1 s for any delay, so the jump always lands at 3 s; InSide_O
    /// starts at 2.1 - delay and hits 5 s later.
    /// </summary>
    IEnumerator JumpPlusInside_0(float delay)
    {
        GameObject go = LockOn("Player");
        clock.SetClocks(1, 3f, "Jump");
        Destroy(Instantiate(attackArea[2], go.transform.position, go.transform.rotation), 3f);
        Destroy(go, 4f);
        yield return new WaitForSeconds(2.1f - delay);
        StartCoroutine(InSide_O(11, 5f, ClockLotation.right, true, true, true));
        yield return new WaitForSeconds(delay);
        StartCoroutine(Jump(go));
    }
    /// <summary>
    /// The inside attack hits at 5 s, the outside at 3.5 + 3 = 6.5 s.
    /// </summary>
    private IEnumerator insidePlusOutside(ClockLotation clockLotation, ClockLotation clockLotation2)
    {
        StartCoroutine(InSide_O(4, 5f, clockLotation, true, true, true));
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(OutSide_O(3f, clockLotation2, false, false, true));
    }
    private IEnumerator InsidePlusOutside(float delay)
    {
        StartCoroutine(InSide_O(4, 5f, ClockLotation.left, true, true, true));
        yield return new WaitForSeconds(delay);
        StartCoroutine(OutSide_O(3f, ClockLotation.right, false, false, true));
    }
    /// <summary>
    /// The outside attack starts after delay and hits at delay + 3; the inside one with prefab 11
    /// hits at 5 s. With the 0.5 s default the outside lands first, at 3.5 s.
    /// </summary>
    private IEnumerator OutsidePlusInside(float delay)
    {
        StartCoroutine(InSide_O(11, 5f, ClockLotation.right, true, true, true));
        yield return new WaitForSeconds(delay);
        StartCoroutine(OutSide_O(3f, ClockLotation.left, false, true, true));
    }
    private IEnumerator outsidePlusInside(ClockLotation clockLotation, ClockLotation clockLotation2)
    {
        StartCoroutine(InSide_O(11, 5f, clockLotation, true, true, true));
        yield return new WaitForSeconds(0.5f);
        StartCoroutine(OutSide_O(3f, clockLotation2, false, true, true));
    }
    public void InsidePlusOutside()
    {

        StartCoroutine(InsidePlusOutside(3.5f));
    }
    public void InsidePlusOutside(ClockLotation clockLotation, ClockLotation clockLotation2)
    {

        StartCoroutine(insidePlusOutside(clockLotation, clockLotation2));
    }

    public void OutsidePlusInside()
    {

        StartCoroutine(OutsidePlusInside(0.5f));
    }
    public void OutsidePlusInside(ClockLotation clockLotation, ClockLotation clockLotation2)
    {

        StartCoroutine(outsidePlusInside(clockLotation, clockLotation2));
    }
    private void InSide_O()
    {
        StartCoroutine(InSide_O(4, 5f, ClockLotation.mid, true, true, true));
    }

    /// <summary>
    /// Both branches hit at castingTime. Prefab 4 shows its zone at once and waits castingTime -
    /// 0.4 s. Any other prefab waits 2 s, shows the zone for castingTime - 2 s and waits
    /// castingTime - 2.4 s; with castingTime 5 the zone shows from 2 s to 5 s.
    /// </summary>
    private IEnumerator InSide_O(int arrayNumber, float castingTime, ClockLotation clockLotation, bool startcasting = true, bool resetcasting = true, bool showing = true)
    {
        clock.SetClocks((int)clockLotation, castingTime, "Plasma");

        if (arrayNumber == 4)
        {
            CreatAttackArea(arrayNumber, castingTime);
            if (startcasting)
            {
                animator.SetTrigger("casting");
            }
            yield return new WaitForSeconds(castingTime - 0.4f);
        }
        else
        {
            yield return new WaitForSeconds(2f);
            CreatAttackArea(arrayNumber, castingTime - 2);
            if (startcasting)
            {
                animator.SetTrigger("casting");
            }
            yield return new WaitForSeconds(castingTime - 2.4f);
        }
        if (resetcasting)
        {
            animator.ResetTrigger("casting");
        }
        if (showing)
        {
            animator.SetTrigger("showing");
        }
        // The effect and attack indices are fixed at 5 and 4; arrayNumber only selects the warning
        // zone.
        CreatAttackEffect(5);
        yield return new WaitForSeconds(0.4f);
        damage = GetDamage(1);

        CreatAttackAttack(4);
        PlayWeapons(10);
    }
    private void Reject()
    {
        StartCoroutine(Reject(2.5f, ClockLotation.mid, true, true, true));
    }
    private void Reject(ClockLotation clockLotation, bool startcasting = true, bool resetcasting = true, bool showing = true)
    {
        StartCoroutine(Reject(2.5f, clockLotation, startcasting, resetcasting, showing));
    }
    public void Acceptive(ClockLotation clockLotation)
    {
        StartCoroutine(Acceptive(12, 3.5f, clockLotation, true, true, true));
    }
    public void Reject(ClockLotation clockLotation)
    {
        StartCoroutine(Reject(2.5f, clockLotation, true, true, true));
    }
    /// <summary>
    /// Zone 13 and the clock last castingTime; then damage kind 3 (0 damage, knockback, no
    /// protection) with attack 10 and effect 8.
    /// </summary>
    private IEnumerator Reject(float castingTime, ClockLotation clockLotation, bool startcasting = true, bool resetcasting = true, bool showing = true)
    {
        CreatAttackArea(13, castingTime);
        clock.SetClocks((int)clockLotation, castingTime, "Reject");
        if (startcasting)
        {
            animator.SetTrigger("casting");
        }

        yield return new WaitForSeconds(castingTime);
        if (resetcasting)
        {
            animator.ResetTrigger("casting");
        }
        if (showing)
        {
            animator.SetTrigger("showing");
        }
        damage = GetDamage(3);
        PlayWeapons(14);
        CreatAttackAttack(10);
        CreatAttackEffect(8);
    }
    public void BigCrash()
    {
        StartCoroutine(BigCrash(3f, ClockLotation.mid));
    }
    public void BigCrash(ClockLotation clockLotation, float angle = 0f)
    {
        StartCoroutine(BigCrash(3f, clockLotation, angle));
    }
    /// <summary>
    /// The zone takes angle, but effect 9 and attack 9 use the boss's own rotation.
    /// </summary>
    IEnumerator BigCrash(float castingTime, ClockLotation clockLotation, float angle = 0f)
    {
        CreatAttackArea(9, castingTime, angle);
        clock.SetClocks((int)clockLotation, castingTime, "BigCrash");
        animator.SetTrigger("bigcrash");
        yield return new WaitForSeconds(castingTime);
        
        damage = GetDamage(1);
        CreatAttackEffect(9);
        CreatAttackAttack(9);
        RotationRightTurnning(180f);
        PlayWeapons(11);
    }
    private void Acceptive()
    {
        StartCoroutine(Acceptive(12, 3.5f, ClockLotation.mid));
    }

    /// <summary>
    /// The warning zone is prefab effectArrayNumber + 2, so the default 12 shows zone 14.
    /// </summary>
    private IEnumerator Acceptive(int effectArrayNumber, float castingTime, ClockLotation clockLotation, bool startcasting = true, bool resetcasting = true, bool showing = true)
    {
        CreatAttackArea(effectArrayNumber + 2, castingTime);
        clock.SetClocks((int)clockLotation, castingTime, "Acceptive");
        if (startcasting)
        {
            animator.SetTrigger("casting");
        }
        yield return new WaitForSeconds(castingTime);
        if (resetcasting)
        {
            animator.ResetTrigger("casting");
        }
        if (showing)
        {
            animator.SetTrigger("showing");
        }
        CreatAttackEffect(effectArrayNumber);
        // This attack is spawned directly, with no SetDamage call and no scheduled removal from
        // this class.
        Instantiate(attackAttack[effectArrayNumber], transform.position, transform.rotation);
        PlayWeapons(13);
    }
    private void DeadLine()
    {
        StartCoroutine(deadLine(11, 10f, ClockLotation.mid));
    }
    private void DeadLine_Hard()
    {
        StartCoroutine(DeadLine_Hard_0());
    }

    /// <summary>
    /// deadLine runs for 10 s on the right clock. Two Rejects at 0 s and 3.5 s leave the animator
    /// alone. Effect 13 spawns at 7.8 s and its audio starts at 10 s, as deadLine's hit lands.
    /// </summary>
    IEnumerator DeadLine_Hard_0()
    {
        StartCoroutine(deadLine(11, 10f, ClockLotation.right));
        StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
        yield return new WaitForSeconds(3.5f);
        StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
        yield return new WaitForSeconds(4.3f);
        GameObject go = Instantiate(attackEffect[13]);
        yield return new WaitForSeconds(2.2f);
        go.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Damage kind 10 makes this 999999 with _ifbekill false; the attack lasts 0.1 s.
    /// </summary>
    private IEnumerator deadLine(int arrayNumber, float castingTime, ClockLotation clockLotation)
    {
        clock.SetClocks((int)clockLotation, castingTime, "DeadLine");
        animator.SetTrigger("casting");
        yield return new WaitForSeconds(castingTime);
        damage = GetDamage(10);
        CreatAttackAttack(arrayNumber, 0.1f);
    }

    #endregion
    #endregion
    #endregion
    #region TimeLine
    /// <summary>
    /// Forwards to the NumberPool found in Start; tr stays null until Start has run.
    /// </summary>
    public void FootSteps()
    {
        tr.SetAudio();
    }
    /// <summary>
    /// Same sequence as the combo block inside hard_2's loop. _type_2 is drawn once and reused
    /// below, so the keep-boom pair, the big-boom order, the cross pattern and the jump targets all
    /// follow from one value.
    /// </summary>
    private IEnumerator new_0()
    {
        _type_2 = _rand.Next(4);
        WiseKeepBoom(0);
        yield return new WaitForSeconds(2.5f);
        InsidePlusOutside();
        yield return new WaitForSeconds(7f);
        Jumps(2);
        yield return new WaitForSeconds(4f);
        StartCoroutine(ThreadJumpToCenter(3f));
        yield return new WaitForSeconds(3f);
        InsidePlusOutside();
        yield return new WaitForSeconds(6.5f);
        StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
        yield return new WaitForSeconds(1f);
        TurnAround();
        yield return new WaitForSeconds(1f);
        StartCoroutine(BigCrash(3f, ClockLotation.right));
        yield return new WaitForSeconds(5.5f);
        // Even values pair the walkers at cells 0 and 15, odd values those at 12 and 3.
        switch (_type_2)
        {
            case 0:
                {
                    WiseKeepBoom_double(0);
                    break;
                }

            case 1:
                {
                    WiseKeepBoom_double(1);
                    break;
                }
            case 2:
                {
                    WiseKeepBoom_double(0);
                    break;
                }
            case 3:
                {
                    WiseKeepBoom_double(1);
                    break;
                }

        }

        yield return new WaitForSeconds(2f);
        TurnAround();
        yield return new WaitForSeconds(1f);
        DoubleCrash();
        yield return new WaitForSeconds(1f);
        WiseBoom(_type_2);
        yield return new WaitForSeconds(10f);
        TurnAround();
        yield return new WaitForSeconds(1f);
        DoubleCrash();
        yield return new WaitForSeconds(4f);
        InsidePlusOutside();
        yield return new WaitForSeconds(6f);
        StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
        yield return new WaitForSeconds(1f);
        TurnAround();
        yield return new WaitForSeconds(1f);
        StartCoroutine(BigCrash(3f, ClockLotation.right));
        yield return new WaitForSeconds(6f);
        CrossBoom(_type_2);
        yield return new WaitForSeconds(10.25f);
        // Values 0 and 3 jump to Back_clock child 5, values 1 and 2 to child 1; the later switch
        // swaps the two.
        switch (_type_2)
        {
            case 0:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                    break;
                }
            case 1:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                    break;
                }
            case 2:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                    break;
                }
            case 3:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                    break;
                }

        }
        yield return new WaitForSeconds(3f);
        CrossBoom(_type_2);
        yield return new WaitForSeconds(4.35f);
        StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
        yield return new WaitForSeconds(1f);
        TurnAround();
        yield return new WaitForSeconds(1f);
        StartCoroutine(BigCrash(3f, ClockLotation.right));
        yield return new WaitForSeconds(4f);
        switch (_type_2)
        {
            case 0:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                    break;
                }
            case 1:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                    break;
                }
            case 2:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                    break;
                }
            case 3:
                {
                    StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                    break;
                }

        }
        yield return new WaitForSeconds(3f);
        CrossBoom(_type_2);
        yield return new WaitForSeconds(4.4f);
        OutsidePlusInside();
        yield return new WaitForSeconds(9f);

    }

    /// <summary>
    /// Faces the "DOWN" object for one second, then restores the normal target.
    /// </summary>
    public void TurnAroundDown()
    {
        StartCoroutine(TurnAround(GameObject.Find("DOWN")));
    }

    /// <summary>
    /// ResetTargetObj after 1 s replaces whatever targetGameObject holds by then.
    /// </summary>
    private IEnumerator TurnAround(GameObject gbj)
    {
        targetGameObject = gbj;
        TurnAround(0.5f);
        yield return new WaitForSeconds(1f);
        ResetTargetObj();
    }

    /// <summary>
    /// Easy phase 1. Invoke by name calls a parameterless method of that name, which the private
    /// wrappers such as Reject() and InSide_O() provide. Each Hp_Limit_1 checkpoint can end this
    /// phase at its next yield and start TimeLine_easy_1; if none does, the last line starts it
    /// anyway.
    /// </summary>
    private IEnumerator TimeLine_easy()
    {
        JumpCenter();
        yield return new WaitForSeconds(5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Tail30", 0);
        yield return new WaitForSeconds(3.5f);
        // Every call builds a fresh TimeLine_easy_1 enumerator; it only starts if the threshold is
        // met.
        LineChange(Hp_Limit_1, TimeLine_easy_1());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("JumpCorner", 0);
        yield return new WaitForSeconds(3.5f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Ray", 0);
        yield return new WaitForSeconds(4.5f);
        LineChange(Hp_Limit_1, TimeLine_easy_1());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Tail30", 0);
        yield return new WaitForSeconds(3.5f);
        LineChange(Hp_Limit_1, TimeLine_easy_1());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        LineChange(Hp_Limit_1, TimeLine_easy_1());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        LineChange(Hp_Limit_1, TimeLine_easy_1());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        // Storing the handle lets LineChange inside the next phase stop it.
        coroutine = StartCoroutine(TimeLine_easy_1());
    }
    /// <summary>
    /// Easy phase 2, checked against Hp_Limit_2. t picks one of two mirrored orders and is reused
    /// later, so the second boom block uses the matching pair.
    /// </summary>
    private IEnumerator TimeLine_easy_1()
    {
        Invoke("JumpCenter", 0);
        yield return new WaitForSeconds(4f);
        Invoke("TurnAroundDown", 0);
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        yield return new WaitForSeconds(1.5f);
        Invoke("Reject", 0);
        yield return new WaitForSeconds(5f);
        Invoke("InSide_O", 0);
        yield return new WaitForSeconds(5.5f);
        int t = _rand.Next(2);
        if (t == 0)
        {
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(4f);
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
        }
        else
        {
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(4f);
        }
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        // t 0 pairs BoomA_easy with JumpCorner24, otherwise BoomB_easy with JumpCorner13.
        if (t == 0)
        {
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
        }
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Ray", 0);
        yield return new WaitForSeconds(4.5f);
        Invoke("InSide_O", 0);
        yield return new WaitForSeconds(6f);
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        Invoke("JumpCenter", 0);
        yield return new WaitForSeconds(3.5f);
        Invoke("TurnAroundDown", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("BoomC", 0);
        yield return new WaitForSeconds(1.5f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Tail30", 0);
        yield return new WaitForSeconds(3f);
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        yield return new WaitForSeconds(0.5f);
        Invoke("BoomD", 0);
        yield return new WaitForSeconds(1.5f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Tail30", 0);
        yield return new WaitForSeconds(3f);
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        yield return new WaitForSeconds(0.5f);
        if (_rand.Next(2) == 0)
        {
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
            Invoke("BoomD", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
        }
        else
        {
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(4.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(5.5f);
            Invoke("BoomC", 0);
            yield return new WaitForSeconds(2f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
        }
        LineChange(Hp_Limit_2, TimeLine_easy_2());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        coroutine = StartCoroutine(TimeLine_easy_2());
    }
    /// <summary>
    /// Easy phase 3, checked against Hp_Limit_3. t0 and t1 are drawn at the start and steer the
    /// branches below.
    /// </summary>
    private IEnumerator TimeLine_easy_2()
    {
        int t0 = _rand.Next(2);
        int t1 = _rand.Next(2);
        Invoke("JumpCenter", 0);
        yield return new WaitForSeconds(3.5f);
        Invoke("TurnAroundDown", 0);
        yield return new WaitForSeconds(0.5f);
        if (t0 != 0)
        {
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(4f);
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
        }
        else
        {
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(4f);
        }
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        if (t0 == 0)
        {
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("BoomB_easy", 0);
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("BoomA_easy", 0);
            yield return new WaitForSeconds(1.5f);
        }
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Ray", 0);
        yield return new WaitForSeconds(4.5f);
        Invoke("InSide_O", 0);
        yield return new WaitForSeconds(6f);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("JumpCenter", 0);
        yield return new WaitForSeconds(3.5f);
        Invoke("TurnAroundDown", 0);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);
        Invoke("BoomD", 0);
        yield return new WaitForSeconds(1.5f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Tail30", 0);
        yield return new WaitForSeconds(3f);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);
        Invoke("BoomC", 0);
        yield return new WaitForSeconds(1.5f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Tail30", 0);
        yield return new WaitForSeconds(3f);
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        yield return new WaitForSeconds(0.5f);
        if (t1 != 0)
        {
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
            Invoke("BoomD", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
        }
        else
        {
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(4.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(5.5f);
            Invoke("BoomC", 0);
            yield return new WaitForSeconds(2f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(3.1f);
        }
        LineChange(Hp_Limit_3, TimeLine_easy_3());
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(1f);
        Invoke("Crash20", 0);
        yield return new WaitForSeconds(2.5f);
        coroutine = StartCoroutine(TimeLine_easy_3());
    }

    /// <summary>
    /// Final easy phase: it has no LineChange, and the while loop never exits.
    /// </summary>
    private IEnumerator TimeLine_easy_3()
    {
        Invoke("JumpSafe", 0);
        yield return new WaitForSeconds(3.5f);
        Invoke("BoomA_easy", 0);
        Invoke("BoomB_easy", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("BoomD", 0);
        Invoke("BoomC", 0);
        yield return new WaitForSeconds(2.5f);
        Invoke("Ray", 0);
        Invoke("BoomA_easy", 0);
        yield return new WaitForSeconds(2f);
        Invoke("BoomB_easy", 0);
        yield return new WaitForSeconds(2f);
        Invoke("BoomC", 0);
        yield return new WaitForSeconds(2f);
        Invoke("BoomD", 0);
        yield return new WaitForSeconds(2f);
        Invoke("BoomA_easy", 0);
        Invoke("BoomB_easy", 0);
        yield return new WaitForSeconds(2f);
        Invoke("Ray", 0);
        yield return new WaitForSeconds(4.5f);
        Invoke("JumpCenter", 0);
        yield return new WaitForSeconds(3.5f);
        while (true)
        {
            int c = _rand.Next(2);
            if (c == 0)
            {
                Invoke("BoomC", 0);
                yield return new WaitForSeconds(2.5f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(0.5f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("BoomD", 0);
                yield return new WaitForSeconds(3f);
                Invoke("TurnAround", 0); yield return new WaitForSeconds(1f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(0.5f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Tail30", 0);
                yield return new WaitForSeconds(3.5f);
            }
            else
            {
                Invoke("BoomD", 0);
                yield return new WaitForSeconds(2.5f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(0.5f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("BoomC", 0);
                yield return new WaitForSeconds(3f);
                Invoke("TurnAround", 0); yield return new WaitForSeconds(1f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(0.5f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Tail30", 0);
                yield return new WaitForSeconds(3.5f);
            }
            yield return new WaitForSeconds(1f);
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(4f);
            Invoke("BoomC", 0);
            yield return new WaitForSeconds(2f);
            // cornerNumber was set by JumpCorner24 4 s earlier. 0 means the boss is at D1, so
            // JumpCorner4 sends it to A4; otherwise it is at A4 and JumpCorner2 sends it to D1.
            if (cornerNumber == 0)
            {
                Invoke("JumpCorner4", 0);

            }
            else
            {
                Invoke("JumpCorner2", 0);
            }
            yield return new WaitForSeconds(4f);
            Invoke("Ray", 0);
            yield return new WaitForSeconds(4.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6.5f);
            Invoke("JumpCenter", 0);
            yield return new WaitForSeconds(3.5f);
            if (c != 0)
            {
                Invoke("BoomC", 0);
                yield return new WaitForSeconds(2f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(1f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("BoomD", 0);
                yield return new WaitForSeconds(3f);
                Invoke("TurnAround", 0); yield return new WaitForSeconds(1f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(0.5f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Tail30", 0);
                yield return new WaitForSeconds(3.5f);
            }
            else
            {
                Invoke("BoomD", 0);
                yield return new WaitForSeconds(2f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(1f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("BoomC", 0);
                yield return new WaitForSeconds(3f);
                Invoke("TurnAround", 0); yield return new WaitForSeconds(1f);
                Invoke("TurnAround", 0);
                yield return new WaitForSeconds(0.5f);
                Invoke("Crash20", 0);
                yield return new WaitForSeconds(3f);
                Invoke("Tail30", 0);
                yield return new WaitForSeconds(3.5f);
            }
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.5f);
            // After JumpCorner13, 0 means A1, so the next jump goes to D4 through JumpCorner3;
            // otherwise it goes from D4 to A1.
            if (cornerNumber == 0)
            {
                Invoke("JumpCorner3", 0);

            }
            else
            {
                Invoke("JumpCorner1", 0);
            }

            yield return new WaitForSeconds(3.5f);
            Invoke("Reject", 0);
            yield return new WaitForSeconds(2.5f);
            Invoke("BoomD", 0);
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
            Invoke("JumpCenter", 0);
            yield return new WaitForSeconds(3.5f);
        }
    }
    /// <summary>
    /// The enum is cast to int: 0 starts the easy timeline and 1 the hard one. Any other value
    /// starts none, and coroutine stays unset.
    /// </summary>
    private void StartTimeLine(difficulty difficulty)
    {
        switch ((int)difficulty)
        {
            case 0:
                {
                    _damage_Plus = true;
                    coroutine = StartCoroutine(TimeLine_easy());
                    break;
                }
            case 1:
                {
                    _damage_Plus = true;
                    coroutine = StartCoroutine(TimeLine_Hard());
                    break;
                }
        }
    }
    #region TestTimeLine
    private void TestTimeLine()
    {
        StartCoroutine(TestTimeLine_0());
    }
    /// <summary>
    /// Yields one frame and ends.
    /// </summary>
    private IEnumerator TestTimeLine_0()
    {
        yield return null;
    }
    #endregion
    #region State
    /// <summary>
    /// Compares InfactHP with limit only at the moment of the call. When it passes, the handle in
    /// coroutine is stopped and replaced; the timelines call this from that same coroutine, so the
    /// caller stops at its next yield, and code before that yield still runs.
    /// </summary>
    protected void LineChange(int limit, IEnumerator _coroutine)
    {
        if (InfactHP <= limit)
        {
            StopCoroutine(coroutine);
            coroutine = StartCoroutine(_coroutine);
            Debug.Log(_coroutine);

        }
    }
    #endregion
    #endregion
    /// <summary>
    /// Hard phase 1 waits 4 s, then runs crashes and turns. Its Hp_Limit_0 checkpoints lead to
    /// hard_1, which also starts at the end.
    /// </summary>
    private IEnumerator TimeLine_Hard()
    {
        yield return new WaitForSeconds(4f);
        BigCrash();
        yield return new WaitForSeconds(3.35f);

        DoubleCrash();
        yield return new WaitForSeconds(3.5f);
        Tail30();
        yield return new WaitForSeconds(3.25f);
        LineChange(Hp_Limit_0, hard_1());
        yield return new WaitForSeconds(0.25f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        JumpCorner();
        yield return new WaitForSeconds(3.2f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        BigCrash();
        yield return new WaitForSeconds(3.5f);
        Tail30();
        yield return new WaitForSeconds(3.25f);
        LineChange(Hp_Limit_0, hard_1());
        yield return new WaitForSeconds(0.25f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        DoubleCrash();
        yield return new WaitForSeconds(3.25f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        DoubleCrash();
        yield return new WaitForSeconds(3.25f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        TurnAround();
        yield return new WaitForSeconds(0.5f);
        coroutine = StartCoroutine(hard_1());
    }
    /// <summary>
    /// Hard phase 2: t and t1 choose mirrored boom orders that are reused in later branches; the
    /// Hp_Limit_1 checkpoints lead to hard_2.
    /// </summary>
    private IEnumerator hard_1()
    {
        JumpCenter();
        yield return new WaitForSeconds(3.25f);
        TurnAroundDown();
        yield return new WaitForSeconds(1f);
        int t = _rand.Next(2);
        if (t == 0)
        {

            BoomA();
            yield return new WaitForSeconds(3.5f);
            Reject();
            yield return new WaitForSeconds(4f);
            BoomB();
            yield return new WaitForSeconds(1.5f);
            RejectPlusInside();
            yield return new WaitForSeconds(6f);
        }
        else
        {

            BoomB();
            yield return new WaitForSeconds(1.5f);
            InSide_O();
            yield return new WaitForSeconds(6f);
            BoomA();
            yield return new WaitForSeconds(3.5f);
            RejectPlusInside();
            yield return new WaitForSeconds(6f);
        }
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        BigCrash();
        yield return new WaitForSeconds(3.35f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        DoubleCrash();
        yield return new WaitForSeconds(3.5f);
        LineChange(Hp_Limit_1, hard_2());
        yield return new WaitForSeconds(0.25f);
        if (t == 0)
        {
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(3.25f);
            BoomC();
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.25f);
            BoomD();
            yield return new WaitForSeconds(1.5f);
        }
        RejectPlusInside();
        yield return new WaitForSeconds(5.5f);
        JumpPlusInside();
        yield return new WaitForSeconds(7f);
        LineChange(Hp_Limit_1, hard_2());
        yield return new WaitForSeconds(0.25f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        BigCrash();
        yield return new WaitForSeconds(3.35f);
        int t1 = _rand.Next(2);
        if (t1 == 0)
        {
            BoomB();
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.5f);
            Reject();
            yield return new WaitForSeconds(3.1f);
            BoomD();
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(6f);
        }
        else
        {
            BoomA();
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(4.5f);
            InSide_O();
            yield return new WaitForSeconds(5.5f);
            BoomC();
            yield return new WaitForSeconds(3.5f);
            Reject(ClockLotation.left);
            yield return new WaitForSeconds(0.5f);
            Reject(ClockLotation.right, false, false);
            yield return new WaitForSeconds(3.5f);
        }
        LineChange(Hp_Limit_1, hard_2());
        yield return new WaitForSeconds(0.25f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        BigCrash();
        yield return new WaitForSeconds(3.35f);
        LineChange(Hp_Limit_1, hard_2());
        yield return new WaitForSeconds(0.25f);
        Invoke("JumpCenter", 0);
        yield return new WaitForSeconds(3.25f);
        Invoke("TurnAroundDown", 0);
        yield return new WaitForSeconds(0.5f);
        Acceptive();
        yield return new WaitForSeconds(3.6f);
        AcceptivePlusInside();
        yield return new WaitForSeconds(5.25f);
        LineChange(Hp_Limit_1, hard_2());
        yield return new WaitForSeconds(0.25f);
        if (t != 0)
        {
            BoomA();
            yield return new WaitForSeconds(3.5f);
            Reject();
            yield return new WaitForSeconds(4f);
            BoomB();
            yield return new WaitForSeconds(1.5f);
            RejectPlusInside();
            yield return new WaitForSeconds(5.5f);
        }
        else
        {

            BoomB();
            yield return new WaitForSeconds(1.5f);
            InSide_O();
            yield return new WaitForSeconds(6f);
            BoomA();
            yield return new WaitForSeconds(3.5f);
            RejectPlusInside();
            yield return new WaitForSeconds(5.5f);
        }
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        BigCrash();
        yield return new WaitForSeconds(3.35f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        DoubleCrash();
        yield return new WaitForSeconds(3.25f);
        LineChange(Hp_Limit_1, hard_2());
        yield return new WaitForSeconds(0.25f);
        if (t != 0)
        {
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(3.25f);
            BoomC();
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.25f);
            BoomD();
            yield return new WaitForSeconds(1.5f);
        }
        AcceptivePlusInside();
        yield return new WaitForSeconds(5.25f);
        JumpPlusInside();
        yield return new WaitForSeconds(6f);
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        BigCrash();
        yield return new WaitForSeconds(3.35f);
        LineChange(Hp_Limit_1, hard_2());
        yield return new WaitForSeconds(0.25f);
        if (t1 != 0)
        {
            BoomB();
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner13", 0);
            yield return new WaitForSeconds(3.5f);
            Reject();
            yield return new WaitForSeconds(3.1f);
            BoomD();
            yield return new WaitForSeconds(1.5f);
            Invoke("InSide_O", 0);
            yield return new WaitForSeconds(5.5f);
        }
        else
        {
            BoomA();
            yield return new WaitForSeconds(1.5f);
            Invoke("JumpCorner24", 0);
            yield return new WaitForSeconds(4.5f);
            InSide_O();
            yield return new WaitForSeconds(5.5f);
            BoomC();
            yield return new WaitForSeconds(3.5f);
            Reject(ClockLotation.left);
            yield return new WaitForSeconds(0.5f);
            Reject(ClockLotation.right, false, false);
            yield return new WaitForSeconds(3.5f);
        }
        Invoke("TurnAround", 0);
        yield return new WaitForSeconds(0.5f);
        BigCrash();
        yield return new WaitForSeconds(3.35f);
        Invoke("JumpCenter", 0);
        yield return new WaitForSeconds(3.25f);
        Invoke("TurnAroundDown", 0);
        yield return new WaitForSeconds(0.5f);
        coroutine = StartCoroutine(hard_2());
    }

    /// <summary>
    /// Final hard phase; the loop never exits. Each pass opens with a safe-point jump and about 20
    /// s of booms and rays with the boss's collider off, followed by melee and combo blocks.
    /// </summary>
    private IEnumerator hard_2()
    {
        _rand.Next(2);
        while (true)
        {
            Invoke("JumpSafe", 0);
            yield return new WaitForSeconds(3.5f);
            // Clears CaraMove's target enemy reference before the collider is switched off.
            CaraMove.instance._targetEnemyGameObject = null;
            if (collider2 == null)
            {
                // The first pass caches the collider; later passes reuse it.
                collider2 = GetComponent<Collider2D>();
                collider2.enabled = false;
            }
            else
            {
                collider2.enabled = false;
            }
            BoomD();
            BoomC();
            yield return new WaitForSeconds(2f);
            Rays(2, 1.5f);
            yield return new WaitForSeconds(5f);
            BoomC();
            BoomA();
            BoomB();
            yield return new WaitForSeconds(3.5f);
            Rays(1, 1.25f);
            yield return new WaitForSeconds(2f);
            BoomD();
            yield return new WaitForSeconds(2f);
            Rays(3, 1.5f);
            yield return new WaitForSeconds(6f);
            // The collider is back on 2 + 5 + 3.5 + 2 + 2 + 6 = 20.5 s after it was switched off.
            collider2.enabled = true;
            Invoke("JumpCenter", 0);
            yield return new WaitForSeconds(3.5f);
            OutSide_O();
            yield return new WaitForSeconds(5.5f);
            TurnAround();
            yield return new WaitForSeconds(0.5f);
            BigCrash();
            yield return new WaitForSeconds(3.5f);
            TailPlusCrash();
            yield return new WaitForSeconds(5f);
            DoubleCrash();
            yield return new WaitForSeconds(3.5f);
            Invoke("TurnAroundDown", 0);
            yield return new WaitForSeconds(0.5f);
            RejectPlusOutside();
            yield return new WaitForSeconds(5.5f);
            TurnAround();
            yield return new WaitForSeconds(0.5f);
            BigCrash();
            yield return new WaitForSeconds(3.5f);
            TailPlusCrash();
            yield return new WaitForSeconds(5f);
            DoubleCrash();
            yield return new WaitForSeconds(3.5f);
            AcceptivePlusInside();
            yield return new WaitForSeconds(5.5f);
            BoomD();
            yield return new WaitForSeconds(1.5f);
            InSide_O();
            yield return new WaitForSeconds(5.5f);
            Jumps(1);
            yield return new WaitForSeconds(3f);
            BoomA();
            yield return new WaitForSeconds(1.5f);
            InSide_O();
            yield return new WaitForSeconds(5f);
            BoomC();
            yield return new WaitForSeconds(2.5f);
            // The switch handles GetPlayerArea values 1 to 4; any other value skips the jump.
            // Areas 1 and 2 send the boss to A4, areas 3 and 4 to D1.
            int i = targetGameObject.GetComponent<CaraMove>().GetPlayerArea();
            Debug.Log("-><color=#00EEEE>R=" + i + "</color>");
            switch (i)
            {
                case 1:
                    JumpCorner4();
                    break;
                case 2:
                    JumpCorner4();
                    break;
                case 3:
                    JumpCorner2();
                    break;
                case 4:
                    JumpCorner2();
                    break;
            }
            yield return new WaitForSeconds(3f);
            OutsidePlusInside();
            yield return new WaitForSeconds(5.5f);
            TurnAround();
            yield return new WaitForSeconds(0.5f);
            BigCrash();
            yield return new WaitForSeconds(3.5f);
            TailPlusCrash();
            yield return new WaitForSeconds(5f);
            DoubleCrash();
            yield return new WaitForSeconds(3.5f);
            TurnAround();
            yield return new WaitForSeconds(0.5f);
            // Each case pairs a boom with a corner jump 1.5 s later: 1 gives BoomC then D4, 2
            // BoomD then A4, 3 BoomC then A1, 4 BoomD then D1. An unmatched value also skips the
            // 1.5 s wait.
            i = targetGameObject.GetComponent<CaraMove>().GetPlayerArea();
            Debug.Log("-><color=#00EEEE>R=" + i + "</color>");
            switch (i)
            {
                case 1:
                    {
                        BoomC();
                        yield return new WaitForSeconds(1.5f);
                        JumpCorner3();
                        break;
                    }
                case 2:
                    {
                        BoomD();
                        yield return new WaitForSeconds(1.5f);
                        JumpCorner4();
                        break;
                    }
                case 3:
                    {
                        BoomC();
                        yield return new WaitForSeconds(1.5f);
                        JumpCorner1();
                        break;
                    }
                case 4:
                    {
                        BoomD();
                        yield return new WaitForSeconds(1.5f);
                        JumpCorner2();
                        break;
                    }
            }
            yield return new WaitForSeconds(3f);
            Rays(4, 1.25f);
            yield return new WaitForSeconds(5.5f);
            OutsidePlusInside();
            yield return new WaitForSeconds(5.5f);
            Invoke("JumpCenter", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("TurnAroundDown", 0);
            yield return new WaitForSeconds(0.5f);
            // True only on the first pass, so Charge and its 4.5 s wait run once for this boss.
            if(n)
            {
                n = false;
                Charge();
                yield return new WaitForSeconds(4.5f);
            }
            // From here to DeadLine_Hard the loop repeats the block in new_0.
            _type_2 = _rand.Next(4);
            WiseKeepBoom(0);
            yield return new WaitForSeconds(2.5f);
            InsidePlusOutside();
            yield return new WaitForSeconds(7f);
            Jumps(2);
            yield return new WaitForSeconds(4f);
            StartCoroutine(ThreadJumpToCenter(3f));
            yield return new WaitForSeconds(3f);
            InsidePlusOutside();
            yield return new WaitForSeconds(6.5f);
            StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
            yield return new WaitForSeconds(1f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            StartCoroutine(BigCrash(3f, ClockLotation.right));
            yield return new WaitForSeconds(5.5f);
            switch (_type_2)
            {
                case 0:
                    {
                        WiseKeepBoom_double(0);
                        break;
                    }

                case 1:
                    {
                        WiseKeepBoom_double(1);
                        break;
                    }
                case 2:
                    {
                        WiseKeepBoom_double(0);
                        break;
                    }
                case 3:
                    {
                        WiseKeepBoom_double(1);
                        break;
                    }

            }

            yield return new WaitForSeconds(2f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            DoubleCrash();
            yield return new WaitForSeconds(1f);
            WiseBoom(_type_2);
            yield return new WaitForSeconds(10f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            DoubleCrash();
            yield return new WaitForSeconds(4f);
            InsidePlusOutside();
            yield return new WaitForSeconds(6f);
            StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
            yield return new WaitForSeconds(1f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            StartCoroutine(BigCrash(3f, ClockLotation.right));
            yield return new WaitForSeconds(6f);
            CrossBoom(_type_2);
            yield return new WaitForSeconds(10.25f);
            switch (_type_2)
            {
                case 0:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                        break;
                    }
                case 1:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                        break;
                    }
                case 2:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                        break;
                    }
                case 3:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                        break;
                    }

            }
            yield return new WaitForSeconds(3f);
            CrossBoom(_type_2);
            yield return new WaitForSeconds(4.35f);
            StartCoroutine(Reject(2.5f, ClockLotation.left, false, false, false));
            yield return new WaitForSeconds(1f);
            TurnAround();
            yield return new WaitForSeconds(1f);
            StartCoroutine(BigCrash(3f, ClockLotation.right));
            yield return new WaitForSeconds(4f);
            switch (_type_2)
            {
                case 0:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                        break;
                    }
                case 1:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                        break;
                    }
                case 2:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[5]));
                        break;
                    }
                case 3:
                    {
                        StartCoroutine(ThreadJump(gameObjectsList_9[1]));
                        break;
                    }

            }
            yield return new WaitForSeconds(3f);
            CrossBoom(_type_2);
            yield return new WaitForSeconds(4.4f);
            OutsidePlusInside();
            yield return new WaitForSeconds(9f);
            Invoke("JumpCenter", 0);
            yield return new WaitForSeconds(3.5f);
            Invoke("TurnAroundDown", 0);
            yield return new WaitForSeconds(0.5f);
            // DeadLine_Hard takes about 10 s; the 13.5 s wait ends the pass before the loop starts
            // over.
            DeadLine_Hard();
            yield return new WaitForSeconds(13.5f);
        }
    }
    /// <summary>
    /// Returns the world positions of the direct children in hierarchy order, as Getlocations does.
    /// </summary>
    protected List<Vector3> GetLocations(GameObject locat)
    {
        List<Vector3> list = new List<Vector3>();
        foreach (Transform trans in locat.transform)
        {
            list.Add(trans.position);
        }
        return list;
    }

}
