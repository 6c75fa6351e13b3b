// The enemy stage as its scenes hold it: GameControle on "Scripts", the main camera, the named number, spark and sound
// pools, a plain "Player" (or the hero rig's), and enemies wired with a hurt flash, an HP-bar CreatAnyUI and colliders.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class EnemyScenes
{
    public static GameObject Go(string name, float x = 0, float y = 0, Transform parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        return go;
    }

    public static GameObject Prefab(string name, params Type[] components)
    {
        GameObject p = Host.Prefab(name);
        foreach (Type t in components) p.AddComponent(t);
        return p;
    }

    // A hitbox prefab: attackEffect (or a subclass) on a trigger circle, tagged for its side.
    public static T Hitbox<T>(string name, string tag, float radius = 0.5f) where T : attackEffect
    {
        GameObject p = Host.Prefab(name);
        p.tag = tag;
        p.AddComponent<CircleCollider2D>().radius = radius;
        p.GetComponent<CircleCollider2D>().isTrigger = true;
        return p.AddComponent<T>();
    }

    public static GameObject[] Hitboxes(string name, int n, string tag = "Untagged")
    {
        return Enumerable.Range(0, n).Select(i => Hitbox<attackEffect>(name + i, tag).gameObject).ToArray();
    }

    public static GameObject[] Plain(string name, int n, params Type[] components)
    {
        return Enumerable.Range(0, n).Select(i => Prefab(name + i, components)).ToArray();
    }

    public static NumberPool Pool(string name, NumberPool.Type type, GameObject prefab, int amount, Transform parent = null, NumberPool.instan self = NumberPool.instan.none)
    {
        NumberPool p = Go(name, 0, 0, parent).AddComponent<NumberPool>();
        p.type = type; p._effectPrefab = prefab; p._amount = amount; p.instanself = self;
        return p;
    }

    public static HeroRig Rig;

    // Scripts/GameControle, camera, a plain Player, number and spark pools; the hero rig brings its own of these.
    public static void Stage(bool hero)
    {
        if (hero) Rig = new HeroRig();
        else
        {
            Go("Player", 0, -10, null, "Player").layer = 9;
            Go("Main Camera", 0, 0, null, "MainCamera").AddComponent<Camera>();
            Go("Scripts").AddComponent<GameControle>();
            GameObject number = Prefab("number", typeof(Text), typeof(shake));
            foreach (string n in new[] { "normalDamageFly", "criticalDamageFly", "HealingFly" }) Pool(n, NumberPool.Type.Number, number, 4);
        }
        if (!hero)
        {
            GameObject spark = Prefab("spark", typeof(ParticleSystem));
            Pool("BeHurtEffect_2", NumberPool.Type.Effects, spark, 4, null, NumberPool.instan.BeHurtEffect3);
            Pool("BeHurtEffect", NumberPool.Type.Effects, spark, 4, null, NumberPool.instan.BeHurtEffect);
            Pool("BeHurtEffect_tansf", NumberPool.Type.Effects, spark, 4, null, NumberPool.instan.BeHurtEffect_transf);
            Pool("beProtectedBeHurtEffect", NumberPool.Type.Effects, spark, 4, null, NumberPool.instan.beProtectedBeHurtEffect);
        }
        PlayStage.AudioChannels();
    }

    // An enemy as a stage holds one: sprite, animator, collider, hurt flash child and an HP bar made by CreatAnyUI.
    public static T Enemy<T>(string tag, int hp, float x = 0, float y = 0, Action<T> setup = null, bool bar = true, string name = "enemy") where T : enemy
    {
        GameObject go = Go(name, x, y, null, tag);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Animator>();
        go.AddComponent<CircleCollider2D>().radius = 0.5f;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<audioControler>();
        T e = go.AddComponent<T>();
        e.HP = e.InfactHP = hp;
        e.animator = go.GetComponent<Animator>();
        GameObject flash = Go("Behurt", x, y, go.transform);
        flash.AddComponent<SpriteRenderer>();
        flash.AddComponent<Behurt>();
        e.Behurt = flash;
        if (bar) Go("UI", x, y, go.transform).AddComponent<CreatAnyUI>().GameObject = new[] { HeroRig.HpBarPrefab() };
        setup?.Invoke(e);
        return e;
    }

    // The stage's crew foot soldier (PlayStage.NewCrew) as its own body, under the given tag.
    public static Crew CrewAt(float x, float y, Action<Crew> setup = null, string tag = "Crew")
    {
        Crew c = PlayStage.NewCrew(new Vector3(x, y, 0), HeroRig.HpBarPrefab());
        c.tag = tag;
        c.gameObject.AddComponent<Rigidbody2D>();
        setup?.Invoke(c);
        return c;
    }

    public static T Loaded<T>(Func<T> build, bool hero = false)
    {
        T made = default(T);
        Host.Load(() => { Stage(hero); made = build(); });
        return made;
    }

    public static ParticleSystem[] Parts(Component owner, int n)
    {
        return Enumerable.Range(0, n).Select(i => Go("ps" + i, 0, 0, owner.transform).AddComponent<ParticleSystem>()).ToArray();
    }

    public static int StepsUntil(Func<bool> done, int max = 500)
    {
        for (int i = 1; i <= max; i++) { Host.Step(); if (done()) return i; }
        throw new Exception("never happened");
    }

    public static List<GameObject> Clones(GameObject prefab) { return HeroRig.Clones(prefab.name).ToList(); }

    public static string Number(string pool, int copy) { return GameObject.Find(pool).transform.GetChild(copy).GetComponent<Text>().text; }
}
