/*
 * Drives the crew boss-rush scenes that BossRush builds, advancing the host in runs or single
 * steps. It asserts when timeline events, attack clones and phase changes happen and where clones
 * land. Timings come either from Arena.Watch as (time, label) pairs or from When, which steps
 * until a condition holds. Started detects a timeline by its name in angle brackets among the
 * debug messages. Paired runs such as 0.98 then 0.04 seconds bracket the moment a change must fall
 * in.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossRushTests : World
{
    static Vector3 At(string prefab, int i = 0) { return Arena.Clones(prefab)[i].transform.position; }
    /// <summary>
    /// Steps the host until seen holds or most seconds have passed, then returns Time.time rounded
    /// to two places. A result at the deadline can also mean the condition never held, which the
    /// exact expected times rule out.
    /// </summary>
    static float When(System.Func<bool> seen, float most)
    {
        for (float end = Time.time + most; !seen() && Time.time < end;) Host.Step();
        return (float)System.Math.Round(Time.time, 2);
    }
    static bool Started(string timeline) { return Debug.Messages.Any(m => m.Contains("<" + timeline + ">")); }

    [Fact]
    public void B7_TractorTestScheduleCracksAtLocation6ThenStepsTheCamera()
    {
        Boss_tractor b = BossRush.Tractor(enemy.difficulty.test);
        // The only event in the first 4.1 seconds is one Crack at 4.02.
        Assert.Equal(new[] { (4.02f, "Crack") }, Arena.Watch(b, 4.1f));
        // The crack area lands on location 6, at (6,1,0).
        Assert.Equal(b._locations[6].transform.position, At("attackArea0"));
        Host.Run(7.9f);
        Assert.InRange(b.transform.position.x, 0.5f, 5.5f);
        Host.Run(4.2f);
        Assert.InRange(GameObject.Find("Main Camera").transform.position.x, -1f, -0.1f);
        Host.Run(5.6f);
        // Compared to three decimal places.
        Assert.Equal(-8f, GameObject.Find("Main Camera").transform.position.x, 3);
    }

    [Fact]
    public void TractorHardHopsWithoutSlideFistsTheHeroLaneAndTakesHard1BelowThreeQuarters()
    {
        Boss_tractor b = BossRush.Tractor(enemy.difficulty.hard);
        Host.Run(11.96f);
        Assert.Equal(new Vector3(0, 2, 0), b.transform.position);
        // 760 of 1000 HP is 76%, still above three quarters, so Hard_1 must not start. At 740 HP
        // (74%) it must start, at 53.14.
        b.InfactHP = 760;
        Assert.Equal((35.36f, "IronFist"), Arena.Watch(b, 23.5f).Last());
        Assert.Single(Arena.Clones("attackArea5"));
        Host.Run(5.6f);
        Assert.False(Started("TimeLine_Hard_1"));
        b.InfactHP = 740;
        Assert.Equal(53.14f, When(() => Started("TimeLine_Hard_1"), 13f));
        Assert.Contains(b._locations[1].transform.position, Arena.Clones("attackArea0").Select(a => a.transform.position));
        When(() => Arena.Clones("attackArea11").Any(), 17f);
        // Once the lock area exists, the hero moves along the same lane (y = -3); after one step
        // the area sits on the new position.
        GameObject.Find("Player").transform.position = new Vector3(2, -3, 0);
        Host.Step();
        Assert.Equal(new Vector3(2, -3, 0), At("attackArea11"));
        // The next three seconds hold exactly one event, Spray, and its area also lands on the
        // hero.
        Assert.Equal("Spray", Arena.Watch(b, 3f).Single().label);
        Assert.Equal(new Vector3(2, -3, 0), At("attackArea7"));
    }

    [Fact]
    public void B8_TelevisionThunderBallsWarnThenLaunchHomingBalls()
    {
        boss_television b = BossRush.Television(enemy.difficulty.none);
        Host.Step();
        // Stops the boss's own coroutines so that only this direct ThunderBalls call produces
        // areas.
        b.StopCorous();
        b.ThunderBalls(new Vector3(-3, 0, 0), new Vector3(3, 0, 0), true, Vector3.zero, Vector3.right, Vector3.left, 0, 1);
        Host.Step();
        Assert.Equal(new[] { -3f, 3f }, Arena.Clones("attackArea10").Select(a => a.transform.position.x));
        Host.Run(5f);
        // After five seconds both balls exist but are not yet homing. 1.1 seconds later both home,
        // each having moved half a unit inward from x = ±3.
        Assert.Equal(2, Arena.Clones("attackEffect11").Count);
        Assert.All(Arena.Clones("attackEffect11"), ball => Assert.False(ball.GetComponent<HomingMissile>().enabled));
        Host.Run(1.1f);
        Assert.All(Arena.Clones("attackEffect11"), ball => Assert.True(ball.GetComponent<HomingMissile>().enabled));
        Assert.Equal(new[] { -2.5f, 2.5f }, Arena.Clones("attackEffect11").Select(a => (float)System.Math.Round(a.transform.position.x, 1)));
    }

    [Fact]
    public void TelevisionEasyOpensWithTheDividesBeam()
    {
        boss_television b = BossRush.Television(enemy.difficulty.Easy);
        Assert.Equal(new[] { (6.02f, "Divides") }, Arena.Watch(b, 6.1f));
        // The beam area sits on the third child of Back_24.
        Assert.Equal(GameObject.Find("Back_24").transform.GetChild(2).position, At("attackArea0"));
    }

    [Fact]
    public void TelevisionHardTakesHard0BelowNinetyPercent()
    {
        boss_television b = BossRush.Television(enemy.difficulty.Hard);
        Host.Run(60f);
        // 899 of 1000 is just below 90%, so hard_0 starts, at 67.72.
        b.InfactHP = 899;
        Assert.Equal(67.72f, When(() => Started("hard_0"), 10f));
        Vector3[] cells = GameObject.Find("Back_16").GetComponent<SetAreaPosition>().GetLocations();
        // The area falls on cell 5 or cell 9 of the Back_16 grid.
        Assert.Contains(At("attackArea10"), new[] { cells[5], cells[9] });
    }

    [Fact]
    public void B9_EggPotionWalksRightThenPoisonsItself()
    {
        Egg b = BossRush.Egg(Egg.EggType.potion, Egg.direction.right);
        // Two Potion casts happen, at 0.12 and 6.42; by then the egg stands on potion point 2.
        Assert.Equal(new[] { (0.12f, "Potion"), (6.42f, "Potion") }, Arena.Watch(b, 6.5f));
        Assert.Equal(b.targetPotions[2].transform.position, b.transform.position);
        // HP stays at 1000 through 11.9 seconds and reaches 0 by 12.0.
        Host.Run(5.4f);
        Assert.Equal(1000, b.InfactHP);
        Host.Run(0.1f);
        Assert.Equal(0, b.InfactHP);
    }

    [Fact]
    public void EggFireballHitCastsTheAoeOnlyOnceIn12Seconds()
    {
        Egg b = BossRush.Egg(Egg.EggType.egg);
        GameObject ball = BossRush.Fireball();
        Host.Run(0.12f);
        // The first hit lands at 0.12 s; its area appears at once and its attack after three
        // seconds.
        Object.Instantiate(ball, b.transform.position, Quaternion.identity);
        Host.Step();
        Assert.Single(Arena.Clones("attackArea0"));
        Host.Run(3f);
        Assert.Single(Arena.Clones("attackAttack0"));
        Host.Run(1.4f);
        // A second hit about 4.5 s in bursts the ball but adds no area, since it falls inside the
        // 12 s window.
        Object.Instantiate(ball, b.transform.position, Quaternion.identity);
        Host.Step();
        Assert.Single(Arena.Clones("burst"));
        Assert.Empty(Arena.Clones("attackArea0"));
        // Calling AOE and PlayAudio directly still yields one area and one aoe play; only the hit
        // path is held back.
        b.AOE();
        b.PlayAudio(Egg.AudioType.aoe);
        Assert.Single(Arena.Clones("attackArea0"));
        Assert.Equal(1, GameObject.Find("Audio/EggPool/aoe").GetComponentsInChildren<AudioSource>().Sum(a => a.playCount));
    }

    [Fact]
    public void B10_TeleballNormalAppearsDashesAndLeaves()
    {
        Host.Load(Arena.Scene);
        // Instantiated from the Spawnable prefab at (5,-3,0).
        Teleball t = Object.Instantiate(BossRush.Spawnable<Teleball>(), new Vector3(5, -3, 0), Quaternion.identity);
        // The sprite turns on between 0.98 and 1.02 s.
        Host.Run(0.98f);
        Assert.False(t.GetComponent<SpriteRenderer>().enabled);
        Host.Run(0.04f);
        Assert.True(t.GetComponent<SpriteRenderer>().enabled);
        Host.Run(4f);
        Assert.Single(Arena.Clones("TeleballAttack0"));
        Host.Run(0.5f);
        // About 5.5 s in, the ball has dashed straight down to y = -16.87; Near allows 0.02 of
        // error.
        Assert.Equal(new Vector3(5, -16.87f, 0), t.transform.position, new Near());
        Host.Run(2.18f);
        // Unity's overloaded == reports a destroyed object as null, so this pins the removal
        // between 7.70 and 7.74 s.
        Assert.False(t == null);
        Host.Run(0.04f);
        Assert.True(t == null);
    }

    [Fact]
    public void TeleballAimedAtPlayerDashesTowardIt()
    {
        Host.Load(Arena.Scene);
        Teleball t = Object.Instantiate(BossRush.Spawnable<Teleball>(b => b._target = Teleball.Target.Player), new Vector3(5, -3, 0), Quaternion.identity);
        Host.Run(5.6f);
        // Aimed at the player, it moves left along y = -3 instead, 13.87 units, to x = -8.87.
        Assert.Equal(new Vector3(-8.87f, -3, 0), t.transform.position, new Near());
    }

    [Fact]
    public void B11_CrewMousePhaseSummonsThenHandsOffToTheDog()
    {
        BossControle d = BossRush.Crew();
        // The two avaters appear between 11.48 and 11.52 s.
        Host.Run(11.48f);
        Assert.Empty(Arena.Clones("avater"));
        Host.Run(0.04f);
        Assert.Equal(2, Arena.Clones("avater").Count);
        Host.Run(4.1f);
        Assert.Single(Arena.Clones("avaterArea8"));
        Assert.Single(Arena.Clones("avaterArea9"));
        GameObject mouse = d.mouse.gameObject;
        Vector3 fell = mouse.transform.position;
        // Forces the hand-off: the mouse is destroyed by the next step and the time scale drops to
        // 0.
        mouse.GetComponent<StopBossContreole>().ChangeLine();
        Host.Step();
        Assert.True(mouse == null);
        Assert.Equal(0f, Time.timeScale);
        // HPs[3] then goes inactive at 15.9 with every avater at 0 HP. The rain starts at 17.9
        // with crewEffect17 where the mouse fell, and the dog reaches the origin at 33.98.
        Assert.Equal(15.9f, When(() => !d.HPs[3].activeSelf, 1f));
        Assert.All(Arena.Clones("avater"), a => Assert.Equal(0, a.GetComponent<avater>().InfactHP));
        Assert.Equal(17.9f, When(() => d.particles[0].gameObject.activeSelf, 3f));
        Assert.Equal(fell, At("crewEffect17"));
        Assert.Equal(33.98f, When(() => d.dog.transform.position == Vector3.zero, 20f));
        // Expects three clones in total among crewEffect2 to crewEffect5, plus one crewEffect6.
        Assert.Equal(3, new[] { 2, 3, 4, 5 }.Sum(i => Arena.Clones("crewEffect" + i).Count));
        Assert.Single(Arena.Clones("crewEffect6"));
    }

    [Fact]
    public void CrewCountaStartsSecondmeetingOnlyAtTheFifteenthDefeat()
    {
        BossControle d = BossRush.Crew();
        Host.Step();
        WhenDestroy crew = new GameObject("crew").AddComponent<WhenDestroy>();
        crew._type = WhenDestroy.type.CrewCounta;
        // Fourteen defeats leave the light white; the fifteenth tints it and starts the second
        // meeting.
        for (int i = 0; i < 14; i++) crew.BeforeDestroy();
        Host.Run(1.6f);
        Assert.Equal(Color.white, d.lights[0].color);
        crew.BeforeDestroy();
        Host.Run(1.6f);
        Assert.Equal(new Color(1f, 0.8431373f, 0.80784315f), d.lights[0].color);
        Host.Run(6.5f);
        // shanp_1 and the last discus are active 8.1 s after the fifteenth defeat. Eight seconds
        // later that discus is inactive and shanp_1 stands on BeHurtEffect_tansf.
        Assert.True(d.shanp_1.gameObject.activeSelf && d.discus[7].gameObject.activeSelf);
        Host.Run(8f);
        Assert.False(d.discus[7].gameObject.activeSelf);
        Assert.Equal(GameObject.Find("BeHurtEffect_tansf").transform.position, d.shanp_1.transform.position);
        // No assertion follows; xUnit fails the test here only if the run throws.
        Host.Run(12f);
    }

    [Fact]
    public void B12_AvaterMudStrikesOnceAndTakesItsHitsAlong()
    {
        Host.Load(Arena.Scene);
        avater a = Object.Instantiate(BossRush.Avater(avater.Type.mud), Vector3.zero, Quaternion.identity);
        // The mud strike area appears between 0.74 and 0.78 s, when the collider is also on.
        Host.Run(0.74f);
        Assert.Empty(Arena.Clones("avaterArea0"));
        Host.Run(0.04f);
        Assert.Single(Arena.Clones("avaterArea0"));
        Assert.True(a.collider2.enabled);
        Host.Run(2.5f);
        // The hit's damage must fall between 45 and 54.
        Assert.InRange(Arena.Clones("avaterAttack1").Single().GetComponent<attackEffect>().damage, 45, 54);
        // Destroying the avater clears its attack and effect clones within one 0.04 s run.
        Object.Destroy(a.gameObject);
        Host.Run(0.04f);
        Assert.Empty(Arena.Clones("avaterAttack0").Concat(Arena.Clones("avaterAttack1")).Concat(Arena.Clones("avaterEffect0")));

        // A stone avater enables its collider within 0.2 s.
        avater stone = Object.Instantiate(BossRush.Avater(avater.Type.stone), Vector3.zero, Quaternion.identity);
        Host.Run(0.2f);
        Assert.True(stone.collider2.enabled);
        Object.Destroy(stone.gameObject);
        Host.Run(0.04f);
    }

    [Fact]
    public void AvaterTrangleUpdateAimsItsStrikeAtTheHero()
    {
        Host.Load(Arena.Scene);
        Object.Instantiate(BossRush.Avater(avater.Type.trangle_update), new Vector3(3, -3, 0), Quaternion.identity);
        Assert.Equal(2.02f, When(() => Arena.Clones("avaterArea8").Any(), 3f));
        // The aim area appears at 2.02 s at 270°. Moving the hero to (3,-6,0), straight below the
        // avater at (3,-3,0), turns it to 0° after one step.
        Assert.Equal(270f, Arena.Clones("avaterArea8").Single().transform.eulerAngles.z, 2);
        GameObject.Find("Player").transform.position = new Vector3(3, -6, 0);
        Host.Step();
        Assert.Equal(0f, Arena.Clones("avaterArea8").Single().transform.eulerAngles.z, 2);
        Assert.Equal(4.52f, When(() => Arena.Clones("avaterArea0").Any(), 3f));
        GameObject.Find("Player").transform.position = new Vector3(0, -3, 0);
        // The hero moves back to (0,-3,0), yet the attack at 7.02 s keeps the 0° angle.
        Assert.Equal(7.02f, When(() => Arena.Clones("avaterAttack0").Any(), 3f));
        Assert.Equal(0f, Arena.Clones("avaterAttack0").Single().transform.eulerAngles.z, 2);
    }

    class Near : System.Collections.Generic.IEqualityComparer<Vector3>
    {
        /// <summary>
        /// Vectors within 0.02 units count as equal; the constant hash sends every comparison to
        /// Equals.
        /// </summary>
        public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 0.02f; }
        public int GetHashCode(Vector3 v) { return 0; }
    }
}
