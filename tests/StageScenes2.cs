// More scene-building helpers for the stage-mechanics tests (E17-E31 extras): trigger zones and seeded randomness.
using System.Linq;
using UnityEngine;

public static class Stage2
{
    public static T ZoneOf<T>(string name, float x, float y, float w, float h, Transform parent = null) where T : Component
    {
        T c = Stage.Add<T>(name, x, y, parent);
        Stage.Zone(c.gameObject.AddComponent<BoxCollider2D>()).size = new Vector2(w, h);
        return c;
    }

    public static GameObject Clone(string name) { return HeroRig.Clones(name).Single(); }

    public static int Count(string name) { return HeroRig.Clones(name).Length; }
}
