// Scene pieces for the second set of enemy-job tests: plain trigger objects and live copies of hitbox prefabs.
using UnityEngine;
using static EnemyScenes;

public static class EnemyScenes2
{
    public static GameObject Trigger(string name, float x, float y, float radius, string tag = null, Transform parent = null)
    {
        GameObject go = Go(name, x, y, parent, tag);
        go.AddComponent<CircleCollider2D>().radius = radius;
        go.GetComponent<CircleCollider2D>().isTrigger = true;
        return go;
    }

    public static T Fire<T>(T prefab, Vector3 at) where T : Component
    {
        return Object.Instantiate(prefab.gameObject, at, Quaternion.identity).GetComponent<T>();
    }

    public static float Z(GameObject go) { return (float)System.Math.Round(go.transform.eulerAngles.z); }
}
