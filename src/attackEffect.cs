/*
 * Trigger hitbox that routes each 2D contact first by its own tag, then by the other collider's
 * tag. Player attacks hurt bosses, crew, eggs, exploders and other enemies. Depending on its
 * flags, a player attack also spawns pooled hit effects and sounds, feeds the combo gauge, applies
 * hit stop and can spawn one follow-up hit. Enemy and boss attacks hurt the player or the 'Finish'
 * target, and boss attacks also set off exploders. 'Heal_Player' heals the object named Player.
 * The colliders listed in _Collider2D and _Collider2Ds are enabled after _delayTime. The class
 * leans on the shared instances of CaraMove, CardsCharge, NumberPool and
 * Preload_AttackEffectFeedBack.
 */
using DG.Tweening;
using UnityEngine;

public class attackEffect : MonoBehaviour
{
    [HideInInspector]
    public enum EffectType
    {
        blade,
        knock,
        none,
        transform,
    }

    public bool hitstop = false;
    /// <summary>
    /// The object that spawned this hitbox. When the player is hit, it receives the Reflex and
    /// becomes the fallback lock target.
    /// </summary>
    public GameObject _gameobjectBornThis;
    public bool _ifCritical = false;
    public bool _ifBeatBack = false;
    public bool _ifBeatFly = false;
    public bool _beProtect = true;
    public bool _ifSpecialAttack = true;
    public bool _bekill = true;
    public bool _scDamage = true;
    /// <summary>
    /// Cleared on the first charge, so one hitbox feeds the combo gauge at most once.
    /// </summary>
    public bool _ableComboplus = true;
    public bool _getDamageBySelf = false;
    public bool _damage_Plus = false;
    public bool _transform = false;
    public bool ifseckill = false;
    /// <summary>
    /// Gauge amount sent to CardsCharge on that first charging hit.
    /// </summary>
    public int _chargeAmout = 0;

    [Header("delayAttack")]
    public Collider2D _Collider2D;
    public Collider2D[] _Collider2Ds;
    public float _delayTime = 0;
    protected BuffSet buffSet;
    /// <summary>
    /// Guards Bear_Role, so a hitbox spawns at most one follow-up hit.
    /// </summary>
    private bool once = true;
    public bool ableLockEnemy = true;

    public int damage;
    public EffectType _effectType = EffectType.blade;
    private enemy _enemy;
    /// <summary>
    /// Damage of the follow-up hit spawned on the target. A value of 0 or less disables the
    /// follow-up.
    /// </summary>
    public int _bearRole = 0;
    public GameObject creatAfterHit;
    public GameObject[] hideAfterHit;
    public bool _ifBear =false;
    /// <summary>
    /// Extra damage that only boss hits pass on to BeHurt.
    /// </summary>
    public int damageplus = 0;

    /// <summary>
    /// Runs after each damaging player hit. Vampire receives the damage every time, but the gauge
    /// is fed only on the first call. The flag is cleared before GotGauges is called, so a call
    /// that throws still counts as used.
    /// </summary>
    private void SendChargeAmout()
    {
        CaraMove.instance.Vampire(damage);
        if (_ableComboplus)
        {
            try
            {
                _ableComboplus=false;
                CardsCharge.instance.GotGauges(_chargeAmout, true);
            }
            catch
            {
                print("_chargeAmout is not assign");
            }
        }
           
        
    }
    /// <summary>
    /// Awake runs during Instantiate, so _getDamageBySelf only takes effect when it is already set
    /// on the prefab, not when a spawner assigns it afterwards.
    /// </summary>
    private void Awake()
    {
        buffSet = GetComponent<BuffSet>();
        if (_getDamageBySelf)
        {
            GetDamage();
        }
    }

    private void Start()
    {
        // SetVisiable is invoked by name after _delayTime seconds, which delays when the listed
        // colliders start registering contacts.
        Invoke("SetVisiable", _delayTime);
    }

    /// <summary>
    /// Only 'Damage_Player' hitboxes pull a value, copying CaraMove's current damage and critical
    /// flag. Enemy and boss tags keep the inspector damage.
    /// </summary>
    protected void GetDamage()
    {
        switch (tag)
        {
            case "Damage_Player":
                {
                    damage = CaraMove.instance.damage;
                    _ifCritical = CaraMove.instance._ifCritical;
                    break;
                }
            case "Damage_Enemy":
                {

                    break;
                }
            case "Damage_Boss":
                {
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Spawns a pooled hit effect at the point of this hitbox closest to the target and plays a
    /// hurt sound through the target's audioControler. 'transform' plays only the sound, and 'none'
    /// does nothing. The blade, knock and transform cases need an audioControler on the target.
    /// </summary>
    protected void SetDamageEffect(EffectType effectType, Collider2D collision,bool iftransform = false)
    {
        switch (effectType)
        {
            case EffectType.blade:
                if (iftransform)
                {
                    // The transform variant also receives this hitbox's position alongside the
                    // contact point.
                    NumberPool.BeHurtEffect_transf.SetAttackEffectForward(GetRayPoint(collision), transform.position);
                }
                else
                {
                    NumberPool.BeHurtEffect.SetAttackEffect(GetRayPoint(collision));
                }
                    
                collision.GetComponent<audioControler>().PlayBehurt();
                break;
            case EffectType.knock:
                NumberPool.BeHurtEffect_3.SetAttackEffect(GetRayPoint(collision));
                collision.GetComponent<audioControler>().PlayBehurt_Punch();
                break;
            case EffectType.transform:
                collision.GetComponent<audioControler>().PlayBehurt();
                break;
            case EffectType.none:
                break;
        }
    }

    /// <summary>
    /// Combinations of this object's tag and the other collider's tag that are not listed below are
    /// ignored. For healing, the other collider is matched by name instead of tag.
    /// </summary>
    protected void OnTriggerEnter2D(Collider2D collision)
    {

        switch (tag)
        {
            case "Damage_Player":
                switch (collision.tag)
                {
                    // A protected boss only gets the blocked effect and sound and takes no damage.
                    // A boss with _damageSub still takes damage, but it shows the blocked effect
                    // instead of the normal one.
                    case "Boss":

                        _enemy = collision.GetComponent<enemy>();
                        if (_enemy.beProtected)
                        {
                            NumberPool.beProtectedBeHurtEffect.SetAttackEffect(GetRayPoint(collision));
                            _enemy.PlayAudio_Behurt(0);
                            return;
                        }
                        else
                        {
                            if (_enemy._damageSub)
                            {
                                NumberPool.beProtectedBeHurtEffect.SetAttackEffect(GetRayPoint(collision));
                                _enemy.PlayAudio_Behurt(0);
                            }
                            else
                            {
                                SetDamageEffect(_effectType, collision,_transform);
                            }
                        }
                        if (hitstop) { HitStop(); }
                        // Boss hits pass damageplus, while crew and egg hits pass 0.
                        _enemy.BeHurt(damage, _ifCritical, true, true, damageplus, true, _scDamage);
                        SendChargeAmout();
                        // A boss hit always becomes the player's lock target, whatever
                        // ableLockEnemy says.
                        CaraMove.instance._targetEnemyGameObject = collision.gameObject;
                        if (_bearRole > 0 && once)
                        {
                            Bear_Role(collision);
                        }
                        break;
                    // The knockback reactions are exclusive and checked in priority order:
                    // beat-fly first, then beat-back, then the special-attack control effect.
                    case "Crew":

                        _enemy = collision.GetComponent<enemy>();
                        if (_enemy.beProtected)
                        {
                            GameObject.Find("beProtectedBeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
                            _enemy.PlayAudio_Behurt(0);
                            return;
                        }
                        else
                        {
                            if (_ifBeatFly)
                            {
                                collision.GetComponent<Crew>().BeatFly();
                            }
                            else if (_ifBeatBack)
                            {
                                collision.GetComponent<Crew>().Fly();
                            }
                            else if (_ifSpecialAttack)
                            {
                                collision.GetComponent<Crew>().SetEnableControl_Behurt();
                            }
                            SetDamageEffect(_effectType, collision,_transform);
                            _enemy.BeHurt(damage, _ifCritical, true, true,0,true, _scDamage);
                            SendChargeAmout();
                            // Buffs are optional. Without a BuffSet the call throws, and the error
                            // is ignored.
                            try { buffSet.SetBuff(collision.gameObject); }
                            catch { }
                            // The target is changed only when locking is allowed or when nothing
                            // is locked yet.
                            if (ableLockEnemy || CaraMove.instance._targetEnemyGameObject == null)
                                CaraMove.instance._targetEnemyGameObject = collision.gameObject;
                        }
                        // Reached only for unprotected crew, because the protected branch returns
                        // early, so a blocked hit gets neither hit stop nor a follow-up.
                        if (hitstop) { HitStop(); }
                        if (_bearRole > 0 && once)
                        {
                            Bear_Role(collision);
                        }
                            
                        break;
                    case "Egg":
                        _enemy = collision.GetComponent<enemy>();
                        if (_enemy.beProtected)
                        {
                            GameObject.Find("beProtectedBeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
                            _enemy.PlayAudio_Behurt(0);
                            return;
                        }
                        else
                        {
                            // Beat-fly and beat-back both take away the egg's control for 3
                            // seconds. Any other hit makes the egg perform its area attack.
                            if (_ifBeatFly)
                            {
                                collision.GetComponent<Egg>().SetEnableControl_Behurt(3f);
                            }
                            else if (_ifBeatBack)
                            {
                                collision.GetComponent<Egg>().SetEnableControl_Behurt(3f);
                            }
                            else
                            {
                                collision.GetComponent<Egg>().DoAttack_Aoe();
                            }
                            SetDamageEffect(_effectType, collision, _transform);
                            _enemy.BeHurt(damage, _ifCritical, true, true, 0, true, _scDamage);
                            SendChargeAmout();
                            if (ableLockEnemy || CaraMove.instance._targetEnemyGameObject == null)
                                CaraMove.instance._targetEnemyGameObject = collision.gameObject;
                        }
                        if (hitstop) { HitStop(); }
                        if (_bearRole > 0 && once)
                        {
                            Bear_Role(collision);
                        }
                        break;
                    // Exploder and 'Others' targets skip the protection check and always use the
                    // plain effect variant.
                    case "Exploder":
                        SetDamageEffect(_effectType, collision,false);
                        collision.GetComponent<enemy>().BeHurt(damage, _ifCritical, true, false, 0, true, _scDamage);
                        SendChargeAmout();
                        if (hitstop) { HitStop(); }
                        if (_bearRole > 0 && once)
                        {
                            Bear_Role(collision);
                        }
                        break;
                    case "Others":
                        SetDamageEffect(_effectType, collision, false);
                        _enemy = collision.GetComponent<enemy>();
                        _enemy.BeHurt(damage, _ifCritical, true, false, 0, true, _scDamage);
                        SendChargeAmout();
                        // After the hit, an 'Others' target locks itself instead of being set as
                        // CaraMove's lock target.
                        _enemy.LockThis();
                        if (hitstop) { HitStop(); }
                        if (_bearRole > 0 && once)
                        {
                            Bear_Role(collision);
                        }
                        break;
                    default:
                        break;
                }
                break;
            case "Damage_Enemy":
                switch (collision.tag)
                {
                    case "Player":
                        Hurt(collision);
                        break;
                    // Errors from HurtFinish are swallowed for enemy attacks, but not for boss
                    // attacks.
                    case "Finish":
                        try
                        {
                            HurtFinish(collision);
                        }
                        catch
                        {
                        }
                        break;
                    default:
                        break;
                }
                break;
            case "Damage_Boss":
                switch (collision.tag)
                {
                    case "Player":
                        Hurt(collision);
                        break;
                    case "Finish":
                        HurtFinish(collision);
                        break;
                    case "Exploder":
                        try
                        {
                            // Each step is tried on its own, so a missing Exploder, DestoryThis or
                            // BuffSet skips only that step. Each try spawns the hit effect before
                            // its action, so up to three effects can appear.
                            GameObject.Find("BeHurtEffect_2").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
                            collision.GetComponent<Exploder>().Explosion();
                        }
                        catch
                        {
                        }
                        try
                        {
                            GameObject.Find("BeHurtEffect_2").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
                            collision.GetComponent<DestoryThis>().Destroy();
                        }
                        catch
                        {
                        }
                        try
                        {

                            GameObject.Find("BeHurtEffect_2").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
                            buffSet.SetBuff(collision.gameObject);
                        }
                        catch
                        {
                        }
                        break;
                    default:
                        break;
                }
                break;
            case "Heal_Player":
                // Healing matches the object's name rather than its tag, and passes negated damage
                // to BeHurt.
                switch (collision.name)
                {
                    case "Player":
                        CaraMove.instance.BeHurt(-damage, false, true, true, true, true, true, false);
                        break;
                }
                break;
            // Hitboxes with any other tag ignore all contacts.
            default:
                return;
        }

    }

    /// <summary>
    /// Spawns feedback prefab 4 at the target as another attackEffect. It carries _bearRole as its
    /// damage and the same critical flag, with combo charging turned off, so the follow-up feeds no
    /// gauge. once is cleared first, so later contacts skip this.
    /// </summary>
    private void Bear_Role(Collider2D collision)
    {
        once = false;
        GameObject feedBackPrefab = Preload_AttackEffectFeedBack.instance.GetFeedBack(4);
        GameObject bear = Instantiate(feedBackPrefab, collision.transform.position, Quaternion.Euler(0, 0, 0));
        bear.GetComponent<attackEffect>()._ifCritical = _ifCritical;
        bear.GetComponent<attackEffect>().damage = (_bearRole);
        bear.GetComponent<attackEffect>()._ableComboplus = false;
    }

    private void HitStop()
    {
        CaraMove.instance.HitStop();
    }

    /// <summary>
    /// A 'Finish' contact either goes through BeHurt with the ifseckill flag, or calls
    /// CaraMove.Finish.
    /// </summary>
    private void HurtFinish(Collider2D collision)
    {
        if (ifseckill)
        {
            CaraMove.instance.BeHurt(damage, _damage_Plus, true, false, false, true, true, ifseckill);
        }
        else
        {
            CaraMove.instance.Finish();
        }

    }


    /// <summary>
    /// ifseckill hits go straight to BeHurt and return, with no effects. A protected player only
    /// shows the blocked effect. Otherwise, the spawner becomes the fallback lock target and
    /// receives Reflex with the damage, and the player is hurt and possibly knocked back and
    /// buffed. The method then updates checkFloat, spawns or hides objects and plays a pooled hit
    /// effect.
    /// </summary>
    private void Hurt(Collider2D collision)
    {
        if (ifseckill)
        {
            CaraMove.instance.BeHurt(damage, _damage_Plus, true, false, false, true, true, ifseckill);
            return;
        }
        else
        {
            if (CaraMove.instance.beProtected)
            {
                GameObject.Find("beProtectedBeHurtEffect").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));
                return;
            }
            else
            {
                if (CaraMove.instance._targetEnemyGameObject == null) { CaraMove.instance._targetEnemyGameObject = _gameobjectBornThis; }
                CaraMove.instance.Reflex(_gameobjectBornThis, damage);
                CaraMove.instance.BeHurt(damage, _damage_Plus, true, true, true, true, true, false);
                if (_ifBeatBack)
                {
                    // Before BeatBack is called, the player's up axis is turned toward this
                    // hitbox, and checkFloat records AutoGetRotation for this object.
                    collision.transform.up = transform.position - collision.transform.position;
                    CaraMove.instance.checkFloat = CaraMove.instance.AutoGetRotation(gameObject);
                    CaraMove.instance.BeatBack(_beProtect);
                }
                try
                {
                    buffSet.SetBuff(collision.gameObject);
                }
                catch
                {
                }
            }
        }
        try
        {
            // This runs on every unprotected hit that is not ifseckill, and it replaces any
            // checkFloat value set in the beat-back branch above.
            CaraMove.instance.checkFloat = CaraMove.instance.AutoGetRotation();
        }
        catch
        {
            Debug.Log("did not find damage get from");
        }

        if (creatAfterHit != null)
        {
            GameObject created = Instantiate(creatAfterHit, transform.position, transform.rotation);
        }

        // These objects are hidden on each unprotected contact, and an empty array hides nothing.
        if (hideAfterHit.Length > 0)
        {
            foreach (var hideObject in hideAfterHit)
            {
                hideObject.SetActive(false);
            }
        }


        GameObject.Find("BeHurtEffect_2").GetComponent<NumberPool>().SetAttackEffect(GetRayPoint(collision));


    }
    /// <summary>
    /// Returns the point on this object's own collider closest to the target's position, keeping
    /// the target's z. For example, a target at (5,0,2) against a box spanning x 0 to 3 that covers
    /// y = 0 gives (3,0,2).
    /// </summary>
    public Vector3 GetRayPoint(Collider2D collider)
    {
        Vector2 dir = Physics2D.ClosestPoint(collider.transform.position, GetComponent<Collider2D>());
        Vector3 endPos = new Vector3(dir.x, dir.y, collider.transform.position.z);
        return endPos;
    }
    /// <summary>
    /// Same as above, but measured against any given collider instead of this object's.
    /// </summary>
    public static Vector3 GetRayPoint(Collider2D centre, Collider2D collider)
    {
        Vector2 dir = Physics2D.ClosestPoint(centre.transform.position, collider);
        Vector3 endPos = new Vector3(dir.x, dir.y, centre.transform.position.z);
        return endPos;
    }

    void AttackEffect(int perfabArray, Collider2D collider)
    {
        System.Random random = new System.Random();
        int Min = -180;
        int Max = 180;
        float number = random.Next(Min, Max);
        Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(perfabArray), GetRayPoint(collider), Quaternion.Euler(0, 0, number));
    }

    protected void CreatBear()
    {
    }

    /// <summary>
    /// Enables the single collider and the listed colliders. Each is guarded separately, so an
    /// unset _Collider2D does not stop the array loop. A null entry in the array ends the loop at
    /// that entry.
    /// </summary>
    protected void SetVisiable()
    {
        try
        {
            _Collider2D.enabled = true;
        }
        catch
        {
        }
        try
        {
            foreach (var collider in _Collider2Ds)
            {
                collider.enabled = true;
            }
        }
        catch
        {
        }

    }

    /// <summary>
    /// Updates the boss buff bar, found by its path under the main camera. Any icon for the given
    /// type and number is deleted first. Then type 0 with a nonzero number calls LevelUp, and every
    /// other case creates a new icon that is passed this object. Errors in either step are ignored.
    /// </summary>
    protected void BuffStart(int type, int number, float duration,int image)
    {
        GameObject BuffCanvas = GameObject.Find("Main Camera/CanvasCards/CanvasBuffs_Boss");
        BuffsControle buffsControle = BuffCanvas.GetComponent<BuffsControle>();

        try
        {
            buffsControle.DeleteIcon(type, number);
        }
        catch
        {
        }
        try
        {
            if (type == 0 && number != 0)
            {
                buffsControle.LevelUp(type, number, duration, image);
            }
            else
            {
                buffsControle.CreatIcon(type, number, duration, image, gameObject);
            }



        }
        catch
        {
        }
    }

    /// <summary>
    /// On destruction, the main collider is disabled, and errors such as an unset collider are
    /// ignored.
    /// </summary>
    private void OnDestroy()
    {
        try
        {
            _Collider2D.enabled = false;
        }
        catch
        {

        }
    }
}
