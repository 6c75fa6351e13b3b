// The hero's stage as its scene holds it: the save files it reads, the hero "Player" with its attack prefabs, the
// main camera with the card and buff canvases and the gold counter, the number pools, "Cards", "LockOn", "postProcess"
// and "Scripts".
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class HeroRig
{
    public GameObject Hero;
    public CaraMove Move;
    public Animator Animator;
    public MissileLaunch Missiles;
    public Camera Camera;
    public CardsSystem Cards;
    public CardsCharge Charge;
    public GameObject Scripts;
    public GameControle Game;
    public SettleControle Settle;
    public NumberPool DamageFly, HealFly, BuffFly;
    public BuffsControle Buffs, Debuffs, Permanent;
    public GameObject LockOn, PostProcess, HpBar;

    public static readonly int[] Options = { -14, -5, 0, 1, 0, 1, 1, 0, 0, 0, 0, 1, 0, 1, 0, 2, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };

    /// <summary>
    /// Every save table is written before Build is handed to Host.Load, so the files are on disk
    /// before any of the components Build creates are loaded. A null argument keeps the player's
    /// own file, or writes the built-in table when that file is missing.
    /// </summary>
    public HeroRig(int[] states = null, int[] talents = null, int[] hand = null, int[] options = null)
    {
        // As Save_android.Start decides: the first-run data only when there is no progress file yet.
        if (!Saved("Savedate_progress")) Host.Prefab("Save").AddComponent<Save>().Do();
        // For example, new HeroRig(hand: new[] { 1, 2, 99, ... }) overwrites Savedate_handCards,
        // while new HeroRig() leaves an existing hand file exactly as it is.
        Keep("Savedate_StatesForGame", states, new[] { 96, 0, 50, 116, 0, 650 });
        Keep("TalentsPoints", talents, new[] { -1, -1, -1 });
        // A 99 marks an empty hand slot: PlayStage.Status lists only the entries below 99.
        Keep("Savedate_handCards", hand, new[] { 0, 3, 4, 5, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99, 99 });
        Keep("Options", options, Options);
        Host.Load(Build);
    }

    /// <summary>
    /// Only existence is checked, at persistentDataPath/Save/&lt;name&gt;.sav, so an empty or
    /// unreadable file still counts as saved and blocks the built-in table.
    /// </summary>
    static bool Saved(string name) { return File.Exists(Application.persistentDataPath + "/Save/" + name + ".sav"); }

    // A table the caller passes is written; otherwise the player's own stays, and a missing one gets the built-in.
    static void Keep(string name, int[] given, int[] builtIn)
    {
        // Traced through the three cases: with given set, the file is written whatever is on disk.
        // With given null and the file present, nothing is written. With given null and no file,
        // builtIn is written.
        if (given != null || !Saved(name)) Save.SaveDataPath(name, given ?? builtIn);
    }

    /// <summary>
    /// The order matters. Scripts and GameControle come first, so the settlement screen can be
    /// handed to Game. BuildCharge runs before BuildHero, which wires Charge into the charging
    /// talent. BuildHero comes last and sets HpBar, which PlayStage then gives to its Crew.
    /// </summary>
    void Build()
    {
        Scripts = new GameObject("Scripts");
        Game = Scripts.AddComponent<GameControle>();
        // Three feedback effects, feedback0 to feedback2, each carrying a Follow.
        Scripts.AddComponent<Preload_AttackEffectFeedBack>()._attackEffect_feedBack = Many(3, i => Effect("feedback" + i, typeof(Follow)));

        // The MainCamera tag is what lets Camera.main find this camera.
        GameObject cam = new GameObject("Main Camera") { tag = "MainCamera" };
        Camera = cam.AddComponent<Camera>();
        // The same SettleControle is stored on GameControle, so ChangeScene_NotClear switches on
        // this screen and PlayStage.Status reads from it.
        Game.settle = Settle = BuildSettle(cam);
        GameObject canvas = Child("CanvasCards", cam);
        canvas.AddComponent<Canvas>();
        // Each BuffCanvas call gets its own icon template. The boss canvas is built but no field
        // holds it.
        Buffs = BuffCanvas("CanvasBuffs", canvas);
        Debuffs = BuffCanvas("CanvasBuffs_1", canvas);
        Permanent = BuffCanvas("CanvasDeBuffs", canvas);
        // Only this canvas's icon has DestroyThis set to false; the other three keep
        // BuffControle's default.
        Permanent.icon.GetComponent<BuffControle>().DestroyThis = false;
        BuffCanvas("CanvasBuffs_Boss", canvas);
        BuildCards(canvas);
        BuildCharge(canvas);
        LoadResource gold = Child("gold", canvas).AddComponent<LoadResource>();
        // The gold counter writes into a single Text, the child amount.
        gold._text = new[] { Child("amount", gold.gameObject).AddComponent<Text>() };

        // The field holds the child postProcess_1, not the postProcess root above it.
        PostProcess = Child("postProcess_1", new GameObject("postProcess"));
        LockOn = new GameObject("LockOn");
        // Every pool here is built by Pool with _amount 8. Only BuffFly, DamageFly and HealFly
        // stay reachable through fields.
        BuffFly = Pool("BuffFly", NumberPool.Type.Number, NumberPool.instan.none, Effect("fly", typeof(Text)));
        DamageFly = Pool("criticalDamageFly", NumberPool.Type.Number, NumberPool.instan.none, Effect("fly", typeof(Text)));
        HealFly = Pool("HealingFly", NumberPool.Type.Number, NumberPool.instan.none, Effect("fly", typeof(Text)));
        Pool("normalDamageFly", NumberPool.Type.Number, NumberPool.instan.none, Effect("fly", typeof(Text)));
        Pool("ghost1", NumberPool.Type.Ghosts, NumberPool.instan.ghost1, Effect("ghost", typeof(SpriteRenderer), typeof(Ghost)));
        Pool("BeHurtEffect", NumberPool.Type.Effects, NumberPool.instan.BeHurtEffect, Effect("hit", typeof(ParticleSystem)));
        Pool("BeHurtEffect_2", NumberPool.Type.Effects, NumberPool.instan.none, Effect("hit", typeof(ParticleSystem)));
        Pool("BeHurtEffect_3", NumberPool.Type.Effects, NumberPool.instan.BeHurtEffect3, Effect("hit", typeof(ParticleSystem)));
        Pool("BeHurtEffect_tansf", NumberPool.Type.Effects, NumberPool.instan.BeHurtEffect_transf, Effect("hit", typeof(ParticleSystem)));
        Pool("beProtectedBeHurtEffect", NumberPool.Type.Effects, NumberPool.instan.beProtectedBeHurtEffect, Effect("hit", typeof(ParticleSystem)));

        BuildHero();
    }

    void BuildHero()
    {
        // The hero is tagged Player and placed on layer 9.
        Hero = new GameObject("Player") { tag = "Player", layer = 9 };
        Hero.AddComponent<SpriteRenderer>();
        Animator = Hero.AddComponent<Animator>();
        Hero.AddComponent<AudioSource>();
        Hero.AddComponent<CircleCollider2D>();
        Missiles = Hero.AddComponent<MissileLaunch>();
        Missiles._prefab = Hitbox("missile");
        Missiles._prefabs = Many(3, i => Hitbox("missile" + i));
        Move = Hero.AddComponent<CaraMove>();
        Move.animator = Animator;
        // Parts makes children of the hero named name plus index. For example, the line below
        // gives particle0 to particle9.
        Move.ParticleSystem = Parts<ParticleSystem>(10, "particle");
        Move._flash = Parts<TrailRenderer>(2, "flash");
        Move.fires = Parts<ParticleSystem>(4, "fire");
        Move.ices = Parts<ParticleSystem>(4, "ice");
        Move.firesDesapir = Parts<ParticleSystem>(4, "fireEnd");
        Move.icesDesapir = Parts<ParticleSystem>(4, "iceEnd");
        // A single-element Parts call supplies the one arrow ParticleSystem, arrow0.
        Move.arrow = Parts<ParticleSystem>(1, "arrow")[0];
        Move.location15 = Child("location15", Hero);
        Move.normalArea = Many(5, i => Hitbox("normal" + i));
        Move.specailArea = Many(10, i => Hitbox("special" + i));
        Move.uniqueArea = Many(5, i => Hitbox("unique" + i));
        Move.cardsArea = Many(18, i => Hitbox("card" + i));
        // Card slot 8 is replaced with a regen effect. It has a damageing with CD 1 and the tag
        // Heal_Player, and it has neither the Damage_Player tag nor the trigger collider that
        // Hitbox adds.
        Move.cardsArea[8] = Effect("regen", typeof(damageing));
        Move.cardsArea[8].tag = "Heal_Player";
        Move.cardsArea[8].GetComponent<damageing>().CD = 1f;
        Move.RoleArea = Many(2, i => Hitbox("role" + i));
        Move.iceFireAttack = Many(15, i => Hitbox("iceFire" + i));
        Move.iceFireEffect = Many(8, i => Effect("iceFireEffect" + i));
        // Ice-fire slot 2 becomes a hitbox driven by Attack_Effect_icetornado instead of the
        // default attackEffect.
        Move.iceFireEffect[2] = Hitbox("icetornado", typeof(Attack_Effect_icetornado));
        Move._transform_Effect = Many(11, i => Effect("transformEffect" + i));
        Move._transform_Attack = Many(12, i => Hitbox("transformAttack" + i));
        Move.attackEffect = Many(22, i => Effect("effect" + i));
        // Attack effect 18 launches its own missiles. Its searcher prefab carries a trigger
        // collider, its shot is a hitbox, and DestoryThis on it uses a 3-second delay.
        Move.attackEffect[18] = Effect("butterfly", typeof(MissileLaunch), typeof(DestoryThis));
        Move.attackEffect[18].GetComponent<DestoryThis>().destoryDelay = 3f;
        MissileLaunch butterfly = Move.attackEffect[18].GetComponent<MissileLaunch>();
        butterfly._prefabs = new[] { Effect("butterflySearch", typeof(SearchEnemy_butterfly)) };
        butterfly._prefabs[0].AddComponent<CircleCollider2D>().isTrigger = true;
        butterfly._prefab = Hitbox("butterflyShot");
        // Attack effect 20 is a chain lightning with two point children, a bolt effect, a zap
        // sound and a trigger circle of radius 3 around it.
        Move.attackEffect[20] = Effect("chainLightning", typeof(ChainLightning));
        ChainLightning chain = Move.attackEffect[20].GetComponent<ChainLightning>();
        chain.points = Many(2, i => Child("point" + i, chain.gameObject));
        chain.effect = Effect("bolt");
        chain._audio = Effect("zap", typeof(AudioSource));
        CircleCollider2D reach = chain.gameObject.AddComponent<CircleCollider2D>();
        reach.isTrigger = true;
        reach.radius = 3f;
        Move.attackEffect[21] = Hitbox("acceptive");
        Move.audios = Many(2, i => Effect("audio" + i, typeof(AudioSource)));
        Move.Talents = new[] { Effect("charging", typeof(charging)), Effect("reflect") };
        // This needs Charge to be set already, which is why Build runs BuildCharge before
        // BuildHero.
        Move.Talents[0].GetComponent<charging>().charge = Charge;
        Move.searchAttack = Hitbox("search", typeof(SerchEnemy));
        Move.searchAttack_big = Hitbox("searchBig", typeof(SerchEnemy));
        Move._light = Effect("light", typeof(Follow));
        Move.inputHlep = Effect("InputKey-help");
        Move._ghostCD = 0.1f;

        // HpBar is kept in a field as well as being handed to CreatAnyUI, because PlayStage passes
        // the same prefab to its Crew.
        GameObject ui = Child("UI", Hero);
        CreatAnyUI any = ui.AddComponent<CreatAnyUI>();
        any.GameObject = new[] { HpBar = HpBarPrefab() };
    }

    // The results under the camera, off until the stage ends: the four score rows, the 11 rank objects (the reward on
    // [6]), the EXP bar with its level-up objects and texts, and the "Tips" a reward's mouse-over shows.
    public static SettleControle BuildSettle(GameObject cam)
    {
        GameObject settle = Child("Settle", cam);
        SettleControle s = settle.AddComponent<SettleControle>();
        settle.SetActive(false);
        Child("Tips", settle);
        settle.AddComponent<HandUp>();
        settle.AddComponent<AudioSource>();
        // Four score rows, each starting off and each with a PointControle of two texts.
        // PlayStage.Status joins those texts per row.
        s.texts = Many(4, i =>
        {
            Text row = Child("row" + i, settle).AddComponent<Text>();
            row.gameObject.AddComponent<PointControle>().texts = Many(2, j => Child("text" + j, row.gameObject).AddComponent<Text>());
            row.gameObject.SetActive(false);
            return row;
        });
        // All 11 rank objects start off. Only rank6 carries the RewardControle.
        s.evaluates = Many(11, i => Child("rank" + i, settle));
        foreach (GameObject r in s.evaluates) r.SetActive(false);
        RewardControle reward = s.evaluates[6].AddComponent<RewardControle>();
        // Seventeen placeholder sprites named reward0 to reward16.
        reward.sprites = Many(17, i => new Sprite { name = "reward" + i });
        reward.Game = Effect("reward", typeof(Image), typeof(MouseoverReward));
        Child("amount", reward.Game).AddComponent<Text>();
        s.slider_exp = Child("expBar", settle).AddComponent<Slider>();
        // The three level-up objects start off.
        s.slider_obs = Many(3, i => Child("levelUp" + i, settle));
        foreach (GameObject o in s.slider_obs) o.SetActive(false);
        s.slider_exp_text = Child("expLeft", settle).AddComponent<Text>();
        s.slider_lv_text = Child("level", settle).AddComponent<Text>();
        return s;
    }

    /// <summary>
    /// The four card renderers and frames line up with the four cd sliders in BuildCharge. The
    /// seven crystals each get three state children.
    /// </summary>
    void BuildCards(GameObject canvas)
    {
        GameObject cards = Child("Cards", canvas);
        cards.AddComponent<AudioSource>();
        cards.AddComponent<Animator>();
        Cards = cards.AddComponent<CardsSystem>();
        Cards.sprites = Many(17, i => new Sprite());
        Cards.spriteRenderers = Many(4, i => Child("card" + i, cards).AddComponent<SpriteRenderer>());
        Cards.frames = Many(4, i => Child("frame" + i, cards));
        foreach (GameObject f in Cards.frames) f.SetActive(false);
        Cards.crystals = Many(7, i =>
        {
            CostControle c = Child("crystal" + i, cards).AddComponent<CostControle>();
            c.sprites = Many(3, j => Child("state" + j, c.gameObject));
            return c;
        });
        Cards.particle = Effect("cardFlash");
        Cards.cardcharge = Child("cardcharge", cards);
        Child("Tips", cards).AddComponent<TipsControle>();
    }

    void BuildCharge(GameObject canvas)
    {
        GameObject go = Child("CardsCharge", canvas);
        Charge = go.AddComponent<CardsCharge>();
        Charge.Slider = Child("draw", go).AddComponent<Slider>();
        Charge.Slider_2 = Child("transform", go).AddComponent<Slider>();
        Charge.sliders = Many(4, i => Child("cd" + i, go).AddComponent<Slider>());
        // Fixed gauge values set by hand.
        Charge._gauges = 20;
        Charge._gauges_2 = 1000;
        Charge.audioSource = go.AddComponent<AudioSource>();
        Charge.audioSource_2 = Child("audio2", go).AddComponent<AudioSource>();
        Charge.go_combo = Child("combo", go);
        Charge.go_combo.AddComponent<Animator>();
        // The combo PointControle gets four texts and a second Animator on its child combo_s.
        PointControle points = Charge.go_combo.AddComponent<PointControle>();
        points.texts = Many(4, i => Child("text" + i, Charge.go_combo).AddComponent<Text>());
        points.animator_2 = Child("combo_s", Charge.go_combo).AddComponent<Animator>();
        Charge.transimage = Child("transimage", go).AddComponent<Image>();
        Charge.materials = Many(3, i => new Material());
        Charge.androids = new[] { Child("android", go) };
    }

    /// <summary>
    /// Each call makes a new icon template with the Text on the icon itself plus two Image
    /// children. The template is stored on the BuffsControle, not parented under the canvas.
    /// </summary>
    static BuffsControle BuffCanvas(string name, GameObject canvas)
    {
        BuffsControle b = Child(name, canvas).AddComponent<BuffsControle>();
        GameObject icon = Host.Prefab("icon");
        BuffControle bc = icon.AddComponent<BuffControle>();
        bc.Text = icon.AddComponent<Text>();
        bc.ImageBuff = Child("buff", icon).AddComponent<Image>();
        bc.ImageFill = Child("fill", icon).AddComponent<Image>();
        bc.sprites = Many(16, i => new Sprite());
        b.icon = icon;
        return b;
    }

    /// <summary>
    /// The bar has a Slider on itself and a second red Slider carrying ShanningHPbar. The same
    /// prefab is used by the hero's UI and by the crew.
    /// </summary>
    public static GameObject HpBarPrefab()
    {
        GameObject bar = Host.Prefab("HPbar");
        bar.AddComponent<Slider>();
        HPbar hp = bar.AddComponent<HPbar>();
        hp.redSlider = Child("red", bar).AddComponent<Slider>();
        hp.redSlider.gameObject.AddComponent<ShanningHPbar>();
        hp.imageBack = Child("back", bar).AddComponent<Image>();
        hp.imageFill = Child("fill", bar).AddComponent<Image>();
        hp.text = Child("text", bar).AddComponent<Text>();
        hp._Animator = bar.AddComponent<Animator>();
        hp._hideObj = Child("hide", bar);
        return bar;
    }

    /// <summary>
    /// Every pool made here gets _amount 8; PlayStage's own Pool uses 2.
    /// </summary>
    static NumberPool Pool(string name, NumberPool.Type type, NumberPool.instan instan, GameObject prefab)
    {
        NumberPool pool = new GameObject(name).AddComponent<NumberPool>();
        pool.type = type;
        pool.instanself = instan;
        pool._effectPrefab = prefab;
        pool._amount = 8;
        return pool;
    }

    T[] Parts<T>(int n, string name) where T : Component { return Many(n, i => Child(name + i, Hero).AddComponent<T>()); }

    /// <summary>
    /// Calls make in index order, 0 up to n-1. An n of 0 gives an empty array, and a negative n
    /// throws when the array is created.
    /// </summary>
    static T[] Many<T>(int n, Func<int, T> make)
    {
        T[] a = new T[n];
        for (int i = 0; i < n; i++) a[i] = make(i);
        return a;
    }

    public static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays false, the local transform is kept, so a new child sits at its
        // parent's origin.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Holds the axis at 1 for the given seconds, then returns it to 0. The default of 0.04 seconds
    /// makes a short tap.
    /// </summary>
    public static void Tap(string axis, float seconds = 0.04f)
    {
        Host.SetAxis(axis, 1f);
        Host.Run(seconds);
        Host.SetAxis(axis, 0f);
    }

    /// <summary>
    /// Only exact copy names match. For example, Clones("missile") finds "missile(Clone)" but not
    /// "missile0(Clone)".
    /// </summary>
    public static GameObject[] Clones(string name) { return Host.Objects.Where(o => o.name == name + "(Clone)").ToArray(); }

    public static GameObject EnemyHit(Vector3 at, int damage)
    {
        // A trigger tagged Damage_Enemy whose attackEffect carries the given damage, placed at the
        // given point.
        GameObject hit = new GameObject("enemyHit") { tag = "Damage_Enemy" };
        hit.transform.position = at;
        hit.AddComponent<CircleCollider2D>().isTrigger = true;
        hit.AddComponent<attackEffect>().damage = damage;
        return hit;
    }

    public static GameObject Effect(string name, params Type[] components)
    {
        GameObject go = Host.Prefab(name);
        // Components are added in the order given; with none, the bare prefab is returned.
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static GameObject Hitbox(string name, Type script = null)
    {
        GameObject go = Effect(name, script ?? typeof(attackEffect));
        // The tag is set after Effect, so a custom script still gives a Damage_Player hitbox.
        // PlayStage's Hit retags it afterwards.
        go.tag = "Damage_Player";
        go.AddComponent<CircleCollider2D>().isTrigger = true;
        return go;
    }
}
