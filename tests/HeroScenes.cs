// Scene helpers for the hero tests H10..H18: a ready hero rig and the small scene parts those jobs add.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class HeroScenes
{
    public static HeroRig Ready(int[] states = null, int[] talents = null, int[] hand = null, int[] options = null)
    {
        HeroRig rig = new HeroRig(states, talents, hand, options);
        Host.Run(0.2f);
        return rig;
    }

    public static GameObject Put(string name, Vector3 at, string tag = "Untagged", int layer = 0)
    {
        GameObject go = new GameObject(name) { tag = tag, layer = layer };
        go.transform.position = at;
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    public static string[] Icons(BuffsControle canvas) { return canvas.GetComponentsInChildren<BuffControle>().Select(b => b.name).ToArray(); }

    public static int[] Hand(params int[] cards) { return cards.Concat(Enumerable.Repeat(99, 16 - cards.Length)).ToArray(); }

    // An InputTest board (rows of key labels); on a prefab it wakes when copied.
    public static InputTest Board(GameObject go, InputTest.Type type)
    {
        for (int i = 0; i < 2; i++) new GameObject("row" + i).transform.SetParent(go.transform, false);
        InputTest board = go.AddComponent<InputTest>();
        board._type = type;
        board.input = Host.Prefab("row");
        board._key = HeroRig.Effect("key", typeof(Text));
        board.effeck = HeroRig.Effect("mark");
        return board;
    }
}
