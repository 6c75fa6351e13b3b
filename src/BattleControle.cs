/*
 * Runs a turn-based fight against a chain of enemies, from `StartGame` to a final panel. Each
 * enemy is brought in by scrolling the background. Each exchange then shows the enemy's moves slot
 * by slot, takes the player's moves under a per-slot timer, and plays them out. Control passes
 * along a fixed coroutine chain: `SetBackGround`, `BackgroundCound` in `Update`, `getAway`,
 * `RoundStart`, `loadEnemysInput`, input, `StopInputIntoBattle`, `getClose`, `startBattle`, then
 * `getAway` again, `tonextBattle` or `setend`. The coroutines share `enemy_counta`,
 * `counta_round`, `counta_self` and the ten-slot arrays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pixelplacement;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Scene-wide controller, reached through the static `instance` that `Awake` sets. UI buttons feed
/// it through `Input_Button`, and scene objects call `StartGame` and the reload methods.
/// </summary>
public class BattleControle : MonoBehaviour
{
    [Header("—   —   —   —   —   —   —   —   —   —   —   —   —   119")]
    public Animator[] animator;
    /// <summary>
    /// Indexed by skill number 0 to 3, and by `_cd` position in `CheckCDs`, so four entries are
    /// needed.
    /// </summary>
    public ButtonCards[] buttons;

    [Header("—   —   —   —   —   —   —   —   —   —   —   —   —   120")]
    public static BattleControle instance;
    [SerializeField]
    private float speed = 10;
    /// <summary>
    /// Every text in this array gets the current enemy's name from `SetName`.
    /// </summary>
    public Text[] texts_enemys;
    /// <summary>
    /// Overwritten only after the hero's first revive in `startBattle`.
    /// </summary>
    public Text dead;
    public GameObject background;
    /// <summary>
    /// One-shot guard, so repeated `StartGame` calls start the game once.
    /// </summary>
    private bool y = true;
    /// <summary>
    /// Index of the current enemy into `enemies`, `names` and `_max`. It is -1 until the first
    /// scroll ends and is raised by one per finished scroll. A value of 5 or more marks the last
    /// enemy.
    /// </summary>
    private int enemy_counta = -1;
    private string[] names;
    /// <summary>
    /// Target position of the current background scroll, 25 units left of where it began.
    /// </summary>
    private Vector3 endpos;
    /// <summary>
    /// While true, `Update` keeps moving the background toward `endpos`.
    /// </summary>
    private bool ablecounta_bg;
    /// <summary>
    /// Number of `NextRound` calls that make up one tier before `counta_round` rises.
    /// </summary>
    private int roundcounta_limit = 2;
    /// <summary>
    /// Starts at -1, so the first `NextRound` only brings it to 0.
    /// </summary>
    private int roundCounta = -1;
    /// <summary>
    /// Seconds allowed for each slot, indexed by `counta_self`. The first slot gets 10 s, the
    /// second 5 s, and slots from the sixth on get 1.5 s.
    /// </summary>
    private float[] _t;
    /// <summary>
    /// Guard so `ReLoadScene_` queues the scene reload only once.
    /// </summary>
    private bool oince = true;
    /// <summary>
    /// True until the hero's first death. That death is revived, and a second death opens
    /// `games[0]`.
    /// </summary>
    private bool deadonce = true;

    public GJEnemy[] enemies;
    public StateMachine stateMachine_camera, stateMachine_turn, stateMachine_round;

    /// <summary>
    /// `_cd_cara` counts how often each of the four skills was used this turn. `_cd` holds the
    /// slots left before each skill can be pressed again.
    /// </summary>
    private int[] _cd_cara, _cd;
    public Sprite[] sprites_jyanken;
    /// <summary>
    /// Buff codes that `ResetBuffs` puts into slots. In `Addbuff`, code 1 heals and code 2 calls
    /// `DamagePlus`.
    /// </summary>
    private int[] buffs;
    /// <summary>
    /// Element 0 is shown after the hero's second death and element 1 after the last enemy falls.
    /// </summary>
    public GameObject[] games;
    private bool y1;
    /// <summary>
    /// Seconds left on the current slot timer, counted down in `Counta`.
    /// </summary>
    private float counta_input = 3;
    public Color[] colors;
    /// <summary>
    /// Slot count per tier, indexed by `counta_round` (3, 5, 6, 7, 8, then 9). `loadEnemysInput`
    /// also reads it by `enemy_counta` to set how often the enemy acts.
    /// </summary>
    private int[] _max;
    public List<Skills> skills;
    /// <summary>
    /// `_input_self` holds the resolved result per slot: 0, a winning skill, or 99 for a lost, tied
    /// or missed slot. `_input_self_back` holds what was actually pressed, or 99 when the timer ran
    /// out.
    /// </summary>
    private List<int> _input_self, _input_self_back;
    /// <summary>
    /// Ten-slot arrays. `_input_enemy` holds the enemy's move per slot, 1 to 3, or 99 for none.
    /// `_buffs` holds buff codes, 99 meaning empty. `_skills_enemy` marks special slots with 0 and
    /// plain slots with 99.
    /// </summary>
    private int[] _input_enemy, _buffs, _skills_enemy;

    public Sprite[] _images_attack;
    public Sprite[] _images_buffs;

    /// <summary>
    /// `counta_self` is the slot the player is filling now. `counta_round` is the tier index,
    /// capped at 5, which selects the slot count and the matching `SkillButtonsControle` instance.
    /// </summary>
    private int
        counta_self = 0,
        counta_round = 0
        ;

    /// <summary>
    /// `ableinput` lets key and button presses through. `able_counta` makes `Counta` run the slot
    /// timer.
    /// </summary>
    private bool
        ableinput,
        able_counta
        ;

    private int dead_times;

    /// <summary>
    /// `LoadSkills` also creates the input and slot arrays, so it has to run before anything in
    /// `Update` or the coroutines touches them.
    /// </summary>
    private void Awake()
    {
        // Assigning here replaces whatever was set in the Inspector.
        colors = new Color[2] { new Color(0.60784313725f, 1, 0.60784313725f),
                Color.red};
        instance = this;
        LoadSkills();
        _cd_cara = new int[4];
        _cd = new int[4];
        _t = new float[10] { 10, 5, 4, 3, 2, 1.5f, 1.5f, 1.5f, 1.5f, 1.5f };
        buffs = new int[] { 2, 1 };
        // With 3 slots in tier 0 and 9 from tier 5 on, the exchange gets longer as tiers rise.
        _max = new int[10] { 3, 5, 6, 7, 8, 9, 9, 9, 9, 9 };
        names = new string[] { "Bandit", "Bandit", "Goblin", "Skele", "Eye", "Mush" };
    }
    /// <summary>
    /// Runs each frame in this order: key input, then the slot timer, then the background scroll.
    /// </summary>
    private void Update()
    {
        Input_();
        Counta();
        BackgroundCound();
    }
    /// <summary>
    /// Starts the walk to the next enemy. The scroll itself runs in `BackgroundCound` from
    /// `Update`, which takes over once `ablecounta_bg` is set.
    /// </summary>
    private void SetBackGround()
    {
        stateMachine_camera.ChangeState(2);
        endpos = background.transform.position - Vector3.right * 25f;
        ablecounta_bg = true;
        HeroKnight.instance.Move(true);
    }
    /// <summary>
    /// When the scroll reaches its target, it sets up the next enemy and starts the first exchange
    /// through `getAway`.
    /// </summary>
    private void BackgroundCound()
    {
        if (ablecounta_bg)
        {
            background.transform.position = Vector2.MoveTowards(background.transform.position, endpos, speed * Time.deltaTime);
            // The background moves left, so the x gap shrinks toward zero. A gap of 0.1 or less
            // counts as arrival and snaps it into place.
            if (background.transform.position.x - endpos.x <= 0.1f)
            {
                ablecounta_bg = false;
                background.transform.position = endpos;
                // This is the only place the enemy index advances, once per finished scroll.
                enemy_counta++;
                // For the last enemy, all slots are cleared to 99 and slots 3 and 5 are marked
                // special, giving two special slots instead of the single one `LoadSkills` sets.
                if (enemy_counta >= 5)
                {
                    for (int i = 0; i < _skills_enemy.Length; i++)
                    {
                        _skills_enemy[i] = 99;
                    }
                    _skills_enemy[3] = 0;
                    _skills_enemy[5] = 0;
                }
                SetName();
                enemies[enemy_counta].ResetHP();
                HeroKnight.instance.SetTarget(enemies[enemy_counta]);
                HeroKnight.instance.Move(false);
                animator[1].SetBool("Begin", true);
                StartCoroutine(getAway());
            }
        }
    }
    private void SetName()
    {
        foreach (Text i in texts_enemys)
        {
            i.text = names[enemy_counta];
        }
    }

    void Start()
    {

    }
    /// <summary>
    /// Guarded by `y`, so only the first call schedules the opening scroll.
    /// </summary>
    public void StartGame()
    {
        if (y)
        {
            y = false;
            StartCoroutine(startganme());
        }
    }
    private IEnumerator startganme()
    {
        yield return new WaitForSeconds(0.5f);
        SetBackGround();
    }
    /// <summary>
    /// Moves the tier up every second call. Trace: `roundCounta` goes -1 to 0, then 1, then 2,
    /// which resets it to 0 and raises `counta_round` to 1. It is not reset between enemies, so the
    /// tier carries over.
    /// </summary>
    private void NextRound()
    {
        roundCounta++;
        if (roundCounta >= roundcounta_limit)
        {
            roundCounta = 0;
            counta_round++;
            if (counta_round >= 5)
            {
                counta_round = 5;
            }
            // The round state machine follows the tier, from 0 to 5.
            stateMachine_round.ChangeState(counta_round);
        }
    }

    /// <summary>
    /// Walks hero and enemy toward each other, then starts the resolution. Enemies with an index
    /// above 1 stand 0.25 units further out on each side.
    /// </summary>
    private IEnumerator getClose()
    {
        animator[0].SetTrigger("Hide");
        stateMachine_camera.ChangeState(0);
        float _1 = 0;
        if (enemy_counta > 1)
        {
            _1 = 0.25f;
        }
        HeroKnight.instance.gameObject.transform.DOMoveX(-1.5f - _1, 0.25f);
        HeroKnight.instance.Move(true);

        enemies[enemy_counta].gameObject.transform.DOMoveX(1.5f + _1, 0.25f);
        enemies[enemy_counta].Move(true);

        yield return new WaitForSeconds(0.2f);

        HeroKnight.instance.Move(false);
        enemies[enemy_counta].Move(false);

        yield return new WaitForSeconds(0.5f);

        StartCoroutine(startBattle());
    }
    /// <summary>
    /// Pulls both fighters apart and begins a new exchange. `NextRound` runs before `RoundStart`,
    /// so the new tier is already set when `RoundStart` picks a slot count.
    /// </summary>
    private IEnumerator getAway()
    {
        switch (counta_round)
        {
            case 0: SkillButtonsControle.instance_3.ReSeTrangle(); break;
            case 1: SkillButtonsControle.instance_5.ReSeTrangle(); break;
            case 2: SkillButtonsControle.instance_6.ReSeTrangle(); break;
            case 3: SkillButtonsControle.instance_7.ReSeTrangle(); break;
            case 4: SkillButtonsControle.instance_8.ReSeTrangle(); break;
            default: SkillButtonsControle.instance_9.ReSeTrangle(); break;
        }

        stateMachine_camera.ChangeState(1);

        HeroKnight.instance.gameObject.transform.DOMoveX(-3.5f, 0.25f);
        HeroKnight.instance.Jump();

        enemies[enemy_counta].gameObject.transform.DOMoveX(3.5f, 0.25f);
        enemies[enemy_counta].Jump();

        yield return new WaitForSeconds(0.2f);

        HeroKnight.instance.Move(false);
        enemies[enemy_counta].Move(false);

        NextRound();
        RoundStart();
    }
    /// <summary>
    /// Clears the tier's slot images, zeroes both cooldown arrays, resets the hero's turn state and
    /// the buttons, and then refreshes button interactability from the zeroed `_cd`.
    /// </summary>
    private void Reset_Turn()
    {
        switch (counta_round)
        {
            case 0: SkillButtonsControle.instance_3.ResetAllImages(); break;
            case 1: SkillButtonsControle.instance_5.ResetAllImages(); break;
            case 2: SkillButtonsControle.instance_6.ResetAllImages(); break;
            case 3: SkillButtonsControle.instance_7.ResetAllImages(); break;
            case 4: SkillButtonsControle.instance_8.ResetAllImages(); break;
            default: SkillButtonsControle.instance_9.ResetAllImages(); break;
        }
        for (int i = 0; i < _cd_cara.Length; i++)
        {
            _cd_cara[i] = 0;
            _cd[i] = 0;
        }

        HeroKnight.instance.Reset_Turn();

        foreach (ButtonCards b in buttons)
        {
            b.ResetStar();
            b.SetImage(0);
        }
        CheckCDs();
    }
    /// <summary>
    /// Passes each skill's remaining cooldown to its button, with values of zero or below passed as
    /// 0.
    /// </summary>
    private void CheckCDs()
    {
        for (int i = 0; i < _cd.Length; i++)
        {
            if (_cd[i] > 0)
            {
                buttons[i].Interactable(_cd[i]);
            }
            else
            {
                buttons[i].Interactable(0);
            }
        }
    }
    /// <summary>
    /// Gives each of the ten slots a chance at a buff. A roll of 0 to 6 below `enemy_counta` sets
    /// it, so the first enemy never gets buffs and the last gets one per slot with 5 in 7 odds.
    /// Even rolls give code 2 and odd rolls code 1. Slots that are not rolled keep their old code.
    /// </summary>
    private void ResetBuffs()
    {
        for (int i = 0; i < _buffs.Length; i++)
        {
            int _2 = CaraMove.rand.Next(7);
            if (_2 < enemy_counta)
            {
                _buffs[i] = buffs[_2 % 2];
            }
        }
        // Only the tier's visible slot count is drawn. Slots still holding 99 get no buff icon.
        switch (counta_round)
        {
            case 0:
                for (int i = 0; i < 3; i++)
                {
                    if (_buffs[i] != 99)
                    {
                        SkillButtonsControle.instance_3.SetImagebuiff(i, _buffs[i]);
                    }
                }
                break;
            case 1:
                for (int i = 0; i < 5; i++)
                {
                    if (_buffs[i] != 99)
                    {
                        SkillButtonsControle.instance_5.SetImagebuiff(i, _buffs[i]);
                    }
                }
                break;
            case 2:
                for (int i = 0; i < 6; i++)
                {
                    if (_buffs[i] != 99)
                    {
                        SkillButtonsControle.instance_6.SetImagebuiff(i, _buffs[i]);
                    }
                }
                break;
            case 3:
                for (int i = 0; i < 7; i++)
                {
                    if (_buffs[i] != 99)
                    {
                        SkillButtonsControle.instance_7.SetImagebuiff(i, _buffs[i]);
                    }
                }
                break;
            case 4:
                for (int i = 0; i < 8; i++)
                {
                    if (_buffs[i] != 99)
                    {
                        SkillButtonsControle.instance_8.SetImagebuiff(i, _buffs[i]);
                    }
                }
                break;
            default:
                for (int i = 0; i < 9; i++)
                {
                    if (_buffs[i] != 99)
                    {
                        SkillButtonsControle.instance_9.SetImagebuiff(i, _buffs[i]);
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Applies the buff in slot `number` to the hero (target 0) or the current enemy (target 1) and
    /// clears its icon. The slot is set to 99 afterwards, even when it held no buff.
    /// </summary>
    private void Addbuff(int number, int target)
    {
        switch (target)
        {
            case 0:
                switch (_buffs[number])
                {
                    case 1: HeroKnight.instance.Heal(); GetSkillButtonsControle(counta_round).SetImagebuiff(number, 0); break;
                    case 2: HeroKnight.instance.DamagePlus(true); GetSkillButtonsControle(counta_round).SetImagebuiff(number, 0); break;
                }
                break;
            case 1:
                switch (_buffs[number])
                {
                    case 1: enemies[enemy_counta].Heal(); GetSkillButtonsControle(counta_round).SetImagebuiff(number, 0); break;
                    case 2: enemies[enemy_counta].DamagePlus(true); GetSkillButtonsControle(counta_round).SetImagebuiff(number, 0); break;
                }
                break;
        }
        _buffs[number] = 99;
    }
    private void LoadEnemysInput()
    {
        StartCoroutine(loadEnemysInput());
    }

    /// <summary>
    /// Rolls and shows the enemy's moves for this exchange, one slot at a time with short random
    /// pauses. It then opens player input with the first slot's timer.
    /// </summary>
    private IEnumerator loadEnemysInput()
    {
        stateMachine_turn.ChangeState(2);
        yield return new WaitForSeconds(0.25f);

        ResetBuffs();

        yield return new WaitForSeconds(1);

        // `_1` counts the current run of each move 1 to 3 in a row. `_2` counts how often each
        // rolled value was picked across the ten slots.
        int _x = 0;
        int[] _1 = new int[3], _2 = new int[10];

        for (int i = 0; i < _input_enemy.Length; i++)
        {
            // The upper bound 13 - `_max` shrinks for later enemies. Enemy 0 (`_max` 3) rolls 1 to
            // 9, so only 3 in 9 rolls are moves. Enemy 5 (`_max` 9) rolls only 1 to 3, so it acts
            // in every slot.
            _x = CaraMove.rand.Next(1, 13 - _max[enemy_counta]);

            // This rerolls a move that has already come up 4 times in a row. For values above 3,
            // `_x` - 1 lies outside `_1`, and the empty catch lets them through without this
            // check.
            try
            {
                while (_1[_x - 1] > 3)
                {
                    _x = CaraMove.rand.Next(1, 13 - _max[enemy_counta]);
                }
            }
            catch { }
            // Keeps any one value to at most six picks across the ten slots.
            while (_2[_x] > 5)
            {
                _x = CaraMove.rand.Next(1, 13 - _max[enemy_counta]);
            }
            _2[_x]++;

            // Values 1 to 3 become the enemy's move and reset the other moves' runs. Any other
            // value leaves the slot empty (99).
            switch (_x)
            {
                default: _input_enemy[i] = 99; break;
                case 1: _1[0]++; _1[1] = 0; _1[2] = 0; _input_enemy[i] = _x; break;
                case 2: _1[1]++; _1[0] = 0; _1[2] = 0; _input_enemy[i] = _x; break;
                case 3: _1[2]++; _1[1] = 0; _1[0] = 0; _input_enemy[i] = _x; break;
            }
        }

        // If slot 0 holds a special mark after `CaraMove.RandOrder`, the mark is moved to slot 6.
        CaraMove.RandOrder(_skills_enemy);
        if (_skills_enemy[0] == 0)
        {
            _skills_enemy[0] = 99;
            _skills_enemy[6] = 0;
        }

        // The tier cases differ only in slot count and `SkillButtonsControle` instance. Each one
        // walks the slots from last to first.
        switch (counta_round)
        {
            case 0:
                for (int i = 2; i >= 0; i--)
                {
                    // Only enemy 3 shows special slots with the attack image. For other enemies
                    // this test is always true, so their moves are shown as normal.
                    if (_skills_enemy[i] == 99 || enemy_counta != 3)
                    {
                        // An empty enemy slot shows nothing and keeps its buff. That buff can then
                        // go to the player in `SetAttack`.
                        if (_input_enemy[i] == 99)
                        {

                        }
                        else
                        {
                            // For the last enemy, special slots get `SetQuestion` set, and the
                            // question on the next slot is cleared as the player moves on in
                            // `SetAttack`.
                            if (enemy_counta == 5 && _skills_enemy[i] != 99)
                            {
                                GetSkillButtonsControle(counta_round).SetQuestion(i, true);
                            }
                            SkillButtonsControle.instance_3.SetImage(i, sprites_jyanken[_input_enemy[i]]);
                            // A buff on a slot where the enemy acts goes to the enemy at once.
                            Addbuff(i, 1);
                        }
                    }
                    else
                    {
                        SkillButtonsControle.instance_3.SetImage(i, _images_attack[_skills_enemy[i]]);
                        Addbuff(i, 1);
                    }
                    SkillButtonsControle.instance_3.SetClock(i, 3);
                    // Pause of 0.2 to 0.6 s between slots, since `Next(5)` gives 0 to 4 tenths.
                    yield return new WaitForSeconds(0.2f + (CaraMove.rand.Next(5) / 10f));
                }
                // `counta_self` was reset to 0 in `RoundStart`, so this sets the first slot's
                // clock to 10, matching `_t[0]`.
                SkillButtonsControle.instance_3.SetClock(counta_self, 10);
                break;
            case 1:
                for (int i = 4; i >= 0; i--)
                {
                    if (_skills_enemy[i] == 99 || enemy_counta != 3)
                    {
                        if (_input_enemy[i] == 99)
                        {

                        }
                        else
                        {
                            if (enemy_counta == 5 && _skills_enemy[i] != 99)
                            {
                                GetSkillButtonsControle(counta_round).SetQuestion(i, true);
                            }
                            SkillButtonsControle.instance_5.SetImage(i, sprites_jyanken[_input_enemy[i]]);
                            Addbuff(i, 1);
                        }
                    }
                    else
                    {
                        SkillButtonsControle.instance_5.SetImage(i, _images_attack[_skills_enemy[i]]);
                        Addbuff(i, 1);
                    }
                    SkillButtonsControle.instance_5.SetClock(i, 3);
                    yield return new WaitForSeconds(0.2f + (CaraMove.rand.Next(5) / 10f));
                }
                SkillButtonsControle.instance_5.SetClock(counta_self, 10);
                break;
            case 2:
                for (int i = 5; i >= 0; i--)
                {
                    if (_skills_enemy[i] == 99 || enemy_counta != 3)
                    {
                        if (_input_enemy[i] == 99)
                        {

                        }
                        else
                        {
                            if (enemy_counta == 5 && _skills_enemy[i] != 99)
                            {
                                GetSkillButtonsControle(counta_round).SetQuestion(i, true);
                            }
                            SkillButtonsControle.instance_6.SetImage(i, sprites_jyanken[_input_enemy[i]]);
                            Addbuff(i, 1);
                        }
                    }
                    else
                    {
                        SkillButtonsControle.instance_6.SetImage(i, _images_attack[_skills_enemy[i]]);
                        Addbuff(i, 1);
                    }
                    SkillButtonsControle.instance_6.SetClock(i, 3);
                    yield return new WaitForSeconds(0.2f + (CaraMove.rand.Next(5) / 10f));
                }
                SkillButtonsControle.instance_6.SetClock(counta_self, 10);
                break;
            case 3:
                for (int i = 6; i >= 0; i--)
                {
                    if (_skills_enemy[i] == 99 || enemy_counta != 3)
                    {
                        if (_input_enemy[i] == 99)
                        {

                        }
                        else
                        {
                            if (enemy_counta == 5 && _skills_enemy[i] != 99)
                            {
                                GetSkillButtonsControle(counta_round).SetQuestion(i, true);
                            }
                            SkillButtonsControle.instance_7.SetImage(i, sprites_jyanken[_input_enemy[i]]);
                            Addbuff(i, 1);
                        }
                    }
                    else
                    {
                        SkillButtonsControle.instance_7.SetImage(i, _images_attack[_skills_enemy[i]]);
                        Addbuff(i, 1);
                    }
                    SkillButtonsControle.instance_7.SetClock(i, 3);
                    yield return new WaitForSeconds(0.2f + (CaraMove.rand.Next(5) / 10f));
                }
                SkillButtonsControle.instance_7.SetClock(counta_self, 10);
                break;
            case 4:
                for (int i = 7; i >= 0; i--)
                {
                    if (_skills_enemy[i] == 99 || enemy_counta != 3)
                    {
                        if (_input_enemy[i] == 99)
                        {

                        }
                        else
                        {
                            if (enemy_counta == 5 && _skills_enemy[i] != 99)
                            {
                                GetSkillButtonsControle(counta_round).SetQuestion(i, true);
                            }
                            SkillButtonsControle.instance_8.SetImage(i, sprites_jyanken[_input_enemy[i]]);
                            Addbuff(i, 1);
                        }
                    }
                    else
                    {
                        SkillButtonsControle.instance_8.SetImage(i, _images_attack[_skills_enemy[i]]);
                        Addbuff(i, 1);
                    }
                    SkillButtonsControle.instance_8.SetClock(i, 3);
                    yield return new WaitForSeconds(0.2f + (CaraMove.rand.Next(5) / 10f));
                }
                SkillButtonsControle.instance_8.SetClock(counta_self, 10);
                break;
            default:
                for (int i = 8; i >= 0; i--)
                {
                    if (_skills_enemy[i] == 99 || enemy_counta != 3)
                    {
                        if (_input_enemy[i] == 99)
                        {

                        }
                        else
                        {
                            if (enemy_counta == 5 && _skills_enemy[i] != 99)
                            {
                                GetSkillButtonsControle(counta_round).SetQuestion(i, true);
                            }
                            SkillButtonsControle.instance_9.SetImage(i, sprites_jyanken[_input_enemy[i]]);
                            Addbuff(i, 1);
                        }
                    }
                    else
                    {
                        SkillButtonsControle.instance_9.SetImage(i, _images_attack[_skills_enemy[i]]);
                        Addbuff(i, 1);
                    }
                    SkillButtonsControle.instance_9.SetClock(i, 3);
                    yield return new WaitForSeconds(0.2f + (CaraMove.rand.Next(5) / 10f));
                }
                SkillButtonsControle.instance_9.SetClock(counta_self, 10);
                break;
        }

        // Enemy 4 puts smoke over every special slot. The catch leaves out any index the tier's
        // controller rejects.
        if (enemy_counta == 4)
        {
            switch (counta_round)
            {
                case 0:
                    for (int i = 2; i >= 0; i--)
                    {
                        if (_skills_enemy[i] != 99)
                        {
                            try { SkillButtonsControle.instance_3.SetSmoke(i, true); } catch { }
                        }
                    }
                    break;
                case 1:
                    for (int i = 4; i >= 0; i--)
                    {
                        if (_skills_enemy[i] != 99)
                        {
                            try { SkillButtonsControle.instance_5.SetSmoke(i, true); } catch { }
                        }
                    }
                    break;
                case 2:
                    for (int i = 5; i >= 0; i--)
                    {
                        if (_skills_enemy[i] != 99)
                        {
                            try { SkillButtonsControle.instance_6.SetSmoke(i, true); } catch { }
                        }
                    }
                    break;
                case 3:
                    for (int i = 6; i >= 0; i--)
                    {
                        if (_skills_enemy[i] != 99)
                        {
                            try { SkillButtonsControle.instance_7.SetSmoke(i, true); } catch { }
                        }
                    }
                    break;
                case 4:
                    for (int i = 7; i >= 0; i--)
                    {
                        if (_skills_enemy[i] != 99)
                        {
                            try { SkillButtonsControle.instance_8.SetSmoke(i, true); } catch { }
                        }
                    }
                    break;
                default:
                    for (int i = 8; i >= 0; i--)
                    {
                        if (_skills_enemy[i] != 99)
                        {
                            try { SkillButtonsControle.instance_9.SetSmoke(i, true); } catch { }
                        }
                    }
                    break;
            }

            yield return new WaitForSeconds(1);
        }

        stateMachine_camera.ChangeState(1);
        animator[0].SetTrigger("Apir");
        stateMachine_turn.ChangeState(1);
        // The slot timer starts at `_t[0]`, which is 10 s, and the player's moves are accepted
        // from here on.
        StartCounta(_t[counta_self]);
        ableinput = true;
    }
    private void ResetSelfInput()
    {
        _input_self.Clear();
        _input_self_back.Clear();
        counta_self = 0;
    }
    private void RoundStart()
    {
        ResetSelfInput();
        Reset_Turn();

        LoadEnemysInput();
    }
    /// <summary>
    /// Polls the four skill axes each frame. The `Skill4` axis maps to skill 0, while `Skill1` to
    /// `Skill3` map to skills 1 to 3.
    /// </summary>
    private void Input_()
    {
        if (ableinput)
        {
            if (Input.GetAxisRaw("Skill1") > 0)
            {
                Input_attacknbumberToSkillNumber(1);
            }
            if (Input.GetAxisRaw("Skill2") > 0)
            {
                Input_attacknbumberToSkillNumber(2);
            }
            if (Input.GetAxisRaw("Skill3") > 0)
            {
                Input_attacknbumberToSkillNumber(3);
            }
            if (Input.GetAxisRaw("Skill4") > 0)
            {
                Input_attacknbumberToSkillNumber(0);
            }
        }
    }
    public void Input_Button(int i)
    {
        Input_attacknbumberToSkillNumber(i);
    }
    /// <summary>
    /// A press is taken only while input is open and the skill's cooldown is zero. First every
    /// cooldown drops by one, floored at 0. Then the pressed skill's cooldown becomes its use count
    /// this turn. Trace: after the first use of skill 2, `_cd[2]` is 1, so it is locked for the
    /// next slot and free again the slot after. A second use locks it for two slots.
    /// </summary>
    private void Input_attacknbumberToSkillNumber(int buttonorattackNumber)
    {
        if (ableinput && _cd[buttonorattackNumber] <= 0)
        {
            // Input closes here and is reopened by `SetAttack` only if slots remain.
            ableinput = false;
            for (int i = 0; i < _cd.Length; i++)
            {
                _cd[i]--;
                if (_cd[i] < 0)
                {
                    _cd[i] = 0;
                }
            }
            _cd_cara[buttonorattackNumber]++;
            _cd[buttonorattackNumber] = _cd_cara[buttonorattackNumber];
            CheckCDs();
            buttons[buttonorattackNumber].AddStar();
            SetAttack(buttonorattackNumber);
        }
    }

    private bool Continue()
    {
        return y1;
    }

    /// <summary>
    /// Sets the flag that `Continue` returns.
    /// </summary>
    public void ReLoadScene()
    {
        y1 = true;
    }
    /// <summary>
    /// Reloads the active scene by its build index after 1 s, at most once per scene load.
    /// </summary>
    public void ReLoadScene_()
    {
        if (oince)
        {
            oince = false;
            StartCoroutine(reload());
        }
    }
    private IEnumerator reload()
    {
        yield return new WaitForSeconds(1);
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Fills the skill table. Entries 0 to 3 go with skills 0 to 3, entries 4 to 6 are read by
    /// `startBattle` on the third or later use of skills 1 to 3 as `skills[n + 3]`, and entries 7
    /// to 10 are read through the current enemy's `GetSkillNumber`. It also creates the ten-slot
    /// arrays with every slot set to 99.
    /// </summary>
    private void LoadSkills()
    {
        skills = new List<Skills>();
        skills.Add(new Skills(100, 0.4f, 1, "", 0));
        skills.Add(new Skills(100, 0.13f, 0.47f, "", 1));
        skills.Add(new Skills(100, 0.07f, 0.49f, "", 2));
        skills.Add(new Skills(100, 0.15f, 0.64f, "", 3));

        skills.Add(new Skills(200, 0.13f, 2f, "", 1));
        skills.Add(new Skills(200, 0.25f, 1.6f, "", 2));
        skills.Add(new Skills(200, 0.15f, 1.2f, "", 3));

        skills.Add(new Skills(100, 0.45f, 0.9f, "", 99));
        skills.Add(new Skills(100, 0.5f, 0.8f, "", 99));
        skills.Add(new Skills(100, 0.5f, 0.75f, "", 99));
        skills.Add(new Skills(100, 0.4f, 0.5f, "", 99));

        _input_self = new List<int>();
        _input_self_back = new List<int>();
        _input_enemy = new int[10];
        _buffs = new int[10];
        _skills_enemy = new int[10];
        for (int i = 0; i < _buffs.Length; i++)
        {
            _buffs[i] = 99;
            _input_enemy[i] = 99;
            _skills_enemy[i] = 99;
        }
        // A single special mark in slot 3. It stays for every enemy before the last, since only
        // the last enemy rewrites it in `BackgroundCound`.
        _skills_enemy[3] = 0;
    }

    /// <summary>
    /// Maps the tier to its controller: tiers 0 to 4 go to `instance_3` through `instance_8`, and
    /// anything higher goes to `instance_9`.
    /// </summary>
    private SkillButtonsControle GetSkillButtonsControle(int _counta_round)
    {
        switch (_counta_round)
        {
            case 0: return SkillButtonsControle.instance_3;
            case 1: return SkillButtonsControle.instance_5;
            case 2: return SkillButtonsControle.instance_6;
            case 3: return SkillButtonsControle.instance_7;
            case 4: return SkillButtonsControle.instance_8;
            default: return SkillButtonsControle.instance_9;
        }
    }
    /// <summary>
    /// Resolves the player's move for slot `counta_self` against the enemy's move. It records both
    /// the raw press and the result, updates the slot image and timer, and either reopens input or
    /// ends the input phase once all of the tier's slots are filled.
    /// </summary>
    public void SetAttack(int skilli)
    {
        bool _r = true;
        _input_self_back.Add(skilli);
        Instantiate(Preload_AttackEffectFeedBack.instance.GetFeedBack(15));
        // On enemy 3's special slots only skill 0 is accepted, and any other skill counts as a
        // loss.
        if (_skills_enemy[counta_self] != 99 && enemy_counta == 3)
        {
            if (skilli == 0)
            {
                _input_self.Add(0);
            }
            else
            {
                _r = false; _input_self.Add(99);
            }
        }
        else if (skilli == 0)
        {
            // Skill 0 always succeeds and collects any buff left on the slot.
            Addbuff(counta_self, 0);
            _input_self.Add(0);
        }
        else if (skilli == _input_enemy[counta_self])
        {
            // Playing the same move as the enemy counts as a loss, recorded as 99.
            _r = false; _input_self.Add(99);
        }
        else if (Contrast(skilli, _input_enemy[counta_self]))
        {
            // A win collects the slot's buff. When the enemy slot is empty (99), `Contrast`
            // returns true, so any skill wins there.
            Addbuff(counta_self, 0); _input_self.Add(skilli);
        }
        else
        {
            _r = false; _input_self.Add(99);
        }
        if (enemy_counta == 4)
        {
            // The catch covers smoke calls that the controller rejects, and the same holds for the
            // question call below.
            try { GetSkillButtonsControle(counta_round).SetSmoke(counta_self, false); } catch { }
        }
        if (enemy_counta == 5)
        {
            // `counta_self` + 1 can pass the last slot, and the catch covers that case.
            try { GetSkillButtonsControle(counta_round).SetQuestion(counta_self + 1, false); } catch { }
        }
        // The sprite index is the use count minus one, so each repeat of a skill shows its next
        // sprite. `_r` marks the slot as a win or a loss.
        GetSkillButtonsControle(counta_round).SetImage(counta_self, buttons[skilli].GetSprite(_cd_cara[skilli] - 1), _r);
        counta_self++;

        // `counta_self` tops out at 9 with `_max` 9, which stays inside the 10 entries of `_t`.
        StartCounta(_t[counta_self]);
        // When the last slot is filled, `StopCounta` ends the timer at once. That leads to
        // `StopInputIntoBattle` in the same call.
        if (_input_self.Count == _max[counta_round])
        {
            switch (counta_round)
            {
                case 0: SkillButtonsControle.instance_3.ResetAllClocks(); break;
                case 1: SkillButtonsControle.instance_5.ResetAllClocks(); break;
                case 2: SkillButtonsControle.instance_6.ResetAllClocks(); break;
                case 3: SkillButtonsControle.instance_7.ResetAllClocks(); break;
                case 4: SkillButtonsControle.instance_8.ResetAllClocks(); break;
                default: SkillButtonsControle.instance_9.ResetAllClocks(); break;
            }
            StopCounta();
        }
        else
        {
            switch (counta_round)
            {
                case 0: SkillButtonsControle.instance_3.SetClock(counta_self, _t[counta_self]); break;
                case 1: SkillButtonsControle.instance_5.SetClock(counta_self, _t[counta_self]); break;
                case 2: SkillButtonsControle.instance_6.SetClock(counta_self, _t[counta_self]); break;
                case 3: SkillButtonsControle.instance_7.SetClock(counta_self, _t[counta_self]); break;
                case 4: SkillButtonsControle.instance_8.SetClock(counta_self, _t[counta_self]); break;
                default: SkillButtonsControle.instance_9.SetClock(counta_self, _t[counta_self]); break;
            }
            ableinput = true;
        }
    }
    /// <summary>
    /// Plays out each slot in order and counts per-skill uses in `counta_skill`. A third or later
    /// use of a skill within one exchange uses the stronger skill entry, and a second use adds
    /// `Ghost`. After all slots it checks for deaths and chooses the next step.
    /// </summary>
    private IEnumerator startBattle()
    {
        int[] counta_skill = new int[4];
        for (int i = 0; i < _max[counta_round]; i++)
        {
            switch (counta_round)
            {
                case 0: SkillButtonsControle.instance_3.SeTrangle(i); break;
                case 1: SkillButtonsControle.instance_5.SeTrangle(i); break;
                case 2: SkillButtonsControle.instance_6.SeTrangle(i); break;
                case 3: SkillButtonsControle.instance_7.SeTrangle(i); break;
                case 4: SkillButtonsControle.instance_8.SeTrangle(i); break;
                default: SkillButtonsControle.instance_9.SeTrangle(i); break;
            }

            // Reset for every slot, so a block from an earlier slot does not carry into this one.
            HeroKnight.instance.ResetBlock();
            // Enemy 3's special slot: playing 0 lets the slot pass, while any other real press is
            // blocked and then answered by the enemy's attack.
            if (_skills_enemy[i] != 99 && enemy_counta == 3)
            {
                switch (_skills_enemy[i])
                {
                    case 0:
                        switch (_input_self[i])
                        {
                            case 0:
                                yield return new WaitForSeconds(0.35f);
                                break;
                            case 99:
                                // A 99 here with a real press means the player pressed a wrong
                                // skill. A 99 press means the timer ran out, and the slot only
                                // waits.
                                if (_input_self_back[i] != 99)
                                {
                                    enemies[enemy_counta].Block(true);
                                    HeroKnight.instance.Attack(_input_self_back[i]);
                                    counta_skill[_input_self_back[i]]++;
                                    if (counta_skill[_input_self_back[i]] >= 3)
                                    {
                                        // Trace: skill 2 used for the third time waits for
                                        // `skills[5]`, minus 0.3 s.
                                        yield return new WaitForSeconds(skills[_input_self_back[i] + 3].GetWaitTime() - 0.3f);
                                    }
                                    else
                                    {
                                        if (counta_skill[_input_self_back[i]] > 1)
                                        {
                                            HeroKnight.instance.Ghost(skills[_input_self_back[i]].GetWaitTime(), true);
                                        }
                                        yield return new WaitForSeconds(skills[_input_self_back[i]].GetDelay() + 0.25f);
                                    }
                                    enemies[enemy_counta].Attack(true);
                                    yield return new WaitForSeconds(skills[enemies[enemy_counta].GetSkillNumber()].GetWaitTime());
                                }
                                else
                                {
                                    yield return new WaitForSeconds(0.35f);
                                }
                                break;
                        }
                        break;
                    case 1:
                    case 2:
                    case 3: break;
                }
                enemies[enemy_counta].Block(false);
            }
            else
            {
                switch (_input_self[i])
                {
                    case -1:

                        break;
                    // A lost or tied slot. The hero's swing has no effect, and if the enemy had a
                    // move (1 to 3) it attacks.
                    case 99:
                        if (_input_self_back[i] != 99)
                        {
                            HeroKnight.instance.AttackNOattack(_input_self_back[i]);
                            counta_skill[_input_self_back[i]]++;
                        }
                        // Enemy moves are 1 to 3 or 99, so this test means the enemy acted in this
                        // slot.
                        if (_input_enemy[i] < 10 && _input_enemy[i] > 0)
                        {
                            enemies[enemy_counta].Attack(true);
                            yield return new WaitForSeconds(skills[enemies[enemy_counta].GetSkillNumber()].GetWaitTime());
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.35f);
                        }
                        break;
                    // Skill 0 on a normal slot. The hero acts, and the enemy still attacks if it
                    // had a move.
                    case 0:
                        HeroKnight.instance.Attack(_input_self[i]);
                        if (_input_enemy[i] < 10 && _input_enemy[i] > 0)
                        {
                            enemies[enemy_counta].Attack(true);
                            yield return new WaitForSeconds(skills[enemies[enemy_counta].GetSkillNumber()].GetWaitTime());
                        }
                        else
                        {
                            yield return new WaitForSeconds(0.35f);
                        }
                        break;
                    // A winning move 1 to 3. The hero attacks and the enemy does not strike back
                    // in this slot.
                    default:
                        HeroKnight.instance.Attack(_input_self[i]);
                        counta_skill[_input_self[i]]++;
                        if (counta_skill[_input_self[i]] >= 3)
                        {
                            yield return new WaitForSeconds(skills[_input_self[i] + 3].GetWaitTime());
                        }
                        else
                        {
                            if (counta_skill[_input_self[i]] > 1)
                            {
                                HeroKnight.instance.Ghost(skills[_input_self[i]].GetWaitTime(), true);
                            }
                            yield return new WaitForSeconds(skills[_input_self[i]].GetWaitTime());
                        }
                        break;
                }
            }
        }
        // Both deaths are read before any wait, so the outcome below comes from the state at the
        // end of the slots.
        bool heroknight_heis_die = HeroKnight.instance.CheckDie();
        bool enemies_enemy_counta = enemies[enemy_counta].CheckDie();
        if (heroknight_heis_die)
        {
            // The first death revives the hero, and play then goes on as if the hero had survived.
            if (deadonce)
            {
                deadonce = false;
                yield return new WaitForSeconds(2);
                dead.text = "x00";
                HeroKnight.instance.Reborn();
                yield return new WaitForSeconds(1.75f);
                if (enemies_enemy_counta)
                {
                    animator[1].SetBool("Begin", false);
                    enemies[enemy_counta].DeleteBuffs();
                    if (enemy_counta >= 5)
                    {
                        StartCoroutine(setend());
                    }
                    else
                    {
                        StartCoroutine(tonextBattle());
                    }
                }
                else
                {
                    StartCoroutine(getAway());
                }
            }
            else
            {
                // A second death shows the panel in `games[0]`, and the chain of coroutines ends
                // there.
                yield return new WaitForSeconds(1.5f);
                games[0].SetActive(true);
            }
        }
        else
        {
            // A defeated enemy ends its encounter, leading to the final panel after the last enemy
            // or a scroll to the next one. A living enemy starts another exchange.
            if (enemies_enemy_counta)
            {
                animator[1].SetBool("Begin", false);
                enemies[enemy_counta].DeleteBuffs();
                if (enemy_counta >= 5)
                {
                    StartCoroutine(setend());
                }
                else
                {
                    StartCoroutine(tonextBattle());
                }
            }
            else
            {
                StartCoroutine(getAway());
            }
        }
    }
    private IEnumerator die()
    {
        yield break;
    }
    /// <summary>
    /// Raises `dead_times` by one on each call.
    /// </summary>
    public void DeadCounta()
    {
        dead_times++;
    }
    /// <summary>
    /// Shows the panel in `games[1]` 1.5 s after the last enemy is defeated.
    /// </summary>
    private IEnumerator setend()
    {
        yield return new WaitForSeconds(1.5f);
        games[1].SetActive(true);
    }
    /// <summary>
    /// After the pause, this scrolls on to the next enemy, which in turn raises `enemy_counta`.
    /// </summary>
    private IEnumerator tonextBattle()
    {
        yield return new WaitForSeconds(0.5f);
        SetBackGround();
    }
    /// <summary>
    /// Returns -1 until the first enemy has arrived.
    /// </summary>
    public int GetEnemyCounta()
    {
        return enemy_counta;
    }
    /// <summary>
    /// Returns whether move a beats the enemy move b. Skill 1 beats 3, 2 beats 1 and 3 beats 2. An
    /// empty enemy slot (99) loses to anything, and a b of 0 is beaten only by an a of 0.
    /// </summary>
    private bool Contrast(int a, int b)
    {
        switch (b)
        {
            case 0:
                if (a == 0)
                {
                    return true;
                }
                return false;
            case 99: return true;

            case 3:
                if (a == 1)
                {
                    return true;
                }
                return false;
            case 1:
                if (a == 2)
                {
                    return true;
                }
                return false;
            case 2:
                if (a == 3)
                {
                    return true;
                }
                return false;
            default: return false;
        }
    }
    /// <summary>
    /// Drives the timer below zero and runs `Counta` right away, so the input phase ends in this
    /// call.
    /// </summary>
    private void StopCounta()
    {
        counta_input = -1;
        Counta();
    }
    /// <summary>
    /// Resets the countdown to t seconds and re-arms it. Called from `loadEnemysInput` and from
    /// `SetAttack` after each accepted move.
    /// </summary>
    private void StartCounta(float t = 3)
    {
        counta_input = t;
        able_counta = true;
    }
    /// <summary>
    /// Counts the slot timer down by frame time. When it reaches zero it closes input and hands off
    /// to `StopInputIntoBattle`. The 3 written back is replaced by the next `StartCounta`.
    /// </summary>
    private void Counta()
    {
        if (able_counta)
        {
            if (counta_input <= 0)
            {
                able_counta = false;
                ableinput = false;
                counta_input = 3;
                StopInputIntoBattle();
            }
            else
            {
                counta_input -= Time.deltaTime;
            }
        }
    }
    /// <summary>
    /// Ends the input phase whether the slots were filled or the timer ran out, then clears smoke
    /// and moves the fighters together through `getClose`.
    /// </summary>
    private void StopInputIntoBattle()
    {
        stateMachine_turn.ChangeState(0);
        // Unfilled slots become 99 in both lists, so `startBattle` can index every slot up to
        // `_max[counta_round]`.
        while (_input_self.Count < _max[counta_round])
        {
            _input_self.Add(99);
            _input_self_back.Add(99);
        }
        GetSkillButtonsControle(counta_round).ResetSmokes();
        counta_self = 0;
        StartCoroutine(getClose());
    }
}
