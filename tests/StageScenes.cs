// Scene-building helpers for the stage-mechanics tests (E16-E31): plain objects, tagged bodies that overlap triggers.
using System;
using System.Linq;
using UnityEngine;

public static class Stage
{
    public static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent);
        go.transform.position = new Vector3(x, y, 0);
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(string name, float x = 0, float y = 0, Transform parent = null) where T : Component
    {
        return Obj(name, x, y, parent).AddComponent<T>();
    }

    public static T Zone<T>(T col, bool trigger = true) where T : Collider2D { col.isTrigger = trigger; return col; }

    // A solid body with a tag, e.g. the player or a Crew, that raises triggers where it is placed.
    public static GameObject Body(string tag, float x, float y, float radius = 0.3f, string name = null)
    {
        GameObject go = Obj(name ?? tag, x, y);
        go.tag = tag;
        go.AddComponent<CircleCollider2D>().radius = radius;
        return go;
    }

    public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, bool active = true)
    {
        return Obj(name, x, y, parent.transform, active);
    }

    public static GameObject[] Children(GameObject parent, int n, bool active = true)
    {
        return Enumerable.Range(0, n).Select(i => Child(parent, "c" + i, i, 0, active)).ToArray();
    }

    public static GameObject[] Named(string name) { return Host.Objects.Where(o => o.name == name).ToArray(); }

    public static int StepsUntil(Func<bool> done, int max = 1000)
    {
        for (int i = 1; i <= max; i++) { Host.Step(); if (done()) return i; }
        return -1;
    }

    public static void MoveTo(GameObject go, float x, float y) { go.transform.position = new Vector3(x, y, 0); Host.Step(); }

    // The "Candys" board of colour tiles as a scene holds it: a CandysControle over 4x4 Candy tiles, each with its
    // particles and a ColorChange face.
    public static CandysControle Candys()
    {
        CandysControle ctl = Add<CandysControle>("Candys");
        ctl.gameObject.AddComponent<AudioSource>();
        ctl._row = ctl._col = 4;
        ctl._audioClips = Enumerable.Range(0, 4).Select(i => new AudioClip()).ToArray();
        ctl.Candys = Enumerable.Range(0, 16).Select(n =>
        {
            Candy c = Add<Candy>("tile" + n, n % 4 * 2, -n / 4 * 2, ctl.transform);
            c._Row = n / 4; c._Col = n % 4;
            c.gameObject.AddComponent<Animator>();
            c.gameObject.AddComponent<BoxCollider2D>().enabled = false;
            c._particleSystem = Enumerable.Range(0, 6).Select(i => Child(c.gameObject, "p" + i).AddComponent<ParticleSystem>()).ToArray();
            GameObject face = Child(c.gameObject, "face", c.transform.position.x, c.transform.position.y);
            face.tag = "ColorChange";
            Zone(face.AddComponent<CircleCollider2D>()).radius = 0.2f;
            return c.gameObject;
        }).ToArray();
        return ctl;
    }

    // A plain enemy (RustyBox, the simplest one) with a solid body, built as a scene object.
    public static RustyBox Foe(string tag, float x, float y = 0, int hp = 1000, string name = null)
    {
        RustyBox e = Body(tag, x, y, 0.5f, name).AddComponent<RustyBox>();
        e.HP = hp;
        return e;
    }
}
