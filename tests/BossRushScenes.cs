// The crew boss-rush scenes (B7-B12) on top of Arena: what the tractor, television and egg arenas, the teleball and
// avater prefabs and the BossControle scene add to the common arena.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class BossRush
{
    // A point group: `n` children from `start` by `step`.
    public static GameObject Row(string name, int n, Vector3 start, Vector3 step)
    {
        // The parent sits at start and child i at start + step * i. So Row("location", 7,
        // (-6,1,0), (2,0,0)) gives x = -6, -4 … 6, and callers that enumerate the parent's
        // transform get the children in that order.
        GameObject back = Arena.Go(name, start);
        for (int i = 0; i < n; i++) Arena.Go(name + "_" + i, start + step * i, back.transform);
        return back;
    }

    /// <summary>
    /// Adds a NumberPool of the given type to go, holding amount copies of prefab (four unless
    /// stated); the Tractor's number flyers ask for 16.
    /// </summary>
    static NumberPool Pool(GameObject go, NumberPool.Type type, GameObject prefab, int amount = 4)
    {
        NumberPool pool = go.AddComponent<NumberPool>();
        pool.type = type;
        pool._effectPrefab = prefab;
        pool._amount = amount;
        return pool;
    }

    public static Boss_tractor Tractor(enemy.difficulty d) => Arena.Build<Boss_tractor>(d, 1000, b =>
    {
        GameObject text = Host.Prefab("number");
        text.AddComponent<Text>();
        b._numberType = enemy.numberType.single;
        // Builds three number-fly prefabs, each with a Canvas and a Number pool of 16 copies of a
        // text prefab.
        b.numberFLys = Arena.Prefabs("numberFly", 3, p => { p.AddComponent<Canvas>(); return Pool(p, NumberPool.Type.Number, text, 16); });
        // Takes the location row's children in order, so _locations[6] is at (6,1,0), where B7
        // expects the first crack.
        b._locations = Row("location", 7, new Vector3(-6, 1, 0), new Vector3(2, 0, 0)).transform.Cast<Transform>().Select(t => t.gameObject).ToArray();
        b.animators = Enumerable.Range(0, 4).Select(i => Arena.Go("fist" + i, b.transform.position, b.transform).AddComponent<Animator>()).ToArray();
        // Looks up the four pools by name under Audio, so the arena must already hold these
        // objects when this setup runs.
        b._audios = new[] { "FootSteps", "Weapons", "Weapons_boss", "Behurt" }.Select(n => GameObject.Find("Audio/" + n).GetComponent<NumberPool>()).ToArray();
        // Places 32 stones at y = 3, from x = -8 to 7.5 in steps of 0.5.
        b.location_stone = Row("stones", 32, new Vector3(-8, 3, 0), new Vector3(0.5f, 0, 0));
        b.attackArea[11].AddComponent<lockRowCol>();
        b.attackArea[10].AddComponent<TurnAround1>();
        // The hero starts at y = -3, inside the bottom lane built below.
        GameObject.Find("Player").transform.position = new Vector3(0, -3, 0);
        b.byCollider = Arena.Go("lanes", new Vector3(0, 0, 0)).AddComponent<StartByCollider>();
        b.byCollider.startType = StartByCollider.StartType.ReportAnyThing;
        // Builds four disabled trigger lanes on one object, each 20 wide and 2 high. Offset 3 - 2i
        // centres them at y = 3, 1, -1 and -3, so together they cover y from 4 down to -4 without
        // gaps.
        b.byCollider.BoxCollider2Ds = Enumerable.Range(0, 4).Select(i =>
        {
            BoxCollider2D lane = b.byCollider.gameObject.AddComponent<BoxCollider2D>();
            lane.isTrigger = true;
            lane.enabled = false;
            lane.size = new Vector2(20, 2);
            lane.offset = new Vector2(0, 3 - 2 * i);
            return lane;
        }).ToArray();
    }, true);

    public static boss_television Television(enemy.difficulty d) => Arena.Build<boss_television>(d, 1000, TelevisionParts);

    public static void TelevisionParts(boss_television b)
    {
        // Both line-drawing parts get two-point LineRenderers, one point for each end of the line.
        b.attackAttack[0].AddComponent<LineRenderer>().positionCount = 2;
        b.attackAttack[0].AddComponent<LineControle>();
        b.attackAttack[0].AddComponent<LockingMissile>();
        b.attackEffect[0].AddComponent<LineRenderer>().positionCount = 2;
        b.attackEffect[0].AddComponent<LineControle>();
        b.attackEffect[2].AddComponent<Animator>();
        // The eyes part gets the boss's own area and effect arrays, the same array objects.
        eyes eye = b.attackEffect[2].AddComponent<eyes>();
        eye.attackArea = b.attackArea;
        eye.attackEffect = b.attackEffect;
        // Thunder balls come from this prefab with homing switched off. B8 asserts that their
        // clones start with it disabled and have it enabled about six seconds later.
        b.attackEffect[11].AddComponent<HomingMissile>()._moveSpeed = 5;
        b.attackEffect[11].GetComponent<HomingMissile>().enabled = false;
    }

    public static Egg Egg(Egg.EggType type, params Egg.direction[] directions) => Arena.Build<Egg>(enemy.difficulty.none, 1000, b =>
    {
        // Creates an EggPool under Audio with four Effects pools (hold, beam, aoe and steps), each
        // reusing the FootSteps pool's prefab. The fireball test counts plays under
        // Audio/EggPool/aoe.
        Transform pool = Arena.Go("EggPool", Vector3.zero, GameObject.Find("Audio").transform).transform;
        foreach (string n in new[] { "hold", "beam", "aoe", "steps" })
            Pool(Arena.Go(n, Vector3.zero, pool), NumberPool.Type.Effects, GameObject.Find("Audio/FootSteps").GetComponent<NumberPool>()._effectPrefab);
        b.tag = "Egg";
        b.eggType = type;
        // global:: is needed because, inside BossRush, the simple name Egg in an expression finds
        // this Egg method, not the type.
        b.open = global::Egg.OnOff.ON;
        b.delayStart = 0.1f;
        b.directions = directions;
        // Sets four potion points; index 2, (3,2,0), is where the right-walking egg of B9 ends up.
        b.targetPotions = new[] { new Vector3(-3, 2, 0), new Vector3(0, 5, 0), new Vector3(3, 2, 0), new Vector3(0, -1, 0) }
            .Select((p, i) => Arena.Go("potion" + i, p)).ToArray();
        b._shields = new ParticleSystem[3];
        b.clock = b._clock.GetComponent<CreatAnyUI>();
        b.animator = b.GetComponent<Animator>();
    });

    public static GameObject Fireball()
    {
        // Builds a harmful projectile tagged Damage_Player, with a trigger collider and a burst
        // prefab that carries attackEffect.
        GameObject ball = Host.Prefab("fireball");
        ball.tag = "Damage_Player";
        ball.AddComponent<CircleCollider2D>().isTrigger = true;
        Attack_Effect_fireball f = ball.AddComponent<Attack_Effect_fireball>();
        f.prefabOnTriggerEnter = Host.Prefab("burst");
        f.prefabOnTriggerEnter.AddComponent<attackEffect>();
        f.effectOnTriggerEnter = Host.Prefab("burstEffect");
        return ball;
    }

    // A boss-class prefab as a boss's prefab array holds it (Teleball, avater): sprite, animator, collider, particles, hit arrays.
    public static T Spawnable<T>(Action<T> setup = null) where T : Boss
    {
        // The object is named after the type, so its part prefabs carry names such as
        // TeleballAttack and avaterArea, the names the tests use to look up clones.
        GameObject go = Host.Prefab(typeof(T).Name);
        // The sprite starts hidden; B10 asserts that it shows only once the Teleball has been out
        // about a second.
        go.AddComponent<SpriteRenderer>().enabled = false;
        go.AddComponent<Animator>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<audioControler>();
        T boss = go.AddComponent<T>();
        boss.attackAttack = Arena.Prefabs(typeof(T).Name + "Attack", 4, p => p.AddComponent<attackEffect>());
        boss.attackArea = Arena.Prefabs(typeof(T).Name + "Area", 16);
        boss.attackEffect = Arena.Prefabs(typeof(T).Name + "Effect", 4);
        boss.ParticleSystem = Enumerable.Range(0, 4).Select(i => Arena.Go("particle" + i, Vector3.zero, go.transform).AddComponent<ParticleSystem>()).ToArray();
        // setup runs last, after every array is filled, so it can reach into attackArea or
        // ParticleSystem.
        setup?.Invoke(boss);
        return boss;
    }

    public static avater Avater(avater.Type type) => Spawnable<avater>(a =>
    {
        a._type = type;
        // The avater starts at zero scale with its collider off; B12 asserts the collider is on
        // within a fraction of a second.
        a.transform.localScale = Vector3.zero;
        a.collider2 = a.GetComponent<CircleCollider2D>();
        a.collider2.enabled = false;
        a.particleSystems = a.ParticleSystem;
        // Areas 8 to 15 get TurnAround1 with instatia set to none; areas 0 to 7 stay plain
        // prefabs.
        for (int i = 8; i < 16; i++) a.attackArea[i].AddComponent<TurnAround1>().instatia = TurnAround1.Instatia.none;
    });

    // Another crew boss beside the arena's lead boss, idle (_difficulty none) until the director calls it; it shares the
    // lead's clock and has prefabs of its own, named after it.
    static T Member<T>(Boss lead, string name, Vector3 position, Action<T> parts = null) where T : Boss
    {
        // Creates a named body at position with 1000 HP. Arm gives it prefab arrays under its own
        // name, and parts then adds the type-specific pieces.
        T boss = Arena.Body<T>(name, position, 1000, enemy.difficulty.none);
        boss._clock = lead._clock;
        Arena.Arm(boss, name);
        parts?.Invoke(boss);
        return boss;
    }

    // The crew arena on the real hero: BossControle on its own object, the mouse (lead boss, hand-off by StopBossContreole boss4) and the dog.
    public static BossControle Crew()
    {
        // director is assigned inside the mouse's setup callback and returned afterwards, so it
        // holds the director only once that callback has run.
        BossControle director = null;
        Arena.Build<Boss_mouse>(enemy.difficulty.none, 1000, mouse =>
        {
            mouse.trangels = Arena.Prefabs("trangel", 10);
            mouse.trangels_areas = Arena.Prefabs("trangelArea", 10);
            mouse.lockOn[1].AddComponent<Follow>();
            // The mouse carries the hand-off component, set to boss4; B11 triggers it through
            // ChangeLine.
            mouse.gameObject.AddComponent<StopBossContreole>()._Crew = StopBossContreole.boss_crew.boss4;
            GameObject.Find("Player").AddComponent<audioControler>();
            // The director lives on its own object, apart from the mouse.
            director = Arena.Go("BossControle", Vector3.zero).AddComponent<BossControle>();
            director.mouse = mouse;
            director.dog = Member<Boss_Dog>(mouse, "Dog", new Vector3(6, 6, 0), Arena.DogParts);
            director.shanp = Member<Boss>(mouse, "Shanp", new Vector3(-6, 6, 0));
            director.shanp_1 = Member<Boss>(mouse, "Shanp_1", new Vector3(-6, -6, 0));
            director.kuri = Member<Boss_Kuri>(mouse, "Kuri", new Vector3(6, -6, 0), Arena.KuriParts);
            director.tv = Member<boss_television>(mouse, "Television", new Vector3(0, 7, 0), TelevisionParts);
            // Places eight discus members along y = 8 at x = -4 to 3, and five mouse members along
            // y = -8 at x = -4, -2, 0, 2 and 4.
            director.discus = Enumerable.Range(0, 8).Select(i => Member<Boss_discus>(mouse, "Discus" + i, new Vector3(i - 4, 8, 0), Arena.DiscusParts)).ToArray();
            director.mouses = Enumerable.Range(0, 5).Select(i => Member<crew_empair>(mouse, "Empair" + i, new Vector3(2 * i - 4, -8, 0), Arena.MouseParts)).ToArray();
            // Seven locations: three backdrops, a 16-point water row at y = -6 from x = -8 to 7,
            // the clock backdrop, and two four-point diagonals. One diagonal runs from (-3,3) to
            // (3,-3), the other from (3,3) to (-3,-3).
            director._locations = new[] { GameObject.Find("Back_16"), GameObject.Find("Back_24"), GameObject.Find("Back_9"),
                Row("water", 16, new Vector3(-8, -6, 0), Vector3.right), GameObject.Find("Back_clock"),
                Row("nine_s", 4, new Vector3(-3, 3, 0), new Vector3(2, -2, 0)), Row("nine_s_1", 4, new Vector3(3, 3, 0), new Vector3(-2, -2, 0)) };
            // Creates four HP markers; B11 waits for HPs[3] to go inactive.
            director.HPs = Enumerable.Range(0, 4).Select(i => Arena.Go("HP" + i, Vector3.zero)).ToArray();
            director._effect = Arena.Prefabs("crewEffect", 29);
            // Slot 25 of the 29 effects holds a real trangle avater instead of an empty prefab.
            director._effect[25] = Avater(avater.Type.trangle).gameObject;
            director._attack = Arena.Prefabs("crewAttack", 2);
            director._area = Arena.Prefabs("crewArea", 4);
            director.lockOn = Arena.Prefabs("crewLockOn", 2, p => p.AddComponent<Follow>());
            GameObject rain = Arena.Go("rain", Vector3.zero);
            // The rain starts inactive; B11 times its activation.
            rain.SetActive(false);
            director.particles = new[] { rain.AddComponent<ParticleSystem>() };
            director.lights = new[] { Arena.Go("light", Vector3.zero).AddComponent<Light>() };
        }, true);
        return director;
    }
}
