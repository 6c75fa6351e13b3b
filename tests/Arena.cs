// The common boss arena as the arena scenes hold it: hero target, number pools, audio channels, named arena points,
// GameControle on "Scripts", and a boss wired with its prefab arrays, `_clock` CreatAnyUI, shield child and particles.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Arena
{
    // hero: the real CaraMove hero (HeroRig) instead of a plain "Player" target, with the HP to hold out a long fight.
    public static T Build<T>(enemy.difficulty difficulty, int hp = 1000, Action<T> setup = null, bool hero = false) where T : Boss
    {
        // The boss is assigned inside the load callback, so the value returned is non-null only if
        // Host.Load has run that callback before it returns.
        T boss = null;
        // HeroRig is made before the load so that it is in place when Scene runs. Scene skips its
        // own Player, camera, Scripts and number pools whenever an object named Player can already
        // be found.
        if (hero) new HeroRig(states: new[] { 96, 0, 50, 116, 0, 100000 });
        Host.Load(() =>
        {
            Scene();
            boss = NewBoss<T>(difficulty, hp);
            // setup runs last, so it sees the boss already armed, with its clock and shields.
            setup?.Invoke(boss);
        });
        return boss;
    }

    public static GameObject Go(string name, Vector3 position, Transform parent = null)
    {
        // The position is assigned after parenting, so it is a world position whatever the
        // parent's transform.
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.position = position;
        return go;
    }

    public static void Scene()
    {
        // Everything under this check is made once, for a scene that lacks a Player; the audio
        // channels, grids, arena points and Stage.Candys below are added on every call.
        if (GameObject.Find("Player") == null)
        {
            GameObject player = Go("Player", new Vector3(0, -3, 0));
            player.tag = "Player";
            player.layer = 9;
            GameObject cam = Go("Main Camera", new Vector3(0, 0, -10));
            cam.tag = "MainCamera";
            cam.AddComponent<Camera>();
            Go("Scripts", Vector3.zero).AddComponent<GameControle>();
            GameObject number = Host.Prefab("number");
            number.AddComponent<Text>();
            // The three number pools share one number prefab carrying a Text, with sixteen
            // instances each.
            foreach (string pool in new[] { "normalDamageFly", "criticalDamageFly", "HealingFly" })
                Pool(Go(pool, Vector3.zero), NumberPool.Type.Number, number, 16);
        }
        GameObject sound = Host.Prefab("sound");
        sound.AddComponent<AudioSource>();
        Transform audio = Go("Audio", Vector3.zero).transform;
        foreach (string channel in new[] { "FootSteps", "Weapons", "Behurt", "Behurt_Punch", "Weapons_boss", "Weapons_crew" })
        {
            GameObject c = Go(channel, Vector3.zero, audio);
            c.AddComponent<AudioSource>();
            audioControle ac = c.AddComponent<audioControle>();
            // Each channel gets forty clips, and one array is shared by all five clip lists, so
            // any clip index below 40 is valid in each list.
            AudioClip[] clips = Enumerable.Range(0, 40).Select(i => new AudioClip()).ToArray();
            ac.footStepsClips = ac.weaponsClips = ac.behurtClips = ac.weapons_Boss = ac.weapons_crew = clips;
            // Each channel also becomes an Effects pool of four instances of the one sound prefab.
            Pool(c, NumberPool.Type.Effects, sound, 4);
        }
        // Named cells join a column letter to the 1-based row, so on Back_16 row 0 column 0 is A1
        // and row 3 column 2 is C4; Back_24 runs from A1 to H8.
        Grid("Back_16", 4, 4, 2f, (r, c) => "ABCD"[c] + (r + 1).ToString());
        Grid("Back_24", 8, 8, 1f, (r, c) => "ABCDEFGH"[c] + (r + 1).ToString());
        // Unnamed grids name their cells by row-major index, Back_9_0 to Back_9_8, and get no
        // SetAreaPosition.
        Grid("Back_9", 3, 3, 2f, null);
        Grid("Back_4", 2, 2, 4f, null);
        Grid("Back_mouse", 3, 4, 2f, null);
        Grid("Back_clock", 3, 3, 2f, null);
        Go("UP", new Vector3(0, 4, 0));
        Go("DOWN", new Vector3(0, -4, 0));
        Go("LEFT", new Vector3(-4, 0, 0));
        Go("RIGHT", new Vector3(4, 0, 0));
        Go("safe", new Vector3(0, -5, 0));
        Stage.Candys();
    }

    static void Pool(GameObject go, NumberPool.Type type, GameObject prefab, int amount)
    {
        NumberPool pool = go.AddComponent<NumberPool>();
        pool.type = type;
        pool._effectPrefab = prefab;
        pool._amount = amount;
    }

    // Rows top to bottom, columns left to right, centred on (0,0); named by `name(row, col)` when given.
    public static GameObject Grid(string name, int rows, int cols, float step, Func<int, int, string> names)
    {
        GameObject back = Go(name, Vector3.zero);
        // Cell x is (c - (cols-1)/2) * step and y is ((rows-1)/2 - r) * step. So Back_16 (4x4,
        // step 2) puts columns at -3, -1, 1, 3 and rows at 3, 1, -1, -3, Back_24 (step 1) spans
        // -3.5 to 3.5, and Back_4 (step 4) sits at ±2.
        for (int r = 0; r < rows; r++)
            for (int c = 0; c < cols; c++)
                Go(names == null ? name + "_" + (r * cols + c) : names(r, c),
                    new Vector3((c - (cols - 1) / 2f) * step, ((rows - 1) / 2f - r) * step, 0), back.transform);
        if (names != null) back.AddComponent<SetAreaPosition>();
        return back;
    }

    public static GameObject[] Prefabs(string name, int count, Func<GameObject, Component> add = null)
    {
        // Instances are named name0 up to name(count-1). The component returned by add is
        // discarded, so add serves only to decorate each prefab.
        return Enumerable.Range(0, count).Select(i => { GameObject p = Host.Prefab(name + i); add?.Invoke(p); return p; }).ToArray();
    }

    // A boss object as the arena holds one: sprite, animator, collider and sound, tagged "Boss".
    public static T Body<T>(string name, Vector3 position, int hp, enemy.difficulty difficulty) where T : Boss
    {
        GameObject go = Go(name, position);
        go.tag = "Boss";
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<AudioSource>();
        go.AddComponent<audioControler>();
        T boss = go.AddComponent<T>();
        boss.HP = hp;
        boss._difficulty = difficulty;
        return boss;
    }

    public static T NewBoss<T>(enemy.difficulty difficulty, int hp) where T : Boss
    {
        // Made before the boss so its Start (which hands `_shields` to the boss) runs first, as Boss_mouse.Start needs.
        shield s = Go("shield", new Vector3(0, 2, 0)).AddComponent<shield>();
        T boss = Body<T>("Boss", new Vector3(0, 2, 0), hp, difficulty);
        GameObject go = boss.gameObject;
        // The shield was created at the boss's spot and is reparented under the boss only once the
        // boss exists.
        s.transform.SetParent(go.transform);
        boss._clock = Clock(go.transform);
        Arm(boss);
        // Three particle systems are created as children of the shield and handed to it after both
        // the shield and the boss exist.
        s._shields = Enumerable.Range(0, 3).Select(i => Go("shield" + i, go.transform.position, s.transform).AddComponent<ParticleSystem>()).ToArray();
        return boss;
    }

    // What each boss of the arena scenes holds: its hit, area and effect prefabs (hits are trigger hitboxes, named
    // apart by `prefix` where several bosses share a scene), lock-ons, sounds, particles and materials.
    public static void Arm(Boss boss, string prefix = "")
    {
        // Each of the 24 attack prefabs is tagged Damage_Boss and carries a trigger
        // CircleCollider2D and an attackEffect; the area and effect prefabs stay bare.
        boss.attackAttack = Prefabs(prefix + "attackAttack", 24, p => { p.tag = "Damage_Boss"; p.AddComponent<CircleCollider2D>().isTrigger = true; return p.AddComponent<attackEffect>(); });
        boss.attackArea = Prefabs(prefix + "attackArea", 24);
        boss.attackEffect = Prefabs(prefix + "attackEffect", 24);
        boss.lockOn = Prefabs(prefix + "lockOn", 4);
        boss.audios = Prefabs(prefix + "audio", 10, p => p.AddComponent<AudioSource>());
        // The sixteen particle systems are scene children of the boss, not prefabs, so they move
        // with it.
        boss.ParticleSystem = Enumerable.Range(0, 16).Select(i => Go("particle" + i, boss.transform.position, boss.transform).AddComponent<ParticleSystem>()).ToArray();
        boss.material = new Material();
        boss.material_1 = new Material();
    }

    public static GameObject[] Points(string name, params float[] xy)
    {
        // Coordinates come as x, y pairs, so a trailing odd value is dropped by the integer
        // division; Points("corner", -4, 4, ...) puts corner0 at (-4, 4).
        return Enumerable.Range(0, xy.Length / 2).Select(i => Go(name + i, new Vector3(xy[2 * i], xy[2 * i + 1], 0))).ToArray();
    }

    // What each boss's scene adds to it, as the Inspector sets it.
    public static void DogParts(Boss_Dog d)
    {
        // The first four points are the board corners, followed by corner4 at (0, -5) and corner5
        // at the centre.
        d._corner = Points("corner", -4, 4, 4, 4, -4, -4, 4, -4, 0, -5, 0, 0);
        d._timelines = Prefabs("timeline", 25);
        // Slot 0 is replaced by an inactive scene object instead of a prefab.
        d._timelines[0] = Go("timeline0", Vector3.zero);
        d._timelines[0].SetActive(false);
        d._timelines_p2 = Prefabs("p2_", 15);
        d._timelines_p3 = Prefabs("p3_", 12);
        d.attackArea[2].AddComponent<Follow>();
        d.FireTarget = Go("fireTarget", Vector3.zero);
    }

    public static void KuriParts(Boss_Kuri d)
    {
        d.location_0 = Points("l0_", -3, 3, 3, 3, -3, -3, 3, -3);
        d.location_1 = Points("l1_", -2, 2, 2, 2, -2, -2, 2, -2);
        d.location_2 = Points("l2_", -1, 1, 1, 1, -1, -1, 1, -1);
        d.location_3 = Points("l3_", 0, 3, 3, 0, 0, -3, -3, 0);
        d.location_4 = Points("l4_", 0, 2, 2, 0, 0, -2, -2, 0);
        d.attackArea[14].AddComponent<Follow>();
        d.attackArea[18].AddComponent<Follow>();
        d.gameObject.AddComponent<MissileLaunch>()._prefab = Prefabs("missile", 1, p => p.AddComponent<attackEffect>())[0];
    }

    public static void DiscusParts(Boss_discus d)
    {
        // Twelve points ring the Back_16 cells: four across the top, two pairs down the sides and
        // four across the bottom.
        d._locations = Points("loc", -3, 3, -1, 3, 1, 3, 3, 3, -3, 1, 3, 1, -3, -1, 3, -1, -3, -3, -1, -3, 1, -3, 3, -3);
        // Four direction points lie at distance 4 on the axes, with the centre last as dir4.
        d._directionControler = Points("dir", 0, 4, 4, 0, 0, -4, -4, 0, 0, 0);
        d._timeLines = new[] { Lanes("rows", true), Lanes("cols", false) };
    }

    // Five lanes across (rows) or down (columns) the Back_16 board, the fifth one off the board.
    static GameObject Lanes(string name, bool rows)
    {
        GameObject go = Go(name, Vector3.zero);
        StartByCollider s = go.AddComponent<StartByCollider>();
        s.startType = StartByCollider.StartType.ReportAnyThing;
        s.BoxCollider2Ds = Enumerable.Range(0, 5).Select(i =>
        {
            // All five lanes are trigger colliders on the same object and start disabled.
            BoxCollider2D lane = go.AddComponent<BoxCollider2D>();
            lane.isTrigger = true;
            lane.enabled = false;
            lane.size = rows ? new Vector2(20, 2) : new Vector2(2, 20);
            // Row lanes sit at y = 3 - 2i, giving 3, 1, -1, -3 and -5, and column lanes at x = 2i
            // - 3, giving -3, -1, 1, 3 and 5. Each 2-wide lane covers one line of Back_16 cells,
            // and the last lies past the board edge at ±4.
            lane.offset = rows ? new Vector2(0, 3 - 2 * i) : new Vector2(2 * i - 3, 0);
            return lane;
        }).ToArray();
        return go;
    }

    public static void MouseParts(Boss_mouse d)
    {
        d.fowardBalls = Prefabs("ball", 20);
        d.fowardBalls_area = Prefabs("ballArea", 20);
        d.lockingBalls = Prefabs("locking", 3);
        d.trangels = Prefabs("trangle", 10);
        d.trangels_areas = Prefabs("trangleArea", 10);
        d.lockOn[1].AddComponent<Follow>();
        d.attackArea[3].AddComponent<Follow>();
    }

    static GameObject Clock(Transform boss)
    {
        GameObject icon = Host.Prefab("clock");
        iconCoundDown cd = icon.AddComponent<iconCoundDown>();
        // The four children are created in this order, so index 1 is area, 2 is times and 3 is
        // label, as the lines below rely on.
        cd.GameObject = new[] { "last", "area", "times", "label" }.Select(n => Go(n, Vector3.zero, icon.transform)).ToArray();
        AreaCoundDown area = cd.GameObject[1].AddComponent<AreaCoundDown>();
        area.animator = cd.GameObject[1].AddComponent<Animator>();
        cd.GameObject[2].AddComponent<timesCoundDown>().timesUp = cd.GameObject[2].AddComponent<Image>();
        cd.GameObject[3].AddComponent<Text>();
        GameObject clock = Go("clock", boss.position + Vector3.up, boss);
        // Six slots sit one unit apart, centred on the clock from x - 2.5 to x + 2.5.
        for (int i = 0; i < 6; i++) Go("slot" + i, clock.transform.position + new Vector3(i - 2.5f, 0, 0), clock.transform);
        CreatAnyUI ui = clock.AddComponent<CreatAnyUI>();
        ui._clock = true;
        ui._hpBar = false;
        ui.GameObject = new GameObject[] { null, icon };
        return clock;
    }

    // Steps the engine for `seconds`, noting each new clock label under the boss's `_clock` with the time it appeared.
    public static List<(float time, string label)> Watch(Boss boss, float seconds)
    {
        List<(float, string)> seen = new List<(float, string)>();
        // Icons already under the clock are seeded as known, so only those appearing during the
        // watch are reported, and each only once.
        HashSet<iconCoundDown> known = new HashSet<iconCoundDown>(boss._clock.GetComponentsInChildren<iconCoundDown>());
        // The frame count rounds up, and the 1e-4 keeps a quotient that lands a hair above a whole
        // number from adding an extra frame. Times come from Time.time rounded to two decimals.
        for (int n = (int)Math.Ceiling(seconds / Host.FrameTime - 1e-4); n > 0; n--)
        {
            Host.Step();
            foreach (iconCoundDown c in boss._clock.GetComponentsInChildren<iconCoundDown>())
                if (known.Add(c)) seen.Add(((float)Math.Round(Time.time, 2), c._skillName));
        }
        return seen;
    }

    public static List<GameObject> Clones(string prefab)
    {
        return HeroRig.Clones(prefab).ToList();
    }
}
