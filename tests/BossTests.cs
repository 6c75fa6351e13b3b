/*
 * Checks the single bosses built by Arena: each boss's timeline events and their times by
 * difficulty, and the HP fraction that moves it to its next phase. It also checks single attacks
 * such as the dog's shield counter, the Kuri's boom and the mouse's burrow. Clocks matches watched
 * events to expected labels exactly and to expected times within 0.06 seconds. The discus and Kuri
 * helpers shape the boss before it starts: the discus gets two inactive copies as partners, and
 * the Kuri can take a preset private timeline.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BossTests : World
{
    class Tol : System.Collections.Generic.IEqualityComparer<float>
    {
        /// <summary>
        /// Times within 0.06 s count as equal; the constant hash sends every comparison to Equals.
        /// </summary>
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.06f; }
        public int GetHashCode(float f) { return 0; }
    }

    static void Clocks(System.Collections.Generic.List<(float time, string label)> seen, string[] labels, float[] times)
    {
        Assert.Equal(labels, seen.Select(c => c.label));
        Assert.Equal(times, seen.Select(c => c.time), new Tol());
    }

    [Fact]
    public void B1_ShanpEasyScheduleAndPhaseChange()
    {
        Boss boss = Arena.Build<Boss>(enemy.difficulty.easy);
        // Easy schedule: Jump at 0, Crash at 5 and 7.5, Swish at 10.
        Clocks(Arena.Watch(boss, 13f), new[] { "Jump", "Crash", "Crash", "Swish" }, new[] { 0f, 5f, 7.5f, 10f });
        Host.Run(0.06f);
        Assert.Single(Arena.Clones("attackAttack1"));
        // 800 of 1000 is 80%, low enough for the phase change: Jump at 13.5 and Reject at 19.
        boss.InfactHP = 800;
        Clocks(Arena.Watch(boss, 6.5f), new[] { "Jump", "Reject" }, new[] { 13.5f, 19f });
    }

    [Fact]
    public void B1_ShanpHardMovesToHard1Below95Percent()
    {
        Boss boss = Arena.Build<Boss>(enemy.difficulty.hard);
        Host.Step();
        // 900 is 90%, below the 95% in the test's name, so the new phase's events follow from
        // 4.02.
        boss.InfactHP = 900;
        Clocks(Arena.Watch(boss, 19f), new[] { "BigCrash", "Crash", "Crash", "Swish", "Jump", "Missile" }, new[] { 4.02f, 7.38f, 8.38f, 10.88f, 14.14f, 18.4f });
    }

    [Fact]
    public void ShanpKeepsItsPhaseAboveTheLimitAndNoneStartsNothing()
    {
        Boss boss = Arena.Build<Boss>(enemy.difficulty.easy);
        Host.Run(12f);
        // On easy, 900 HP does not change phase, so the next 2.5 s still hold a single Crash.
        boss.InfactHP = 900;
        Assert.Equal("Crash", Arena.Watch(boss, 2.5f).Single().label);
        Restart();
        boss = Arena.Build<Boss>(enemy.difficulty.none);
        // Difficulty none starts no timeline at all.
        Assert.Empty(Arena.Watch(boss, 5f));
    }

    static Boss_Dog Dog(enemy.difficulty difficulty)
    {
        return Arena.Build<Boss_Dog>(difficulty, 1000, Arena.DogParts);
    }

    [Fact]
    public void B2_DogTeleportsToMidAndShieldCountersOnce()
    {
        Boss_Dog dog = Dog(enemy.difficulty.easy);
        Host.Run(4.2f);
        // By 4.2 s the dog stands on corner 5.
        Assert.Equal(dog._corner[5].transform.position, dog.transform.position);
        Clocks(Arena.Watch(dog, 3.9f), new[] { "Defense" }, new[] { 6.5f });
        // The first hit in the Defense window spawns one counter, and a second hit adds no other.
        dog.BeHurt(100);
        Host.Step();
        Assert.Single(Arena.Clones("attackAttack4"));
        dog.BeHurt(100);
        Host.Step();
        Assert.Single(Arena.Clones("attackAttack4"));
    }

    [Fact]
    public void DogShieldIgnoresHitsOutsideItsWindow()
    {
        Boss_Dog dog = Dog(enemy.difficulty.none);
        Host.Step();
        // Shield is called directly. Hits 1 s and 2.3 s later spawn no counter, yet both land:
        // 1000 − 2 × 100 = 800.
        dog.Shield();
        Host.Run(1f);
        dog.BeHurt(100);
        Host.Run(1.3f);
        dog.BeHurt(100);
        Host.Step();
        Assert.Empty(Arena.Clones("attackAttack4"));
        Assert.Equal(800, dog.InfactHP);
    }

    [Fact]
    public void B2_DogEasyMovesToItsSecondPhaseBelow95Percent()
    {
        Boss_Dog dog = Dog(enemy.difficulty.easy);
        Host.Run(20f);
        dog.InfactHP = 900;
        // Timeline 0 activates between 5.4 and 5.6 s after HP drops to 900.
        Host.Run(5.4f);
        Assert.False(dog._timelines[0].activeSelf);
        Host.Run(0.2f);
        Assert.True(dog._timelines[0].activeSelf);
    }

    static Boss_Kuri Kuri(enemy.difficulty difficulty, int[] timeLine0 = null)
    {
        return Arena.Build<Boss_Kuri>(difficulty, 1000, d =>
        {
            // timeLine_0 is non-public, so it is set through reflection before KuriParts runs.
            if (timeLine0 != null) typeof(Boss_Kuri).GetField("timeLine_0", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(d, timeLine0);
            Arena.KuriParts(d);
        });
    }

    [Fact]
    public void B3_KuriEasyOpensWithGearsAndBoomHitsAtItsPoint()
    {
        // With timeline {7, 7, 7}, Gears comes at 5 s and missile0 appears by 7.6 s.
        Boss_Kuri kuri = Kuri(enemy.difficulty.easy, new[] { 7, 7, 7 });
        Clocks(Arena.Watch(kuri, 7.5f), new[] { "Gears" }, new[] { 5f });
        Assert.Empty(Arena.Clones("missile0"));
        Host.Run(0.1f);
        Assert.Single(Arena.Clones("missile0"));
        Vector3 p = new Vector3(2, -1, 0);
        // Boom puts area 15 on p at once and its hit on p between 5.02 and 5.08 s later; no
        // further event follows in the next 8.5 s.
        kuri.Boom(p, false, true);
        Assert.Equal(p, Arena.Clones("attackArea15").Single().transform.position);
        Host.Run(5.02f);
        Assert.Empty(Arena.Clones("attackAttack4"));
        Host.Run(0.06f);
        Assert.Equal(p, Arena.Clones("attackAttack4").Single().transform.position);
        Assert.Empty(Arena.Watch(kuri, 8.5f));
    }

    [Fact]
    public void B3_KuriNormalShutsDownAndChargesAgain()
    {
        Boss_Kuri kuri = Kuri(enemy.difficulty.normal);
        var seen = Arena.Watch(kuri, 103f);
        // Charge occurs at 5 s and again at 102.5 s, after the shutdown.
        Assert.Equal(new[] { 5f, 102.5f }, seen.Where(c => c.label == "Charge").Select(c => c.time), new Tol());
    }

    [Fact]
    public void B3_KuriAcidFogHitboxLivesItsEightSeconds()
    {
        Boss_Kuri kuri = Kuri(enemy.difficulty.easy);
        float t = 0;
        while (t == 0) t = Arena.Watch(kuri, 0.02f).Where(c => c.label == "AcidFog").Select(c => c.time).FirstOrDefault();
        Host.Run(3.1f);
        Assert.Single(Arena.Clones("attackAttack3"));
        // The fog hitbox is present 3.1 s and 11.0 s after the cast and gone by 11.2.
        Host.Run(7.9f);
        Assert.Single(Arena.Clones("attackAttack3"));
        Host.Run(0.2f);
        Assert.Empty(Arena.Clones("attackAttack3"));
    }

    static Boss_discus Discus(enemy.difficulty difficulty, System.Action<Boss_discus> more = null)
    {
        return Arena.Build<Boss_discus>(difficulty, 1000, d =>
        {
            Arena.DiscusParts(d);
            // Each partner is a copy with its own Back difficulty, made before more runs.
            d._partner = Copy(d, enemy.difficulty.Back_0);
            d._partner_1 = Copy(d, enemy.difficulty.Back_1);
            more?.Invoke(d);
        });
    }

    // A copy the discus calls in: inactive until its Transform, with the clock the Inspector sets (its timeline starts
    // before its Start).
    static GameObject Copy(Boss_discus main, enemy.difficulty difficulty)
    {
        Boss_discus copy = Arena.NewBoss<Boss_discus>(difficulty, 1000);
        // The copy shares the main body's locations, direction controller and timelines, and
        // points back to it through _partner_2.
        copy._locations = main._locations;
        copy._directionControler = main._directionControler;
        copy._timeLines = main._timeLines;
        copy._partner_2 = main.gameObject;
        copy.clock = copy._clock.GetComponent<CreatAnyUI>();
        copy.gameObject.SetActive(false);
        return copy.gameObject;
    }

    [Fact]
    public void B4_DiscusEasyStartsNoDashFromAnAreaOffTheBoard()
    {
        Boss_discus discus = Discus(enemy.difficulty.Normal, d =>
        {
            GameObject player = GameObject.Find("Player");
            player.transform.position = new Vector3(5, -5, 0);
            // The hero gets a 0.3-radius collider at (5,-5,0). After 23.6 s every timeline's
            // StartByCollider reports area 4, and the discus stays put for 1.5 s.
            player.AddComponent<CircleCollider2D>().radius = 0.3f;
        });
        Host.Run(23.6f);
        Assert.All(discus._timeLines, t => Assert.Equal(4, t.GetComponent<StartByCollider>()._area));
        Vector3 at = discus.transform.position;
        Host.Run(1.5f);
        Assert.Equal(at, discus.transform.position);
    }

    [Fact]
    public void B4_DiscusCopyPassesItsHpLossToTheMainBody()
    {
        Boss_discus main = Discus(enemy.difficulty.Abnormal);
        Boss_discus copy = main._partner.GetComponent<Boss_discus>();
        copy.gameObject.SetActive(true);
        Host.Step();
        copy.StartTimeLine();
        copy.BeHurt(60);
        // After 0.48 s the main body still has 1000 HP; the 60 HP lost by the copy reaches it on
        // the next step, giving 940.
        Host.Run(0.02f * 24);
        Assert.Equal(1000, main.InfactHP);
        Host.Step();
        Assert.Equal(940, main.InfactHP);
        Assert.Equal("SquareS", Arena.Watch(main, 3.5f).Last().label);
    }

    [Fact]
    public void B4_DiscusHardMovesToHard0Below95Percent()
    {
        Boss_discus discus = Discus(enemy.difficulty.Abnormal);
        Host.Run(30f);
        // 940 is 94%, below 95%, so Jump comes at 33.5 and SquareS at 38.
        discus.InfactHP = 940;
        Clocks(Arena.Watch(discus, 9f), new[] { "Jump", "SquareS" }, new[] { 33.5f, 38f });
    }

    static Boss_mouse Mouse(enemy.difficulty difficulty)
    {
        return Arena.Build<Boss_mouse>(difficulty, 1000, Arena.MouseParts, true);
    }

    [Fact]
    public void B5_MouseBurrowsToItsSafePoint()
    {
        Boss_mouse mouse = Mouse(enemy.difficulty.none);
        Host.Step();
        // The hero targets the mouse, so the burrow can be seen clearing that target.
        CaraMove.instance._targetEnemyGameObject = mouse.gameObject;
        mouse.Disapair();
        // The collider switches off between 2.98 and 3.02 s, and the mouse moves to DOWN.
        Host.Run(2.98f);
        Assert.True(mouse.GetComponent<CircleCollider2D>().enabled);
        Host.Run(0.04f);
        Assert.False(mouse.GetComponent<CircleCollider2D>().enabled);
        Assert.Equal(GameObject.Find("DOWN").transform.position, mouse.transform.position);
        Assert.Null(CaraMove.instance._targetEnemyGameObject);
        // With difficulty none, calling BreakOut and Foward directly spawns no lock, ball or area
        // in 5 s.
        mouse.BreakOut(2);
        mouse.Foward(5);
        Host.Run(5f);
        Assert.Empty(Arena.Clones("lockOn1").Concat(Arena.Clones("ball0")).Concat(Arena.Clones("attackArea0")));
    }

    [Fact]
    public void B5_MouseHardMovesToHard0Below90Percent()
    {
        Boss_mouse mouse = Mouse(enemy.difficulty.hard);
        Host.Step();
        // 850 is 85%, below 90%, and the next 43 s hold only Muddy.
        mouse.InfactHP = 850;
        Assert.Equal(new[] { "Muddy" }, Arena.Watch(mouse, 43f).Select(c => c.label));
    }

    static Boss_plane Plane()
    {
        return Arena.Build<Boss_plane>(enemy.difficulty.easy, 1000, d =>
        {
            d.Center = Arena.Go("Center", Vector3.zero);
            Arena.Go("wing", Vector3.zero, d.Center.transform);
            d.propeller = Arena.Go("propeller", Vector3.zero);
            d.source = d.GetComponent<AudioSource>();
            d.clip = new AudioClip();
            d.damageplusBar = Arena.Go("damageplusBar", Vector3.zero);
            d.back3 = Arena.Go("back3", Vector3.zero);
            d.back3.SetActive(false);
            d.attackArea[2].AddComponent<TurnAround1>();
            d.attackArea[3].AddComponent<TurnAround1>();
        }, true);
    }

    [Fact]
    public void B6_PlaneLocksTheCornersThenReturnsToCentre()
    {
        Boss_plane plane = Plane();
        Host.Run(4.04f);
        // Positions are compared as sorted strings, so clone order does not matter; the four areas
        // lock the corners (±3, ±3).
        Assert.Equal(new[] { "(-3.00, -3.00, 0.00)", "(-3.00, 3.00, 0.00)", "(3.00, -3.00, 0.00)", "(3.00, 3.00, 0.00)" },
            Arena.Clones("attackArea0").Select(a => a.transform.position.ToString()).OrderBy(s => s));
        Host.Run(5.1f);
        // About 9.1 s in, the plane is back on Back_16.
        Assert.Equal(GameObject.Find("Back_16").transform.position, plane.transform.position);
    }

    [Fact]
    public void B6_PlaneMovesToP2Below90Percent()
    {
        Boss_plane plane = Plane();
        Host.Step();
        plane.InfactHP = 850;
        Host.Run(30f);
        Assert.Equal(new[] { "Beams" }, Arena.Watch(plane, 9f).Select(c => c.label));
        // The beams hurt the hero without killing it: HP ends between 1 and one below full.
        Assert.InRange(CaraMove.instance.InfactHP, 1, CaraMove.instance.HP - 1);
    }
}
