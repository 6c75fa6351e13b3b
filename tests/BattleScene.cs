// The turn-based battle scene as its scene file holds it: BattleControle with its card buttons, three state machines
// and six SkillButtonsControle panels, HeroKnight against six GJEnemy, and the pools, canvases and "Scripts" they find.
using System;
using Pixelplacement;
using UnityEngine;
using UnityEngine.UI;
using Cinemachine;

/// <summary>
/// Holds the objects the tests inspect. Because the constructor registers Build as scene 0, each
/// reload of that scene runs Build again and points these fields at the new objects.
/// </summary>
public class BattleScene
{
    public BattleControle Battle;
    public HeroKnight Hero;
    public GJEnemy[] Enemies = new GJEnemy[6];
    public SkillButtonsControle[] Panels = new SkillButtonsControle[6];
    /// <summary>
    /// Move sprites are compared by reference, so their order in this array is the move index the
    /// tests use.
    /// </summary>
    public Sprite[] Moves = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
    public Sprite Special = new Sprite();
    public GameObject[] Games;
    public StateMachine Turn, Round;
    public Text Name, Dead;

    public BattleScene() { Host.RegisterScene(0, "Battle", Build); Host.Load(Build); }

    static T Add<T>(string name, Transform parent = null) where T : Component
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The states are plain children named s0 upward; InputOpen compares the turn machine's current
    /// state with its child at index 1.
    /// </summary>
    static StateMachine Machine(string name, int states, Transform parent = null)
    {
        StateMachine m = Add<StateMachine>(name, parent);
        for (int i = 0; i < states; i++) new GameObject("s" + i).transform.SetParent(m.transform);
        return m;
    }

    static NumberPool Pool(string name, NumberPool.Type type, GameObject prefab)
    {
        NumberPool p = new GameObject(name).AddComponent<NumberPool>();
        // Every pool made here holds four instances.
        p.type = type; p._effectPrefab = prefab; p._amount = 4;
        return p;
    }

    static HPbar Bar(Transform parent)
    {
        // The HPbar sits on a Slider object, with a second, red Slider carrying ShanningHPbar,
        // plus text, fill and animator children.
        HPbar bar = Add<Slider>("hpbar", parent).gameObject.AddComponent<HPbar>();
        bar.redSlider = Add<Slider>("red", bar.transform);
        bar.redSlider.gameObject.AddComponent<ShanningHPbar>();
        bar.text = Add<Text>("text", bar.transform);
        bar.imageFill = Add<Image>("fill", bar.transform);
        bar._Animator = Add<Animator>("anim", bar.transform);
        return bar;
    }

    static GameObject Fighter(string name, Type type, float x)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, 0, 0);
        go.AddComponent<SpriteRenderer>(); go.AddComponent<Animator>();
        // The Behurt child is created before the fighter component, which is added last so that
        // the renderer, animator and child already exist when it is attached.
        Add<SpriteRenderer>("Behurt", go.transform).gameObject.AddComponent<Behurt>();
        go.AddComponent(type);
        return go;
    }

    void Build()
    {
        GameObject text = Host.Prefab("number"); text.AddComponent<Text>();
        GameObject ghost = Host.Prefab("ghost"); ghost.AddComponent<SpriteRenderer>(); ghost.AddComponent<Ghost>();
        GameObject effect = Host.Prefab("effect");
        // All four number pools share the same Text prefab.
        foreach (string n in new[] { "BuffFly", "normalDamageFly", "criticalDamageFly", "HealingFly" }) Pool(n, NumberPool.Type.Number, text);
        Pool("ghosts", NumberPool.Type.Ghosts, ghost).instanself = NumberPool.instan.ghost1;

        GameObject icon = Host.Prefab("icon");
        BuffControle bc = icon.AddComponent<BuffControle>();
        bc.Text = Add<Text>("t", icon.transform); bc.ImageBuff = Add<Image>("b", icon.transform); bc.ImageFill = Add<Image>("f", icon.transform);
        bc.sprites = new Sprite[14];
        // The buff canvases sit under an object named 0 beneath Main Camera, which gives the path
        // Main Camera/0/CanvasDeBuffs that the tests look up.
        Transform canvases = new GameObject("0").transform;
        canvases.SetParent(new GameObject("Main Camera").transform);
        Add<BuffsControle>("CanvasBuffs", canvases).icon = icon;
        Add<BuffsControle>("CanvasDeBuffs", canvases).icon = icon;
        new GameObject("postProcess_1").transform.SetParent(new GameObject("postProcess").transform);

        GameObject scripts = new GameObject("Scripts");
        scripts.AddComponent<GameControle>();
        // This makes twenty references to the same effect prefab.
        scripts.AddComponent<Preload_AttackEffectFeedBack>()._attackEffect_feedBack = Array.ConvertAll(new int[20], i => effect);
        Flash flash = scripts.AddComponent<Flash>();
        flash.gameObjects = new[] { Add<AudioSource>("bolt").gameObject, new GameObject("from"), new GameObject("to"), effect };

        // The hero stands at x = -3.5, and all six enemies share x = 3.5.
        GameObject hero = Fighter("HeroKnight", typeof(HeroKnight), -3.5f);
        hero.AddComponent<CinemachineImpulseSource>();
        Hero = hero.GetComponent<HeroKnight>();
        Hero.animator = hero.GetComponent<Animator>();
        Hero._SpriteRenderer = hero.GetComponent<SpriteRenderer>();
        Hero.Behurt = hero.transform.Find("Behurt").gameObject;
        // Health bars are made at the root, not under their fighter.
        Hero._hpbar = Bar(null);
        Hero.particleSystems = new[] { Add<ParticleSystem>("p0", hero.transform), Add<ParticleSystem>("p1", hero.transform) };
        Hero.gameObjects = new[] { effect, effect, effect };
        Hero.shadow = new GameObject("shadow");
        Hero._ghostCD = 0.1f;
        for (int i = 0; i < 6; i++)
        {
            GJEnemy e = Enemies[i] = Fighter("enemy" + i, typeof(GJEnemy), 3.5f).GetComponent<GJEnemy>();
            e.animator = e.GetComponent<Animator>();
            e.Behurt = e.transform.Find("Behurt").gameObject;
            e._hpbar = Bar(null);
            e.HP = 2000;
            e.skillnumber = 7;
        }

        Battle = new GameObject("BattleControle").AddComponent<BattleControle>();
        Battle.animator = new[] { Add<Animator>("a0"), Add<Animator>("a1") };
        Battle.buttons = new ButtonCards[4];
        for (int i = 0; i < 4; i++)
        {
            ButtonCards b = Battle.buttons[i] = Add<ButtonCards>("card" + i);
            b.button = b.gameObject.AddComponent<Button>();
            b.fill = Add<Image>("fill", b.transform); b.image = Add<Image>("image", b.transform);
            b.stars = new GameObject[5];
            for (int s = 0; s < 5; s++) b.stars[s] = new GameObject("star" + s);
            b.stateMachine = new[] { Machine("m0", 5, b.transform), Machine("m1", 5, b.transform) };
            b.sprites = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        }
        // Name is the only enemy name label, and the tests read it to see which enemy is up.
        Battle.texts_enemys = new[] { Name = Add<Text>("name") };
        Battle.dead = Dead = Add<Text>("dead");
        Battle.background = new GameObject("background");
        Battle.enemies = Enemies;
        Battle.stateMachine_camera = Machine("camera", 3);
        Battle.stateMachine_turn = Turn = Machine("turn", 3);
        // Unlike turn and camera, the round machine gets no s children; the six panels below are
        // its only children.
        Battle.stateMachine_round = Round = new GameObject("round").AddComponent<StateMachine>();
        Battle.sprites_jyanken = Moves;
        Battle.games = new[] { new GameObject("lose"), new GameObject("win") };
        Games = Battle.games;
        // Both result screens start inactive, so either one becoming active marks the end of the
        // battle.
        foreach (GameObject g in Games) g.SetActive(false);
        Battle._images_attack = new[] { Special };
        Battle._images_buffs = new[] { new Sprite() };

        // Panel p gets slots[p] buttons and the buttonAmouts value p + 1 by cast. The first panel
        // therefore has three slots with value 1, and the last has nine with value 6.
        int[] slots = { 3, 5, 6, 7, 8, 9 };
        for (int p = 0; p < 6; p++)
        {
            SkillButtonsControle panel = Panels[p] = Add<SkillButtonsControle>("panel" + slots[p], Round.transform);
            panel.buttonAmouts = (SkillButtonsControle.ButtonAmouts)(p + 1);
            for (int s = 0; s < slots[p]; s++)
            {
                SkillButtons b = Add<SkillButtons>("slot" + s, panel.transform);
                b.stateMachine = Machine("color", 3, b.transform);
                b.stateMachine_buffs = Machine("buffs", 3, b.transform);
                b._image_main = b.gameObject.AddComponent<Image>();
                b._particleSystem = b._particleSystem_smoke = b.gameObject.AddComponent<ParticleSystem>();
                b._trangle = new GameObject("trangle"); b._trangle.transform.SetParent(b.transform);
                b.mask_ = new GameObject("mask"); b.mask_.transform.SetParent(b.transform);
                b.countaClock = Add<CountaClock>("clock", b.transform);
                b.countaClock.image = b.countaClock.gameObject.AddComponent<Image>();
            }
            // Only the three-slot panel starts active.
            panel.gameObject.SetActive(p == 0);
        }
    }

    public Sprite Shown(int slot)
    {
        // Current gives null when no panel is active, and this call then throws.
        return Current().transform.GetChild(slot).GetComponent<SkillButtons>()._image_main.sprite;
    }

    public SkillButtonsControle Current()
    {
        // Returns the first active panel in array order.
        return Array.Find(Panels, p => p.gameObject.activeSelf);
    }

    public static bool RunUntil(Func<bool> done, float seconds)
    {
        // done is checked before each step and once more after the last, so a condition met on the
        // final frame still counts. The loop allows up to ceil(seconds / Host.FrameTime) steps.
        for (int i = 0; i < seconds / Host.FrameTime; i++)
        {
            if (done()) return true;
            Host.Step();
        }
        return done();
    }

    /// <summary>
    /// Input is open while the turn machine sits in its second state, s1.
    /// </summary>
    public bool InputOpen() { return Turn.currentState == Turn.transform.GetChild(1).gameObject; }
}
