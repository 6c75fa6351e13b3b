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

    // A plain enemy (RustyBox, the simplest one) with a solid body, built as a scene object.
    public static RustyBox Foe(string tag, float x, float y = 0, int hp = 1000, string name = null)
    {
        RustyBox e = Body(tag, x, y, 0.5f, name).AddComponent<RustyBox>();
        e.HP = hp;
        return e;
    }
}
