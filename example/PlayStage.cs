// A stage as its scene holds it: the hero rig (GameControle on "Scripts", the hero "Player", the card hand), the
// "Audio/" sound channels, and one Crew foot soldier with its HP bar.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class PlayStage
{
    public HeroRig Rig;
    public Crew Crew;

    public PlayStage(Vector3 crewAt)
    {
        Host.Load(() =>
        {
            Rig = new HeroRig();
            AudioChannels();
            Crew = NewCrew(crewAt, Rig.HpBar);
        });
    }

    // The sound channels every hit and step plays through, each a pool of AudioSources.
    public static void AudioChannels()
    {
        GameObject sound = HeroRig.Effect("sound", typeof(AudioSource));
        Transform audio = new GameObject("Audio").transform;
        foreach (string n in new[] { "FootSteps", "Weapons", "Behurt", "Behurt_Punch", "Weapons_boss", "Weapons_crew" })
        {
            NumberPool c = Pool(n, sound, audio);
            c.gameObject.AddComponent<AudioSource>();
            c.gameObject.AddComponent<audioControle>().behurtClips = new[] { new AudioClip() };
        }
        Transform balls = new GameObject("BallPoll").transform;
        balls.SetParent(audio);
        Pool("attack", sound, balls);
        Pool("steps", sound, balls);
    }

    static NumberPool Pool(string name, GameObject prefab, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        NumberPool p = go.AddComponent<NumberPool>();
        p.type = NumberPool.Type.Effects; p._effectPrefab = prefab; p._amount = 2;
        return p;
    }

    // A crew foot soldier with its particle, warning, hitbox and effect prefabs, awake by itself ("open").
    public static Crew NewCrew(Vector3 at, GameObject hpBar)
    {
        GameObject go = new GameObject("Crew") { tag = "Crew" };
        go.transform.position = at;
        go.AddComponent<SpriteRenderer>();
        Animator animator = go.AddComponent<Animator>();
        go.AddComponent<CircleCollider2D>();
        go.AddComponent<audioControler>();
        Crew crew = go.AddComponent<Crew>();
        crew.HP = crew.InfactHP = 1000;
        crew.animator = animator;
        crew.open = Egg.OnOff.on;
        crew.ParticleSystem = Enumerable.Range(0, 6).Select(i => HeroRig.Child("ps" + i, go).AddComponent<ParticleSystem>()).ToArray();
        crew.attackArea = Enumerable.Range(0, 3).Select(i => HeroRig.Effect("crewArea" + i)).ToArray();
        crew.attackAttack = Enumerable.Range(0, 4).Select(i => Hit("crewAttack" + i)).ToArray();
        crew.attackEffect = Enumerable.Range(0, 8).Select(i => HeroRig.Effect("crewEffect" + i)).ToArray();
        crew.attackEffect[2].AddComponent<Follow>();
        GameObject flash = HeroRig.Child("Behurt", go);
        flash.AddComponent<SpriteRenderer>();
        flash.AddComponent<Behurt>();
        crew.Behurt = flash;
        HeroRig.Child("UI", go).AddComponent<CreatAnyUI>().GameObject = new[] { hpBar };
        return crew;
    }

    static GameObject Hit(string name)
    {
        GameObject go = HeroRig.Hitbox(name);
        go.tag = "Damage_Enemy";
        return go;
    }

    // One line of what the game's own objects hold now; once the results are on, also their rows, reward and level / EXP.
    public string Status()
    {
        int[] hand = Rig.Move.GetAlltheHandCards();
        string cards = string.Join(" ", Enumerable.Range(0, Rig.Charge.sliders.Length).Where(i => i < hand.Length && hand[i] < 99)
            .Select(i => "card" + hand[i] + "=" + (Rig.Charge._gauges_Infacts[i] > 0 ? Rig.Charge._gauges_Infacts[i] + "/" + Rig.Charge.sliders[i].maxValue : "ready")));
        Vector3 p = Rig.Hero.transform.position;
        string crew = Crew == null ? "defeated" : Crew.InfactHP + "/" + Crew.HP;
        string line = string.Format("t={0:0.00} hero ({1:0.00}, {2:0.00}) HP {3}/{4} | {5} | crew HP {6}", Time.time, p.x, p.y, Rig.Move.InfactHP, Rig.Move.HP, cards, crew);
        SettleControle s = Rig.Settle;
        if (!s.gameObject.activeSelf) return line;
        string rows = string.Join(", ", s.texts.Select(t => string.Join(" ", t.GetComponent<PointControle>().texts.Select(x => x.text))));
        string reward = string.Join(" ", s.evaluates[6].GetComponentsInChildren<Text>().Select(t => t.text));
        return line + " | results: " + rows + " | reward " + reward + " | level " + s.slider_lv_text.text + ", EXP left " + s.slider_exp_text.text;
    }
}
