/*
 * Exercises enemy attacks and the hitbox helper components in a hosted scene. Each test builds its
 * objects through the scene helpers (Loaded, Enemy, Plain, Hitboxes, Trigger, Prefab) and advances
 * the host by single steps or by seconds. It checks spawned copies through Clones and their Z
 * rotation through Z. Timings are asserted as step counts returned by StepsUntil, each counted
 * from the moment it is called, so consecutive waits measure gaps rather than totals. Many timings
 * and damages are asserted as narrow ranges instead of exact values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EnemyScenes;
using static EnemyScenes2;

public class EnemyTests2 : World
{
    [Fact]
    public void E9_EyeTurnsToItsTargetWarnsThenBeams()
    {
        // Builds an eyes enemy with the arguments "Boss", 1000, 0, 0 and false, giving it one
        // warning-area prefab and one beam prefab.
        eyes eye = Loaded(() => Enemy<eyes>("Boss", 1000, 0, 0, e =>
        {
            e.attackArea = Plain("eyeArea", 1);
            e.attackEffect = Plain("beam", 1);
        }, false));
        GameObject player = GameObject.Find("Player");
        // With the player at (5, 0, 0) the test expects both the warning area and the beam to be
        // spawned at Z 90, so both copy the eye's turn toward its target.
        player.transform.position = new Vector3(5, 0, 0);
        eye.targetGameObject = player;
        Host.Step();
        eye.Beam();
        Assert.Contains("turnaround", eye.animator.TriggerLog);
        int area = StepsUntil(() => Clones(eye.attackArea[0]).Count == 1);
        Assert.Equal(90f, Z(Clones(eye.attackArea[0])[0]));
        int beam = StepsUntil(() => Clones(eye.attackEffect[0]).Count == 1);
        Assert.Equal(90f, Z(Clones(eye.attackEffect[0])[0]));
        Assert.InRange(eye.damage, 182, 217);
        Assert.Equal(new[] { 25, 75 }, new[] { area, beam });
        // Once it has appeared, the beam copy must be removed within 37 or 38 further steps.
        Assert.InRange(StepsUntil(() => Clones(eye.attackEffect[0]).Count == 0), 37, 38);
    }

    [Fact]
    public void E9_CrewEmpairCastsFourSectorsThenVanishesLeavingItsEffect()
    {
        crew_empair m = Loaded(() => Enemy<crew_empair>("Boss", 1000, 0, 0, c =>
        {
            // Ten entries per array let a sector index n be used directly; only indices 1, 4, 6
            // and 9 are expected to be spawned.
            c.trangels_areas = Plain("sectorArea", 10);
            c.trangels = Plain("sector", 10);
            c.attackEffect = Plain("mouseEffect", 9);
            c.attackAttack = Hitboxes("mouseHit", 2);
        }, false));
        Host.Step();
        m.Trangle();
        // Sector n is expected at n × 36 degrees: 1 → 36, 4 → 144, 6 → 216, 9 → 324. These are
        // also the Z angles the four effect copies must have.
        int[] sectors = { 1, 4, 6, 9 };
        Assert.All(sectors, n => Assert.Equal(n * 36f, Z(Clones(m.trangels_areas[n]).Single())));
        // The four first-stage hitboxes appear 125 or 126 steps after Trangle, and each must roll
        // damage within 227–271.
        Assert.InRange(StepsUntil(() => Clones(m.attackAttack[0]).Count == 4), 125, 126);
        Assert.Equal(new[] { 36f, 144f, 216f, 324f }, Clones(m.attackEffect[0]).Select(Z));
        Assert.All(Clones(m.attackAttack[0]), h => Assert.InRange(h.GetComponent<attackEffect>().damage, 227, 271));
        // By the time the four second-stage hitboxes exist, each chosen sector prefab has exactly
        // one copy, and these hits use the lower band 45–53.
        StepsUntil(() => Clones(m.attackAttack[1]).Count == 4);
        Assert.All(sectors, n => Assert.Single(Clones(m.trangels[n])));
        Assert.All(Clones(m.attackAttack[1]), h => Assert.InRange(h.GetComponent<attackEffect>().damage, 45, 53));
        // Desapir deactivates the boss object but leaves one copy of effect index 8, which is then
        // removed 150 or 151 steps later.
        m.Desapir();
        Assert.False(m.gameObject.activeSelf);
        Assert.Single(Clones(m.attackEffect[8]));
        Assert.InRange(StepsUntil(() => Clones(m.attackEffect[8]).Count == 0), 150, 151);
    }

    [Fact]
    public void E9_DoorRepeatsTheEggAoeEverySixSeconds()
    {
        Egg egg = Loaded(() => Enemy<Egg>("Egg", 1000, 0, 0, e =>
        {
            // The egg starts with open set to OFF, and the attack is started through the added
            // Door component's AOE rather than through a method on Egg.
            e.open = Egg.OnOff.OFF;
            e.attackArea = Plain("eggArea", 1);
            e.attackAttack = Hitboxes("eggHit", 1);
            e.attackEffect = Plain("eggBlast", 1);
            e.gameObject.AddComponent<Door>();
        }, false));
        Host.Step();
        egg.GetComponent<Door>().AOE();
        // Measured from AOE, the warning area appears after 125–126 steps. The hit comes 150–151
        // steps after that, with one blast effect present alongside it.
        Assert.InRange(StepsUntil(() => Clones(egg.attackArea[0]).Count == 1), 125, 126);
        Assert.InRange(StepsUntil(() => Clones(egg.attackAttack[0]).Count == 1), 150, 151);
        Assert.InRange(Clones(egg.attackAttack[0])[0].GetComponent<attackEffect>().damage, 182, 217);
        Assert.Single(Clones(egg.attackEffect[0]));
        // StepsUntil would return at once if the first area still existed, so a result of 148 or
        // more also shows that the area was removed before it reappeared.
        Assert.InRange(StepsUntil(() => Clones(egg.attackArea[0]).Count == 1), 148, 151);
    }

    [Fact]
    public void E9_WoodShowsItsHpOverTheSecondsSinceTheFirstHit()
    {
        Text text = null;
        // The chained assignment keeps the Text in a local, so the test can still read it after
        // the box is destroyed.
        RustyBox box = Loaded(() => Enemy<RustyBox>("Others", 1000, 0, 0, b => b.gameObject.AddComponent<wood>()._text = text = Go("dps").AddComponent<Text>()));
        // One second passes before the first hit and eight after it. The expected 125 equals 1000
        // divided by those 8 seconds, and the text is read only after the box is destroyed.
        Host.Run(1f);
        box.BeHurt(100, false);
        Host.Run(8f);
        Object.Destroy(box.gameObject);
        Host.Step();
        Assert.Equal("125 DPS", text.text);
    }

    [Fact]
    public void E12_DelayCollisionSwitchesTheHitboxOnOnlyAfterItsDelay()
    {
        RustyBox box = Loaded(() => Enemy<RustyBox>("Others", 1000, 10, 0), true);
        attackEffect slam = Hitbox<attackEffect>("slam", "Damage_Player");
        slam.damage = 100;
        // The collider starts disabled, so only delayCollision can enable it through _Collider2Ds.
        slam.GetComponent<CircleCollider2D>().enabled = false;
        delayCollision delay = slam.gameObject.AddComponent<delayCollision>();
        delay._delayTime = 0.5f;
        delay._Collider2Ds = new Collider2D[] { slam.GetComponent<CircleCollider2D>() };
        Host.Step();
        Fire(slam, box.transform.position);
        // At exactly the 0.5 s delay no damage has landed yet. 0.04 s later the 100-damage hit has
        // taken the box from 1000 to 900.
        Host.Run(0.5f);
        Assert.Equal(1000, box.InfactHP);
        Host.Run(0.04f);
        Assert.Equal(900, box.InfactHP);
    }

    [Fact]
    public void E12_LeavingTheViewTearsTheHitboxDownThroughDestoryThisOrPlainly()
    {
        GameObject after = Prefab("after");
        // Both prefabs carry BecameInvisible; only the timed one has DestoryThis, with
        // destoryDelay 5 and an after-prefab.
        GameObject timed = Prefab("timed", typeof(DestoryThis), typeof(BecameInvisible)), plain = Prefab("plain", typeof(BecameInvisible));
        timed.GetComponent<DestoryThis>().destoryDelay = 5;
        timed.GetComponent<DestoryThis>()._prefabAfterDestory = after;
        GameObject[] shots = { Object.Instantiate(timed), Object.Instantiate(plain) };
        Host.Step();
        // OnBecameInvisible is sent by hand. After a single further step both shots are gone even
        // though destoryDelay is 5, and the after-prefab has been spawned once.
        foreach (GameObject s in shots) Host.Send(s, "OnBecameInvisible");
        Host.Step();
        // Destroyed Unity objects compare equal to null through UnityEngine.Object's overloaded
        // ==, which is why the check is s == null rather than Assert.Null.
        Assert.All(shots, s => Assert.True(s == null));
        Assert.Single(Clones(after));
    }

    [Fact]
    public void E15_FireballBurstsAtItselfOnEnemiesAndWalls()
    {
        Attack_Effect_fireball ball = Hitbox<Attack_Effect_fireball>("fireball", "Damage_Player");
        ball.damage = 100;
        ball._ifCritical = true;
        ball.prefabOnTriggerEnter = Hitbox<attackEffect>("burst", "Damage_Player").gameObject;
        ball.effectOnTriggerEnter = Prefab("blaze");
        Crew crew = Loaded(() => CrewAt(10, 0), true);
        Trigger("wall", 20, 0, 0.5f, "wall");
        Host.Step();
        // Fired at x 10.5 next to the crew at x 10, the fireball itself deals nothing on the first
        // step. It leaves one burst at its own position, carrying damage 100 and the critical
        // flag.
        Fire(ball, new Vector3(10.5f, 0, 0));
        Host.Step();
        Assert.Equal(1000, crew.InfactHP);
        attackEffect burst = Clones(ball.prefabOnTriggerEnter).Single().GetComponent<attackEffect>();
        Assert.Equal((100, true, new Vector3(10.5f, 0, 0)), (burst.damage, burst._ifCritical, burst.transform.position));
        // The burst hits on the next step, taking the crew from 1000 to 900.
        Host.Step();
        Assert.Equal(900, crew.InfactHP);
        // Against the wall at x 20 no burst is left by 0.18 s, and two blaze copies exist in
        // total. Both blazes are gone after 3 more seconds.
        Fire(ball, new Vector3(20, 0, 0));
        Host.Run(0.18f);
        Assert.Empty(Clones(ball.prefabOnTriggerEnter));
        Assert.Equal(2, Clones(ball.effectOnTriggerEnter).Count);
        Host.Run(3f);
        Assert.Empty(Clones(ball.effectOnTriggerEnter));
    }

    [Fact]
    public void E15_SpecialFireSendsTheIconsCarrierAwayDroppingPhoenixes()
    {
        GameObject mover = Prefab("mover", typeof(MoveToward));
        // The tag Toward matches the old mover's tag; that old mover is expected to be replaced.
        mover.tag = "Toward";
        mover.GetComponent<MoveToward>().phenix = Prefab("phenix", typeof(attackEffect));
        attackEffect orb = null;
        GameObject old = null;
        Loaded(() =>
        {
            orb = Go("orb").AddComponent<attackEffect>();
            orb.damage = 80;
            orb._ifCritical = true;
            // The FlyIcon trigger is a child of the orb and the old mover a child of the icon, so
            // kk1, placed beside it, meets the icon on the first step.
            GameObject icon = Trigger("icon", 0, 0, 0.3f, "FlyIcon", orb.transform);
            old = Go("oldMover", 0, 0, icon.transform, "Toward");
            return Trigger("kk1", 0.6f, 0, 0.5f).AddComponent<SpecialFireKK1>().perfab = mover;
        });
        Host.Step();
        // After one step the old mover is destroyed and exactly one new mover is parented to the
        // orb's transform.
        Assert.True(old == null);
        Assert.Same(orb.transform, Clones(mover).Single().transform.parent);
        // After 0.7 s the orb has been carried to x ≈ -3.72 facing Z 270. Three phenix copies have
        // been dropped, each with the orb's damage 80 and critical flag.
        Host.Run(0.7f);
        Assert.Equal(-3.72f, orb.transform.position.x, 2);
        Assert.Equal(270f, Z(orb.gameObject));
        Assert.Equal(3, Clones(mover.GetComponent<MoveToward>().phenix).Count);
        Assert.All(Clones(mover.GetComponent<MoveToward>().phenix), p => Assert.Equal((80, true), (p.GetComponent<attackEffect>().damage, p.GetComponent<attackEffect>()._ifCritical)));
    }

    [Fact]
    public void E15_FirePunchOnAFlyIconHitsForHalfAndKnocksBack()
    {
        Firepunch fist = null;
        Loaded(() =>
        {
            attackEffect punch = Go("punch", 0, 0).AddComponent<attackEffect>();
            punch.damage = 100;
            punch._ifCritical = true;
            fist = Trigger("fist", 0, 0, 0.5f, null, punch.transform).AddComponent<Firepunch>();
            fist.attack = new[] { Prefab("phoenixHit", typeof(attackEffect)) };
            fist.effect = new[] { Prefab("phoenixFx") };
            // notIcon overlaps the fist without the FlyIcon tag, so the first step must spawn no
            // hit.
            Trigger("notIcon", 0, 0.5f, 0.3f);
            return fist;
        });
        Host.Step();
        Assert.Empty(Clones(fist.attack[0]));
        // An overlapping FlyIcon trigger yields one hit with half the punch damage (100 → 50). The
        // hit keeps the punch's critical flag and has _ifBeatBack set.
        Trigger("icon", 0.5f, 0, 0.3f, "FlyIcon");
        Host.Step();
        attackEffect hit = Clones(fist.attack[0]).Single().GetComponent<attackEffect>();
        Assert.Equal((50, true, true), (hit.damage, hit._ifCritical, hit._ifBeatBack));
        // By 0.16 s the hit copy is gone, while one effect copy remains.
        Host.Run(0.16f);
        Assert.Empty(Clones(fist.attack[0]));
        Assert.Single(Clones(fist.effect[0]));
    }

    [Fact]
    public void E15_Special11LeavesAFollowUpHitWhenDestroyed()
    {
        special11AttackFeect field = Hitbox<special11AttackFeect>("invincible", "Damage_Player");
        field.damage = 120;
        field._ifCritical = true;
        field._prefabAfterDestory = Hitbox<attackEffect>("aftershock", "Damage_Player").gameObject;
        Crew crew = Loaded(() => CrewAt(10, 0), true);
        Host.Step();
        // Fire returns the spawned copy; placed on the crew, it deals 120 on the next step (1000 →
        // 880).
        special11AttackFeect f = Fire(field, new Vector3(10, 0.3f, 0));
        Host.Step();
        Assert.Equal(880, crew.InfactHP);
        // Destroying the copy spawns the aftershock at the copy's position with the same damage
        // and critical flag. It hits on the following step, taking HP to 760.
        Object.Destroy(f.gameObject);
        Host.Step();
        attackEffect after = Clones(field._prefabAfterDestory).Single().GetComponent<attackEffect>();
        Assert.Equal((120, true, new Vector3(10, 0.3f, 0)), (after.damage, after._ifCritical, after.transform.position));
        Host.Step();
        Assert.Equal(760, crew.InfactHP);
    }

    [Fact]
    public void E15_FrictionDropsAnEffectEveryStepOfTheOverlap()
    {
        GameObject dust = Prefab("dust");
        GameObject ground = null;
        Host.Load(() =>
        {
            // The skid trigger at the origin overlaps the 5 × 5 ground box centred at x 3.
            Trigger("skid", 0, 0, 1).AddComponent<FrictionEffect>().effects = new[] { dust };
            ground = Go("ground", 3, 0);
            ground.AddComponent<BoxCollider2D>().size = new Vector2(5, 5);
        });
        // After 0.1 s four dust copies exist, each at (1, 0, 0). Moving the ground away stops new
        // ones, and all are removed after 2.1 s more.
        Host.Run(0.1f);
        Assert.Equal(4, Clones(dust).Count);
        Assert.All(Clones(dust), d => Assert.Equal(new Vector3(1, 0, 0), d.transform.position));
        ground.transform.position = new Vector3(10, 0, 0);
        Host.Run(2.1f);
        Assert.Empty(Clones(dust));
    }
}
