/*
 * Drives a 2D player character. Each frame it reads keyboard axes or joystick buttons, turns
 * toward the input or a locked target, moves in FixedUpdate, and walks a combo tree whose steps
 * spawn damage objects, missiles and card effects. InputT buffers a press, AttackOutPut picks the
 * next step and bumps _Combos, and AutoAttack plays that step once counta2 reaches cdAttack, or
 * ends the combo when nothing new came. FloatDamage draws critical, double and balance rolls from
 * pre-shuffled tables and scales them by talents and buffs. Awake loads Attacks before appending
 * card and role entries, which damage lookups reach at fixed offsets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
/// <summary>
/// One MonoBehaviour holds the whole player: input, movement, the combo tree, damage rolls, the
/// hand of cards, talents and HP. Awake stores this component in the static instance field, so
/// other scripts reach the player through CaraMove.instance, and a later Awake on another copy
/// replaces it.
/// </summary>
public class CaraMove : MonoBehaviour
{
    /// <summary>
    /// Awake points this at the component's own GameObject, which replaces any inspector value.
    /// </summary>
    [HideInInspector]
    public GameObject player;

    /// <summary>
    /// Cinemachine impulse source on the same object, fetched in Awake. When shakeWithCinemachine
    /// is true, ShakeCamera calls GenerateImpulse on it instead of tweening mainCamera.
    /// </summary>
    Cinemachine.CinemachineImpulseSource impulseSource;
    private Camera mainCamera;
    
    /// <summary>
    /// Maximum HP. LoadStatesForGamePlayer derives it from the saved base value and the talent
    /// factors. Heals in BeHurt clamp InfactHP to it, and ResetHpLimits builds the low, mid and
    /// high thresholds from it.
    /// </summary>
    [HideInInspector]
    public int HP;
    /// <summary>
    /// Scratch value. GetDamage stores each base damage it looks up here before returning it, so
    /// the field holds the last lookup and is not a stat.
    /// </summary>
    [HideInInspector]
    public int damage;
    /// <summary>
    /// Integer copies of the snapped keyboard axes, each -1, 0 or 1. GetHorizontalVertical keeps
    /// them in step with x and y; the joystick path leaves them untouched.
    /// </summary>
    [HideInInspector]
    public int _x;
    [HideInInspector]
    public int _y;
    /// <summary>
    /// Current HP. BeHurt lowers it on hits and raises it on negative damage up to HP, and Update's
    /// path through BeHurt calls Die when it reaches 0. LoadStates restores the saved value with HP
    /// as the fallback.
    /// </summary>
    public int InfactHP;
    /// <summary>
    /// When true, a hit passed to BeHurt with damage_plus set also stacks Damage_Plus and Auzhan.
    /// This is skipped when MonsterHanter has cleared Behurt_Damage_plus_mh or while the player is
    /// transformed.
    /// </summary>
    public bool Behurt_Damage_plus;
    bool Behurt_Damage_plus_mh = true;
    /// <summary>
    /// HP factor in LoadStatesForGamePlayer, where HP = base × (10 + bonuses) × this / 100. The
    /// value 10 leaves HP unchanged; LoadTalents lowers it to 2 with talent 8, which cuts HP to a
    /// fifth.
    /// </summary>
    int HP_Plus_MonsterHunter = 10;
    
    /// <summary>
    /// Units per second for straight moves. Move and Move_android multiply it by movePlus and the
    /// fixed step. ChangeMoveSpeed and SlowDown change it together with moveSpeed2.
    /// </summary>
    public float moveSpeed = 5f;
    /// <summary>
    /// Movement axes. The keyboard path snaps them to -1, 0 or 1. The joystick path stores analog
    /// values, which SetIsMove_android uses to tell a small deflection from a full one.
    /// </summary>
    [HideInInspector]
    public float y = 0;
    [HideInInspector]
    public float x = 0;
    /// <summary>
    /// Seconds after an attack before the next combo input is accepted: AbleCombo reopens the
    /// window once counta3 reaches this. CreatAttackEffect with destoryIt also uses it as the
    /// spawned object's lifetime.
    /// </summary>
    [HideInInspector]
    public float cdCombo;
    /// <summary>
    /// Seconds AutoAttack waits before acting again. When counta2 reaches this, a queued step
    /// plays; with nothing queued, the combo ends. AutoAttack also passes it to ControConudStart as
    /// the control lockout after an attack.
    /// </summary>
    [HideInInspector]
    public float cdAttack = 0.7f;

    /// <summary>
    /// Per-axis speed on diagonals, moveSpeed / 1.414, so a diagonal step is as long as a straight
    /// one. For example, 5 gives about 3.536 on each axis, and sqrt(2) × 3.536 ≈ 5.
    /// </summary>
    float moveSpeed2;

    /// <summary>
    /// Gates for walking, the AttackOutPut check and the combo window. Controle and AbleControl set
    /// them together, and AutoAttack clears them while an attack plays.
    /// </summary>
    bool ableMove;
    bool ableAttack;
    bool ableCombo;
    /// <summary>
    /// Die clears this flag. BeHurt then ignores all later hits and heals, because its whole body
    /// sits behind this check.
    /// </summary>
    bool ablebbehurt = true;

    /// <summary>
    /// Combo position. _normalType is the step in the four-hit normal chain (0 before any hit).
    /// _specialType and _uniqueType count special and unique follow-ups. _Combos counts queued
    /// steps. _attackType picks the AutoAttack branch: 1 normal, 2 special, 3 unique, 4 card, 6
    /// transform, 7 and 8 dash attacks. _attackArrayID is the Attacks index whose cooldowns the
    /// step uses.
    /// </summary>
    int _normalType = 0;
    int _specialType = 0;
    int _uniqueType = 0;
    int _Combos = 0;
    int _attackType = 0;
    int _attackArrayID = 0;
    /// <summary>
    /// True while an attack plays. SetIsMove and SetIsMove_android report idle while it is set.
    /// </summary>
    bool isAttack = false;

    /// <summary>
    /// Pooled spawners found in Start, for floating buff text and for afterimages.
    /// </summary>
    NumberPool BuffFly;
    NumberPool Ghosts;

    /// <summary>
    /// The player that ran Awake last; Awake sets it.
    /// </summary>
    public static CaraMove instance;

    /// <summary>
    /// Control lockout timer. ControConudStart zeroes it. ControlCoundDown adds frame time and
    /// gives control back through AbleControl(true) when it reaches controlCoundDownLimit.
    /// </summary>
    float controlCoundDown;
    float controlCoundDownLimit = 2f;
    bool ableCoundDown;
    /// <summary>
    /// Knockback state. pushSpeed falls by pushSpeed_a per second and reaches 0 exactly at
    /// pushTime, so the distance covered is speed × time / 2.
    /// </summary>
    float pushSpeed;
    float pushTime;
    float pushSpeed_a;
    /// <summary>
    /// PushDetalTime moves the player only while this is set. It clears the flag when pushCoundDown
    /// reaches pushTime.
    /// </summary>
    [HideInInspector]
    public bool ablePush = false;
    /// <summary>
    /// Once UnControle sets this, Update locks input and control every frame. No code in CaraMove
    /// clears it.
    /// </summary>
    bool _unControle;

    /// <summary>
    /// Selects the Cinemachine impulse over the DOTween camera shake in ShakeCamera.
    /// </summary>
    public bool shakeWithCinemachine = false;

    /// <summary>
    /// Set when a dodge starts. The dash-attack branches in AttackInput require it and clear it
    /// when they fire. StopDash and the end of the dodge lockout also clear it.
    /// </summary>
    bool isdash;
    /// <summary>
    /// Gate that allows one camera shake at a time; ResetShake reopens it.
    /// </summary>
    bool ableshake = true;
    /// <summary>
    /// Whether a dodge is allowed. StopFlashDash clears it for a given time and
    /// CannotDashCountaDown restores it; this is how each attack blocks dodging for a while.
    /// </summary>
    bool _ableDash = true;
    /// <summary>
    /// Marks a push started by Push02, so PushDetalTime can put the "Player" tag back when that
    /// push ends.
    /// </summary>
    bool _isUnique1;
    /// <summary>
    /// Elapsed time of the current push.
    /// </summary>
    float pushCoundDown;
    /// <summary>
    /// Dash state. dashSpeed drops by dashSpeed_a per second and reaches 0 at dashTime, so the
    /// distance covered is speed × time / 2.
    /// </summary>
    float dashSpeed;
    float dashTime;
    float dashSpeed_a;
    /// <summary>
    /// DashDetalTime moves the player forward only while this is set.
    /// </summary>
    [HideInInspector]
    public bool ableDash = false;
    float sampleDashSpeed;
    /// <summary>
    /// When set, the dash that is ending spawns the dash-attack finisher chosen by _dashType.
    /// </summary>
    bool _isSpecail2;
    /// <summary>
    /// Elapsed time of the current dash.
    /// </summary>
    float dashCoundDown;

    /// <summary>
    /// Timer, limit and running flag for the dodge lockout started by StopFlashDash.
    /// </summary>
    float cantDashCountaDown;
    float cantDashCountaDownLimit;
    bool _cantDashCountaDown;
    /// <summary>
    /// Set to 1 or 2 when a dash attack starts. At the end of the dash, DashDetalTime spawns
    /// type-22 effect 4 for 1, and effect 5 with a camera shake for 2. ResetType sets it back to 0.
    /// </summary>
    int _dashType;
    /// <summary>
    /// Dodge input switch. AbleControl(false) clears it and AbleControl(true) restores it.
    /// </summary>
    bool _ableDash_controle = true;
    /// <summary>
    /// Allows one dash attack of each kind per combo. AttackOutPut clears a flag when it uses that
    /// attack, and ResetType rearms both.
    /// </summary>
    bool dash01 = true;
    bool dash02 = true;

    /// <summary>
    /// Speed multiplier: 1 normally, and 1.4 after 1.5 s of steady movement (see MovePlus).
    /// </summary>
    float movePlus = 1f;
    
    /// <summary>
    /// Locked enemy, read by auto-aim, the missiles, ChainLightning, the Reflex fallback and the
    /// LockOn marker. AttackOutPut looks for a new one when it is missing or more than about 6.3
    /// units away (squared distance 40).
    /// </summary>
    public GameObject _targetEnemyGameObject;

    /// <summary>
    /// Forward lunge at constant speed for a limited time, run by NewMoveCoundDown. _stopNewMove
    /// true means no lunge is running.
    /// </summary>
    float _newMoveSpeed;
    float _newMoveLimit;
    bool _stopNewMove = true;

    /// <summary>
    /// Repeated-hit state for CiecleAttack: the attack kind and effect to respawn, the interval,
    /// the total span, the hits left and the elapsed time. _stopAttack true halts it.
    /// </summary>
    int _ciecleType;
    int _ciecleEffectArrayID;
    float _ciecleCoundDown;
    float _ciecleCoundDownLimit_0;
    float _ciecleCoundDownLimit_1;
    int _ciecleTimes;
    bool _stopAttack = true;

    /// <summary>
    /// Joystick direction vector. Its length follows the stick deflection, so joystick movement
    /// speed scales with it.
    /// </summary>
    Vector2 xy;
    /// <summary>
    /// Hand-card UI controller found in Start.
    /// </summary>
    CardsSystem cardsControle;
    /// <summary>
    /// Lets MovePlus set the sprint multiplier once per sprint; MovePlusCounta rearms it.
    /// </summary>
    bool once = true;
    /// <summary>
    /// Sprint tracking. moveplusCounta is the time since the last movement step, moveplusCounta_1
    /// the time spent moving, and countaGhost the fixed steps since the last sprint afterimage.
    /// </summary>
    bool ableMoveplus = false;
    float moveplusCounta = 0f;
    float moveplusCounta_1 = 0f;
    bool _movePlus = false;
    int countaGhost = 0;

    /// <summary>
    /// Gauge charge per hit. FloatDamage sets it from the balance roll through GetChargeAmout, and
    /// it is then copied onto spawned attacks, doubled or tripled for some kinds.
    /// </summary>
    int _chargeAmout = 0;
    /// <summary>
    /// Card points. Draw_cost raises them up to 7, and the first-card path in useHandCard spends
    /// them.
    /// </summary>
    int _cost;
    /// <summary>
    /// CheckHandCardCost sets this when the first hand card is affordable. InputHelp_special shows
    /// the card key only while it is true.
    /// </summary>
    bool ableUseCard = false;
    [HideInInspector]
    public bool ablemove_ski = true;

    /// <summary>
    /// Target z rotation in degrees. 0 faces up; in the keyboard mapping, negative angles turn
    /// right and positive ones turn left.
    /// </summary>
    float angle = 0;
    /// <summary>
    /// When set, a frame with no directional input makes GetRotation aim at _targetEnemyGameObject.
    /// AutoAttack and the flash cards set it briefly around their own aiming.
    /// </summary>
    bool AbleAutoGetAngle = false;
    /// <summary>
    /// Lets GetRotation change angle at all.
    /// </summary>
    bool ableAngle = true;
    public ControleType controleType = ControleType.key;
    /// <summary>
    /// PC and mobile share key's value, and Android and arrow share android's. Each switch on
    /// controleType in this class names key or android, so those cases also match the aliases.
    /// </summary>
    public enum ControleType
    {
        key,android,
        // Other spellings: mobile needs the keyboard's exact -1/0/1 axes, arrow the joystick's.
        PC = key, Android = android, mobile = key, arrow = android
    }
    
    /// <summary>
    /// Angle last applied by TurnAround. The Push01 family sets it to -1 after overwriting
    /// transform.up, so the next TurnAround sees a difference and restores the facing.
    /// </summary>
    public float checkFloat = 0;
    /// <summary>
    /// Character animator. Combo, dash and card code set its triggers, and hitstop freezes it by
    /// setting speed to 0.
    /// </summary>
    public Animator animator;
    Coroutine coroutine_setFrame;

    /// <summary>
    /// Deck cursor, deck ids from the save, and the ordered hand. Slot 0 of _handCards is the card
    /// that the first-card UseHandCard path plays.
    /// </summary>
    int _deckNumber = 0;
    int[] _deck = new int[16];
    List<int> _handCards = new List<int>();

    /// <summary>
    /// Lets AutoTurnAround apply the angle. Attacks clear it so the sprite holds its attack
    /// direction.
    /// </summary>
    bool ableTrunAround;
    /// <summary>
    /// Attack table. Save.LoadDataPath supplies the base entries, then Awake appends one entry per
    /// card and one per role. GetDamage and its siblings find normal hits at their own index,
    /// specials at 4 or at index + 2, uniques at + 12, cards at + 15 and roles at + 31.
    /// </summary>
    List<Attack> Attacks;

    /// <summary>
    /// Cursor into newchance50, wrapping after 99.
    /// </summary>
    int counta;
    /// <summary>
    /// _costs holds each card id's cost from the card data. _costs_copy holds each hand slot's full
    /// charge. _costs_handcard holds what is left to charge per slot, where 0 or less means the
    /// slot can be played. cards_enbale marks the slots the keys may fire.
    /// </summary>
    int[] _costs;
    int[] _costs_copy;
    int[] _costs_handcard;
    bool[] cards_enbale;
    /// <summary>
    /// Makes ResetHandCardsCosts size the per-slot arrays on its first call only.
    /// </summary>
    bool once_1 = true;
    
    /// <summary>
    /// Option 2: whether combo tips are drawn through InputTest.
    /// </summary>
    [HideInInspector]
    public bool _comboTips = false;
    /// <summary>
    /// Extra cost that AddCost adds on top of the first hand card's cost; useHandCard clears it
    /// after a play.
    /// </summary>
    int _Cost_bones;

    public GameObject _light;

    /// <summary>
    /// Roll parameters loaded by LoadStatesForGamePlayer. _criticalChance and _doubleChance are
    /// hits per 100 slots, and _balanceChance is the lowest balance percent. _maxChance is the
    /// length of the boolean tables.
    /// </summary>
    int _criticalChance;
    int _balanceChance;
    int _maxChance = 100;
    int _doubleChance = 100;
    /// <summary>
    /// The top of the balance range is 100 + 16 = 116 percent. With _balanceChance 84, the table
    /// holds 84 through 116, which is 33 values.
    /// </summary>
    int _balances = 16;
    /// <summary>
    /// Critical bonus in percent. GetCriticalModulus returns 100 + this, so 50 makes a critical hit
    /// 150 percent.
    /// </summary>
    int _criticalAmout = 50;

    /// <summary>
    /// Active roll tables. FloatDamage reads the slot at _chanceArrayNumber or _balanceArrayNumber.
    /// </summary>
    bool[] _critical;
    bool[] _double;
    int[] _balance;

    /// <summary>
    /// Spare tables. When the active table is used up, NextChance rotates them: active ← _1 ← _2 ←
    /// old active. The _3 arrays only hold a reference during the swap.
    /// </summary>
    bool[] _critical_1;
    bool[] _double_1;
    int[] _balance_1;

    bool[] _critical_2;
    bool[] _double_2;
    int[] _balance_2;

    bool[] _critical_3;
    bool[] _double_3;
    int[] _balance_3;

    /// <summary>
    /// Extra tables for the talent-11 buffs, with 6 critical and 7 double hits per 100. newchance50
    /// has 50 hits in 100 slots for DrawFixCost.
    /// </summary>
    bool[] _Newcritical;
    bool[] _Newdouble;
    bool[] newchance50;

    [HideInInspector]
    public bool[] RoleAble = new bool[16];

    /// <summary>
    /// Particle systems indexed by number: 2 shield, 3 FLASH, 4 SevenFLASH, 5 slow debuff, 6 and 8
    /// transform on and off, 7 and 9 for some specials. Awake stops them all through StopParticle.
    /// </summary>
    public ParticleSystem[] ParticleSystem;

    GameObject butterFly;
    bool butterFlyActive = false;
    public GameObject inputHlep;
    /// <summary>
    /// LockOn marker found in Start; Locking keeps it on the target.
    /// </summary>
    GameObject @object;
    /// <summary>
    /// 0.25 s cooldown shared by both butterfly attacks; resetbutterfly reopens it.
    /// </summary>
    bool ablebutterfly = true;
    /// <summary>
    /// True while the input help panel has not been created. SetCombosTips flips it as it creates
    /// or destroys the panel.
    /// </summary>
    bool ableinput = true;

    /// <summary>
    /// Input locks. Any of the first three blocks all attack, card and dodge input;
    /// LockAction_T1234 blocks only the transform and card keys.
    /// </summary>
    public bool LockAction = false;
    public bool LockAction_2 = false;
    public bool LockAction_3 = false;
    public bool LockAction_T1234 = false;

    int _amout1 = 0;
    Event _key;
    /// <summary>
    /// Kinds of buffered press that AttackOutPut acts on.
    /// </summary>
    enum InputType
    {
        none,dash,card,fir3,fire2,fire1,transform,dash01,dash02,card2,card3,card4
    }
    /// <summary>
    /// AttackInput_Button_android sets this from a UI button. AttackInput_android consumes it and
    /// puts it back to none at the end.
    /// </summary>
    [HideInInspector]
    public InputType_android _inputType_android = InputType_android.none;
    public enum InputType_android
    {
        none, dash, card, fir3, fire2, fire1, transform, dash01, dash02,card2,card3,card4
    }

    /// <summary>
    /// Buffer flag and timer. InputT keeps _inputType for about 0.1 s, so a press just before the
    /// combo window opens still counts.
    /// </summary>
    bool ablemaeinput = false;
    [HideInInspector]
    public bool _abletransform = false;

    /// <summary>
    /// Buffered press read by AttackOutPut. AttackInput resets it to none once the buffer has run
    /// out.
    /// </summary>
    InputType _inputType = InputType.none;
    /// <summary>
    /// Hand slot of the card queued through ComboSystem_card.
    /// </summary>
    int cardType = 0;

    /// <summary>
    /// Time since the combo window closed; AbleCombo reopens the window at cdCombo.
    /// </summary>
    float counta3;
    /// <summary>
    /// The player's own sprite and the sprite of a spriteShadow child. SetHPbarAction hides or
    /// shows both.
    /// </summary>
    SpriteRenderer _SpriteRenderer;
    SpriteRenderer _SpriteRenderer_Shadow;
    /// <summary>
    /// Count of played combo steps; AutoAttack adds one per step.
    /// </summary>
    public int _combos_counta;
    /// <summary>
    /// Spawn point for iceFire effect 4.
    /// </summary>
    public GameObject location15;
    /// <summary>
    /// Stack counters: plus counts focus stacks (fires) and spread counts ice stacks. Focus(false)
    /// and Spread(false) reset them to 0.
    /// </summary>
    int plus;
    int spread;
    /// <summary>
    /// The _Combos value of the last played step. AutoAttack plays a step when _Combos has moved
    /// past it.
    /// </summary>
    int n;
    /// <summary>
    /// Time since the last played step, compared with cdAttack in AutoAttack.
    /// CountaGeginAutoAttack(1) jumps it to cdAttack so a new step plays at once.
    /// </summary>
    float counta2;
    /// <summary>
    /// m lets AttackOutPut queue one step per combo window. m_1 drops below 1 when a card is
    /// queued, and m_3 is 0 while a transform is queued.
    /// </summary>
    int m = 1;
    int m_1 = 1;
    int m_2 = 1;
    int m_3 = 1;
    /// <summary>
    /// Whether Fire1 may continue the normal chain. A special or unique step clears it, and
    /// ResetType restores it.
    /// </summary>
    bool CantNormal = true;
    /// <summary>
    /// Focus damage in tenths, applied as (4 × plus + 10) / 10, so two stacks give 18/10.
    /// </summary>
    int focus_plus = 4;
    /// <summary>
    /// Every hit is scaled by damage_Bace / damage_Reference. The base comes from the save and the
    /// reference stays 96, so a base of 120 gives 1.25×.
    /// </summary>
    int damage_Bace = 96;
    int damage_Reference = 96;
    /// <summary>
    /// Combo damage percent, 100 by default. With talent 7, ChangeComboBones can change it; a hit
    /// in BeHurt resets it to 100.
    /// </summary>
    int comboBones = 100;
    /// <summary>
    /// Transform damage factor in tenths: 10 normally, 17 while transformed.
    /// </summary>
    int damage_transform = 10;
    bool _transform;

    /// <summary>
    /// Prefab tables for attacks and effects, indexed by the effect ids used in CreatAttackEffect,
    /// CreatTransEffect and CreatEffect.
    /// </summary>
    public GameObject[] normalArea;
    public GameObject[] specailArea;
    public GameObject[] uniqueArea;
    public GameObject[] cardsArea;
    public GameObject[] attackEffect;
    public GameObject[] RoleArea;
    public GameObject[] _transform_Effect;
    public GameObject[] _transform_Attack;
    public ParticleSystem arrow;
    public GameObject searchAttack;
    public GameObject searchAttack_big;
    public GameObject[] iceFireAttack;
    public GameObject[] iceFireEffect;
    public ParticleSystem[] fires;
    public ParticleSystem[] ices;
    public ParticleSystem[] firesDesapir;
    public ParticleSystem[] icesDesapir;

    /// <summary>
    /// Cursors into the active roll tables, advanced by NextChance.
    /// </summary>
    int _chanceArrayNumber;
    int _balanceArrayNumber;
    /// <summary>
    /// UI and pool references that Start looks up by name.
    /// </summary>
    CardsCharge gauges;
    TipsControle _tips_cardsName;
    BuffsControle Buffs;
    BuffsControle _buffs_permanent;
    BuffsControle _debuffs;
    NumberPool _damageFly;
    NumberPool _healFly;
    public HPbar _hpbar;
    /// <summary>
    /// Charger created by ResetEndless for talent 5.
    /// </summary>
    charging endless;
    /// <summary>
    /// Flags set by BuffStart types 1 and 5 with number 1. They let FloatDamage consult the
    /// talent-11 tables.
    /// </summary>
    bool _newCritical;
    bool _newDouble;

    /// <summary>
    /// Sets _unControle; from then on Update locks input and control every frame.
    /// </summary>
    public void UnControle()
    {
        _unControle = true;
    }
    /// <summary>
    /// Turns all control on or off at once. beProtected is set to the opposite, so disabling
    /// control also makes BeHurt ignore ordinary hits.
    /// </summary>
    public void Controle(bool i)
    {
        beProtected = !i;
        AbleCombo(i);
        AbleTrunAround(i);
        AbleMove(i);
        AbleAttack(i);
    }

    /// <summary>
    /// Restores current HP from PlayerPrefs, falling back to HP. Awake calls it after
    /// LoadStatesForGamePlayer, so HP is known by then.
    /// </summary>
    void LoadStates()
    {
        InfactHP = PlayerPrefs.GetInt("InfactHP", HP);
    }
    /// <summary>
    /// Speed and time of the jump lunge started by Jump through NewMove.
    /// </summary>
    public float _jumpSpeed;
    public float _jumpTime;
    /// <summary>
    /// Route gates for the combo tree, where 1 allows a route. Indices 0–2 and 3–5 gate the
    /// specials and uniques after normal hit 4, 6–8 and 9–11 those after hit 2, and 12 and 13 the
    /// Fire2 and Fire3 dash attacks.
    /// </summary>
    public int[] comboStates;
    /// <summary>
    /// Set by Jump so that NewMoveCoundDown shows the sprite again when the jump lunge ends.
    /// </summary>
    bool _ifUnique2 = false;
    /// <summary>
    /// Cycles through 0, 1 and 2 to pick the BuffterFlys_2 pattern.
    /// </summary>
    int counta_butterfly_2 = 0;
    /// <summary>
    /// Trail renderers for FLASH (index 0) and SevenFLASH (index 1); Awake turns them off.
    /// </summary>
    public TrailRenderer[] _flash;
    /// <summary>
    /// Order matters here. Attacks must be loaded before LoadingCardsDate and LoadingRolesDate
    /// append to it, in that order. Talents must load before stats because the HP formula reads the
    /// talent factors. Stats must load before ResetChances and LoadStates, because the tables and
    /// the HP fallback use them.
    /// </summary>
    void Awake()
    {
        butterflys = new List<MissileLaunch>();

        player = gameObject;

        try
        {
            impulseSource = GetComponent<Cinemachine.CinemachineImpulseSource>();
        }
        catch
        {
            print("Don't get CinemachineImpulseSource");

        }
        instance = this;
        ResetFlashTrails();
        healings = new List<damageing>();
        Attacks = Save.LoadDataPath();
        _SpriteRenderer = GetComponent<SpriteRenderer>();

        // GetComponentInChildren returns null when there is no spriteShadow child, and the chained
        // GetComponent would then throw; the catch leaves the shadow reference unset.
        try
        {
            _SpriteRenderer_Shadow = GetComponentInChildren<spriteShadow>().GetComponent<SpriteRenderer>();
        }
        catch { }
        StopParticle();
        moveSpeed2 = moveSpeed / 1.414f;
        // Controle(true) enables every control flag and clears beProtected.
        Controle(true);

        cdCombo = 0.35f;
        angle = transform.localRotation.z;

        LoadTalents();

        LoadingCardsDate();
        LoadingRolesDate();
        LoadCards();
        LoadStatesForGamePlayer();
        ResetChances();
        SetCombosTips();
        LoadStates();

        StopAllCoroutines();

        LoadRoleAble();
        LoadcomboStates();
        ResetNewChances_50();
    }
    /// <summary>
    /// Hits the shield still absorbs. BeHurt subtracts one per hit; at 0 it stops the shield
    /// particles and runs Shield_Boom.
    /// </summary>
    int _shield = 0;
    /// <summary>
    /// Re-reads talents and stats, rebuilds the thresholds, then refills HP. Setting InfactHP = HP
    /// and then healing 1 makes BeHurt clamp at full, which refreshes the HP bar and the talent
    /// buffs.
    /// </summary>
    public void ReloadStates()
    {
        LoadTalents();

        LoadStatesForGamePlayer();
        ResetHpLimits();
        // resettalents reapplies the talents 0.1 s later, after clearing the permanent buff bar.
        StartCoroutine(resettalents());
        InfactHP = HP; BeHurt(-1, false, true, true, true, true, true);
        StartCoroutine(ResetHPbar());
        
    }
    public void ReloadOption()
    {
       
        SetCombosTips();
        
    }
    /// <summary>
    /// Reloads the deck and replaces the first four hand cards with four fresh draws from the deck
    /// cursor. RemoveRange(0, 4) needs at least four cards in the hand.
    /// </summary>
    public void ReloadCards()
    {
        LoadCards();
        _handCards.RemoveRange(0, 4);
        for (int i = 0; i < 4; i++)
        {
            Draw();
        }
        ResetHandCardsCosts();
    }
    public GameObject _HPbar;
    [HideInInspector]
    public GameObject postProcess;
    /// <summary>
    /// Needs objects with these exact names and paths in the scene. GameObject.Find returns null
    /// otherwise, and the chained calls then throw.
    /// </summary>
    void Start()
    {
        postProcess = GameObject.Find("postProcess").transform.Find("postProcess_1").gameObject;
        postProcess.SetActive(false);
        Buffs = GameObject.Find("Main Camera/CanvasCards").transform.Find("CanvasBuffs").gameObject.GetComponent<BuffsControle>();
        _debuffs = GameObject.Find("Main Camera/CanvasCards").transform.Find("CanvasBuffs_1").gameObject.GetComponent<BuffsControle>();
        _buffs_permanent = GameObject.Find("Main Camera/CanvasCards").transform.Find("CanvasDeBuffs").gameObject.gameObject.GetComponent<BuffsControle>();
        gauges = CardsCharge.instance;
        _tips_cardsName = GameObject.Find("Main Camera/CanvasCards/Cards/Tips").GetComponent<TipsControle>();

        BuffFly = GameObject.Find("BuffFly").GetComponent<NumberPool>();
        Ghosts = NumberPool.ghost1;
        mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();
        _damageFly = GameObject.Find("criticalDamageFly").GetComponent<NumberPool>();
        _healFly = GameObject.Find("HealingFly").GetComponent<NumberPool>();

        @object = GameObject.Find("LockOn");
        cardsControle = GameObject.Find("Cards").GetComponent<CardsSystem>();

        // The saved hand is restored first, so the draws below only top it up to four.
        LoadAlltheHandCards();

        // Clears beProtected one second after Start.
        Invoke("Protect", 1f);
        ResetHpLimits();
        // resettalents waits 0.1 s. By then the hand drawn below exists, so its
        // ResetHandCardsCosts sizes the cost arrays to the full hand.
        StartCoroutine(resettalents());
        StartCoroutine(ResetHPbar());
        
        for (int i = 0; i < 4; i++)
        {
            Draw();
        }
        SetPlayerPosion();
    }
    /// <summary>
    /// Clears the permanent buff icons, reapplies each owned talent, and recomputes hand card
    /// costs, which talent 9 changes.
    /// </summary>
    IEnumerator resettalents()
    {
        yield return new WaitForSeconds(0.1f);
        _buffs_permanent.AllClear();
        ResetTalents();
        ResetHandCardsCosts();

    }

    /// <summary>
    /// Input is read before AttackOutPut, so a press can be queued in the same frame. AutoAttack
    /// runs after it, so a step queued now also plays now, because ComboSystem moves counta2 to
    /// cdAttack.
    /// </summary>
    void Update()
    {
        if (_unControle)
        {
            // Runs every frame, so it overrides anything that re-enabled control, such as the
            // ControlCoundDown timer.
            LockInput(true);
            Controle(false);
        }
        ControlCoundDown();
        AbleCombo();

        GetHorizontalVertical_total();
        AutoTurnAround();
        AttackOutPut();
        CannotDashCountaDown();
        AutoAttack();
        CiecleAtttackCoundDown();
        GhostCounta();
        MovePlusCounta();
    }



    /// <summary>
    /// Runs the movement and the animator move parameter for the chosen control scheme. FixedUpdate
    /// calls it, so movement uses Time.fixedDeltaTime.
    /// </summary>
    void Move_totral()
    {
        switch (controleType)
        {
            case ControleType.key:
                Move();
                SetIsMove();
                break;
            case ControleType.android:
                Move_android();
                SetIsMove_android();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Physics-rate work: movement, push and dash motion, the role hit windows, the attack lunge
    /// and the vampire heal tick.
    /// </summary>
    private void FixedUpdate()
    {
        Move_totral();
        PushDetalTime();
        DashDetalTime();
        CoundDown_Bear_Role();
        CoundDown_Trangle_Role();
        CoundDown_SevenFlash_Role();

        NewMoveCoundDown();

        VampireCountaDown();

    }
    /// <summary>
    /// Moves the LockOn marker after this frame's movement.
    /// </summary>
    private void LateUpdate()
    {
        Locking();
    }

    /// <summary>
    /// Passing true selects the DOTween camera shake; passing false selects the Cinemachine
    /// impulse.
    /// </summary>
    public void ChangeShakeToMaincamera(bool yes = true)
    {
        shakeWithCinemachine = !yes;
    }
    /// <summary>
    /// Shakes with a fixed strength of 0.2. The gate stays closed for 0.35 s whatever the duration.
    /// </summary>
    void ShakeCamera(float duration)
    {
        if (ableshake)
        {
            ableshake = false;
            StartCoroutine(ResetShake(0.35f));
            if (shakeWithCinemachine)
            {
                impulseSource.GenerateImpulse();
                return;
            }
            // DOTween shake arguments: duration, strength, vibrato 10, randomness 90, fade out.
            mainCamera.DOShakeRotation(duration, 0.2f, 10, 90, true);
        }
    }
    /// <summary>
    /// Same as above with a caller-given strength. Here the gate reopens 0.05 s after the shake's
    /// own duration.
    /// </summary>
    public void ShakeCamera(float duration,float strang)
    {
        if (ableshake)
        {
            ableshake = false;
            StartCoroutine(ResetShake(duration + 0.05f));
            if (shakeWithCinemachine)
            {
                impulseSource.GenerateImpulse();
                return;
            }
            mainCamera.DOShakeRotation(duration, strang, 10, 90, true);
        }
    }
    IEnumerator ResetShake(float duration=0.35f)
    {
        yield return new WaitForSeconds(duration);
        ableshake = true;
    }
    /// <summary>
    /// Counts the dodge lockout started by StopFlashDash. When it expires, dodging is allowed again
    /// and isdash is cleared, which also closes the window for dash attacks.
    /// </summary>
    void CannotDashCountaDown()
    {
        if (_cantDashCountaDown)
        {
            if(cantDashCountaDown >= cantDashCountaDownLimit)
            {
                _cantDashCountaDown = false;
                _ableDash = true;
                cantDashCountaDown = 0;
                isdash = false;
            }
            else
            {
                cantDashCountaDown += Time.deltaTime;
            }
        }
    }
    /// <summary>
    /// Blocks dodging for duration seconds and restarts the timer. Each played attack in AutoAttack
    /// calls it with its own duration, from 0.1 s to 0.9 s.
    /// </summary>
    void StopFlashDash(float duration)
    {
        _ableDash = false;
        cantDashCountaDownLimit = duration;
        cantDashCountaDown = 0;
        _cantDashCountaDown = true;
    }
    /// <summary>
    /// Per-frame input read for the active scheme: the axes first, then the attack buttons, then
    /// the facing angle from those axes.
    /// </summary>
    void GetHorizontalVertical_total()
    {
        switch (controleType)
        {
            case ControleType.key:
                GetHorizontalVertical();
                AttackInput();
                GetRotation_key();
                break;
            case ControleType.android:
                GetHorizontalVertical_android();
                AttackInput_android();
                GetRotation_android();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Snaps each raw axis to -1, 0 or 1 with a 0.2 dead zone. For example, raw 0.5 gives 1, -0.1
    /// gives 0 and -0.3 gives -1.
    /// </summary>
    void GetHorizontalVertical()
    {
        x = (float)Input.GetAxisRaw("Horizontal");
        y = (float)Input.GetAxisRaw("Vertical");
        if (x > 0.2f)
        {
            x = 1f;
            _x = 1;
        }
        else
        {
            if (x < -0.2)
            {
                x = -1f;
                _x = -1;
            }
            else
            {
                x = 0f;
                _x = 0;
            }
        }
        if (y > 0.2f)
        {
            y = 1f;
            _y = 1;
        }
        else
        {

            if (y < -0.2)
            {
                y = -1f;
                _y = -1;
            }
            else
            {
                y = 0f;
                _y = 0;
            }
        }
    }
    /// <summary>
    /// Copies the joystick's analog axes and direction. No dead zone or snapping is applied here.
    /// </summary>
    void GetHorizontalVertical_android()
    {
        x = FloatingJoystick.instance.Horizontal;
        y = FloatingJoystick.instance.Vertical;
        xy = FloatingJoystick.instance.Direction;
    }
    /// <summary>
    /// Sprint build-up, called on each moving fixed step. After 1.5 s of movement, movePlus becomes
    /// 1.4. From then on, every sixth step leaves an afterimage, which is 0.12 s apart at Unity's
    /// default 0.02 s step.
    /// </summary>
    void MovePlus()
    {
        if (moveplusCounta_1 >= 1.5f)
        {
            if (once)
            {
                _movePlus = true;
                once = false;
                movePlus = 1.4f;
            }

            countaGhost++;
            if (countaGhost > 5)
            {
                countaGhost = 0;
                NumberPool.ghost1.SetGhost(transform.position, transform.rotation, _SpriteRenderer.sprite);
            }

        }
        else {
            moveplusCounta_1 += Time.fixedDeltaTime;
        }
    }
    /// <summary>
    /// Marks that movement happened this step, which resets the idle timer, then advances the
    /// sprint build-up.
    /// </summary>
    void StartMovePlus()
    {
        moveplusCounta = 0;
        ableMoveplus = true;
        MovePlus();
    }

    /// <summary>
    /// Ends the sprint when no movement step has come for more than 0.1 s. The build-up, the
    /// multiplier and the flags go back to their start values.
    /// </summary>
    void MovePlusCounta()
    {
        if (ableMoveplus)

        {

            if (moveplusCounta > 0.1f)
            {
                moveplusCounta = 0;

                ableMoveplus = false;
                moveplusCounta_1 = 0;
                movePlus = 1f;
                once = true;
                _movePlus = false;
                return;
            }
            moveplusCounta += Time.deltaTime;
        }
    }

    /// <summary>
    /// Keyboard movement in world space. Diagonals use moveSpeed2, so both axes together cover
    /// moveSpeed. A ray on layer 21 along the facing (transform.up) cancels the step when it hits
    /// within the step's length. TurnAround keeps the facing on the input direction while turning
    /// is enabled.
    /// </summary>
    void Move()
    {
        if (ableMove && ablemove_ski)
        {

            if ((x != 0 && y != 0))
            {

                if (CheckDashDistance(moveSpeed2 * movePlus * Time.fixedDeltaTime) == false)
                {
                    transform.Translate(Vector3.up * y * moveSpeed2 * movePlus * Time.fixedDeltaTime, Space.World);
                    transform.Translate(Vector3.right * x * moveSpeed2 * movePlus * Time.fixedDeltaTime, Space.World);
                }
                StartMovePlus();

            }
            else
            {
                if ((x != 0 || y != 0))
                {

                    if (CheckDashDistance(moveSpeed * movePlus * Time.fixedDeltaTime) == false)
                    {
                        transform.Translate(Vector3.up * y * moveSpeed * movePlus * Time.fixedDeltaTime, Space.World);
                        transform.Translate(Vector3.right * x * moveSpeed * movePlus * Time.fixedDeltaTime, Space.World);
                    }
                    StartMovePlus();
                }
            }
        }
    }
    /// <summary>
    /// Joystick movement along the joystick direction, whose length scales the speed. It uses the
    /// same forward ray check on layer 21 and the same sprint tracking.
    /// </summary>
    void Move_android()
    {
        if (ableMove && ablemove_ski)
        {

            if ((x != 0 || y != 0))
            {

                if (CheckDashDistance(moveSpeed *  movePlus * Time.fixedDeltaTime) == false)
                {
                    transform.Translate((Vector3)(xy * moveSpeed * movePlus * Time.fixedDeltaTime), Space.World);
                }
                StartMovePlus();
            }
        }
    }
  
    void ChangeMoveSpeed(float speed)
    {
        moveSpeed = speed;
        moveSpeed2 = speed / 1.414f;

    }
    void AbleMove(bool i)
    {
        ableMove = i;
    }
    void AbleAngel(bool i)
    {
        ableAngle = i;
    }

    /// <summary>
    /// Freezes the animator for 0.1 s. While one freeze runs, further calls are ignored.
    /// </summary>
    public void HitStop()
    {
        if (able_hitstop)
        {
            able_hitstop = false;
            StartCoroutine(hitstop());
        }
        
    }
    bool able_hitstop = true;
    IEnumerator hitstop()
    {
        animator.speed = 0f;
        yield return new WaitForSeconds(0.1f);
        able_hitstop = true;
        animator.speed = 1f;
    }
    /// <summary>
    /// Routes the facing update to the active scheme. AutoAttack, Push02_dash and the flash cards
    /// call it directly to aim before acting.
    /// </summary>
    void GetRotation()
    {
        switch (controleType)
        {
            case ControleType.key:
                GetRotation_key();
                break;
            case ControleType.android:
                GetRotation_android();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Maps the snapped axes to eight angles: up 0, up-right -45, right -90, down-right -135, down
    /// 180, and the mirrored positive values on the left. With no input and AbleAutoGetAngle set,
    /// it aims at the target. The catch leaves angle unchanged when there is no target.
    /// </summary>
    void GetRotation_key()
    {

        if (ableAngle)
        {
            if (x > 0)
            {

                if (y > 0)
                {
                    angle = -45;
                }
                else
                {
                    if (y < 0)
                    {
                        angle = -135;
                    }
                    else
                    {
                        angle = -90;
                    }
                }



            }
            else
            {

                if (x < 0)
                {

                    if (y > 0)
                    {
                        angle = 45f;
                    }
                    else
                    {
                        if (y < 0)
                        {
                            angle = 135f;
                        }
                        else
                        {
                            angle = 90f;
                        }
                    }


                }
                else
                {
                    if (y != 0)
                    {
                        if (y > 0)
                        {
                            angle = 0;
                        }
                        else
                        {
                            if (y < 0)
                            {
                                angle = 180;
                            }

                        }
                    }
                    else
                    {
                        try
                        {
                            if (AbleAutoGetAngle)
                            {
                                angle = AutoGetRotation();
                            }

                        }
                        catch { }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Joystick facing. With the stick centred it may aim at the target as above. Otherwise it
    /// takes the joystick's angle, negated when x &gt; 0 to match the sign the keyboard mapping
    /// gives rightward facing.
    /// </summary>
    void GetRotation_android()
    {
        if (ableAngle)
        {
            if (x == 0 && y == 0)
            {
                try
                {
                    
                    if (AbleAutoGetAngle)
                    {
                        angle = AutoGetRotation();
                    }
                }
                catch { }
            }
            else
            {
                if (x > 0)
                {
                    try
                    {
                        angle = -FloatingJoystick.instance.angle;
                    }
                    catch { }
                }
                else
                {
                    try
                    {
                        angle = FloatingJoystick.instance.angle;
                    }
                    catch { }
                }
            }
        }
    }
    /// <summary>
    /// True when the stored angle equals the current one, meaning there is nothing new to apply.
    /// </summary>
    bool RotationChanged()
    {

        return checkFloat == angle;
    }

    /// <summary>
    /// Sets the isMove animator integer: 2 while sprinting, 1 when walking with control and no
    /// attack running, 0 otherwise.
    /// </summary>
    void SetIsMove()
    {
        if (movePlus > 1f)
        {
            animator.SetInteger("isMove", 2);
        }
        else
        {
            if (ableMove && !isAttack)
            {
                if (x != 0 || y != 0)
                {
                    animator.SetInteger("isMove", 1);
                }
                else
                {

                    animator.SetInteger("isMove", 0);
                }


            }
            else
            {
                animator.SetInteger("isMove", 0);
            }
        }

    }
    /// <summary>
    /// Same as SetIsMove, plus 3 for a small stick deflection. x² + y² below 0.25 means a length
    /// under 0.5, so x = y = 0.3 (giving 0.18) yields 3.
    /// </summary>
    void SetIsMove_android()
    {

        if (movePlus > 1f)
        {
            animator.SetInteger("isMove", 2);
        }
        else
        {
            if (ableMove && !isAttack)
            {
                if (x != 0 || y != 0)
                {
                    if ((x * x + y * y )>= 0.25f)
                    {
                        animator.SetInteger("isMove", 1);
                    }
                    else
                    {
                        animator.SetInteger("isMove", 3);
                    }
                }
                else
                {

                    animator.SetInteger("isMove", 0);
                }


            }
            else
            {
                animator.SetInteger("isMove", 0);
            }
        }

    }
    /// <summary>
    /// Applies angle while turning is enabled. Attacks clear ableTrunAround so the sprite keeps its
    /// attack facing.
    /// </summary>
    void AutoTurnAround()
    {

        if (ableTrunAround)
        {
            TurnAround();
        }
    }
    /// <summary>
    /// Variant used by the flash dashes; it adds 5 degrees to the applied rotation.
    /// </summary>
    void AutoTurnAround_for7sFlash()
    {

        if (ableTrunAround)
        {
            TurnAround(5);
        }
    }
    /// <summary>
    /// Writes the rotation only when angle differs from checkFloat, so repeated frames with the
    /// same input leave transform.rotation alone.
    /// </summary>
    void TurnAround(float angle_correct = 0)
    {
        if (!RotationChanged())
        {

            transform.rotation = Quaternion.Euler(0f, 0, angle + angle_correct);
            checkFloat = angle;
        }
    }
    void AbleTrunAround(bool i)
    {
        ableTrunAround = i;
    }

    void AbleCombo(bool i)
    {
        ableCombo = i;
    }
    void AbleAttack(bool i)
    {
        ableAttack = i;
    }

    /// <summary>
    /// Adds one Attacks entry per role card. They go after the card entries, so GetDamage type 5
    /// reaches role k at index k + 31.
    /// </summary>
    void LoadingRolesToAttacks()
    {
        int a = cards_Role.Count;
        for (int i = 0; i < a; i++)
        {
            Attacks.Add(new Attack(0, cards_Role[i].GetMaeTime(), cards_Role[i].GetUshiroTime(), cards_Role[i].GetAtk()
            , 0,"cards_Role", cards_Role[i].GetIfBeatBack(), cards_Role[i].GetifBeatFly()));
        }
    }
    /// <summary>
    /// Role data, built in code with one entry.
    /// </summary>
    List<Card> cards_Role = new List<Card>();
    void LoadingRolesDate()
    {
        cards_Role.Add(new Card("Shield_Role", "foward attack", 0, 409, 0, 1f, 1f, false, false));
        LoadingRolesToAttacks();
    }

    /// <summary>
    /// Adds one Attacks entry per card after the entries loaded from the save. GetDamage type 4 and
    /// CastCard find card k at index k + 15, so this relies on the loaded list holding 15 entries.
    /// </summary>
    void LoadingCardsToAttacks()
    {
        int a = cards.Count;
        for (int i = 0; i < a; i++)
        {
            Attacks.Add(new Attack(0, cards[i].GetMaeTime(), cards[i].GetUshiroTime(), cards[i].GetAtk()
                , 0, "cards",cards[i].GetIfBeatBack(), cards[i].GetifBeatFly()));
        }
    }

    List<Card> cards = new List<Card>();
    /// <summary>
    /// Loads the card data, appends its attacks, and copies each card's cost into _costs by card
    /// id.
    /// </summary>
    void LoadingCardsDate()
    {
        cards = Save.LoadDataPath_Cards("Savedate_cards");
        LoadingCardsToAttacks();
        GetCardsCost();
    }
    /// <summary>
    /// _costs gets one slot per card in the data, indexed by card id.
    /// </summary>
    void GetCardsCost()
    {

        int cardsamout = cards.Count;
        _costs = new int[cardsamout];
        for (int i = 0; i < cardsamout; i++)
        {
            _costs[i] = cards[i].GetCost();
        }

    }

    [HideInInspector]
    public bool _helptTips = true;
    [HideInInspector]
    public bool _inputABC = true;
    /// <summary>
    /// Applies saved options: index 2 turns on combo tips, 12 the input help panel, and 13 digit
    /// labels instead of letters. Each read sits in its own try, so a failed read keeps that
    /// field's current value.
    /// </summary>
    void SetCombosTips()
    {
        try
        {
            if (Save.LoadDataPath_IntArray("Options")[2] == 1)
            {
                _comboTips = true;
            }
            else
            {
                _comboTips = false;
            }
        }
        catch { }

        try
        {
            if (Save.LoadDataPath_IntArray("Options")[12] == 1)
            {
                _helptTips = true;
                // ableinput tracks whether the panel exists, so repeated calls create it once and
                // destroy it once.
                if (ableinput)
                {
                    ableinput = false;
                    Instantiate(inputHlep, Camera.main.transform);
                }

            }
            else
            {
                if (!ableinput)
                {
                    ableinput = true;
                    Destroy(GameObject.Find("Main Camera/InputKey-help(Clone)"));

                }
                _helptTips = false;
            }
        }
        catch { }


        try
        {
            if (Save.LoadDataPath_IntArray("Options")[13] == 1)
            {
                _inputABC = true;

            }
            else
            {
                _inputABC = false;
            }
        }
        catch { }

    }
    /// <summary>
    /// Starts a new combo tip row when tips are on. The combo-ending paths, Resetcombos and
    /// StopAttack, call it.
    /// </summary>
    void SetComboTips()
    {


        if (_comboTips)
        {
            InputTest.instance.CreatFather();
        }
    }
    /// <summary>
    /// Adds one key label to the current tip row when tips are on.
    /// </summary>
    void SetKeyTips(string key)
    {
        if (_comboTips)
        {
            InputTest.instance.CreatChildren(key);
        }
    }
    void SetButterFlyAction(bool Fire = true)
    {
        if (butterFlyActive)
        {
            if (Fire)
            {
                try
                {
                    butterFly.GetComponent<LockingMissile>().StartMove(false);
                }
                catch { }

                try
                {
                    if (_targetEnemyGameObject != null)
                    {
                        butterFly.GetComponent<MissileLaunch>().AutoFire(_targetEnemyGameObject);
                    }
                }
                catch
                {
                    
                }

            }
            else
            {
                try
                {

                    butterFly.GetComponent<MissileLaunch>().AutoFire(false);
                    butterFly.GetComponent<LockingMissile>().StartMove(true);

                }
                catch { }
            }
        }

    }

    /// <summary>
    /// Buffers a press, which AttackOutPut sees until the 0.1 s buffer runs out. Within one input
    /// pass, a later matching check overwrites an earlier one.
    /// </summary>
    void InputT(InputType input)
    {

        _inputType = input;
        ablemaeinput = true;
        maeinputCounta = 0.1f;
    }
    /// <summary>
    /// Clears the pending button, so later checks in the same AttackInput_android call no longer
    /// see it, then buffers the mapped press.
    /// </summary>
    void InputT_android(InputType input)
    {
        _inputType_android = InputType_android.none;
        InputT(input);
    }


    /// <summary>
    /// Lock setters for the input gates checked in AttackInput and AttackInput_android.
    /// </summary>
    [HideInInspector]
    public void LockInput(bool close)
    {

        LockAction = close;
    }
    public void LockInput_2(bool close)
    {

        LockAction_2 = close;
    }
    public void LockInput_3(bool close=true)
    {

        LockAction_3 = close;
    }
    public void LockInput_T1234(bool close)
    {
        LockAction_T1234 = close;
    }
    bool _nextcard_anima = true;
    float maeinputCounta = 0.1f;
    /// <summary>
    /// Keyboard attack input. It first ages the buffer; one frame after the buffer runs out,
    /// _inputType drops to none. GetAxisRaw reports held buttons, so holding a key rebuffers it
    /// every frame.
    /// </summary>
    void AttackInput()
    {
        if (ablemaeinput)
        {
            if (maeinputCounta <= 0)
            {
                ablemaeinput = false;
            }
            maeinputCounta -= Time.deltaTime;
        }
        else
        {
            _inputType = InputType.none;
        }
        if (!LockAction && !LockAction_2 && !LockAction_3)
        {
            if (!LockAction_T1234)
            {
                // Transform and card keys. A card key counts only when ResetHandCardsCosts has
                // enabled its slot.
                if (Input.GetAxisRaw("Transform") > 0)
                {
                    
                    InputT(InputType.transform);
                }
                if (Input.GetAxisRaw("Skill1") > 0 && cards_enbale[0])
                {
                    InputT(InputType.card);
                }
                if (Input.GetAxisRaw("Skill2") > 0 && cards_enbale[1])
                {
                    InputT(InputType.card2);
                }
                if (Input.GetAxisRaw("Skill3") > 0 && cards_enbale[2])
                {
                    InputT(InputType.card3);
                }
                if (Input.GetAxisRaw("Skill4") > 0 && cards_enbale[3])
                {
                    InputT(InputType.card4);
                }
            }


            // Fire3 and Fire2 continue the chain as unique and special only after a normal hit.
            if (Input.GetAxisRaw("Fire3") > 0 && _normalType != 0)
            {
                InputT(InputType.fir3);
            }
            if (Input.GetAxisRaw("Fire2") > 0 && _normalType != 0)
            {
                InputT(InputType.fire2);
            }
            // Fire1 and the dash attacks are accepted while CantNormal is true, that is, before
            // any special or unique step in this combo.
            if (CantNormal)
            {
                // Dash attack, after a dodge with no normal hit yet. Fire3 skips the waits: it
                // ends the control lockout and the combo window at once, sets _inputType directly,
                // and runs AttackOutPut and AutoAttack in this frame. The dash01 value leads to
                // ComboSystem_dash02.
                if (Input.GetAxisRaw("Fire3") > 0 && _normalType == 0 && comboStates[13] == 1 && isdash)
                {

                    isdash = false;
                    controlCoundDown = controlCoundDownLimit;
                    ControlCoundDown();
                    counta3 = cdCombo;
                    AbleCombo();
                    _inputType = InputType.dash01;


                    AttackOutPut();
                    AutoAttack();


                }

                // Fire2 counterpart, gated by comboStates[12]; the dash02 value leads to
                // ComboSystem_dash01.
                if (Input.GetAxisRaw("Fire2") > 0 && _normalType == 0 && comboStates[12] == 1 && isdash)
                {

                    isdash = false;
                    controlCoundDown = controlCoundDownLimit;
                    ControlCoundDown();
                    counta3 = cdCombo;
                    AbleCombo();
                    _inputType = InputType.dash02;


                    AttackOutPut();
                    AutoAttack();
                }

                if( Input.GetAxisRaw("Fire1") > 0)
                {

                    InputT(InputType.fire1);


                }
            }

            // Before any normal hit, Fire3 and Fire2 also launch the butterfly attacks, which
            // share one 0.25 s cooldown.
            if (_normalType == 0)
            {
                if (Input.GetAxisRaw("Fire3") > 0)
                {
                    ButterFly();
                }
                else
                {
                    if (Input.GetAxisRaw("Fire2") > 0)
                    {
                        BuffterFlys_2();
                    }
                }

            }


            //回避
            if (_ableDash_controle)
            {
                // GetButtonDown fires once per press, and the dodge also needs _ableDash, which
                // attacks clear for a while through StopFlashDash.
                if (_ableDash && Input.GetButtonDown("Dash"))
                {

                    Push02_dash();

                }
            }
        }
    }



    /// <summary>
    /// UI button entry point. It maps button ids 1–11 to a pending press and handles it at once;
    /// other ids leave the pending value as it was.
    /// </summary>
    public void AttackInput_Button_android(int i)
    {
        switch (i)
        {
            case 1:
                _inputType_android = InputType_android.dash;
                break;
            case 2:
                _inputType_android = InputType_android.card;
                break;
            case 3:
                _inputType_android = InputType_android.fir3;
                break;
            case 4:
                _inputType_android = InputType_android.fire2;
                break;
            case 5:
                _inputType_android = InputType_android.fire1;
                break;
            case 6:
                _inputType_android = InputType_android.transform;
                break;
            case 7:
                _inputType_android = InputType_android.dash01;
                break;
            case 8:
                _inputType_android = InputType_android.dash02;
                break;
            case 9:
                _inputType_android = InputType_android.card2;
                break;
            case 10:
                _inputType_android = InputType_android.card3;
                break;
            case 11:
                _inputType_android = InputType_android.card4;
                break;
            default:
                break;
        }
        AttackInput_android();
    }

    /// <summary>
    /// Joystick-scheme attack input, with the same checks as AttackInput but driven by the pending
    /// button. It also runs from Update each frame.
    /// </summary>
    void AttackInput_android()
    {
        if (ablemaeinput)
        {
            if (maeinputCounta <= 0)
            {
                ablemaeinput = false;
            }
            maeinputCounta -= Time.deltaTime;
        }
        else
        {
            _inputType = InputType.none;
        }
        if (!LockAction && !LockAction_2 && !LockAction_3)
        {
            if (!LockAction_T1234)
            {
                if (_inputType_android==InputType_android.transform)
                {
                    InputT_android(InputType.transform);
                }
                if (_inputType_android==InputType_android.card && cards_enbale[0])
                {
                    InputT_android(InputType.card);
                }
                if (_inputType_android==InputType_android.card2 && cards_enbale[1])
                {
                    InputT_android(InputType.card2);
                }
                if (_inputType_android==InputType_android.card3 && cards_enbale[2])
                {
                    InputT_android(InputType.card3);
                }
                if (_inputType_android==InputType_android.card4 && cards_enbale[3])
                {
                    InputT_android(InputType.card4);
                }
            }


            if (_inputType_android==InputType_android.fir3 && _normalType != 0)
            {
                InputT_android(InputType.fir3);
            }
            if (_inputType_android==InputType_android.fire2 && _normalType != 0)
            {
                InputT_android(InputType.fire2);
            }

            if (_inputType_android==InputType_android.fir3 && comboStates[13] == 1 && isdash)
            {

                isdash = false;
                controlCoundDown = controlCoundDownLimit;
                ControlCoundDown();
                counta3 = cdCombo;
                AbleCombo();
                _inputType = InputType.dash01;
                AttackOutPut();
                AutoAttack();


            }

            if (_inputType_android==InputType_android.fire2 && comboStates[12] == 1 && isdash)
            {

                isdash = false;
                controlCoundDown = controlCoundDownLimit;
                ControlCoundDown();
                counta3 = cdCombo;
                AbleCombo();

                _inputType = InputType.dash02;

                AttackOutPut();
                AutoAttack();
            }

            if (_inputType_android==InputType_android.fire1 && CantNormal)
            {
                InputT_android(InputType.fire1);
            }

            if (_normalType == 0)
            {
                if (_inputType_android==InputType_android.fir3)
                {
                    ButterFly();
                }
                else
                {
                    if (_inputType_android==InputType_android.fire2)
                    {
                        BuffterFlys_2();
                    }
                }

            }


            //回避
            if (_ableDash_controle)
            {
                if (_ableDash )
                {
                    if ( _inputType_android==InputType_android.dash)
                    {
                        Push02_dash();
                    }


                }
            }
        }
        // The press is consumed here whatever happened above, so one button press acts in one
        // call.
        _inputType_android = InputType_android.none;
    }


    /// <summary>
    /// Turns a buffered press into the next combo step. It acts only while attacking and the combo
    /// window are enabled and m is 1, so at most one step is queued per window. The step itself
    /// plays later, in AutoAttack.
    /// </summary>
    void AttackOutPut()
    {

        #region baket




        if (ableAttack && ableCombo)
        {


            if (m == 1)
            {
                // Looks for a target when there is none or it is more than about 6.3 units away.
                // The search is skipped while Time.timeScale is 0.
                if (Time.timeScale != 0)
                {
                    if (_targetEnemyGameObject == null)
                    {
                        SearchEnemy();
                    }
                    else
                    {
                        if ((_targetEnemyGameObject.transform.position - transform.position).sqrMagnitude >= 40f)
                        {
                            SearchEnemy();
                        }
                    }
                }





                switch (_inputType)
                {




                    // Dash attacks, each usable once per combo through the dash01 and dash02
                    // flags.
                    case InputType.dash01:
                        if (dash01)
                        {
                            print("input is input");
                            dash01 = false;
                            ComboSystem_dash02();
                        }
                        break;
                    case InputType.dash02:
                        if (dash02)
                        {
                            print("input is input");
                            dash02 = false;
                            ComboSystem_dash01();
                        }
                        break;



                    // Transform is queued once, while m_3 is 1 and _abletransform is set.
                    case InputType.transform:
                        if (m_3 == 1 && _abletransform)
                        {
                            m_3 = 0;

                            Debug.Log("Transform");
                            ComboSystem(6);
                        }
                        break;

                    // A card slot can be queued only when its remaining charge is 0 or less. The
                    // try covers a hand shorter than the slot and cost arrays that are not built
                    // yet.
                    case InputType.card:

                        try
                        {
                            if (_costs_handcard[0] <= 0)
                            {
                                m_1--;
                                ComboSystem_card(0);
                            }
                        }
                        catch { }
                        break;
                    case InputType.card2:

                        try
                        {
                            if (_costs_handcard[1] <= 0)
                            {
                                m_1--;
                                ComboSystem_card(1);
                            }
                        }
                        catch { }

                        break;
                    case InputType.card3:

                        try
                        {
                            if (_costs_handcard[2] <= 0)
                            {
                                m_1--;
                                ComboSystem_card(2);
                            }
                        }
                        catch { }

                        break;
                    case InputType.card4:

                        try
                        {
                            if (_costs_handcard[3] <= 0)
                            {
                                m_1--;
                                ComboSystem_card(3);
                            }
                        }
                        catch { }
                        break;



                    // Unique follow-up, allowed after normal hit 2 or 4 while fewer than three
                    // specials were used. _uniqueType picks the next unique (1, 2, 3), each behind
                    // its comboStates gate: normal 2 uses gates 9–11 and normal 4 uses gates 3–5.
                    case InputType.fir3:
                        if (_normalType != 0 && _specialType < 3)
                        {
                            switch (_uniqueType)
                            {
                                case 0:
                                    switch (_normalType)
                                    {
                                        case 2:
                                            if (comboStates[9] == 1)
                                            {

                                                ComboSystem(3, 1, 10);
                                            }
                                            break;
                                        case 4:
                                            if (comboStates[3] == 1)
                                            {

                                                ComboSystem(3, 1, 6);
                                            }
                                            break;
                                        default:
                                            break;

                                    }
                                    break;
                                case 1:
                                    switch (_normalType)
                                    {
                                        case 2:
                                            if (comboStates[10] == 1)
                                            {

                                                ComboSystem(3, 2, 11);
                                            }
                                            break;
                                        case 4:
                                            if (comboStates[4] == 1)
                                            {

                                                ComboSystem(3, 2, 7);
                                            }
                                            break;
                                        default:
                                            break;

                                    }
                                    break;
                                case 2:
                                    switch (_normalType)
                                    {
                                        case 2:
                                            if (comboStates[11] == 1)
                                            {

                                                ComboSystem(3, 3, 13);
                                            }
                                            break;
                                        case 4:
                                            if (comboStates[5] == 1)
                                            {

                                                ComboSystem(3, 3, 12);
                                            }
                                            break;
                                        default:
                                            break;

                                    }
                                    break;
                                default:
                                    break;

                            }

                        }
                        break;


                    // Special follow-up with the same shape, allowed while fewer than three
                    // uniques were used: normal 2 uses gates 6–8 and normal 4 uses gates 0–2. A
                    // third special leaves _specialType at 3, which has no case, so the special
                    // chain stops there.
                    case InputType.fire2:
                        if (_normalType != 0 && _uniqueType < 3)
                        {
                            Debug.Log("_uniqueType=" + _uniqueType);

                            switch (_specialType)
                            {

                                case 0:
                                    switch (_normalType)
                                    {
                                        case 2:
                                            if (comboStates[6] == 1)
                                            {

                                                ComboSystem(2, 1, 8);
                                            }
                                            break;
                                        case 4:
                                            if (comboStates[0] == 1)
                                            {

                                                ComboSystem(2, 1, 4);
                                            }
                                            break;
                                        default:
                                            break;

                                    }
                                    break;
                                case 1:
                                    switch (_normalType)
                                    {
                                        case 2:
                                            if (comboStates[7] == 1)
                                            {

                                                ComboSystem(2, 2, 9);
                                            }
                                            break;
                                        case 4:
                                            if (comboStates[1] == 1)
                                            {
                                                    ComboSystem(2, 2, 5);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                case 2:
                                    switch (_normalType)
                                    {
                                        case 2:
                                            if (comboStates[8] == 1)
                                            {

                                                ComboSystem(2, 3, 13);
                                            }
                                            break;
                                        case 4:
                                            if (comboStates[2] == 1)
                                            {
                                                    ComboSystem(2, 3, 12);
                                            }
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                                default:
                                    break;
                            }

                        }
                        break;
                    // Normal chain: 0→1→2→3→4, then 4 back to 1, using Attacks 0–3 for the four
                    // hits. It is blocked once CantNormal is false.
                    case InputType.fire1:
                        if (CantNormal)
                        {
                            if (_normalType == 0)
                            {


                                    ComboSystem(1, 1, 0);
                                
                            }
                            else
                            {
                                if (_normalType == 1)
                                {


                                        ComboSystem(1, 2, 1);
                                    
                                }
                                else
                                {
                                    if (_normalType == 2)
                                    {


                                            ComboSystem(1, 3, 2);
                                        
                                    }
                                    else
                                    {
                                        if (_normalType == 3)
                                        {

                                                ComboSystem(1, 4, 3);
                                            
                                        }
                                        else
                                        {
                                            if (_normalType == 4)
                                            {


                                                ComboSystem(1, 1, 0);
                                            }
                                        }
                                    }
                                }
                            }

                        }
                        break;

                }


            }
        }
        #endregion
    }

    /// <summary>
    /// Queues a card step for the hand slot passed as attackType.
    /// </summary>
    void ComboSystem_card(int attackType)
    {
        cardType = attackType;
        ComboSystem(4);
    }
    /// <summary>
    /// Queues a step. It closes the window gate m, clears the knockback flags, bumps _Combos so
    /// AutoAttack sees a new step, refreshes the help row, and moves counta2 to cdAttack so the
    /// step plays at once.
    /// </summary>
    void ComboSystem(int attackType)
    {

        m--;
        _ifBeatBack = false;
        _ifBeatFly = false;
        _Combos += 1;
        _attackType = attackType;
        InputHelp_special(_normalType, _specialType, _uniqueType, attackType);
        CountaGeginAutoAttack(1);
    }
    /// <summary>
    /// Dash attack reached from Fire2: _attackType 7 with finisher 1. _normalType rises by 2, so
    /// after a dash from 0 the special and unique follow-ups of normal hit 2 open.
    /// </summary>
    void ComboSystem_dash01()
    {
        m--;
        _dashType = 1;
        _ifBeatBack = false;
        _ifBeatFly = false;
        _normalType += 2;
        _Combos += 1;
        _attackType = 7;
        InputHelp_special(_normalType, _specialType, _uniqueType, 2);
        CountaGeginAutoAttack(1);
    }
    /// <summary>
    /// Dash attack reached from Fire3: _attackType 8 with finisher 2, with the same +2 on
    /// _normalType.
    /// </summary>
    void ComboSystem_dash02()
    {
        m--;
        _dashType = 2;
        _ifBeatBack = false;
        _ifBeatFly = false;
        _normalType += 2;
        _Combos += 1;
        _attackType = 8;
        InputHelp_special(_normalType, _specialType, _uniqueType, 3);
        CountaGeginAutoAttack(1);
    }

    /// <summary>
    /// Sets all fifteen combo route gates to 1.
    /// </summary>
    public void LoadcomboStates()
    {

        comboStates = new int[] {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1 };
    }
    void CanNotNormalAttack(int number)
    {
        if (comboStates[number] == 0)
        {
            CantNormal = false;
        }
        else
        {
            CantNormal = true;
        }

    }

    /// <summary>
    /// Sets the combo position for the new step. A normal hit also resets _specialType, while
    /// specials and uniques close the normal chain through CantNormal. It then queues the step and
    /// rearms the card and transform gates.
    /// </summary>
    void ComboSystem(int attackType, int number, int attackArrayID)
    {
        switch (attackType)
        {
            case 1:
                _normalType = number;
                _specialType = 0;
                break;
            case 2:
                _specialType = number;
                CantNormal = false;
                break;
            case 3:
                _uniqueType = number;
                CantNormal = false;
                break;
        }


        InputHelp_special(_normalType, _specialType, _uniqueType, attackType);
        _attackArrayID = attackArrayID;
        ComboSystem(attackType);
        m_1 = 1;
        m_2 = 1;
        m_3 = 1;

    }
    /// <summary>
    /// Reopens the combo window cdCombo seconds after it closed, restoring m so AttackOutPut can
    /// queue again.
    /// </summary>
    void AbleCombo()
    {
        if (!ableCombo)
        {
            if (counta3 >= cdCombo)
            {
                AbleCombo(true);
                m = 1;
            }
            else
            {
                counta3 += Time.deltaTime;
            }

        }
    }
    /// <summary>
    /// Stores the cooldowns for the step being played. AutoAttack reads cdAttack right after this
    /// for the control lockout.
    /// </summary>
    void SetCD(float CdCombo, float CdAttack)
    {
        cdCombo = CdCombo;
        cdAttack = CdAttack;


    }
    /// <summary>
    /// Restarts the combo window timer.
    /// </summary>
    void CountaBeginCombo()
    {
        counta3 = 0;
    }
    void SetNextorPrev()
    {
        try
        {
            if (Save.LoadDataPath_IntArray("Options")[11] == 1)
            {
                _nextcard_anima = true;
            }
            else
            {
                _nextcard_anima = false;
            }
        }
        catch { }
    }

    bool ableChangeCard = true;
    void ChangeCards()
    {
        if (ableChangeCard)
        {
            int handCardAmout = _handCards.Count;

            if (Input.GetButtonDown("NextCard"))
            {
                if (handCardAmout > 1)
                {
                    NextHandCard();
                    if (_nextcard_anima)
                    {
                        cardsControle.NextAnimation(handCardAmout);
                    }

                }
            }
            else
            {



                if (Input.GetButtonDown("PrevCard"))
                {

                    if (handCardAmout > 2)
                    {
                        PreviousHandCard();
                        if (_nextcard_anima)
                        {
                            cardsControle.NextAnimation(-(handCardAmout));
                        }

                    }

                }
            }
        }
    }



    bool _ableAutoAttack = true;
    /// <summary>
    /// Plays queued steps. It runs while a normal combo, a card or a transform is pending, and
    /// waits until counta2 reaches cdAttack. If _Combos has moved past n, the new step plays; if
    /// not, the wait was a timeout and StopAttack ends the combo. For example, after hit 1 with
    /// cdAttack 0.5, half a second without input ends the combo.
    /// </summary>
    void AutoAttack()
    {

        if (_ableAutoAttack)
        {
            #region baket
            if (_normalType != 0 || m_1 < 1 || m_3 == 0)
            {

                if (counta2 >= cdAttack)
                {

                    if (n != _Combos)
                    {
                        // Attack setup. It cancels a pending dodge trigger, afterimages and the
                        // dash, locks movement, turning and the combo window, and turns toward the
                        // input or, with no input, toward the target.
                        animator.ResetTrigger("Dash");

                        Ghost(0,false);

                        StopDash();


                        AbleMove(false);
                        AbleTrunAround(false);
                        AbleCombo(false);

                        IsAttack(true);


                        AbleAutoGetAngle = true;
                        GetRotation();
                        TurnAround();
                        AbleAutoGetAngle = false;
                        if (butterFlyActive)
                        {
                            SetButterFlyAction(true);
                        }


                        // The keyboard and joystick branches differ only in the special 2,1 and
                        // unique 2,1 steps.
                        switch (controleType)
                        {
                            case ControleType.key:
                                switch (_attackType)
                                {
                                    case 1:
                                        // Normal hit. Cooldowns come from the hit's Attacks entry,
                                        // and each hit spawns its area (hit 1 spawns two). Hits
                                        // 1–3 add a short step: DashNormal moves 7 × 0.14 / 2 ≈
                                        // 0.49 units, hit 2 lunges 2.38 × 0.14 ≈ 0.33 and hit 3
                                        // lunges 1.19 × 0.14 ≈ 0.17.
                                        SetCD(Attacks[_attackArrayID].GetCdCombo(), Attacks[_attackArrayID].GetCdAttack());


                                        switch (_normalType)
                                        {
                                            case 1:

                                                if (_transform)
                                                {
                                                    CreatTransEffect(0, 0.5f);
                                                }
                                                animator.SetTrigger("start");

                                                CreatAttackEffect(1, 0, true, true, true);
                                                CreatAttackEffect(1, 4, true, true, true);
                                                StopFlashDash(0.1f);
                                                DashNormal();
                                                break;
                                            case 2:


                                                if (_transform)
                                                {
                                                    CreatTransEffect(1, 0.5f);
                                                }
                                                animator.SetTrigger("normal2");

                                                CreatAttackEffect(1, 1, true, true, true);
                                                StopFlashDash(0.1f);
                                                NewMove(2.38f, 0.14f);
                                                break;
                                            case 3:

                                                if (_transform)
                                                {
                                                    CreatTransEffect(2, 0.5f);
                                                }
                                                animator.SetTrigger("normal3");
                                                CreatAttackEffect(1, 2, true, true, true);

                                                StopFlashDash(0.1f);
                                                NewMove(1.19f, 0.14f);
                                                break;
                                            case 4:

                                                if (_transform)
                                                {
                                                    CreatTransEffect(3, 0.5f);
                                                }
                                                animator.SetTrigger("normal4");

                                                CreatAttackEffect(1, 3, true, true, true);

                                                StopFlashDash(0.1f);
                                                break;
                                            default:
                                                break;

                                        }
                                        // Key label for the tip row; _inputABC picks the digit
                                        // form.
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#73C9A2>1</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#73C9A2>a</color>");
                                        }
                                        break;



                                    case 2:
                                        SetCD(Attacks[_attackArrayID].GetCdCombo(), Attacks[_attackArrayID].GetCdAttack());

                                        // Specials are chosen by the normal hit and the special
                                        // count, joined into a string key such as "4,1".
                                        switch (_normalType.ToString() + "," + _specialType.ToString())
                                        {
                                            // Repeated hits that lunge forward, with more hits for
                                            // more ice stacks: spread 0 gives 3 hits 0.25 s apart.
                                            // Each use adds one ice stack.
                                            case "4,1":

                                                StopFlashDash(0.65f);
                                                SpecailAttack3_1(0.75f, 3 + spread, 3f);

                                                animator.SetTrigger("special41");
                                                Spread(true);
                                                break;
                                            case "4,2":
                                                StopFlashDash(0.9f);
                                                animator.SetTrigger("special42");
                                                SpecailAttack3_2(1f, 3 + spread);
                                                Spread(true);
                                                break;
                                            // Ice tornado that consumes the ice stacks: 1 + spread
                                            // tornados, after which spread returns to 0.
                                            case "4,3":
                                                StopFlashDash(0.45f);


                                                animator.SetTrigger("special11");
                                                Attack_Effect_icetornado iceTornado = Instantiate(iceFireEffect[2], transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<Attack_Effect_icetornado>();
                                                SetDamage(iceTornado.gameObject, GetDamage(1, 12), GetIfBeatBack(1, 12), false, false);
                                                iceTornado.ifdouble = _ifDouble;
                                                iceTornado.CreatTornado(Attack_Effect_icetornado.Type.spread, 1 + spread);
                                                Spread(false);
                                                break;
                                            case "2,1":
                                                StopFlashDash(0.1f);
                                                animator.SetTrigger("special12");
                                                CreatAttackEffect(41, 1, true, 0.25f, true, 10);
                                                break;
                                            // Three staged hits. Each of the first two adds a
                                            // focus stack that raises the next hit's damage; the
                                            // last hit spawns with a 0.8 s lifetime.
                                            case "2,2":
                                                StopFlashDash(0.1f);

                                                CreatAttackEffect(611, 7, true, 0.15f, true, 10);
                                                Focus();
                                                
                                                CreatAttackEffect(611, 13, true, 0.45f, true, 10);
                                                Focus();
                                                
                                                CreatAttackEffect(6111, 14, true, 0.8f, true, 10);
                                                CreatEffect(iceFireEffect, 1, 3);

                                                animator.SetTrigger("special12_0");

                                                Focus();
                                                break;
                                            // Missile fan that consumes the focus stacks. The
                                            // rolled damage is halved, then scaled by (4 × plus +
                                            // 10) / 10, so 100 with two stacks gives 100 / 2 × 18
                                            // / 10 = 90. A double roll fires six missiles instead
                                            // of three.
                                            case "2,3":
                                                StopFlashDash(0.45f);
                                                animator.SetTrigger("special11");
                                                PlayParticleSystem(9);

                                                // The MissileLaunch on this object is fetched once
                                                // and then reused.
                                                if (missle == null)
                                                {
                                                    missle = gameObject.GetComponent<MissileLaunch>();
                                                }
                                                missle.damage = FloatDamage(GetDamage(1, 13)) / 2 * (focus_plus * plus + 10) / 10;
                                                missle._ifCritical = _ifCritical;
                                                missle._ifBeatBack = GetIfBeatBack(1, 13);
                                                missle._ifBeatFly = GetIfBeatFly(1, 13);
                                                // The bear bonus rides on the missiles only while
                                                // bear stacks exist and the one-second bear window
                                                // is open.
                                                if (_bears > 0 && bear)
                                                {
                                                    missle._bearRole = FloatDamage(GetDamage(3, 2) * _bears);
                                                }
                                                else
                                                {
                                                    missle._bearRole = 0;
                                                }
                                                if (_ifDouble)
                                                {
                                                    missle.CreatMissile(9, 0);
                                                    missle.CreatMissile(-9, 0);
                                                    missle.CreatMissile(27, 0);
                                                    missle.CreatMissile(-27, 0);
                                                    missle.CreatMissile(-45, 0);
                                                    missle.CreatMissile(45, 0);
                                                }
                                                else
                                                {
                                                    missle.CreatMissile(0, 0);
                                                    missle.CreatMissile(-45, 0);
                                                    missle.CreatMissile(45, 0);
                                                }
                                                Focus(false);

                                                break;
                                            default:
                                                break;
                                        }
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#F1C927>2</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#F1C927>b</color>");
                                        }
                                        break;


                                    case 3:
                                        SetCD(Attacks[_attackArrayID].GetCdCombo(), Attacks[_attackArrayID].GetCdAttack());

                                        // Uniques, keyed the same way by the normal hit and the
                                        // unique count.
                                        switch (_normalType.ToString() + "," + _uniqueType.ToString())
                                        {
                                            case "4,1":
                                                StopFlashDash(0.4f);


                                                animator.SetTrigger("unique1");



                                                // Wave hits grow with the ice stacks: 1, 2 or 3
                                                // areas for spread 0, 1 or 2; a larger spread has no
                                                // case and spawns none. Back then pushes the player
                                                // 15 × 0.25 / 2 ≈ 1.9 units backwards.
                                                switch (spread)
                                                {
                                                    case 0:
                                                        CreatAttackEffect(661, 10, true, 0.4f, true, 10);
                                                        CreatEffect(iceFireEffect, 3, 3f);
                                                        break;
                                                    case 1:
                                                        CreatAttackEffect(661, 10, true, 0.4f, true, 10);
                                                        CreatAttackEffect(661, 11, true, 0.5f, true, 10);
                                                        CreatEffect(iceFireEffect, 4, 3f);
                                                        break;
                                                    case 2:
                                                        CreatAttackEffect(661, 10, true, 0.5f, true, 10);
                                                        CreatAttackEffect(661, 11, true, 0.5f, true, 10);
                                                        CreatAttackEffect(661, 12, true, 0.6f, true, 10);
                                                        CreatEffect(iceFireEffect, 5, 3f);
                                                        break;
                                                }
                                                Spread(true);
                                                Back();
                                                break;
                                            // Jump: the sprite hides, a missile ring sized by the
                                            // ice stacks fires, and NewMoveCoundDown shows the
                                            // sprite again when the jump lunge ends.
                                            case "4,2":
                                                StopFlashDash(0.5f);

                                                animator.SetTrigger("unique2");
                                                SetHPbarAction(false);

                                                Jump();
                                                Spread(true);
                                                break;
                                            case "4,3":

                                                StopFlashDash(0.45f);
                                                animator.SetTrigger("special11");
                                                Attack_Effect_icetornado iceTornado = Instantiate(iceFireEffect[2], transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<Attack_Effect_icetornado>();
                                                SetDamage(iceTornado.gameObject, GetDamage(1, 12), GetIfBeatBack(1, 12), false, false);
                                                iceTornado.ifdouble = _ifDouble;
                                                iceTornado.CreatTornado(Attack_Effect_icetornado.Type.plus, 1 + spread);
                                                Spread(false);
                                                break;
                                            case "2,1":
                                                StopFlashDash(0.1f);
                                                Acceptive(false);
                                                break;
                                            // The transformed version lasts 1.6 s instead of 0.6 s
                                            // and uses another effect.
                                            case "2,2":
                                                StopFlashDash(0.1f);
                                                animator.SetTrigger("special12_0");
                                                if (!_transform)
                                                {
                                                    CreatAttackEffect(6, 5, true, 0.6f, true, 10);
                                                    CreatEffect(iceFireEffect, 0, 3);
                                                }
                                                else
                                                {
                                                    CreatAttackEffect(6, 5, true, 1.6f, true, 10);
                                                    CreatEffect(iceFireEffect, 6, 3);
                                                }

                                                Focus();
                                                break;
                                            // A long-lived area that consumes the focus stacks.
                                            case "2,3":

                                                StopFlashDash(0.45f);
                                                PlayParticleSystem(9);
                                                animator.SetTrigger("special11");
                                                CreatAttackEffect(6, 9, true, 2, true, 10);
                                                Focus(false);
                                                break;
                                            default:
                                                break;
                                        }
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#C64B4C>3</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#C64B4C>c</color>");
                                        }
                                        break;

                                    // Card step. ableChangeCard blocks a second card until
                                    // useHandCard_new finishes, and the charge meter for that slot
                                    // restarts from its full cost.
                                    case 4:
                                        if (ableChangeCard )
                                        {
                                            ableChangeCard = false;

                                            UseHandCard(cardType);

                                            CardsCharge.instance.ResetCD(cardType, _costs_copy[cardType]);

                                            if (_inputABC)
                                            {
                                                SetKeyTips("<color=#ffffff>O</color>");
                                            }
                                            else
                                            {
                                                SetKeyTips("<color=#ffffff>S</color>");
                                            }

                                        }
                                        break;
                                    // Transform: it notifies the gauge, then switches to
                                    // transformed damage and effects.
                                    case 6:
                                        gauges.Transform();
                                        Transform();
                                        SetKeyTips("<color=#ffffff>T</color>");
                                        break;


                                    // Dash attack 7. Its cooldowns come from Dash02, which also
                                    // starts a 12.5 × 0.4 / 2 = 2.5 unit dash whose end spawns the
                                    // finisher.
                                    case 7:
                                        animator.ResetTrigger("special22");
                                        animator.ResetTrigger("special21");
                                        animator.ResetTrigger("special21_0");


                                        if (Sp2)
                                        {
                                            animator.SetTrigger("special21");
                                        }
                                        else
                                        {
                                            animator.SetTrigger("special21_0");
                                        }

                                        StopFlashDash(0.55f);
                                        Dash02();
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#F1C927>1</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#F1C927>a</color>");
                                        }
                                        break;
                                    // Dash attack 8, like 7 but with the longer cooldowns from
                                    // Dash02_2.
                                    case 8:


                                        animator.ResetTrigger("special21");
                                        animator.ResetTrigger("special22");
                                        animator.SetTrigger("special22");
                                        StopFlashDash(0.65f);
                                        Dash02_2();
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#C64B4C>3</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#C64B4C>c</color>");
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            case ControleType.android:
                                switch (_attackType)
                                {
                                    case 1:
                                        SetCD(Attacks[_attackArrayID].GetCdCombo(), Attacks[_attackArrayID].GetCdAttack());


                                        switch (_normalType)
                                        {
                                            case 1:

                                                if (_transform)
                                                {
                                                    CreatTransEffect(0, 0.5f);
                                                }
                                                animator.SetTrigger("start");

                                                CreatAttackEffect(1, 0, true, true, true);

                                                CreatAttackEffect(1, 4, true, true, true);
                                                StopFlashDash(0.1f);
                                                DashNormal();
                                                break;
                                            case 2:


                                                if (_transform)
                                                {
                                                    CreatTransEffect(1, 0.5f);
                                                }
                                                animator.SetTrigger("normal2");

                                                CreatAttackEffect(1, 1, true, true, true);
                                                StopFlashDash(0.1f);
                                                NewMove(2.38f, 0.14f);
                                                break;
                                            case 3:

                                                if (_transform)
                                                {
                                                    CreatTransEffect(2, 0.5f);
                                                }
                                                animator.SetTrigger("normal3");
                                                CreatAttackEffect(1, 2, true, true, true);

                                                StopFlashDash(0.1f);
                                                NewMove(1.19f, 0.14f);
                                                break;
                                            case 4:

                                                if (_transform)
                                                {
                                                    CreatTransEffect(3, 0.5f);
                                                }
                                                animator.SetTrigger("normal4");

                                                CreatAttackEffect(1, 3, true, true, true);

                                                StopFlashDash(0.1f);
                                                break;
                                            default:
                                                break;

                                        }
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#73C9A2>1</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#73C9A2>a</color>");
                                        }
                                        break;



                                    case 2:
                                        SetCD(Attacks[_attackArrayID].GetCdCombo(), Attacks[_attackArrayID].GetCdAttack());

                                        switch (_normalType.ToString() + "," + _specialType.ToString())
                                        {
                                            case "4,1":

                                                StopFlashDash(0.65f);
                                                SpecailAttack3_1(0.75f, 3 + spread, 3f);

                                                animator.SetTrigger("special41");
                                                Spread(true);
                                                break;
                                            case "4,2":
                                                StopFlashDash(0.9f);
                                                animator.SetTrigger("special42");
                                                SpecailAttack3_2(1f, 3 + spread);
                                                Spread(true);
                                                break;
                                            case "4,3":
                                                StopFlashDash(0.45f);


                                                animator.SetTrigger("special11");
                                                Attack_Effect_icetornado iceTornado = Instantiate(iceFireEffect[2], transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<Attack_Effect_icetornado>();
                                                SetDamage(iceTornado.gameObject, GetDamage(1, 12), GetIfBeatBack(1, 12), false, false);
                                                iceTornado.ifdouble = _ifDouble;
                                                iceTornado.CreatTornado(Attack_Effect_icetornado.Type.spread, 1 + spread);
                                                Spread(false);
                                                break;
                                            case "2,1":
                                                StopFlashDash(0.1f);

                                                CreatAttackEffect(6, 6, true, 0.15f, true, 10);
                                                CreatAudio(0, 1.5f);
                                                ShakeCamera(0.35f, 0.1f);
                                                animator.SetTrigger("special12_0");

                                                CreatEffect(iceFireEffect, 7, 3);
                                                Focus();
                                                break;
                                            case "2,2":
                                                StopFlashDash(0.1f);

                                                CreatAttackEffect(611, 7, true, 0.15f, true, 10);
                                                Focus();

                                                CreatAttackEffect(611, 13, true, 0.45f, true, 10);
                                                Focus();

                                                CreatAttackEffect(6111, 14, true, 0.8f, true, 10);
                                                CreatEffect(iceFireEffect, 1, 3);

                                                animator.SetTrigger("special12_0");

                                                Focus();
                                                break;
                                            case "2,3":
                                                StopFlashDash(0.45f);
                                                animator.SetTrigger("special11");
                                                PlayParticleSystem(9);

                                                if (missle == null)
                                                {
                                                    missle = gameObject.GetComponent<MissileLaunch>();
                                                }
                                                missle.damage = FloatDamage(GetDamage(1, 13)) / 2 * (focus_plus * plus + 10) / 10;
                                                missle._ifCritical = _ifCritical;
                                                missle._ifBeatBack = GetIfBeatBack(1, 13);
                                                missle._ifBeatFly = GetIfBeatFly(1, 13);
                                                if (_bears > 0 && bear)
                                                {
                                                    missle._bearRole = FloatDamage(GetDamage(3, 2) * _bears);
                                                }
                                                else
                                                {
                                                    missle._bearRole = 0;
                                                }
                                                if (_ifDouble)
                                                {
                                                    missle.CreatMissile(9, 0);
                                                    missle.CreatMissile(-9, 0);
                                                    missle.CreatMissile(27, 0);
                                                    missle.CreatMissile(-27, 0);
                                                    missle.CreatMissile(-45, 0);
                                                    missle.CreatMissile(45, 0);
                                                }
                                                else
                                                {
                                                    missle.CreatMissile(0, 0);
                                                    missle.CreatMissile(-45, 0);
                                                    missle.CreatMissile(45, 0);
                                                }
                                                Focus(false);

                                                break;
                                            default:
                                                break;
                                        }
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#F1C927>2</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#F1C927>b</color>");
                                        }
                                        break;


                                    case 3:
                                        SetCD(Attacks[_attackArrayID].GetCdCombo(), Attacks[_attackArrayID].GetCdAttack());

                                        switch (_normalType.ToString() + "," + _uniqueType.ToString())
                                        {
                                            case "4,1":
                                                StopFlashDash(0.4f);


                                                animator.SetTrigger("unique1");



                                                switch (spread)
                                                {
                                                    case 0:
                                                        CreatAttackEffect(661, 10, true, 0.4f, true, 10);
                                                        CreatEffect(iceFireEffect, 3, 3f);
                                                        break;
                                                    case 1:
                                                        CreatAttackEffect(661, 10, true, 0.4f, true, 10);
                                                        CreatAttackEffect(661, 11, true, 0.5f, true, 10);
                                                        CreatEffect(iceFireEffect, 4, 3f);
                                                        break;
                                                    case 2:
                                                        CreatAttackEffect(661, 10, true, 0.5f, true, 10);
                                                        CreatAttackEffect(661, 11, true, 0.5f, true, 10);
                                                        CreatAttackEffect(661, 12, true, 0.6f, true, 10);
                                                        CreatEffect(iceFireEffect, 5, 3f);
                                                        break;
                                                }
                                                Spread(true);
                                                Back();
                                                break;
                                            case "4,2":
                                                StopFlashDash(0.5f);

                                                animator.SetTrigger("unique2");
                                                SetHPbarAction(false);

                                                Jump();
                                                Spread(true);
                                                break;
                                            case "4,3":

                                                StopFlashDash(0.45f);
                                                animator.SetTrigger("special11");
                                                Attack_Effect_icetornado iceTornado = Instantiate(iceFireEffect[2], transform.position, Quaternion.Euler(Vector3.zero)).GetComponent<Attack_Effect_icetornado>();
                                                SetDamage(iceTornado.gameObject, GetDamage(1, 12), GetIfBeatBack(1, 12), false, false);
                                                iceTornado.ifdouble = _ifDouble;
                                                iceTornado.CreatTornado(Attack_Effect_icetornado.Type.plus, 1 + spread);
                                                Spread(false);
                                                break;
                                            case "2,1":
                                                StopFlashDash(0.1f);
                                                animator.SetTrigger("special12_0");
                                                CreatAttackEffect(6, 4, true, 5.2f, true, 10);
                                                Focus();

                                                break;
                                            case "2,2":
                                                StopFlashDash(0.1f);
                                                animator.SetTrigger("special12_0");
                                                if (!_transform)
                                                {
                                                    CreatAttackEffect(6, 5, true, 0.6f, true, 10);
                                                    CreatEffect(iceFireEffect, 0, 3);
                                                }
                                                else
                                                {
                                                    CreatAttackEffect(6, 5, true, 1.6f, true, 10);
                                                    CreatEffect(iceFireEffect, 6, 3);
                                                }

                                                Focus();
                                                break;
                                            case "2,3":

                                                StopFlashDash(0.45f);
                                                PlayParticleSystem(9);
                                                animator.SetTrigger("special11");
                                                CreatAttackEffect(6, 9, true, 2, true, 10);
                                                Focus(false);
                                                break;
                                            default:
                                                break;
                                        }
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#C64B4C>3</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#C64B4C>c</color>");
                                        }
                                        break;

                                    case 4:
                                        if (ableChangeCard)
                                        {
                                            ableChangeCard = false;

                                            UseHandCard(cardType);

                                            CardsCharge.instance.ResetCD(cardType, _costs_copy[cardType]);

                                            if (_inputABC)
                                            {
                                                SetKeyTips("<color=#ffffff>O</color>");
                                            }
                                            else
                                            {
                                                SetKeyTips("<color=#ffffff>S</color>");
                                            }

                                        }
                                        break;
                                    case 6:
                                        gauges.Transform();
                                        Transform();
                                        SetKeyTips("<color=#ffffff>T</color>");
                                        break;
                                    case 7:
                                        animator.ResetTrigger("special22");
                                        animator.ResetTrigger("special21");
                                        animator.ResetTrigger("special21_0");


                                        if (Sp2)
                                        {
                                            animator.SetTrigger("special21");
                                        }
                                        else
                                        {
                                            animator.SetTrigger("special21_0");
                                        }

                                        StopFlashDash(0.55f);
                                        Dash02();
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#F1C927>1</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#F1C927>a</color>");
                                        }
                                        break;
                                    case 8:


                                        animator.ResetTrigger("special21");
                                        animator.ResetTrigger("special22");
                                        animator.SetTrigger("special22");
                                        StopFlashDash(0.65f);
                                        Dash02_2();
                                        if (_inputABC)
                                        {
                                            SetKeyTips("<color=#C64B4C>3</color>");
                                        }
                                        else
                                        {
                                            SetKeyTips("<color=#C64B4C>c</color>");
                                        }
                                        break;
                                    default:
                                        break;
                                }
                                break;
                            default:
                                break;
                        }


                        // Bookkeeping after each played step: control returns after cdAttack, the
                        // bear window is checked, counta2 and the combo window restart, and n
                        // records this step as played.
                        ControConudStart(cdAttack);
                        _combos_counta++;
                        Bear_Role();
                        CountaGeginAutoAttack(0);
                        CountaBeginCombo();
                        n = _Combos;
                    }
                    else
                    {
                        // Timeout with nothing new queued, so the combo ends.
                        StopAttack();
                        if (butterFlyActive)
                        {
                            SetButterFlyAction(false);
                        }
                    }
                }
                else
                {
                    counta2 += Time.deltaTime;
                }
            }
            #endregion
        }
    }
    /// <summary>
    /// Adds a focus stack and starts its fire effect. With false, it clears the stacks and plays
    /// the fade effect for each fire still playing. plus must stay below fires.Length, because
    /// fires[plus - 1] is indexed directly.
    /// </summary>
    void Focus( bool i=true)
    {
        if (i)
        {
            plus++;
            fires[plus - 1].Play();
        }
        else
        {
            plus = 0;
            for (int k = 0; k < firesDesapir.Length; k++)
            {
                if (fires[k].isPlaying)
                {
                    firesDesapir[k].Play();
                }
            }
            foreach(ParticleSystem p in fires)
            {

                p.Stop();
            }
        }
    }
    /// <summary>
    /// Ice-stack counterpart of Focus, using ices and icesDesapir.
    /// </summary>
    void Spread(bool i = true)
    {
        if (i)
        {
            spread++;
            ices[spread - 1].Play();
        }
        else
        {
            spread = 0;
            for (int k = 0; k < icesDesapir.Length; k++)
            {
                if (ices[k].isPlaying)
                {
                    icesDesapir[k].Play();
                }
            }
            foreach (ParticleSystem p in ices)
            {

                p.Stop();

            }
        }
    }
    /// <summary>
    /// Tip label for an attack kind; _inputABC picks digits or letters.
    /// </summary>
    string ReturnKey(attackType type)
    {
        string key;
        switch (type)
        {
            case attackType.normal:
                if (_inputABC)
                {
                    key = "<color=#73C9A2>1</color>";
                }
                else
                {
                    key = "<color=#73C9A2>a</color>";
                }
                break;

            case attackType.special:
                if (_inputABC)
                {
                    key = "<color=#F1C927>2</color>";
                }
                else
                {
                    key = "<color=#F1C927>b</color>";
                }
                break;

            case attackType.unique:
                if (_inputABC)
                {
                    key = "<color=#C64B4C>3</color>";
                }
                else
                {
                    key = "<color=#C64B4C>c</color>";
                }
                break;

            case attackType.sc:
                if (_inputABC)
                {
                    key = "<color=#ffffff>O</color>";
                }
                else
                {
                    key = "<color=#ffffff>S</color>";
                }
                break;
            default:
                key = " ";
                break;
        }
        return key;
    }
    /// <summary>
    /// Label kinds for ReturnKey.
    /// </summary>
    enum attackType
    {
        normal, special, unique, sc
    }
    /// <summary>
    /// Builds the help row of follow-ups available from the given combo position. n, s and u are
    /// the normal, special and unique keys, and c is the card key when a card is affordable and
    /// queued. With a joystick it also shows or hides the three on-screen buttons to match. A blank
    /// label means that follow-up is not offered.
    /// </summary>
    void InputHelp_special(int normal, int special, int unique, int attacktype)
    {
        if (_helptTips)
        {
            string n = " ";
            string s = " ";
            string u = " ";

            string c = " ";
            // Before any hit, all three keys are offered. After hits 1 and 3, only the normal key
            // is offered. After hits 2 and 4, the normal key is offered until a follow-up is used,
            // plus the specials and uniques whose gates are 1.
            switch (normal)
            {
                case 0:
                    n = ReturnKey(attackType.normal);
                    s = ReturnKey(attackType.special);
                    u = ReturnKey(attackType.unique);
                    break;
                case 1:
                    n = ReturnKey(attackType.normal);
                    break;
                case 2:
                    if (special == 0 && unique == 0)
                    {
                        n = ReturnKey(attackType.normal);
                    }
                    if (unique < 3 && special < 3)
                    {
                        switch (special)
                        {
                            case 0:
                                if (comboStates[6] == 1)
                                {
                                    s = ReturnKey(attackType.special);
                                }
                                break;
                            case 1:
                                if (comboStates[7] == 1)
                                {
                                    s = ReturnKey(attackType.special);
                                }
                                break;
                            case 2:
                                if (comboStates[8] == 1)
                                {
                                    s = ReturnKey(attackType.special);
                                }
                                break;
                            default:

                                break;
                        }
                        switch (unique)
                        {
                            case 0:
                                if (comboStates[9] == 1)
                                {
                                    u = ReturnKey(attackType.unique);
                                }
                                break;
                            case 1:
                                if (comboStates[10] == 1)
                                {
                                    u = ReturnKey(attackType.unique);
                                }
                                break;
                            case 2:
                                if (comboStates[11] == 1)
                                {
                                    u = ReturnKey(attackType.unique);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                case 3:
                    n = ReturnKey(attackType.normal);
                    break;
                case 4:
                    if (special == 0 && unique == 0)
                    {
                        n = ReturnKey(attackType.normal);
                    }
                    if (unique < 3 && special < 3)
                    {
                        switch (special)
                        {
                            case 0:
                                if (comboStates[6] == 1)
                                {
                                    s = ReturnKey(attackType.special);
                                }
                                break;
                            case 1:
                                if (comboStates[7] == 1)
                                {
                                    s = ReturnKey(attackType.special);
                                }
                                break;
                            case 2:
                                if (comboStates[8] == 1)
                                {
                                    s = ReturnKey(attackType.special);
                                }
                                break;
                            default:
                                break;

                        }
                        switch (unique)
                        {

                            case 0:
                                if (comboStates[9] == 1)
                                {
                                    u = ReturnKey(attackType.unique);
                                }
                                n = ReturnKey(attackType.normal);
                                break;
                            case 1:
                                if (comboStates[10] == 1)
                                {
                                    u = ReturnKey(attackType.unique);
                                }
                                break;
                            case 2:
                                if (comboStates[11] == 1)
                                {
                                    u = ReturnKey(attackType.unique);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    break;
                default:
                    break;
            }
            if (ableUseCard && m_1 < 1)
            {
                c = ReturnKey(attackType.sc);
            }


            if (controleType == ControleType.android)
            {
                if (n == " ")
                {
                    AndroidControle.instance.SetButtonVisible(0, false);
                }
                else
                {
                    AndroidControle.instance.SetButtonVisible(0, true);
                }

                if (s == " ")
                {
                    AndroidControle.instance.SetButtonVisible(1, false);
                }
                else
                {
                    AndroidControle.instance.SetButtonVisible(1, true);
                }

                if (u == " ")
                {
                    AndroidControle.instance.SetButtonVisible(2, false);
                }
                else
                {
                    AndroidControle.instance.SetButtonVisible(2, true);
                }
                // Before any hit, both follow-up buttons stay visible; once a special or unique
                // has been used, the normal button is hidden.
                if (normal == 0)
                {
                    AndroidControle.instance.SetButtonVisible(1, true);
                    AndroidControle.instance.SetButtonVisible(2, true);

                }
                if (special > 0 || unique > 0)
                {
                    AndroidControle.instance.SetButtonVisible(0, false);
                }
                
            }

            print(n + "," + s + "," + u + "," + normal);
            InputTest.instance_help.CreatChildren(attacktype, n, s, u, c);
        }
    }
    int InputHelp_normall(int normal, int special)
    {
        int id = 0;
        switch (normal)
        {
            case 1:
                switch (special)
                {
                    case 0:
                        id = 6;
                        break;
                    case 1:
                        id = 7;
                        break;
                }
                break;
            case 2:
                switch (special)
                {
                    case 0:
                        id = 8;
                        break;
                    case 1:
                        id = 9;
                        break;
                }
                break;
            case 3:
                switch (special)
                {
                    case 0:
                        id = 10;
                        break;
                    case 1:
                        id = 11;
                        break;
                }
                break;
            case 4:
                if (special == 0)
                {
                    id = 14;
                }
                break;
            case 0:
                break;
        }
        return id;
    }

    /// <summary>
    /// Ends the combo without clearing isAttack. Dodges and knockbacks use it.
    /// </summary>
    void Resetcombos()
    {
        ResetType();

        SetComboTips();

        n = 0;
    }
    /// <summary>
    /// Ends the combo and the attack state.
    /// </summary>
    void StopAttack()
    {

        ResetType();
        SetComboTips();
        print("StopAttack");
        n = 0;
        IsAttack(false);

    }
    /// <summary>
    /// Returns the combo to its start: the position, knockback flags, card and transform gates,
    /// dash-attack flags and both stack counters.
    /// </summary>
    void ResetType()
    {
        _normalType = 0;
        _specialType = 0;
        _uniqueType = 0;
        _Combos = 0;
        _attackType = 0;
        _attackArrayID = 0;
        InputHelp_special(_normalType, _specialType, _uniqueType, 0);
        _ifBeatFly = false;
        _ifBeatBack = false;
        CantNormal = true;
        m_1 = 1;
        m_2 = 1;
        m_3 = 1;
        dash01 = true;
        dash02 = true;
        _dashType = 0;
        Focus(false);
        Spread(false);
    }
    void IsAttack(bool i)
    {
        isAttack = i;
    }

    /// <summary>
    /// 0 restarts the wait; any other value jumps it to cdAttack so AutoAttack acts on its next
    /// check.
    /// </summary>
    void CountaGeginAutoAttack(int i)
    {

        if (i == 0)
        {
            counta2 = 0;
        }
        else
        {
            counta2 = cdAttack;
        }
    }
    /// <summary>
    /// Takes effect only with talent 7.
    /// </summary>
    public void ChangeComboBones(int bones)
    {
        if (_talents[7])
        {
            comboBones = bones;
        }
    }
    /// <summary>
    /// Resets the combo percent to 100. With gaugeas, the gauge also receives _chargeAmout × 4
    /// through GotGauges.
    /// </summary>
    void ResetComboBones(bool gaugeas = true)
    {
        comboBones = 100;
        if (gaugeas)
        {

            gauges.GotGauges(_chargeAmout * 4, false);
        }
    }

    /// <summary>
    /// Damage without advancing the roll tables, used for the bear bonus. In integer steps: damage
    /// × (base + plus) / reference × crit percent × balance / 10000, then × bonus sum × transform /
    /// 1000. Example: 100 with base and reference 96, no critical, balance 100, bonuses 100 and
    /// transform 10 gives 100; a critical at 150 gives 150.
    /// </summary>
    int FloatDamageSimple(int damage)
    {

        // Expiring buffs subtract from damage_Plus, so it is clamped at 0 here before use.
        if (damage_Plus < 0)
        {
            damage_Plus = 0;
        }


        int damage10;
        if (_allCritical)
        {
            damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_allCritical) * _balance[_balanceArrayNumber] / 10000;
        }
        else
        {
            damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_critical[_chanceArrayNumber]) * _balance[_balanceArrayNumber] / 10000;
        }
        damage10 = damage10 *  (comboBones + damage_Plus_gugao + damage_Plus_behurt + damage_Plus_wasted + damage_Plus_MH) * damage_transform / 1000;
        return damage10;


    }
    /// <summary>
    /// Rolls and scales one hit. It decides _ifDouble, then _ifCritical through GetCriticalModulus,
    /// sets _chargeAmout from the balance roll and advances the tables, so each call consumes one
    /// slot. Callers read _ifCritical and _ifDouble right after. Example: 100 at balance 110 gives
    /// 110, or 187 when transformed.
    /// </summary>
    public int FloatDamage(int damage)
    {
        if (damage_Plus < 0)
        {
            damage_Plus = 0;
        }

        if (_allDouble)
        {
            _ifDouble = _allDouble;
        }
        else
        {
            _ifDouble = _double[_chanceArrayNumber];
            // With the talent-11 double buff, a base miss can be upgraded by the current
            // _Newdouble slot. Its cursor advances on every branch except a base hit over a true
            // slot, so that true slot waits for the next base miss.
            if (_newDouble)
            {
                if (_ifDouble)
                {
                    if (!_Newdouble[_newDoubleArrayNumber])
                    {
                        NextNewDoubleChance();
                    }
                }
                else
                {
                    if (_Newdouble[_newDoubleArrayNumber])
                    {
                        _ifDouble = true;
                        NextNewDoubleChance();
                    }
                    else
                    {
                        NextNewDoubleChance();
                    }
                }
            }


        }

        int damage10;
        if (_allCritical)
        {
            
            damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_allCritical) * _balance[_balanceArrayNumber] / 10000;
        }
        else
        {
            
            // Critical counterpart. A base miss with a true _Newcritical slot becomes critical,
            // and the cursor advances except when a base hit meets a true slot.
            if (_newCritical)
            {
                if (_critical[_chanceArrayNumber])
                {
                    if (_Newcritical[_newCriticialArrayNumber])
                    {
                        damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_critical[_chanceArrayNumber]) * _balance[_balanceArrayNumber] / 10000;

                    }
                    else
                    {
                        damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_critical[_chanceArrayNumber]) * _balance[_balanceArrayNumber] / 10000;
                        NextNewCriticialChance();
                    }
                }
                else
                {
                    if (_Newcritical[_newCriticialArrayNumber])
                    {
                        damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_Newcritical[_newCriticialArrayNumber]) * _balance[_balanceArrayNumber] / 10000;
                        NextNewCriticialChance();
                    }
                    else
                    {
                        damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_critical[_chanceArrayNumber]) * _balance[_balanceArrayNumber] / 10000;
                        NextNewCriticialChance();
                    }
                }

            }
            else
            {
                damage10 = damage * (damage_Bace + damage_Plus) / damage_Reference * GetCriticalModulus(_critical[_chanceArrayNumber]) * _balance[_balanceArrayNumber] / 10000;
            }
        }
        i1++;
        if (_ifCritical)
        {
            i2++;
        }
        // Gauge charge follows the balance roll: 95 gives 5 and 110 gives 15.
        _chargeAmout = GetChargeAmout(_balance[_balanceArrayNumber]);
        damage10 = damage10 * (comboBones+ damage_Plus_gugao+ damage_Plus_behurt+ damage_Plus_wasted+ damage_Plus_MH) * damage_transform / 1000;
        NextChance();
        return damage10;

    }
    int i1 = 0;
    int i2 = 0;
    /// <summary>
    /// Moves both cursors on. A table that runs out rotates: active ← _1, _1 ← _2, _2 ← old active,
    /// so the three shuffled tables take turns. The balance and chance cursors wrap at different
    /// lengths.
    /// </summary>
    void NextChance()
    {
        if (_balanceArrayNumber == _balance.Length - 1)
        {
            _balanceArrayNumber = 0;
            _balance_3 = _balance;
            _balance = _balance_1;
            _balance_1 = _balance_2;
            _balance_2 = _balance_3;
        }
        else
        {
            _balanceArrayNumber++;
        }

        if (_chanceArrayNumber == _critical.Length - 1)
        {
            _chanceArrayNumber = 0;
            _critical_3 = _critical;
            _critical = _critical_1;
            _critical_1 = _critical_2;
            _critical_2 = _critical_3;

            _double_3 = _double;
            _double = _double_1;
            _double_1 = _double_2;
            _double_2 = _double_3;
        }
        else
        {
            _chanceArrayNumber++;
        }
    }
    /// <summary>
    /// Result of the latest critical decision. Attack objects and missiles copy it right after
    /// rolling, and FLASH reads it for the role repeat.
    /// </summary>
    [HideInInspector]
    public bool _ifCritical = false;

    /// <summary>
    /// Critical percent: 100 + _criticalAmout on a critical, 100 otherwise. The result is stored in
    /// _ifCritical.
    /// </summary>
    int GetCriticalModulus(bool ifcritical)
    {
        if (ifcritical)
        {
            _ifCritical = true;
            return 100 + _criticalAmout;
        }
        else
        {
            _ifCritical = false;
            return 100;
        }

    }
    /// <summary>
    /// Last knockback, launch and double results. GetIfBeatBack, GetIfBeatFly and FloatDamage
    /// overwrite them, and CreatAttackEffect clears _ifDouble once it spawns the double copy.
    /// </summary>
    [HideInInspector]
    public bool _ifBeatBack;
    [HideInInspector]
    public bool _ifBeatFly;
    [HideInInspector]
    public bool _ifDouble;
    /// <summary>
    /// MissileLaunch on this object, fetched lazily by the missile attacks.
    /// </summary>
    MissileLaunch missle;
    /// <summary>
    /// Stores the bear bonus on an attack object when bear stacks exist and the bear window is
    /// open; otherwise the object's value is left untouched.
    /// </summary>
    void SetDamage_bearRole(GameObject gameObject)
    {
        if (_bears > 0 && bear)
        {
            gameObject.GetComponent<attackEffect>()._bearRole = FloatDamageSimple(GetDamage(3, 2) * _bears);
        }

    }
    /// <summary>
    /// Rolls damage for a spawned attack object and copies the roll results and knockback flags
    /// onto it. The bear bonus runs first, so it reads the same base table slots the main roll is
    /// about to use; FloatDamageSimple does not advance them.
    /// </summary>
    void SetDamage(GameObject gameObject, int damage, bool _ifBeatBack, bool _ifBeatFly,bool _scdamage=true)
    {

        SetDamage_bearRole(gameObject);
        attackEffect ae = gameObject.GetComponent<attackEffect>();
        ae.damage = (FloatDamage(damage));
        ae._ifCritical = _ifCritical;
        ae._ifBeatBack = _ifBeatBack;
        ae._ifBeatFly = _ifBeatFly;
        ae._gameobjectBornThis = base.gameObject;
        ae._transform = _transform;
        ae._scDamage = _scdamage;

    }
    /// <summary>
    /// Variant without knockback flags, used for the double copies.
    /// </summary>
    void SetDamage(GameObject gameObject, int damage,bool _scdamage=true)
    {

        SetDamage_bearRole(gameObject);
        attackEffect ae = gameObject.GetComponent<attackEffect>();
        ae.damage = (FloatDamage(damage));
        ae._ifCritical = _ifCritical;
        ae._ifSpecialAttack = false;
        ae._gameobjectBornThis = base.gameObject;
        ae._scDamage = _scdamage;

    }

    /// <summary>
    /// Looks up and stores the knockback flag with the same index layout as GetDamage; specials
    /// with effects 0–2 share entry 4.
    /// </summary>
    bool GetIfBeatBack(int attackType, int effectArray)
    {


        switch (attackType)
        {
            case 1:
                _ifBeatBack = Attacks[effectArray].GetIfBeatBack();
                break;
            case 2:
                if (effectArray <= 2)
                {

                    _ifBeatBack = Attacks[4].GetIfBeatBack();
                }
                else
                {
                    _ifBeatBack = Attacks[effectArray + 2].GetIfBeatBack();
                }
                break;
            case 3:
                _ifBeatBack = Attacks[effectArray + 12].GetIfBeatBack();
                break;
            case 4:
                _ifBeatBack = Attacks[effectArray + 15].GetIfBeatBack();
                break;
            default:
                break;
        }
        return _ifBeatBack;
    }
    /// <summary>
    /// Same lookup, for the launch flag.
    /// </summary>
    bool GetIfBeatFly(int attackType, int effectArray)
    {


        switch (attackType)
        {
            case 1:
                _ifBeatFly = Attacks[effectArray].GetifBeatFly();
                break;
            case 2:
                if (effectArray <= 2)
                {

                    _ifBeatFly = Attacks[4].GetifBeatFly();
                }
                else
                {
                    _ifBeatFly = Attacks[effectArray + 2].GetifBeatFly();
                }

                break;
            case 3:
                _ifBeatFly = Attacks[effectArray + 12].GetifBeatFly();
                break;
            case 4:
                _ifBeatFly = Attacks[effectArray + 15].GetifBeatFly();
                break;
            default:
                break;
        }
        return _ifBeatFly;

    }
    /// <summary>
    /// Base damage by kind: a normal hit at its own index, a special at 4 for effects 0–2 and at
    /// effect + 2 after that, a unique at + 12, a card at + 15 and a role at + 31. An unknown kind
    /// returns the previous lookup's value from the damage field.
    /// </summary>
    int GetDamage(int attackType, int effectArray)
    {
        switch (attackType)
        {
            case 1:
                damage = Attacks[effectArray].GetDamage();
                break;
            case 2:
                if (effectArray <= 2)
                {

                    damage = Attacks[4].GetDamage();
                }
                else
                {
                    damage = Attacks[effectArray + 2].GetDamage();
                }

                break;
            case 3:
                damage = Attacks[effectArray + 12].GetDamage();
                break;
            case 4:
                damage = Attacks[effectArray + 15].GetDamage();
                break;
            case 5:
                damage = Attacks[effectArray + 31].GetDamage();
                break;
            default:
                break;
        }
        return damage;

    }

    /// <summary>
    /// Spawns an audio prefab at the player and destroys it after duration seconds.
    /// </summary>
    void CreatAudio(int array,float duration=3)
    {
        Destroy(Instantiate(audios[array], transform.position, transform.rotation), duration);
    }
    public GameObject[] audios;
    /// <summary>
    /// Spawns an attack object that lives for cdCombo when destoryIt is set. Transformed normal
    /// hits and special 0 swap in transformed prefabs, and effect 4 of a normal hit reuses entry
    /// 0's damage. On a double roll, it then clears _ifDouble, starts a 0.5 s afterimage trail and
    /// spawns one more copy without the double check or knockback flags; the copy rolls its own
    /// damage.
    /// </summary>
    void CreatAttackEffect(int attackType, int effectArrayID, bool ifdouble, bool destoryIt, bool specialEffect = true)
    {
        GameObject targetAttackObject;
        switch (attackType)
        {
            case 3:
                targetAttackObject = Instantiate(uniqueArea[effectArrayID], transform.position, transform.rotation);
                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),false);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID),false);
                }
                // Charge per hit is doubled for uniques. _chargeAmout was just refreshed by
                // FloatDamage inside SetDamage.
                targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout * 2;
                if (destoryIt)
                {
                    Destroy(targetAttackObject, cdCombo);
                }
                break;
            case 1:
                if (effectArrayID == 4)
                {
                    if (_transform)
                    {
                        targetAttackObject = Instantiate(_transform_Attack[11], transform.position, transform.rotation);
                    }
                    else
                    {
                        targetAttackObject = Instantiate(normalArea[effectArrayID], transform.position, transform.rotation);
                    }

                    if (specialEffect)
                    {
                        SetDamage(targetAttackObject, GetDamage(attackType, 0), GetIfBeatBack(attackType, 0), GetIfBeatFly(attackType, 0),false);
                    }
                    else
                    {
                        SetDamage(targetAttackObject, GetDamage(attackType, 0),false);
                    }
                }
                else
                {
                    if (_transform)
                    {
                        targetAttackObject = Instantiate(_transform_Attack[effectArrayID], transform.position, transform.rotation);
                    }
                    else
                    {
                        targetAttackObject = Instantiate(normalArea[effectArrayID], transform.position, transform.rotation);
                    }
                    if (specialEffect)
                    {


                        SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),false);
                    }
                    else
                    {
                        SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID),false);
                    }
                }
                targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;


                if (destoryIt)
                {
                    Destroy(targetAttackObject, cdCombo);
                }
                break;
            case 2:
                if (effectArrayID == 0)
                {
                    if (_transform)
                    {
                        targetAttackObject = Instantiate(_transform_Attack[10], transform.position, transform.rotation);
                    }
                    else
                    {
                        targetAttackObject = Instantiate(specailArea[0], transform.position, transform.rotation);
                    }
                }
                else
                {
                    targetAttackObject = Instantiate(specailArea[effectArrayID], transform.position, transform.rotation);
                }
                // The try lets a prefab without attackEffect still spawn and be destroyed.
                try
                {
                    if (specialEffect)
                    {
                        SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),false);
                    }
                    else
                    {
                        SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID),false);
                    }
                    targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout * 2;

                }
                catch
                {

                }
                print("CreatSpecailEffect");
                if (destoryIt)
                {
                    Destroy(targetAttackObject, cdCombo);
                }
                break;
            case 4:
                // Card areas live for cdCombo and count as card damage (_scdamage true).
                targetAttackObject = Instantiate(cardsArea[effectArrayID], transform.position, transform.rotation);
                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),true);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), true);
                }
                print("CreatCardsEffect");
                Destroy(targetAttackObject, cdCombo);
                break;
            // Ice and fire attacks take their damage from entry effect + 4; effect 4 spawns at
            // location15.
            case 6:
                if (effectArrayID == 4)
                {
                    targetAttackObject = Instantiate(iceFireAttack[effectArrayID], location15.transform.position, transform.rotation);
                }
                else
                {
                    targetAttackObject = Instantiate(iceFireAttack[effectArrayID], transform.position, transform.rotation);

                }

                if (specialEffect)
                {

                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID + 4), GetIfBeatBack(attackType, effectArrayID + 4), GetIfBeatFly(attackType, effectArrayID),false);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID + 4),false);
                }


                if (destoryIt)
                {
                    Destroy(targetAttackObject, cdCombo);
                }
                break;
            default:
                break;
        }
        if (_ifDouble & ifdouble)
        {
            _ifDouble = false;
            Ghost(0.5f);
            CreatAttackEffect(attackType, effectArrayID, false, destoryIt, false);
        }



    }
    /// <summary>
    /// Timed variant: the object is destroyed after destoryTime. damageplus_boom scales the base
    /// damage in tenths before the roll: 10 leaves it, and 18 under the boom buff gives 1.8×, so
    /// base 50 becomes 90. The double copy at the end is called without damageplus_boom, so it uses
    /// 10.
    /// </summary>
    void CreatAttackEffect(int attackType, int effectArrayID, bool ifdouble, float destoryTime, bool specialEffect = true,int damageplus_boom=10)
    {
        GameObject targetAttackObject;
        switch (attackType)
        {

            case 1:


                targetAttackObject = Instantiate(normalArea[effectArrayID], transform.position, transform.rotation);
                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),false);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID),false);
                }
                targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;

                print("CreatNormalEffect");

                Destroy(targetAttackObject, destoryTime);
                break;
            case 2:


                // Transformed versions replace special prefabs 5, 8 and 9.
                switch (effectArrayID)
                {
                    case 5:
                        if (_transform)
                        {
                            targetAttackObject = Instantiate(_transform_Attack[5], transform.position, transform.rotation);
                        }
                        else
                        {
                            targetAttackObject = Instantiate(specailArea[5], transform.position, transform.rotation);
                        }
                        break;
                    case 8:
                        if (_transform)
                        {
                            targetAttackObject = Instantiate(_transform_Attack[7], transform.position, transform.rotation);
                        }
                        else
                        {
                            targetAttackObject = Instantiate(specailArea[8], transform.position, transform.rotation);
                        }
                        break;
                    case 9:
                        if (_transform)
                        {
                            targetAttackObject = Instantiate(_transform_Attack[8], transform.position, transform.rotation);
                        }
                        else
                        {
                            targetAttackObject = Instantiate(specailArea[9], transform.position, transform.rotation);
                        }
                        break;
                    default:
                        targetAttackObject = Instantiate(specailArea[effectArrayID], transform.position, transform.rotation);
                        break;
                }
                    

                try
                {
                    if (specialEffect)
                    {
                        SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),false);
                    }
                    else
                    {
                        SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID),false);
                    }
                    // Charge multiplier per special effect: 1× for 4 and 5, 3× for 8 and 2× for 9;
                    // other effects do not set it.
                    if (effectArrayID == 4|| effectArrayID == 5)
                    {
                        targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;
                    }
                    else
                    {
                        if (effectArrayID == 8)
                        {
                            targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout * 3;
                        }
                        else
                        {
                            if (effectArrayID == 9)
                            {
                                targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout * 2;
                            }
                        }
                    }
                }
                catch
                {

                }

                Destroy(targetAttackObject, destoryTime);
                break;
            case 3:
                targetAttackObject = Instantiate(uniqueArea[effectArrayID], transform.position, transform.rotation);
                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID), GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),false);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID),false);
                }
                targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout*2;

                Destroy(targetAttackObject, destoryTime);
                break;
            case 4:
                targetAttackObject = Instantiate(cardsArea[effectArrayID], transform.position, transform.rotation);
                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID) * damageplus_boom / 10, GetIfBeatBack(attackType, effectArrayID), GetIfBeatFly(attackType, effectArrayID),true);

                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID) * damageplus_boom / 10 , true);
                }
                // Role bonuses switch on extra behaviour for cards 10, 12 and 13 when their
                // RoleAble flag is set.
                switch (effectArrayID)
                {
                    case 10:
                        if (RoleAble[10])
                        {
                            targetAttackObject.GetComponent<CountaOnTrigger>()._able_BlackHole = true;
                        }
                        break;
                    case 12:
                        if (RoleAble[12])
                        {
                            targetAttackObject.GetComponent<special12AreaReset>()._able_Musoutensei = true;
                        }

                        break;
                    case 13:
                        if (RoleAble[13])
                        {
                            targetAttackObject.GetComponent<CountaOnTrigger>()._able_Tama = true;
                        }

                        break;
                }
                Destroy(targetAttackObject, destoryTime);
                break;
            // Role areas, scaled like card areas.
            case 5:
                targetAttackObject = Instantiate(RoleArea[effectArrayID], transform.position, transform.rotation);
                SetDamage(targetAttackObject, GetDamage(attackType, effectArrayID)* damageplus_boom / 10, true);

                Destroy(targetAttackObject, destoryTime);
                break;
            // Fires a missile from this object's MissileLaunch with card damage instead of
            // spawning an area. The bear bonus is rolled with FloatDamage here, so it also uses a
            // table slot.
            case 41:
                if (missle == null)
                {
                    missle = gameObject.GetComponent<MissileLaunch>();
                }
                missle.damage = FloatDamage(GetDamage(4, effectArrayID)) * damageplus_boom / 10;
                missle._ifCritical = _ifCritical;
                missle._ifBeatBack = GetIfBeatBack(4, effectArrayID);
                missle._ifBeatFly = GetIfBeatFly(4, effectArrayID);
                if (_bears > 0 && bear)
                {
                    missle._bearRole = FloatDamage(GetDamage(3, 2) * _bears);
                }
                else
                {
                    missle._bearRole = 0;
                }
                missle.CreatMissile(3);
                break;
            // A card's second area, taken from cardsArea two places on, with the launch flag
            // forced on.
            case 42:
                targetAttackObject = Instantiate(cardsArea[effectArrayID+2], transform.position, transform.rotation);
                
                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(4, effectArrayID )* damageplus_boom / 10, false, true,true);

                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(4, effectArrayID ) * damageplus_boom / 10, true);
                }

                Destroy(targetAttackObject, destoryTime);
                break;
            // Card area taken eight places on in cardsArea.
            case 43:
                targetAttackObject = Instantiate(cardsArea[effectArrayID+8], transform.position, transform.rotation);

                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(4, effectArrayID) * damageplus_boom / 10, GetIfBeatBack(4, effectArrayID), GetIfBeatFly(4, effectArrayID), true);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(4, effectArrayID) * damageplus_boom / 10, true);
                }

                Destroy(targetAttackObject, destoryTime);
                break;
            // Ice and fire area scaled by the focus stacks with (4 × plus + 10) / 10, so base 60
            // with one stack gives 84 before the roll. The charge multiplier depends on the
            // effect.
            case 6:
                if (effectArrayID == 4)
                {
                    targetAttackObject = Instantiate(iceFireAttack[effectArrayID], location15.transform.position, transform.rotation);
                }
                else
                {
                    targetAttackObject = Instantiate(iceFireAttack[effectArrayID], transform.position, transform.rotation);

                }

                if (specialEffect)
                {
                    SetDamage(targetAttackObject, GetDamage(1, effectArrayID + 4) * (focus_plus * plus + 10) / 10, GetIfBeatBack(1, effectArrayID + 4), GetIfBeatFly(1, effectArrayID + 4),false);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(1, effectArrayID + 4) * (focus_plus * plus + 10) / 10 ,false);
                }
                switch (effectArrayID)
                {
                    case 7:
                        targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;
                        break;
                    case 5:
                        targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;
                        break;
                    case 0:
                        targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout*3;
                        break;
                    case 1:
                        targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout * 2;
                        break;

                }



                Destroy(targetAttackObject, destoryTime);

                break;

            // Staged focus hit using entry 11's damage; only the first copy gets the focus
            // scaling.
            case 611:

                targetAttackObject = Instantiate(iceFireAttack[effectArrayID], transform.position, transform.rotation);

                if (specialEffect)
                {

                    SetDamage(targetAttackObject,GetDamage(1, 11) * (focus_plus * plus + 10) / 10, GetIfBeatBack(1, 11),GetIfBeatFly(1, 11), false);

                }
                else
                {
                    SetDamage(targetAttackObject,GetDamage(1, 11),false);
                }
                targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;


                Destroy(targetAttackObject, destoryTime);

                break;
            // Final staged hit, with knockback forced on and launch off.
            case 6111:
                targetAttackObject = Instantiate(iceFireAttack[effectArrayID], transform.position, transform.rotation);

                if (specialEffect)
                {

                    SetDamage(targetAttackObject, GetDamage(1, 11) * (focus_plus * plus + 10) / 10, true, false, false);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(1, 11), false);
                }
                targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;


                Destroy(targetAttackObject, destoryTime);

                break;
            // Wave hit using entry 6, without focus scaling.
            case 661:

                targetAttackObject = Instantiate(iceFireAttack[effectArrayID], transform.position, transform.rotation);
                if (specialEffect)
                {

                    SetDamage(targetAttackObject, GetDamage(1, 6), GetIfBeatBack(1, 6), GetIfBeatFly(1, 6),false);
                }
                else
                {
                    SetDamage(targetAttackObject, GetDamage(1, 6),false);
                }

                Destroy(targetAttackObject, destoryTime);

                break;
            // Dash-attack finishers, both using entry 0's damage. Effect 5, which may be swapped
            // for its transformed version, launches; the other effects knock back.
            case 22:
                if (effectArrayID == 5)
                {
                    if (_transform)
                    {
                        targetAttackObject = Instantiate(_transform_Attack[5], transform.position, transform.rotation);

                    }
                    else
                    {
                        targetAttackObject = Instantiate(specailArea[5], transform.position, transform.rotation);
                    }
                    try
                    {
                        SetDamage(targetAttackObject, GetDamage(1, 0), false, true, false);
                    }
                    catch
                    {
                    }
                    targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;

                }
                else
                {


                    targetAttackObject = Instantiate(specailArea[effectArrayID], transform.position, transform.rotation);

                    try
                    {
                        SetDamage(targetAttackObject, GetDamage(1, 0), true, false, false);
                    }
                    catch
                    {
                    }
                    targetAttackObject.GetComponent<attackEffect>()._chargeAmout = _chargeAmout;
                }

                Destroy(targetAttackObject, destoryTime);

                break;



            default:
                break;
        }
        if (_ifDouble & ifdouble)
        {
            _ifDouble = false;
            Ghost(0.5f);
            CreatAttackEffect(attackType, effectArrayID, false, destoryTime, false);
        }
    }

    
    /// <summary>
    /// Visual-only effects: each spawns a prefab and destroys it after destoryTime. The last
    /// overload parents it to the given object.
    /// </summary>
    void CreatEffect(int effectArrayID, float destoryTime)
    {
        Destroy(Instantiate(attackEffect[effectArrayID], transform.position, transform.rotation), destoryTime);
    }
    void CreatEffect(GameObject[] list,int effectArrayID, float destoryTime)
    {
        Destroy(Instantiate(list[effectArrayID], transform.position, transform.rotation), destoryTime);
    }
    void CreatEffect(int effectArrayID, float destoryTime, GameObject parent)
    {
        Destroy(Instantiate(attackEffect[effectArrayID], parent.transform), destoryTime);
    }
    /// <summary>
    /// Retries every 0.1 s until the HP bar component can be read, then sets it to HP and InfactHP
    /// and shows it.
    /// </summary>
    IEnumerator ResetHPbar()
    {
        print("ResetHPbar has be start");
        yield return new WaitForSeconds(0.1f);
        try
        {
            _hpbar = _HPbar.GetComponent<HPbar>();
            _hpbar.SetHPs(HP, InfactHP, true);
            if (!_HPbar.activeSelf)
            {
                _HPbar.SetActive(true);
            }
        }
        catch
        {
            StartCoroutine(ResetHPbar());
        }
    }
    /// <summary>
    /// Invoked one second after Start to clear beProtected.
    /// </summary>
    void Protect()
    {

        beProtected = false;
    }
    /// <summary>
    /// While true, BeHurt ignores ordinary hits and the BeatBack methods do nothing; seckill hits
    /// still land.
    /// </summary>
    [HideInInspector]
    public bool beProtected = true;
    /// <summary>
    /// _undead is the percent chance to survive a lethal hit, capped at 999. _undead_number
    /// switches its icon from create to level-up after the first update.
    /// </summary>
    int _undead = 0;
    int _undead_number = 0;
    /// <summary>
    /// Talent 0 only. It adds to the survival chance or, with add false, halves it, then updates
    /// the buff icon with the negated value.
    /// </summary>
    void Undead(int amouts = 1, bool add = true)
    {
        if (_talents[0])
        {

            if (add)
            {
                _undead += amouts;
                if (_undead > 999)
                {
                    _undead = 999;
                }
            }
            else
            {
                try
                {
                    _undead /= 2;
                }
                catch { }

            }
            PermanentBuffsStart(1, _undead_number, -_undead, 2);
            _undead_number = 1;
        }
    }


    /// <summary>
    /// Owned talents by id 0–11, filled by LoadTalents.
    /// </summary>
    bool[] _talents;
    /// <summary>
    /// Marks the owned talents from the saved point list; ids outside 0–11 are printed and skipped.
    /// It then sets the HP factors: talents 2 and 3 each add 3 to the base 10, and talent 8 sets
    /// the MonsterHunter factor to 2.
    /// </summary>
    void LoadTalents()
    {
        int[] vs = TalentsControle.LoadPoints();
        _talents = new bool[12];
        for (int i = 0; i < vs.Length; i++)
        {
            print("_talents["+ vs[i] + "]");
            try
            {
                _talents[vs[i]] = true;
            }
            catch
            {
                print("dont have any talens");
            }

        }

        HP_Plus_huoli = 0;
        HP_Plus_Reflex = 0;
        HP_Plus_MonsterHunter = 10;
        if (_talents[2])
        {
            HP_Plus_huoli = 3;
        }
        if (_talents[3])
        {
            HP_Plus_Reflex = 3;
        }
        if (_talents[8])
        {
            HP_Plus_MonsterHunter = 2;
        }
    }

    int _cost_bones_default = 0;
    void ResetTalents()
    {

        damage_Plus_MH = 0;
       
        _cost_bones_default = 0;
        _gugao_number = 0;
        try
        {
            Destroy(healing_huoli.gameObject);
        }
        catch { }
        try
        {
            Destroy(endless.gameObject);
        }
        catch { }
        for (int i = 0; i < _talents.Length; i++)
        {

            if (_talents[i])
            {

                print("_talents" + i);
                SetTalents(i);

            }
        }
    }
    void SetTalents(int number)
    {
        switch (number)
        {
            case 0:
                print("buqu");
                _undead = 0;
                _undead_number = 0;
                Undead(100);
                break;
            case 6:
                Gugao(InfactHP);
                break;
            case 1:
                ResetAuzhan();
                break;
            case 2:
                Huoli();
                break;
            case 5:
                ResetEndless();
                break;
            case 7:
                gauges._ableComboBones = true;
                break;
            case 8:
                MonsterHanter();
                break;
            case 9:
                ResetCostBones();
                break;
            case 11:
                ResetNewChances();
                break;
            default:
                break;
        }
        
    }
    void ResetCostBones()
    {

        if (_talents[9])
        {

            _cost_bones_default = 2;

        }
        else
        {

            _cost_bones_default = 0;
        }
    }
    void AddUndead(int heal)
    {
        if (_talents[0])
        {
            Undead((HealLeft += heal) / 20);
            HealLeft %= 20;
        }

    }
    int HealLeft = 0;
    int midHplimit;
    int lowHpLimit;
    int[] highHplimit;
    void ResetHpLimits()
    {
        highHplimit = new int[20];
        lowHpLimit = HP * 5 / 100;
        midHplimit = HP * 3 / 10;
        for (int i = 0; i < highHplimit.Length; i++)
        {

            highHplimit[i] = HP * (81 + i) / 100;
        }
    }
    damageing healing_huoli;
    void Huoli()
    {
        heal_Plus = 1;
        healing_huoli= Instantiate(cardsArea[8], transform).GetComponent<damageing>();
        PermanentBuffsStart(4, 0, -InfactHP*3/250, 4);
        healing_huoli.destroyTime = 0f ;
        healing_huoli.Start(-InfactHP * 3 / 250);
    }
    void ChangeHuoli()
    {
        if (_talents[2])
        {
            if (InfactHP >= 134)
            {
                healing_huoli._damage = -InfactHP * 3 / 200;
                PermanentBuffsStart(4, 1, healing_huoli._damage, 4);
                
            }
            else
            {
                healing_huoli._damage = -1;
                PermanentBuffsStart(4, 1, -1f, 4);
            }
        }
    }


    void NewWasted(int number)
    {
        
        if (_talents[4])
        {
            CardsCharge.instance.GotGauges_new(_costs_copy[number] * CardsCharge.instance._gauges/20);
        }
    }

    void Wasted()
    {

        if (_talents[4])
        {
            CreatEffect(10, 2f);
            StartCoroutine(heal_forWasted(0.3f, -100 * damage_Bace / damage_Reference));
            damage_Plus_wasted ++;
            if (damage_Plus_wasted >= 20)
            {
                damage_Plus_wasted = 20;
            }
            PermanentBuffsStart(5, _wasted_number, -damage_Plus_wasted, 6);
            _wasted_number = 1;
        }


    }
    void ResetEndless()
    {

        if (_talents[5])
        {

            endless = Instantiate(Talents[0]).GetComponent<charging>();
            if (InfactHP == HP)
            {
                endless._double = 3;
                PermanentBuffsStart(6, 0, -3f, 7);
            }
            else
            {
                endless._double = 2;
                PermanentBuffsStart(6, 0, -2f, 7);
            }

            endless.charge = CardsCharge.instance;
            endless.gaugea = 2;
            endless.StartCharg();
        }
    }


    void MonsterHanter()
    {
        print("mosterHunterTalens");
        Behurt_Damage_plus_mh = false;
        damage_Plus_MH = 25;
        PermanentBuffsStart(7, 0, -25f, 10);
        
    }

    public GameObject[] Talents;

    public void Reflex(GameObject target, int damage)
    {

        if (_talents[3] && _shield == 0)
        {

            damage = (100 + _behurt_Plus) * damage / 100;
            if (damage >= InfactHP)
            {
                damage = InfactHP;
            }


            try
            {
                //反射 
                Instantiate(Talents[1], target.transform);
                target.GetComponent<enemy>().BeHurt(FloatDamage(damage), _ifCritical, false);
                if (_ifDouble)
                {
                    Instantiate(Talents[1], target.transform);
                    target.GetComponent<enemy>().BeHurt(FloatDamage(damage), _ifCritical, false);
                }

            }
            catch
            {
                try
                {
                    //反射 
                    Instantiate(Talents[1], _targetEnemyGameObject.transform);
                    _targetEnemyGameObject.GetComponent<enemy>().BeHurt(FloatDamage(damage), _ifCritical, false);
                    if (_ifDouble)
                    {
                        Instantiate(Talents[1], _targetEnemyGameObject.transform);
                        _targetEnemyGameObject.GetComponent<enemy>().BeHurt(FloatDamage(damage), _ifCritical, false);
                    }

                }
                catch
                {
                }
            }
        }
    }

    bool _vampire = false;
    float _vampire_counta = 0;
    int _heal_vampire = 0;
    void VampireCountaDown()
    {
        if (_vampire)
        {

            if (_vampire_counta >= 1f)
            {

                _heal_vampire = _heal_vampire * 5 / 100;
                if (_heal_vampire == 0)
                {
                    _vampire = false;
                }
                else
                {
                    BeHurt(-_heal_vampire, false, true, true, true, true, true);
                    _heal_vampire = 0;
                    _vampire_counta = 0;
                }


            }
            else
            {

                _vampire_counta += Time.fixedDeltaTime;
            }
        }
    }
    public void Vampire(int damage)
    {

        if (_talents[1])
        {

            _heal_vampire += damage;
            _vampire = true;
        }
    }

    int _newCriticialArrayNumber = 0;
    int _newDoubleArrayNumber = 0;
    void NextNewCriticialChance()
    {

        if (_talents[11])
        {

            if (_newCriticialArrayNumber == _Newcritical.Length - 1)
            {
                _newCriticialArrayNumber = 0;

            }
            else
            {

                _newCriticialArrayNumber++;
            }
        }
    }
    void NextNewDoubleChance()
    {

        if (_talents[11])
        {

            if (_newDoubleArrayNumber == _Newdouble.Length - 1)
            {
                _newDoubleArrayNumber = 0;

            }
            else
            {


                _newDoubleArrayNumber++;
            }

        }
    }

    int number_Newchance = 0;
    int[] newchance;
    void AddNewBuff()
    {
        if (_talents[11])
        {

            switch (newchance[number_Newchance])
            {
                case 0:
                    AddNewDouble(30f);
                    break;
                case 1:
                    AddDamage7(30f);
                    break;
                case 2:
                    AddNewCritical(30f);
                    break;
                case 3:
                    break;
                default:
                    break;
            }
            if (number_Newchance == newchance.Length - 1)
            {
                number_Newchance = 0;
            }
            else
            {

                number_Newchance++;
            }
        }
    }



    void ResetNewChances()
    {

        newchance = new int[] { 0, 1, 2 };
        RandOrder(newchance);
        _Newcritical = CreatChance(6);
        _Newdouble = CreatChance(7);
    }
    void ResetNewChances_50()
    {
        newchance50 = CreatChance(50);
    }
    void Endless()
    {
        if (_talents[5])
        {
            if (InfactHP == HP)
            {
                endless._double = 2;
                PermanentBuffsStart(6, 1, -3f, 7);
            }
            else
            {
                endless._double = 1;
                PermanentBuffsStart(6, 1, -2f, 7);
            }
        }
    }

    void ResetAuzhan()
    {
        PermanentBuffsStart(3, 0, 0f, 3);//设置回复状态栏1
    }
    void Auzhan()
    {
        if (_talents[1] && damage_Plus_behurt < 15)
        {
            damage_Plus_behurt += 1;
            PermanentBuffsStart(3, 1, -damage_Plus_behurt, 3);//设置状态栏++1
        }
    }
    void Gugao(int infactHp)
    {
        if (_talents[6])
            
        {
            damage_Plus_gugao = 0;
            foreach (int i in highHplimit)
            {
                if (infactHp >= i)
                {
                    damage_Plus_gugao += 1;

                }
            }
            PermanentBuffsStart(2, _gugao_number, -damage_Plus_gugao, 8);
            _gugao_number = 1;
        }
    }
    public void Finish()
    {

        Jikenkiri_Role();
        GameControle.instance.Stop(0.2f);
    }
    int damage_Plus_gugao = 0;
    int damage_Plus_behurt = 0;
    int heal_Plus = 0;
    int damage_Plus_wasted = 0;
    int damage_Plus_MH = 0;
    int HP_Plus_Reflex = 0;
    int HP_Plus_huoli = 0;
    int _gugao_number = 0;
    int _wasted_number = 0;
    bool almostdead = false;
    Coroutine coroutine_mask;

    int HPprotect = 100;
    public void BeHurt(int damage, bool damage_plus=false, bool shankCamera=true, bool gauges=true, bool addHealing=true, bool mask = true, bool bekill = true ,bool seckill=false)

    {

        if (ablebbehurt)
        {

            if (damage >= 0)
            {
                if (seckill)
                {
                    GameControle.instance.Behurt(damage);
                    _damageFly.SetNumberActive(transform.position, damage);
                    InfactHP = 0;
                }
                else
                {
                    if (!beProtected)
                    {
                        if (_shield == 0)
                        {
                            if (addHealing)
                            {
                                ResetComboBones(gauges);
                                if (RoleAble[8])
                                {
                                    ReLoadhealingList();
                                    AddHealing(5f);
                                }
                            }


                            damage = (100 + _behurt_Plus) * damage / 100;
                            if (damage_plus)
                            {
                                if (Behurt_Damage_plus)
                                {
                                    if (Behurt_Damage_plus_mh)
                                    {
                                        if (!_transform)
                                        {
                                            Damage_Plus();
                                            Auzhan();
                                        }
                                    }

                                }

                            }

                            GameControle.instance.Behurt(damage);

                            _damageFly.SetNumberActive(transform.position, damage);
                            if (InfactHP - damage < 0)
                            {
                                if (damage >= 999999)
                                {
                                    InfactHP = 1;
                                    if (damage >= HP)
                                    {
                                        GameControle.instance.Stop(0.35f);
                                    }
                                }
                                else
                                {
                                    if (!bekill)
                                    {
                                        InfactHP = 1;
                                        if (damage >= HP)
                                        {
                                            GameControle.instance.Stop(0.35f);
                                        }
                                        
                                    }
                                    else
                                    {
                                        if (rand.Next(100) >= _undead)
                                        {
                                            if (rand.Next(100) >= HPprotect)
                                            {
                                                InfactHP = 0;

                                                print(damage + "damage taken");
                                                print(InfactHP + "/" + HP);
                                            }
                                            else
                                            {
                                                almostdead = true;
                                                HPprotect /= 2;
                                                InfactHP = 1;
                                                GameControle.instance.Stop(0.35f);

                                            }

                                        }
                                        else
                                        {
                                            almostdead = true;
                                            Undead(0, false);
                                            InfactHP = 1;
                                            GameControle.instance.Stop(0.35f);
                                        }
                                    }

                                }
                            }
                            else
                            {
                                InfactHP = InfactHP - damage;
                            }

                            if (shankCamera)
                            {
                                ShakeCamera(0.1f);
                            }
                            if (mask)
                            {
                                try
                                {
                                    StopCoroutine(coroutine_mask);
                                }
                                catch { }

                                postProcess.SetActive(true);
                                if (!almostdead)
                                {
                                    coroutine_mask = StartCoroutine(bloodMask());
                                }

                            }
                            try
                            {

                                _hpbar.HideObj(false);
                                _hpbar.ChangeHP(InfactHP, true);

                            }
                            catch
                            {
                                print("Did not found any HPbar");
                            }
                        }
                        else
                        {
                            _shield -= 1;
                            if (_shield == 0)
                            {
                                StopParticleSystem(2);
                                Shield_Boom();
                                Buffs.DeleteIcon(4, 0);
                            }
                        }
                    }
                }
            }



            else
            {


                damage = damage * (4 + heal_Plus) / 4;


                if ((InfactHP - damage) < HP)
                {
                    _healFly.SetNumberActive(transform.position, damage);
                    InfactHP = InfactHP - damage;
                    AddUndead(-damage);
                    try
                    {
                        _hpbar.ChangeHP(InfactHP, true);
                    }
                    catch { }

                }
                else
                {
                    damage = InfactHP - HP;
                    AddUndead(-damage);
                    InfactHP = HP;
                    _healFly.SetNumberActive(transform.position, damage);
                    try
                    {
                        _hpbar.HideObj(true);
                        _hpbar.ChangeHP(InfactHP, true);

                    }
                    catch { }
                }

            }
            if (almostdead && InfactHP > lowHpLimit)
            {
                almostdead = false;
                coroutine_mask = StartCoroutine(bloodMask());
            }
            if (InfactHP <= 0 && !_unControle)
            {
                Die();
            }
            Endless();
            Gugao(InfactHP);
            ChangeHuoli();
        }
    }
    IEnumerator bloodMask()
    {

        yield return new WaitForSeconds(0.5f);
        postProcess.SetActive(false);
    }

    float moveSpeed_backup;
    float moveSpeed2_backup;

    int damage_Plus = 0;
    int _behurt_Plus = 0;
    bool _allCritical = false;
    bool _allDouble = false;
    public void BeatBackAction()
    {

        animator.SetTrigger("beback");
        GetComponent<AudioSource>().Play();
        BeProtected(0.95f);

    }
    public void BeatBack(bool beprotect=true)
    {
        if (!beProtected)
        {

            animator.SetTrigger("beback");

            GetComponent<AudioSource>().Play();
            Push01();

            if (beprotect)
            {

                BeProtected(0.95f);
            }

        }
        

    }
    public void BeatBack(Vector3 vector3)
    {
        if (!beProtected)
        {
            Push01(vector3);
            
        }

    }
    public void BeatLongBack(Vector3 vector3)
    {
        if (!beProtected)
        {
            Push02(vector3);

        }

    }
    public void BeatLongLongBack(Vector3 vector3)
    {
        if (!beProtected)
        {
            Push03(vector3);

        }

    }
    int _damage_number = 0;
    public void Damage_Plus()
    {
        PermanentBuffsStart(0, _damage_number, 1f, 0);
        _behurt_Plus += 15;
        _damage_number = 1;

    }

    int _bears = 0;
    
    void Die()
    {
        ablebbehurt = false;
        try
        {
            healing_huoli.Destroy();
        }
        catch { }
        CreatEffect(19,4f);
        GameControle.instance.ChangeScene_NotClear(1, true);
        UnControle();
        _SpriteRenderer.enabled = false;
        _hpbar.HideObj(true);
        arrow.Stop();
        gameObject.GetComponent<CircleCollider2D>().enabled = false;
        print("I am dead!");
    }

    public void AbleControl(bool i)
    {
        if (!i)
        {
            StopAttack();
        }
        ableAttack = i;
        _ableAutoAttack = i;
        print("AbleControl+" + i);
        ableMove = i;
        ableTrunAround = i;
        _ableDash_controle = i;
        _stopAttack = !i;
        if (!i)
        {
            _stopNewMove = !i;
        }

        if (!i)
        {
            ableDash = i;
        }
    }
    public void AbleControl_flashDash(bool i)
    {
        ableMove = i;
        ableTrunAround = i;
       
        _stopAttack = !i;
        if (!i)
        {
            _stopNewMove = !i;
        }

        if (!i)
        {
            ableDash = i;
        }
    }
    void StopAnyCombo(bool i)
    {
        ableCombo = i;
        ableDash = i;
    }

    public void AbleControl(float f)
    {
        AbleControl(false);
        ControConudStart(f);

    }
    public void AbleControl_forDash(float f)
    {
        AbleControl_flashDash(false);
        ControConudStart(f);

    }

    void ControConudStart(float f)
    {
        controlCoundDown = 0;
        controlCoundDownLimit = f;
        ableCoundDown = true;
    }

    void ControlCoundDown()
    {



        if (ableCoundDown)
        {
            if (controlCoundDown >= controlCoundDownLimit)
            {
                AbleControl(true);
                print("controlcountaUp");
                ableCoundDown = false;
            }
            else
            {
                controlCoundDown += Time.deltaTime;
            }
        }
    }
    public void AblePush(bool i)
    {
        ablePush = i;
        AbleControl(!i);
    }

    void Push02()
    {
        transform.tag = "Finish";
        _isUnique1 = true;
        Push(15, 0.25f);

    }

    public void Push01(Vector3 vector3, float speed, float duration = 0.6f)
    {
        transform.up = vector3;
        checkFloat = -1;
        Push(speed, duration, 0.6f);
    }
    public void Push01(Vector3 vector3)
    {
        transform.up = vector3;
        checkFloat = -1;

        Push(20, 0.6f, 0.6f);

    }
    public void Push02(Vector3 vector3)
    {
        transform.up = vector3;
        checkFloat = -1;

        Push(16, 1, 1);

    }
    public void Push03(Vector3 vector3)
    {
        transform.up = vector3;
        checkFloat = -1;

        Push(32, 1, 1);

    }

    IEnumerator dashGhost(float duration)
    {
        float t = 0;
        while (t < duration)
        {
            NumberPool.ghost1.SetGhost(transform.position, transform.rotation, _SpriteRenderer.sprite);
            t += 0.05f;
            yield return new WaitForSeconds(0.05f);
        }
    }
    void Push02_dash()
    {

        counta3 = cdCombo;
        AbleCombo();
        isdash = true;
        GetRotation();
        TurnAround();
        switch (controleType)
        {
            case ControleType.android:
                Resetcombos();
                Dash(12f, 0.6f, 0.6f);
                break;
            default:
                Dash_forDash(12f, 0.6f, 0.6f);
                break;
        }

        transform.tag = "Finish";


        coroutine_dash = StartCoroutine(dashGhost(0.25f));
        StopFlashDash(0.6f);


        animator.SetTrigger("Dash");
        SetKeyTips("<color=#ffffff>D</color>");
    }
    public void Push01()
    {
        Resetcombos();
        isdash = false;
        _inputType = InputType.none;
        _movePlus = false;
        _isSpecail2 = false;
        Push(14, 0.6f, 0.6f);
    }
    public void Push(float speed, float time)
    {

        pushTime = time;
        pushSpeed = speed;
        pushSpeed_a = pushSpeed / time;
        pushCoundDown = 0;
        ablePush = true;
    }

    public void Push(float speed, float time, float uncontrol)
    {

        pushTime = time;
        pushSpeed = speed;
        pushSpeed_a = pushSpeed / time;
        AbleControl(uncontrol);
        pushCoundDown = 0;
        ablePush = true;
    }

    void PushDetalTime()
    {

        if (ablePush)
        {

            if (pushCoundDown >= pushTime)
            {

                ablePush = false;
                if (_isUnique1)
                {
                    _isUnique1 = false;
                    transform.tag = "Player";

                }

            }
            else
            {

                if (pushSpeed > 0)
                {
                    CheckDashDistance(pushSpeed * Time.fixedDeltaTime, false);
                }
                transform.Translate(Vector3.down * pushSpeed * Time.fixedDeltaTime);

                pushCoundDown += Time.fixedDeltaTime;
                pushSpeed -= pushSpeed_a * Time.fixedDeltaTime;
            }
        }
    }

    public void DashNormal()
    {
        Dash(7f, 0.14f, false);
    }

    public void Dash01()
    {
        Dash(14f, 0.6f, 0.6f);
    }
    public void Dash02()
    {
        SetCD(0.7f, 1.1f);
        Dash(12.5f, 0.4f, true);

    }
    public void Dash02_2()
    {
        SetCD(0.8f, 1.5f);
        Dash(12.5f, 0.4f, true);

    }
    public void Dash03(float uncontrol)
    {
        Dash(80, 0.125f, uncontrol);

    }
    public void Dash_forDash(float speed,float time,float uncontrol)
    {
        transform.tag = "Finish";
        float t = time;
        dashTime = t;
        dashSpeed = speed;
        dashSpeed_a = speed / t;
        dashCoundDown = 0;
        AbleControl_forDash(uncontrol);
        ableAttack = true;
        ableDash = true;
    }
    public void Dash(float speed, float time, bool isSpecailAttack = false)
    {

        print("DashisSpecailAttack");
        float t = time;

        dashTime = t;
        dashSpeed = speed;
        dashSpeed_a = speed / t;


        dashCoundDown = 0;
        _isSpecail2 = isSpecailAttack;
        ableDash = true;
    }
    public void Dash(float speed, float time, float uncontrol)
    {
        print("Dashuncontrol");
        float t = time;
        dashTime = t;
        dashSpeed = speed;
        dashSpeed_a = speed / t;
        AbleControl(uncontrol);
        dashCoundDown = 0;
        ableDash = true;
    }
    void StopDash()
    {

        ableCoundDown = false;
        isdash = false;
        ableDash = false;

        dashSpeed = 0;
        if (!transform.CompareTag("Player"))
        {
            transform.tag = "Player";
        }



    }
    Coroutine coroutine_dash;
    void DashDetalTime()
    {

        if (ableDash)
        {
            

            if (dashCoundDown >= dashTime)
            {
                ableDash = false;

                if (_isSpecail2)
                {

                    if (_dashType == 1)
                        {
                            CreatAttackEffect(22, 4, true, 0.5f,true,10);
                            if (_transform)
                            {
                                CreatTransEffect(4, 0.5f);
                            }
                        }
                        else
                        {
                            CreatAttackEffect(22, 5, true, 0.5f,true,10);
                            ShakeCamera(0.35f, 0.1f);

                            if (_transform)
                            {
                                CreatTransEffect(5, 1.6f);
                            }
                            else
                            {
                                CreatEffect(1, 1.6f);
                            }
                        }

                    

                    _isSpecail2 = false;

                }

            }
            if (dashCoundDown >= 0.25f)
            {
                if (!transform.CompareTag("Player"))
                {
                    transform.tag = "Player";
                }
            }
            if (dashSpeed > 0)
            {
                CheckDashDistance(dashSpeed * Time.fixedDeltaTime,true);
            }
            transform.Translate(Vector3.up * dashSpeed * Time.fixedDeltaTime);

            

            dashSpeed -= dashSpeed_a * Time.fixedDeltaTime;
            dashCoundDown += Time.fixedDeltaTime;
        }
        
    }
    bool CheckDashDistance(float speed)
    {
        RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, speed, 1 << 21);
        if (ray)
        {
            return true;
        }
        else
        {
            return false;
        }


    }
    void CheckDashDistance(float speed,bool foward)

    {
        if (foward)
        {
            RaycastHit2D ray = Physics2D.Raycast(transform.position, transform.up, speed, 1 << 21);
            if (ray)
            {
                transform.position = new Vector3(ray.point.x, ray.point.y, transform.position.z);
                dashSpeed = dashSpeed_a = 0;
            }
        }
        else
        {
            RaycastHit2D ray = Physics2D.Raycast(transform.position, -transform.up, speed, 1 << 21);
            if (ray)
            {
                transform.position = new Vector3(ray.point.x, ray.point.y, transform.position.z);
                pushSpeed = pushSpeed_a = 0;
            }

        }

    }
    public float AutoGetRotation()
    {
        return AutoGetRotation(_targetEnemyGameObject);
    }
    public float AutoGetRotation(GameObject @object)
    {
        Vector3 vo = @object.transform.position - transform.position;
        if (@object.transform.position.x >= transform.position.x)
        {
            return -Vector3.Angle(Vector3.up, vo);
        }
        else
        {
            return +Vector3.Angle(Vector3.up, vo);
        }
    }
    void NewMove(float speed, float limitime)
    {

        _newMoveSpeed = speed;
        _newMoveLimit = limitime;
        _stopNewMove = false;
    }

    void NewMoveCoundDown()
    {

        if (!_stopNewMove)
        {
            if (_newMoveLimit <= 0)
            {
                _stopNewMove = true;
                if (_ifUnique2)
                {
                    SetHPbarAction(true);
                    _ifUnique2 = false;
                }
            }
            else
            {
                transform.Translate(Vector3.up * _newMoveSpeed * Time.fixedDeltaTime);
                _newMoveLimit -= Time.fixedDeltaTime;
            }
        }
    }
    IEnumerator PlayAudio_Unique2()
    {
        yield return new WaitForSeconds(0.8f);
        GetComponent<audioControler>().PlayBehurt(3);
    }
    void CiecleAttack(float spaceTime, int times, int attackType, int effectArrayID)
    {
        _ciecleType = attackType;
        _ciecleEffectArrayID = effectArrayID;
        
        CreatAttackEffect(_ciecleType, _ciecleEffectArrayID,true,spaceTime, true,10);
        _ciecleCoundDownLimit_0 = spaceTime;
        _ciecleCoundDownLimit_1 = spaceTime * times;
        _ciecleTimes = times - 1;
        _ciecleCoundDown = 0;

        if (_ciecleTimes > 0)
        {
            _stopAttack = false;
        }
    }
    void CiecleAtttackCoundDown()
    {
        if (!_stopAttack)
        {
            if (_ciecleCoundDown >= _ciecleCoundDownLimit_0 && _ciecleTimes > 0)
            {
                CreatAttackEffect(_ciecleType, _ciecleEffectArrayID,true, _ciecleCoundDownLimit_0, true, 10);
                _ciecleCoundDown = 0;
                _ciecleTimes--;
                return;
            }

            if (_ciecleCoundDown >= _ciecleCoundDownLimit_1)
            {
                _stopAttack = true;
                return;
            }

            _ciecleCoundDown += Time.deltaTime;
        }
    }

    void SpecailAttack3_1(float totalTime, int times, float speed)
    {
        float spacetime = totalTime / times;

        if (_transform)
        {
            PlayParticleSystem(7);
        }

        NewMove(speed, (spacetime * (times - 1)));
        CiecleAttack(spacetime, times, 6, 0);

    }

    void SpecailAttack3_2(float totalTime, int times)
    {
        _stopNewMove = true;
        if (_transform)
        {
            CreatTransEffect(8, 2f);
        }
        else
        {
            CreatEffect(0, 1.6f);
        }
        float spacetime = totalTime / times;
        CiecleAttack(spacetime, times, 6, 1);

    }

    void BeProtected(float time)
    {
        if (InfactHP >= 1 || _shield !=0)
        {
            SetProtect(true);
            SetAnimation_BeProtect();
            Invoke("UnProtected", time);
        }


    }
    void UnProtected()
    {
        beProtected = false;
    }
    void SetProtect(bool i)
    {
        beProtected = i;
        if (i)
        {
            SetAnimation_BeProtect();
        }
    }
    void SetAnimation_BeProtect()
    {
        Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(2), gameObject.transform.position, Quaternion.Euler(0, 0, 0)).GetComponent<Follow>()._gameobjectBornThis = gameObject;
    }
    void CreatLight()
    {
        Instantiate(_light).GetComponent<Follow>()._gameobjectBornThis = gameObject;
    }

    int GetChargeAmout(int balance)
    {
        if (balance < 92)
        {
            return 1;
        }
        if (balance < 100)
        {
            return 5;
        }
        if (balance < 108)
        {
            return 10;
        }
        return 15;
    }
    


    #region 牌库


    int[] LoadDeck()
    {
       return Save.LoadDataPath_IntArray("Savedate_handCards");
    }
    void LoadCards()
    {
        _deck = LoadDeck();
    }

    void ResetCardsImage()
    {
        try
        {
            cardsControle.SetImage(_handCards);
        }
        catch { }
    }

    void SetCardsNameVisible()
    {
        try
        {
            _tips_cardsName.SetVisible(_handCards[0],true);
        }
        catch{
            

            _tips_cardsName.SetAllEnabl();

        }
    }
    void CheckHandCardCost()
    {
        try
        {
            int _costHandCard = cards[_handCards[0]].GetCost() + GetCostBones();
            if (_costHandCard <= 0)
            {
                _costHandCard = 1;
            }
            cardsControle.SetCostVisible(_costHandCard, _cost);
            if (_costHandCard <= _cost)
            {
                ableUseCard = true;
                cardsControle.SetFrameVisible(_costHandCard);
            }
            else
            {
                ableUseCard = false;
                cardsControle.SetFrameVisible(5, false);
            }
        }
        catch
        {
            ableUseCard = false;
            cardsControle.SetFrameVisible(5, false);


        }
    }
    
    int DrawCard()
    {

        int CARD = _deck[_deckNumber];

        if (_deckNumber >= 3)
        {
            _deckNumber = 0;

            return CARD;
        }
        _deckNumber += 1;
        return CARD;
    }


    void NextHandCard(int start=0)
    {
        try
        {
            int j = start;
            int G = _handCards[j];
            for (; j < _handCards.Count - 1; j++)
            {


                _handCards[j] = _handCards[j + 1];

            }
            _handCards[j] = G;
            cardsControle.PlayAudio();
            ResetCardsImage();
        }
        catch { }
    }

    bool Sp2 = true;
    void PreviousHandCard(int start=0)
    {
        try
        {
            int j = _handCards.Count-1;
            int G = _handCards[j];
            for (; j > start; j--)
            {


                _handCards[j] = _handCards[j - 1];

            }
            _handCards[j] = G;
            cardsControle.PlayAudio();
            ResetCardsImage();
        }
        catch { }
    }
    /// <summary>
    /// newchance50 holds 50 hits in 100 slots. The index wraps from 99 back to 0 and is advanced
    /// on every call.
    /// </summary>
    void DrawFixCost()
    {
        bool hit = newchance50[counta];
        if (counta >= 99)
        {
            counta = 0;
        }
        else
        {
            counta++;
        }
        if (_cost < 7 && hit)
        {
            BuffFly.SetBuffActive(transform.position, "Cost +1");
            DrawSomeCards(1);
            CheckHandCardCost();
        }
        
    }
    public void Draw_test(int number)
    {
        if (_handCards.Count < 4)
        {
            
            BuffFly.SetBuffActive(transform.position, "Card +1");
            cardsControle.CardFlash(_handCards.Count);
            _handCards.Add(number);
            ResetCardsImage();
        }
    }
    
    void Draw()
    {
        if (_handCards.Count < 4)
        {
           cardsControle.CardFlash(_handCards.Count);
            _handCards.Add(DrawCard());
            ResetCardsImage();
        }
    }

    void ResetHandCardsCosts()
    {
        if (once_1)
        {
            once_1 = false;
            cards_enbale = new bool[_handCards.Count];
            _costs_copy = new int[_handCards.Count];
            _costs_handcard = new int[_handCards.Count];
        }
        for (int i = 0; i < _handCards.Count; i++)
        {
            
            if (_handCards[i] < 99)
            {
                _costs_copy[i] = _costs_handcard[i] = _costs[_handCards[i]]* (10 - _cost_bones_default);
                
                cards_enbale[i] = true;
            }
            else
            {
                
                _costs_copy[i] = _costs_handcard[i] = 99;
            }

            
        }
        CardsCharge.instance.SetSliders(_costs_copy);
    }

    bool CheckCds0()
    {
        
        for (int i = 0; i < _costs_handcard.Length; i++)
        {
            print(_costs_handcard[i]);
            if ((_costs_handcard[i] > 0)&& cards_enbale[i])
            {
                return true;
            }
        }
        return false;
    }
    public void CDclear(int number)
    {

        cardsControle.CardFlash(number);
        switch (controleType)
        {
            case ControleType.key:
                cardsControle.frames[number].SetActive(true);
                break;
            case ControleType.android:
                break;
            default:
                break;
        }
        _costs_handcard[number] = 0;
    }


    public void Draw_cost()
    {
        if (_cost < 7)
        {
            BuffFly.SetBuffActive(transform.position, "CD -1");
            _cost += 1;
            CheckHandCardCost();
        }
        else
        {
            Wasted();
        }

    }



    
    public int[] GetAlltheHandCards()
    {
        int[] vs = new int[_handCards.Count];
        for (int i = 0; i < _handCards.Count; i++)
        {
            vs[i] = _handCards[i];
        }
        return vs;
    }
    void LoadAlltheHandCards()
    {
        int cardsamout = PlayerPrefs.GetInt("cardsAmout", 0);
        int v1 = PlayerPrefs.GetInt("handCards_0", 0);
        if (cardsamout > 3)
        {
            int v2 = PlayerPrefs.GetInt("handCards_1", 0);
            for (int i = 0; i < 4; i++)
            {

                _handCards.Add((v1 / ((int)Mathf.Pow(100, i))) % 100);
                

            }
            for (int i = 0; i < cardsamout - 4; i++)
            {

                _handCards.Add((v2 / ((int)Mathf.Pow(100, i))) % 100);
               

            }


        }
        else
        {
            for (int i = 0; i < cardsamout; i++)
            {

                _handCards.Add((v1 / ((int)Mathf.Pow(100, i))) % 100);
               

            }
        }

        ResetCardsImage();
    }
    public void ShowHandCard()
    {
        try
        {
            Debug.Log(_handCards[0]);
        }
        catch { }
    }
    public static System.Random rand = new System.Random();
    bool CheckHandCardAmouts()
    {
        if (_handCards.Count > 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    IEnumerator useHandCard(int amout)
    {
        ableChangeCard = false;
        if (amout <= _cost)
        {
           
            yield return new WaitForSeconds(0.05f);
            CastCard(_handCards[0]);
            _cost -= amout;
            _handCards.RemoveRange(0, 1);
            AddNewBuff();
            _Cost_bones = 0;
            if (_talents[10]&&amout>2)
            {
                for (int i = 1; i < amout; i++)
                {
                    DrawFixCost();
                }
            }

            Draw();
            
            ResetCardsImage();
            
            
        }
        NextChance();
        ableChangeCard = true;

    }
    IEnumerator useHandCard_new(int number)
    {

        ableChangeCard = false;
        yield return new WaitForSeconds(0.05f);

        _costs_handcard[number] = _costs_copy[number];


        CastCard(_handCards[number]);

       
        AddNewBuff();
        NewWasted(number);
        
        NextChance();
        ableChangeCard = true;

    }
    
    int GetCostBones()
    {
        return _Cost_bones + _cost_bones_default; 
    }
    void AddCost(int amout)
    {
        _Cost_bones += amout;
    }
    public void UseHandCard(int number)
    {
        switch (controleType)
        {
            case ControleType.key:
                cardsControle.frames[number].SetActive(false);
                break;
            case ControleType.android:
                break;
            default:
                break;
        }

       
        GameControle.instance.SpellStop(number);
        StartCoroutine(useHandCard_new(number));

    }

    public void UseHandCard()
    {
        int cardCost = _costs[_handCards[0]];
        if (cardCost <= 0)
        {
            cardCost = 1;
        }
       
        if (cardCost <= _cost)
        {
            
            try
            {
                GameControle.instance.SpellStop(0);
                StartCoroutine(useHandCard(cardCost));
            }
            catch { }
        }
        


    }


    void CastCard(int number)
    {

        m_2 = 1;
        m_3 = 1;

        CountaBeginCombo();
        CountaGeginAutoAttack(0);
        SetCD(Attacks[number + 15].GetCdCombo(), Attacks[number + 15].GetCdAttack());
        
        switch (number)
        {
            case 0:
                Wave();
                break;
            case 1:
                Trangle();
                break;
            case 2:
                Acceptive();
                break;
            case 3:
                Heal();
                break;
            case 4:
                Shield();
                if (RoleAble[number])
                {
                    if (_able_Shield_Boom_Role)
                    {
                        Shield_Boom();
                        try
                        {
                            Buffs.DeleteIcon(4, 0);
                        }
                        catch { }
                    }
                    BuffStart(4, 0, 10 + (10 - 10), 6);
                }
                break;
            case 5:
                if (RoleAble[number])
                {
                    _flash_Times = 2;
                }
                FLASH();
                break;
            case 6:
                Jikenkiri();
                if (RoleAble[number])
                {
                    Jikenkiri_Role_Able();
                }
                break;
            case 7:
                Boom();
                break;
            case 8:
                Healing();
                if (RoleAble[number])
                {
                    if (InfactHP == HP)
                    {
                        AddDamage20(10 + (10 - 10));
                    }
                }
                break;
            case 9:
                Shreaten();
                break;
            case 10:
                BlackHole();
                break;
            case 11:
                Phoenix();
                if (RoleAble[number])
                {
                    _phoenix_Role = true;
                }
                break;
            case 12:
                Musoutensei();
                break;
            case 13:
                Tama();
                break;
            case 14:
                Bear();
                break;
            case 15:
                SevenFLASH();
                break;
            default:
                break;

        }
    }
    #endregion

    public void LoadStatesForGamePlayer()
    {
        int[] vs = Save.LoadDataPath_IntArray("Savedate_StatesForGame");
        damage_Bace = vs[0];
        _criticalChance = vs[1];
        _criticalAmout = vs[2];
        _balanceChance = vs[3];
        _doubleChance = vs[4];
        HP = vs[5]*(10+HP_Plus_huoli+HP_Plus_Reflex)* HP_Plus_MonsterHunter /100;
        print("-><color=#00EEEE>"+ damage_Bace + "," + _criticalChance + "," + _criticalAmout + "," + _balanceChance + "," + _doubleChance+"</color>");
    }


    void ResetChances()
    {

        _critical = CreatChance(_criticalChance);
        _double = CreatChance(_doubleChance);
        _balance = CreatChance(_balanceChance, 100 + _balances);

        _critical_1 = CreatChance(_criticalChance);
        _double_1 = CreatChance(_doubleChance);
        _balance_1 = CreatChance(_balanceChance, 100 + _balances);

        _critical_2 = CreatChance(_criticalChance);
        _double_2 = CreatChance(_doubleChance);
        _balance_2 = CreatChance(_balanceChance, 100 + _balances);
    }

    bool[] CreatChance(int chanceAmout)
    {
        bool[] vs = new bool[_maxChance];
        for (int i = 0; i < chanceAmout; i++)
        {
            vs[i] = true;
        }

        RandOrder(vs);
        return vs;
    }
    public static bool[] CreatChance0(int chanceAmout,int maxChance)
    {
        bool[] vs = new bool[maxChance];
        for (int i = 0; i < chanceAmout; i++)
        {
            vs[i] = true;
        }

        RandOrder(vs);
        return vs;
    }
    public static int[] CreatChance(int minChanceAmout, int maxChanceAmout)
    {
        int[] vs = new int[maxChanceAmout - minChanceAmout + 1];
        for (int i = 0; i < vs.Length; i++)
        {
            vs[i] = minChanceAmout + i;
        }

        RandOrder( vs);
        return vs;
    }

    public static void RandOrder(bool[] array)
    {
        for (int i = array.Length - 1; i > 0; i--)
        {
            int n = rand.Next(i);
            bool tmp = array[n];
            array[n] = array[i];
            array[i] = tmp;
        }
    }
    public static void RandOrder(int[] array)
    {
        for (int i = array.Length - 1; i > 0; i--)
        {
            int n = rand.Next(i);
            int tmp = array[n];
            array[n] = array[i];
            array[i] = tmp;
        }
    }
    public void PlayParticleSystem(int array)
    {
        ParticleSystem[array].Play();
    }

    public void StopParticleSystem(int array)
    {
        ParticleSystem[array].Stop();
    }
    void StopParticle()
    {

        foreach (ParticleSystem p in ParticleSystem)
        {
            p.Stop();

        }

    }

    void Locking()
    {
        if (_targetEnemyGameObject != null)
        {
            if (_targetEnemyGameObject.activeSelf)
            {
                if (!@object.activeSelf)
                {
                    @object.SetActive(true);
                }
                @object.transform.position = _targetEnemyGameObject.transform.position;
            }
            else
            {
                @object.SetActive(false);
            }
        }
        else
        {
            if (@object.activeSelf)
            {
                @object.SetActive(false);
            }
        }
    }

    void ResetTarget()
    {
        try
        {
            _targetEnemyGameObject = GameObject.Find("Boss");
        }
        catch { }
    }
    
    IEnumerator resetbutterfly()
    {
        yield return new WaitForSeconds(0.25f);
        ablebutterfly = true;
    }
    void BuffterFlys_2()
    {


        if (ablebutterfly)
        {
            ablebutterfly = false;
            StartCoroutine(resetbutterfly());
            if (missle == null)
            {
                missle = gameObject.GetComponent<MissileLaunch>();
            }
            if (_bears > 0 && bear)
            {
                missle._bearRole = FloatDamage(GetDamage(3, 2) * _bears);
            }
            else
            {
                missle._bearRole = 0;
            }
            missle.damage = FloatDamage(GetDamage(1,0));
            missle._ifCritical = _ifCritical;
            missle._ifBeatBack = GetIfBeatBack(1, 0);
            missle._ifBeatFly = GetIfBeatFly(1, 0);
            switch (counta_butterfly_2)
            {
                case 0:
                    missle.CreatMissile(0, 2);
                    missle.CreatMissile(180f, 2);
                    break;
                case 1:
                    missle.CreatMissile(0, 2);
                    missle.CreatMissile(-120f, 2);
                    missle.CreatMissile(120f, 2);
                    break;
                case 2:
                    missle.CreatMissile(-135f, 2);
                    missle.CreatMissile(135f, 2);
                    missle.CreatMissile(-45, 2);
                    missle.CreatMissile(45f, 2);
                    break;
                default:
                    break;
            }
            if (_ifDouble)
            {
                missle.damage = FloatDamage(GetDamage(1, 0));
                missle._ifCritical = _ifCritical;
                switch (counta_butterfly_2)
                {
                    case 0:
                        missle.CreatMissile(90, 2);
                        missle.CreatMissile(-90, 2);
                        break;
                    case 1:
                        missle.CreatMissile(180f, 2);
                        missle.CreatMissile(-60f, 2);
                        missle.CreatMissile(60f, 2);
                        break;
                    case 2:
                        missle.CreatMissile(0, 2);
                        missle.CreatMissile(180f, 2);
                        missle.CreatMissile(-90, 2);
                        missle.CreatMissile(90f, 2);
                        break;
                    default:
                        break;
                }
            }
            if (counta_butterfly_2 >= 2)
            {
                counta_butterfly_2 = 0;
            }
            else
            {
                counta_butterfly_2++;
            }


        }
    }
    void Jump()
    {
        _ifUnique2 = true;
        if (missle == null)
        {
            missle = gameObject.GetComponent<MissileLaunch>();
        }
        if (_bears > 0 && bear)
        {
            missle._bearRole = FloatDamage(GetDamage(3, 2) * _bears);
        }
        else
        {
            missle._bearRole = 0;
        }
        missle.damage = FloatDamage(GetDamage(1, 7));
        missle._ifCritical = _ifCritical;
        missle._ifBeatBack = GetIfBeatBack(1, 7);
        missle._ifBeatFly = GetIfBeatFly(1, 7);

        switch (spread)
        {
            case 0:
                missle.CreatMissile(0, 1);
                missle.CreatMissile(-120f, 1);
                missle.CreatMissile(120f, 1);
                missle.CreatMissile(-60f, 1);
                missle.CreatMissile(60f, 1);
                missle.CreatMissile(180f, 1);

                break;
            case 1:
                missle.CreatMissile(0, 1);
                missle.CreatMissile(-120f, 1);
                missle.CreatMissile(120f, 1);
                missle.CreatMissile(-60f, 1);
                missle.CreatMissile(60f, 1);
                missle.CreatMissile(180f, 1);
                missle.CreatMissile(30f, 1);
                missle.CreatMissile(-30f, 1);
                missle.CreatMissile(90f, 1);
                missle.CreatMissile(-90f, 1);
                missle.CreatMissile(150f, 1);
                missle.CreatMissile(-150f, 1);
                break;
            case 2:
                missle.CreatMissile(-160, 1);
                missle.CreatMissile(-140, 1);
                missle.CreatMissile(-120f, 1);
                missle.CreatMissile(-100, 1);
                missle.CreatMissile(-80, 1);
                missle.CreatMissile(-60f, 1);
                missle.CreatMissile(-40, 1);
                missle.CreatMissile(-20, 1);
                missle.CreatMissile(0, 1);
                missle.CreatMissile(20, 1);
                missle.CreatMissile(40, 1);
                missle.CreatMissile(60f, 1);
                missle.CreatMissile(80, 1);
                missle.CreatMissile(100, 1);
                missle.CreatMissile(120f, 1);
                missle.CreatMissile(140, 1);
                missle.CreatMissile(160, 1);
                missle.CreatMissile(180f, 1);
                break;
            case 3:
                missle.CreatMissile(-165, 1);
                missle.CreatMissile(-150, 1);
                missle.CreatMissile(-135, 1);
                missle.CreatMissile(-120f, 1);
                missle.CreatMissile(-105, 1);
                missle.CreatMissile(-90, 1);
                missle.CreatMissile(-75, 1);
                missle.CreatMissile(-60f, 1);
                missle.CreatMissile(-45, 1);
                missle.CreatMissile(-30, 1);
                missle.CreatMissile(-15, 1);
                missle.CreatMissile(0, 1);
                missle.CreatMissile(15, 1);
                missle.CreatMissile(30, 1);
                missle.CreatMissile(45, 1);
                missle.CreatMissile(60f, 1);
                missle.CreatMissile(75, 1);
                missle.CreatMissile(90, 1);
                missle.CreatMissile(105, 1);
                missle.CreatMissile(120f, 1);
                missle.CreatMissile(135, 1);
                missle.CreatMissile(150, 1);
                missle.CreatMissile(165, 1);
                missle.CreatMissile(180f, 1);
                break;
            default:
                break;
        }
        if (_ifDouble)
        {
            missle.damage = FloatDamage(GetDamage(1, 7));
            missle._ifCritical = _ifCritical;
            switch (spread)
            {
                case 0:
                    missle.CreatMissile(30, 1);
                    missle.CreatMissile(-90, 1);
                    missle.CreatMissile(150, 1);
                    missle.CreatMissile(-30, 1);
                    missle.CreatMissile(90, 1);
                    missle.CreatMissile(-150, 1);
                    break;
                case 1:
                    missle.CreatMissile(15, 1);
                    missle.CreatMissile(45, 1);
                    missle.CreatMissile(75, 1);
                    missle.CreatMissile(105, 1);
                    missle.CreatMissile(135, 1);
                    missle.CreatMissile(165, 1);
                    missle.CreatMissile(195, 1);
                    missle.CreatMissile(-15, 1);
                    missle.CreatMissile(-45, 1);
                    missle.CreatMissile(-75, 1);
                    missle.CreatMissile(-105, 1);
                    missle.CreatMissile(-135, 1);
                    break;
                case 2:
                    missle.CreatMissile(-160, 1);
                    missle.CreatMissile(-140, 1);
                    missle.CreatMissile(-120f, 1);
                    missle.CreatMissile(-100, 1);
                    missle.CreatMissile(-80, 1);
                    missle.CreatMissile(-60f, 1);
                    missle.CreatMissile(-40, 1);
                    missle.CreatMissile(-20, 1);
                    missle.CreatMissile(0, 1);
                    missle.CreatMissile(20, 1);
                    missle.CreatMissile(40, 1);
                    missle.CreatMissile(60f, 1);
                    missle.CreatMissile(80, 1);
                    missle.CreatMissile(100, 1);
                    missle.CreatMissile(120f, 1);
                    missle.CreatMissile(140, 1);
                    missle.CreatMissile(160, 1);
                    missle.CreatMissile(180f, 1);
                    break;
                case 3:
                    missle.CreatMissile(-158, 1);
                    missle.CreatMissile(-143, 1);
                    missle.CreatMissile(-128, 1);
                    missle.CreatMissile(-113, 1);
                    missle.CreatMissile(-98, 1);
                    missle.CreatMissile(-83, 1);
                    missle.CreatMissile(-68, 1);
                    missle.CreatMissile(-53, 1);
                    missle.CreatMissile(-38, 1);
                    missle.CreatMissile(-23, 1);
                    missle.CreatMissile(-8, 1);
                    missle.CreatMissile(7, 1);
                    missle.CreatMissile(22, 1);
                    missle.CreatMissile(37, 1);
                    missle.CreatMissile(52, 1);
                    missle.CreatMissile(67, 1);
                    missle.CreatMissile(82, 1);
                    missle.CreatMissile(97, 1);
                    missle.CreatMissile(112, 1);
                    missle.CreatMissile(127, 1);
                    missle.CreatMissile(142, 1);
                    missle.CreatMissile(157, 1);
                    missle.CreatMissile(172, 1);
                    missle.CreatMissile(187, 1);
                    break;
                default:
                    break;
            }
        }
        NewMove(_jumpSpeed, _jumpTime);
    }
    void Back()
    {
        Push02();
    }
    
    public void Jikenkiri()
    {

        SetHPbarAction(false);
        CreatEffect(16, 1f);
        StartCoroutine(Jikenkiri_0(0.15f));
        

    }

    IEnumerator Jikenkiri_0(float delay)
    {
        CreatEffect(4, 1.2f);
        yield return new WaitForSeconds(delay);
        
        CreatAttackEffect(4, 6, true, 0.8f,true, _damagePlus_boom);
        CancelBoom_Role();
        yield return new WaitForSeconds(0.7f);
        SetHPbarAction(true);
    }
    bool _able_slowdown = true;
    int butterflyCounta = 3;

    List<MissileLaunch> butterflys;
    public void ChainLightning()
    {
        if (_talents[10])
        {
            //攻击*2
            int damage = FloatDamage(Attacks[3].GetDamage() * 2);
            if (_targetEnemyGameObject != null)
            {
                Instantiate(attackEffect[20], _targetEnemyGameObject.transform.position, transform.rotation).GetComponent<ChainLightning>().Setdamage(damage, _ifCritical, _targetEnemyGameObject);
            }
            NextChance();
            if (_ifDouble)
            {
                damage = FloatDamage(Attacks[3].GetDamage() * 2);
                if (_targetEnemyGameObject != null)
                {
                    Instantiate(attackEffect[20], _targetEnemyGameObject.transform.position, transform.rotation).GetComponent<ChainLightning>().Setdamage(damage, _ifCritical, _targetEnemyGameObject);
                }
                NextChance();
            }
        }
    }
    void ButterFly()
    {


        for (int i = butterflys.Count - 1; i >= 0; i--)
        {
            if (butterflys[i] == null)
            {
                butterflys.RemoveAt(i);
            }
        }

        if (butterflys.Count < butterflyCounta)
        {
            if (ablebutterfly)
            {
                ablebutterfly = false;
                StartCoroutine(resetbutterfly());
                MissileLaunch ML = Instantiate(attackEffect[18], transform.position, transform.rotation).GetComponent<MissileLaunch>();

                ML.damage = (GetDamage(1, 7));
                if (_bears > 0 && bear)
                {
                    ML._bearRole = FloatDamage(GetDamage(3,2) * _bears);
                }
                ML.StartFire();
                butterflys.Add(ML);
            }



        }
    }

    public void Boom()
    {

        StartCoroutine(Boom_0());

    }
    IEnumerator Boom_0()
    {
        animator.SetTrigger("special12");
        CreatEffect(14, 3f, gameObject);

        yield return new WaitForSeconds(3);
        CreatEffect(5, 1.5f);
        yield return new WaitForSeconds(0.25f);

        CreatAttackEffect(4, 7, true, 0.15f,true,_damagePlus_boom);
        CancelBoom_Role();
    }
    void ResetFlashTrails()
    {
        foreach (TrailRenderer t in _flash)
        {
            t.enabled = false;
        }
    }
    public void FLASH()
    {



        gameObject.layer = 12;
        animator.SetTrigger("special12");
        SetCD(Attacks[19].GetCdCombo(), Attacks[19].GetCdAttack());
        SetHPbarAction(false, false);
        CreatEffect(16, 1f);

        AbleAutoGetAngle = true;
        GetRotation();
        TurnAround();
        AbleAutoGetAngle = false;
        CreatAttackEffect(4, 5, true, 0.3f,true,_damagePlus_boom);
        CancelBoom_Role();
        CreatEffect(6, 1.5f);

        _flash[0].enabled = true;

        Dash03(Attacks[19].GetCdAttack());
        PlayParticleSystem(3);

        StartCoroutine(FLASH(0.25f));

    }
    int _flash_Times = 2;

    public IEnumerator FLASH(float delay)
    {
      

        yield return new WaitForSeconds(delay);
        _flash[0].enabled = false;
        gameObject.layer = 9;

        SetHPbarAction(true);

        if (RoleAble[5])
        {
            print("_ifCritical=" + _ifCritical);
            print("_flash_Times=" + _flash_Times);
            if (_ifCritical && _flash_Times > 0)
            {
                _flash_Times--;

                FLASH_Role();
            }
        }
    }

    void FLASH_Role()
    {
        ableTrunAround = true;
        AbleAutoGetAngle = true;
        GetRotation();
        AutoTurnAround_for7sFlash();
        AbleAutoGetAngle = false;
        ableTrunAround = false;
        FLASH();

    }
    void SetHPbarAction(bool i, bool stopTime = true)
    {
        if (!i)
        {
            _SpriteRenderer.enabled = false;
            try
            {
                _SpriteRenderer_Shadow.enabled = false;
            }
            catch
            {

            }
            if (stopTime)
            {
                transform.tag = "Finish";
            }
            else
            {
                transform.tag = "Desapair";
            }
        }
        else
        {
            _SpriteRenderer.enabled = true;
            try
            {
                _SpriteRenderer_Shadow.enabled = true;
            }
            catch
            {

            }
            transform.tag = "Player";
        }
    }
    public void Tama()
    {
        animator.SetTrigger("special12");
        CreatAttackEffect(4, 13, true, 5f, true, _damagePlus_boom);
        CancelBoom_Role();
    }


    public void Wave()
    {
        animator.SetTrigger("special12");
        CreatAttackEffect(4, 0, true, 5f, true, _damagePlus_boom);
        CancelBoom_Role();
    }
    public void Trangle()
    {
        animator.SetTrigger("special12");
        CreatAttackEffect(41, 1, true, 5f, true, _damagePlus_boom);
        CancelBoom_Role();
    }
    public void Shreaten()
    {
        animator.SetTrigger("special12");
        CreatAttackEffect(43, 9, true, 0.5f, true, _damagePlus_boom);
        CreatEffect(7, 3.5f);
        CancelBoom_Role();
    }
    public void SevenFLASH()
    {
        gameObject.layer = 12;
        CreatEffect(16, 1f);
        SetHPbarAction(false, false);
        if (_talents[11])
        {
            AbleAutoGetAngle = true;
        }
        GetRotation();
        AutoTurnAround();
        CreatAttackEffect(4, 15, true, 0.3f, true, _damagePlus_boom);
        _flash[1].enabled = true;
        PlayParticleSystem(4);
        CreatEffect(15, 1.5f);
        Dash03(2.45f);
        StartCoroutine(SevenFLASHS());


    }
    IEnumerator SevenFLASHS()
    {
        ableTrunAround = false;
        for (int i = 0; i < 6; i++)
        {
            yield return new WaitForSeconds(0.35f);
            ableTrunAround = true;
            GetRotation();
            AutoTurnAround_for7sFlash();
            ableTrunAround = false;
            CreatAttackEffect(4, 15, true, 0.3f, true, _damagePlus_boom);
            CreatEffect(15, 1.5f);
            PlayParticleSystem(4);

            Dash(80, 0.125f, false);

        }
        CancelBoom_Role();
        yield return new WaitForSeconds(0.35f);
        _flash[1].enabled = false;
        AbleAutoGetAngle = false;
        ableTrunAround = true;
        gameObject.layer = 9;
        SetHPbarAction(true);
    }
    public void Acceptive(bool sc = true)
    {
        animator.SetTrigger("special12");
        if (sc)
        {
            CreatAttackEffect(4, 2, true, 0.25f, true, _damagePlus_boom);
            Destroy(Instantiate(instance.attackEffect[8], transform.position, transform.rotation), 2f);
            CancelBoom_Role();

        }
        else
        {
            CreatAttackEffect(4, 2, true, 0.25f, true, 10);
            Destroy(Instantiate(instance.attackEffect[8], transform.position, transform.rotation), 2f);
        }
    }
    public void Acceptive_talens(Vector3 vector)
    {
        if (RoleAble[2])
        {
            GameObject ta = Instantiate(attackEffect[21], vector, Quaternion.Euler(Vector3.zero));
            SetDamage(ta, GetDamage(4, 2), GetIfBeatBack(4, 2), GetIfBeatFly(4, 2), true);
            Destroy(ta, 1f);
        }


    }
    public void BlackHole()
    {
        animator.SetTrigger("special12");
        CreatAttackEffect(4, 10, true, 10f, true, _damagePlus_boom);
        CancelBoom_Role();
        CreatEffect(9, 5f);
    }
    public void Heal()
    {
        animator.SetTrigger("special12");
        CreatEffect(10, 2f);
        StartCoroutine(heal(0.3f, GetDamage(4, 3) * damage_Bace / damage_Reference));
        if (_ifDouble)
        {
            StartCoroutine(heal(0.3f, GetDamage(4, 3) * damage_Bace / damage_Reference));
        }

    }
    IEnumerator heal(float delay, int damage)
    {
        yield return new WaitForSeconds(delay);
        if (RoleAble[3] && InfactHP <= midHplimit)
        {
            BeHurt(damage * 2);
        }
        else
        {
            BeHurt(damage);
        }

    }
    IEnumerator heal_forWasted(float delay, int damage)
    {
        yield return new WaitForSeconds(delay);
        BeHurt(damage, false, true, true, true, true, true);
    }
    List<damageing> healings;

    void AddHealing(float duration)
    {
        if (healings.Count > 0)
        {
            foreach (damageing d in healings)
            {

                d.AddDestroyTime(duration, 45f);
            }
            Buffs.LevelUp(3, 1, duration, 5, 0, 45f);
        }

    }
    void ReLoadhealingList()
    {
        for (int i = healings.Count - 1; i >= 0; i--)
        {
            if (healings[i]==null)
            {
                healings.RemoveAt(i);
            }
        }
    }
    public void Healing()
    {
        
        StartCoroutine(healing(0.3f, GetDamage(4, 8) * damage_Bace / damage_Reference));
        if (_ifDouble)
        {
            StartCoroutine(healing(0.3f, GetDamage(4, 8) * damage_Bace / damage_Reference));
        }

    }
    IEnumerator healing(float delay, int damage)
    {
        CreatEffect(10, 2f);
        animator.SetTrigger("special12");
        yield return new WaitForSeconds(delay);
        ReLoadhealingList();
        if (healings.Count >= 6 && RoleAble[8])
        {
            AddHealing(5);
        }
        else
        {
            damageing _healing = Instantiate(cardsArea[8], transform).GetComponent<damageing>();
            healings.Add(_healing);
            if (InfactHP == HP)
            {
                _healing.AddDestroyTime(10, 45f);
                BuffStart(3, 0, 25, 5);
            }
            else
            {
                BuffStart(3, 0, 15, 5);
            }
            _healing.Start(damage);
        }

    }

    public void Shield()
    {
        animator.SetTrigger("special12");
        PlayParticleSystem(2);

        _shield = 1;

    }

    public void Bear()
    {
        animator.SetTrigger("special12");
        CreatAttackEffect(4, 14, true, 0.2f, true, _damagePlus_boom);
        CreatAttackEffect(42, 14, true, 0.35f, true, _damagePlus_boom);
        CancelBoom_Role();
        CreatEffect(11, 3f);
    }
    public void Phoenix()
    {
        animator.SetTrigger("special12");
        CreatAttackEffect(4, 11, true, 10f, true, _damagePlus_boom);
        CancelBoom_Role();

    }
    public void Musoutensei()
    {
        animator.SetTrigger("normal4_1");
        CreatAttackEffect(4, 12, false, 0.75f,true,10);
        CreatEffect(12, 3f);
    }

    #region talensAblization

    #region 基础功能

    void PermanentBuffsStart(int type, int number, float duration, int image)
    {
        if (number != 0)
        {
            _buffs_permanent.LevelUp(type, number, duration, image);

        }
        else
        {
            _buffs_permanent.CreatIcon(type, number, duration, image, gameObject);
        }

    }


    public void DebuffsStart(int type, int number, float duration, int image)
    {
        if (number != 0)
        {
            _debuffs.LevelUp(type, number, duration, image);

        }
        else
        {
            _debuffs.CreatIcon(type, number, duration, image, gameObject);
        }

    }


    void DeleteBuff(int type, int number)
    {

        Buffs.DeleteIcon(type, number);
    }


    public void BuffStart(int type, int number, float duration, int image)
    {
        if (type == 0 && number != 0)
        {
            Buffs.LevelUp(type, number, duration, image);
        }
        else
        {
            if (type == 3)
            {


                Buffs.CreatIcon(type, number, duration, image, gameObject, 0);
            }
            else
            {
                Buffs.CreatIcon(type, number, duration, image, gameObject);
            }

        }
        switch (type)
        {
            case 0:
                if (_bears < 3)
                {
                    _bears++;

                }
                break;
            case 1:
                switch (number)
                {
                    case 0:
                        _allCritical = true;
                        break;
                    case 1:
                        _newCritical = true;
                        break;
                    default:
                        break;
                }
                break;
            case 2:

                switch (number)
                {
                    case 0:
                        damage_Plus += 20;
                        break;
                    case 1:
                        damage_Plus += 50;
                        break;
                    case 2:
                        damage_Plus += 7;
                        break;
                    default:
                        break;
                }
                break;
            case 4:
                StartShield();
                break;
            case 5:
                switch (number)
                {
                    case 0:
                        _allDouble = true;
                        break;
                    case 1:
                        _newDouble = true;
                        break;
                    default:
                        break;
                }
                break;
            case 6:
                _damagePlus_boom = 18;
                break;
            case 3:
                break;
        }



    }

    int _damagePlus_boom = 10;

    public void BuffStop(int type, int number)
    {
        switch (type)
        {
            case 0:

                _bears = 0;
                break;
            case 1:
                switch (number)
                {
                    case 0:
                        _allCritical = false;
                        break;
                    case 1:
                        _newCritical = false;
                        break;
                    default:
                        break;
                }
                break;
            case 2:
                switch (number)
                {
                    case 0:
                        damage_Plus -= 20;
                        break;
                    case 1:
                        damage_Plus -= 50;
                        break;
                    case 2:
                        damage_Plus -= 7;
                        break;
                    default:
                        break;
                }
                break;
            case 4:
                StopShield();
                break;
            case 5:
                switch (number)
                {
                    case 0:
                        _allDouble = false;
                        break;
                    case 1:
                        _newDouble = false;
                        break;
                    default:
                        break;
                }
                break;
            case 6:
                _damagePlus_boom = 10;
                break;
            case 3:
                break;
        }



    }
    #endregion

    void LoadRoleAble()
    {


        try
        {
            for (int i = 0; i < RoleAble.Length; i++)
            {
                RoleAble[i] = true;

            }
        }
        catch
        {

        }
    }

    void Bear_Role_Trigger()
    {
        switch (_bears)
        {
            case 0:
                BuffStart(0, 0, 20, 0);
                break;
            case 1:
                BuffStart(0, 1, 20, 1);
                break;
            case 2:
                BuffStart(0, 1, 20, 2);
                break;
            case 3:
                BuffStart(0, 1, 20, 2);
                break;
            default:
                break;
        }
    }
    void Bear_Role()
    {
        if (bear)
        {
            StopCoroutine(Bear_Role_0());
            StartCoroutine(Bear_Role_0());
        }

    }
    IEnumerator Bear_Role_0()
    {
        bear = false;
        yield return new WaitForSeconds(1);
        bear = true;
    }
    bool bear = true;
    int _counta_Bear_Role = 0;
    float _coundDown_Bear_Role = 0;
    bool _able_Bear_Role = false;

    public void Counta_Bear_Role()
    {
        if (RoleAble[14])
        {

            _counta_Bear_Role += 1;
            print("-><color=#00EEEE>_counta_Bear_Role=" + _counta_Bear_Role + "</color>");
            _able_Bear_Role = true;
            _coundDown_Bear_Role += 0.15f;
            if (_counta_Bear_Role == 2)
            {
                Bear_Role_Trigger();
                _coundDown_Bear_Role = 0;
                _counta_Bear_Role = 0;
                _able_Bear_Role = false;
            }
        }
    }
    void CoundDown_Bear_Role()
    {
        if (_able_Bear_Role)
        {

            _coundDown_Bear_Role -= Time.fixedDeltaTime;
            if (_coundDown_Bear_Role <= 0)
            {
                _coundDown_Bear_Role = 0;
                _counta_Bear_Role = 0;
                _able_Bear_Role = false;
            }
        }
    }

    int _counta_SevenFlash_Role = 0;
    float _coundDown_SevenFlash_Role = 0;
    bool _able_SevenFlash_Role = false;
    public void Counta_SevenFlash_Role()
    {
        if (RoleAble[15])
        {
            _counta_SevenFlash_Role += 1;

            _able_SevenFlash_Role = true;
            _coundDown_SevenFlash_Role += 0.5f;
            if (_counta_SevenFlash_Role == 7)
            {
                SevenFlash_Role();
                _coundDown_SevenFlash_Role = 0;
                _counta_SevenFlash_Role = 0;
                _able_SevenFlash_Role = false;
            }
        }
    }
    void CoundDown_SevenFlash_Role()
    {
        if (_able_SevenFlash_Role)
        {

            _coundDown_SevenFlash_Role -= Time.fixedDeltaTime;
            if (_coundDown_SevenFlash_Role <= 0)
            {
                _coundDown_SevenFlash_Role = 0;
                _counta_SevenFlash_Role = 0;
                _able_SevenFlash_Role = false;
            }
        }
    }
    void SevenFlash_Role()
    {
        AddCritical(6f);
    }



    int _counta_Trangle_Role = 0;
    float _coundDown_Trangle_Role = 0;
    bool _able_Trangle_Role = false;
    public void Counta_Trangle_Role()
    {
        if (RoleAble[1])
        {
            _counta_Trangle_Role += 1;

            _able_Trangle_Role = true;
            _coundDown_Trangle_Role += 0.15f;
            if (_counta_Trangle_Role == 3)
            {
                DrawSomeCards(1);
                _coundDown_Trangle_Role = 0;
                _counta_Trangle_Role = 0;
                _able_Trangle_Role = false;
            }
        }
    }
    void CoundDown_Trangle_Role()
    {
        if (_able_Trangle_Role)
        {

            _coundDown_Trangle_Role -= Time.fixedDeltaTime;
            if (_coundDown_Trangle_Role <= 0)
            {
                _coundDown_Trangle_Role = 0;
                _counta_Trangle_Role = 0;
                _able_Trangle_Role = false;
            }
        }
    }

    bool _able_Shield_Boom_Role = false;
    void Shield_Boom()
    {
        if (_able_Shield_Boom_Role)
        {
            StopShield();
            CreatEffect(13, 4f);

            CreatAttackEffect(5, 0, true, 0.55f,true,_damagePlus_boom);
            CancelBoom_Role();
        }
    }
    void StopShield()
    {
        _able_Shield_Boom_Role = false;
    }
    void StartShield()
    {
        _able_Shield_Boom_Role = true;
    }
    void AddDamage20(float duration)
    {
        BuffFly.SetBuffActive(transform.position, "ATK +20");
        BuffStart(2, 0, duration, 4);
    }
    void AddDamage50(float duration)
    {
        BuffFly.SetBuffActive(transform.position, "ATK +50");
        BuffStart(2, 1, duration, 4);
    }
    void AddDamage7(float duration)
    {
        BuffFly.SetBuffActive(transform.position, "ATK +7");
        DeleteBuff(2, 2);
        BuffStart(2, 2, duration, 13);
        print("-><color=#00EEEE>damage_Plus==" + damage_Plus + "</color>");
    }
    public void AddCritical(float duration)
    {
        BuffFly.SetBuffActive(transform.position, "Critical +MAX");
        DeleteBuff(1, 0);
        BuffStart(1, 0, duration, 3);
        _ifCritical = true;
    }
    public void AddNewCritical(float duration)
    {
        BuffFly.SetBuffActive(transform.position, "Critical +15%");
        DeleteBuff(1, 1);
        BuffStart(1, 1, duration, 12);
    }

    void AddDouble(float duration)
    {
        BuffFly.SetBuffActive(transform.position, "Double +MAX");
        DeleteBuff(5, 0);
        BuffStart(5, 0, duration, 7);
        _ifDouble = true;
    }
    void AddNewDouble(float duration)
    {
        BuffFly.SetBuffActive(transform.position, "Double +21%");
        DeleteBuff(5, 1);
        BuffStart(5, 1, duration, 11);
    }
    void AddGauges(int _gauges)
    {

        gauges.GotGauges(_gauges, false);
    }
    public void Wave_Role()
    {

        if (RoleAble[0])
        {

            DrawSomeCards(2);
        }
    }
    public void Shreaten_Role(int anmout)
    {

        if (RoleAble[9])
        {
            if (anmout >= 5)
            {
                anmout = 5;
            }
            CardsCharge.instance.GotGauges_percent(10 * anmout);

        }
    }

    public void Boom_Role()
    {

        if (RoleAble[7])
        {
            BuffStart(6, 0, 30, 14);
        }
    }
    void CancelBoom_Role()
    {
        Buffs.DeleteIcon(6, 0);

        _damagePlus_boom = 10;
    }

    public void Acceptive_Role()
    {
        if (RoleAble[9])
        {
            AddDamage20(18f);
        }
    }

    bool _phoenix_Role = false;
    public void Phoenix_Role()
    {
        if (_phoenix_Role)
        {
            if (RoleAble[11])
            {
                _phoenix_Role = false;
                AddDamage50(5f);
            }
        }
    }
    bool _able_Jikenkiri_Role = false;
    void Jikenkiri_Role_Able()
    {
        _able_Jikenkiri_Role = true;
        StartCoroutine(Jikenkiri_Role_0(0.85f));
    }
    IEnumerator Jikenkiri_Role_0(float delay)
    {
        yield return new WaitForSeconds(delay);
        _able_Jikenkiri_Role = false;
    }

    public void Jikenkiri_Role()
    {
        if (_able_Jikenkiri_Role)
        {
            _able_Jikenkiri_Role = false;
            AddDouble(5f);
        }
    }
    //Ghost
    bool _ableGhost = false;

    float _ghostDuration = 0.5f;
    void Ghost(float duration, bool start = true)
    {
        if (start)
        {
            if (duration > _ghostDuration)
            {
                _ghostDuration = duration;
            }
            Ghosts.SetGhost(transform.position, transform.rotation, _SpriteRenderer.sprite);
        }
        else
        {
            _ghostDuration = 0.5f;
        }


        _ghostCounta = 0;
        _ableGhost = start;
    }
    public float _ghostCD;
    float _ghostCounta = 0;
    void GhostCounta()
    {
        if (_ableGhost)
        {
            if (_ghostCounta >= _ghostCD)
            {
                _ghostDuration -= _ghostCD;
                _ghostCounta = 0;
                Ghosts.SetGhost(transform.position, transform.rotation, _SpriteRenderer.sprite);
            }

            if (_ghostCounta >= _ghostDuration)
            {
                _ableGhost = false;
                _ghostDuration = 0;
                _ghostCounta = 0;
            }
            _ghostCounta += Time.deltaTime;
        }
    }
    #endregion

    public void DrawSomeCards(int amout)
    {
        for (int i = 0; i < amout; i++)
        {
            DrawACard();
        }
    }
    void DrawACard()
    {
        gauges.Draw();
    }

    public int GetPlayerArea()
    {
        float x = transform.position.y;
        float y = transform.position.x;
        if (x >= 0)
        {
            if (y >= 0)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
        else
        {
            if (y >= 0)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }
    }
    IEnumerator slow_counta()
    {
        yield return new WaitForSeconds(4);
        StopParticleSystem(5);
        yield return new WaitForSeconds(1);
        moveSpeed = moveSpeed_backup;
        moveSpeed2 = moveSpeed2_backup;
        yield return new WaitForSeconds(0.5f);
        _able_slowdown = true;


    }

    public void SlowDown()
    {
        if (_able_slowdown)
        {
            _able_slowdown = false;
            moveSpeed_backup = moveSpeed;
            moveSpeed2_backup = moveSpeed2;
            moveSpeed *= 0.2f;
            moveSpeed2 *= 0.2f;
            PlayParticleSystem(5);
            DebuffsStart(9, 0, 5, 9);
            StartCoroutine(slow_counta());
        }

    }

    void CreatTransEffect(int effectArrayID, float destoryTime)
    {
        Destroy(Instantiate(_transform_Effect[effectArrayID], transform.position, transform.rotation), destoryTime);
    }

    public void Transform()
    {
        GameObject effect = Instantiate(_transform_Effect[10], transform.position, transform.rotation);
        SetCD(0.2f, 0.7f);
        Destroy(effect, 0.35f);
        _abletransform = false;
        _transform = true;
        m_1 = 1;
        m_2 = 1;
        animator.SetTrigger("special12");
        effect = Instantiate(_transform_Attack[9], transform.position, Quaternion.Euler(Vector3.zero));
        SetDamage(effect, GetDamage(4, 5), true, false, true);
        Destroy(effect, 0.5f);
        effect = Instantiate(_transform_Effect[9], transform.position, Quaternion.Euler(Vector3.zero));
        Destroy(effect, 2f);
        damage_transform = 17;
        PlayParticleSystem(6);
    }
    public void Entransform()
    {
        StopParticleSystem(6);
        PlayParticleSystem(8);
        _transform = false;
        damage_transform = 10;
    }
    void LoadOption()
    {
        int option;
        try
        {
            option = OptionControle.LoadPoints()[10];
        }
        catch
        {
            option = 0;
        }
        if (option == 1)
        {
            arrow.Play();
        }
    }
    void SearchEnemy()
    {
        if (_targetEnemyGameObject == null)
        {
            Destroy(Instantiate(searchAttack_big, transform.position, transform.rotation), 0.05f);
        }
        else
        {
            if ((_targetEnemyGameObject.transform.position - transform.position).sqrMagnitude >= 40f)
            {
                Destroy(Instantiate(searchAttack, transform.position, transform.rotation), 0.05f);
            }
        }
    }

    void SetPlayerPosion()
    {
        Vector3 v3 = GetSavepoint();
        if (v3 != Vector3.zero)
        {
            transform.position = v3;
        }
    }

    public void SavePoint(Vector3 vector3)
    {
        PlayerPrefs.SetFloat("SPx", vector3.x);
        PlayerPrefs.SetFloat("SPy", vector3.y);
        PlayerPrefs.SetFloat("SPz", vector3.z);
    }
    public void ResetSavepoint()
    {
        PlayerPrefs.SetFloat("SPx", 0);
        PlayerPrefs.SetFloat("SPy", 0);
        PlayerPrefs.SetFloat("SPz", 0);
    }
    Vector3 GetSavepoint()
    {
        Vector3 vector3 = new Vector3(PlayerPrefs.GetFloat("SPx", 0), PlayerPrefs.GetFloat("SPy", 0), PlayerPrefs.GetFloat("SPz", 0));
        return vector3;
    }

    public void SetSpriteArpha(float value, float duration)
    {
        _SpriteRenderer.DOFade(value, duration);
    }
    public void SetSpriteArpha(bool i)
    {
        if (i)
        {
            _SpriteRenderer.DOColor(new Color(0.7254902f, 0.7254902f, 0.7254902f, 1f), 0.25f);
        }
        else
        {
            _SpriteRenderer.DOColor(new Color(1f, 1f, 1f, 1f), 0.25f);
        }
    }

}
