/*
 * Each fact builds a small scene inside Host.Load with helpers reached through World and the
 * static imports of Stage and Stage2. It then advances simulated time with Host.Step, Host.Run or
 * StepsUntil and asserts HP, positions, rotations, active flags and clone counts. Prefabs come
 * from Host.Prefab or HeroRig.Hitbox and HeroRig.Effect and are configured before
 * Object.Instantiate, so each clone carries those settings. Two facts seed the shared static
 * CaraMove.rand so that random layouts repeat from run to run.
 */
using System.Linq;
using Pixelplacement;
using UnityEngine;
using Xunit;
using static Stage;
using static Stage2;

/// <summary>
/// Every fact depends on call order: objects are created in Host.Load, and at least one step runs
/// before any assertion that needs startup code to have run.
/// </summary>
public class StageTests2 : World
{
    /// <summary>
    /// Expects one 1000-damage quake hit, then damage-over-time from the dot clone, and a second
    /// quake that leaves a single dot on the enemy. The protected enemy inside the radius keeps its
    /// HP.
    /// </summary>
    [Fact]
    public void E17_QuakeAreaHitsOnceAndSwapsTheDotUnderTheEnemy()
    {
        HeroRig rig = new HeroRig();
        RustyBox foe = null, guarded = null;
        // Quake spawns at (10,2) with radius 5, so both foes lie 2 units away. Only beProtected
        // keeps the "Egg" from being hit.
        Host.Load(() => { foe = Foe("Crew", 10, 0, 5000); guarded = Foe("Egg", 10, 4, 5000); });
        Host.Step();
        guarded.beProtected = true;
        // The long destroyDelay keeps the dot alive for the whole test. Its tag matches the
        // Dot_Player childrenType set on the quake below.
        GameObject dot = HeroRig.Effect("dot", typeof(damageing), typeof(DestoryThis));
        dot.tag = "Dot_Player";
        dot.GetComponent<damageing>().CD = 1;
        dot.GetComponent<DestoryThis>().destoryDelay = 99;
        GameObject quake = HeroRig.Hitbox("quake", typeof(special12AreaReset));
        special12AreaReset q = quake.GetComponent<special12AreaReset>();
        q.damage = 1000; q._effectType = attackEffect.EffectType.none; q._delayTime = 0.1f;
        q.childrenType = special12AreaReset.ChildrenType.Dot_Player; q.GameObject = dot;
        q._Collider2D = quake.GetComponent<CircleCollider2D>();
        // The prefab's collider starts disabled. The first hit is expected only on the seventh
        // step, after _delayTime 0.1.
        q._Collider2D.enabled = false;
        ((CircleCollider2D)q._Collider2D).radius = 5;
        Object.Instantiate(quake, new Vector3(10, 2, 0), Quaternion.identity);
        int steps = StepsUntil(() => foe.InfactHP < 5000);
        Assert.Equal(7, steps);
        // 5000 - 1000 = 4000, exactly one quake hit.
        Assert.Equal(4000, foe.InfactHP);
        Host.Step();
        // One step later the attached dot ticks for 150, giving 3850.
        Assert.Equal(4000 - 150, foe.InfactHP);
        // With dot CD 1, the next tick is expected 51 or 52 steps later: 3850 - 150 = 3700.
        Assert.InRange(StepsUntil(() => foe.InfactHP < 3850), 51, 52);
        Assert.Equal(3700, foe.InfactHP);
        // A second quake on the same foe: 3700 - 1000 = 2700, then one dot tick gives 2550 within
        // 0.16 s.
        Object.Instantiate(quake, new Vector3(10, 2, 0), Quaternion.identity);
        Host.Run(0.16f);
        Assert.Equal(2700 - 150, foe.InfactHP);
        // Still exactly one dot clone, parented to the foe, so the new quake did not stack a
        // second one.
        Assert.Single(Named("dot(Clone)"));
        Assert.Equal(foe.transform, Clone("dot").transform.parent);
        Assert.Equal(5000, guarded.InfactHP);
    }

    /// <summary>
    /// A particle-reset clone reads its parent enemy: ordinary crew get the circle collider, and a
    /// Boss-tagged parent gets the box collider sized like the boss's own.
    /// </summary>
    [Fact]
    public void E17_ParticleResetFitsItsEnemyAndPassesHitsOn()
    {
        HeroRig rig = new HeroRig();
        RustyBox crew = null, boss = null;
        Host.Load(() =>
        {
            crew = Foe("Crew", 10, 0);
            GameObject b = Obj("Boss", -10, 0);
            b.tag = "Boss";
            // A 2 by 1 boss box. The clone's box is expected to copy this size, with a particle
            // shape radius of 1.
            b.AddComponent<BoxCollider2D>().size = new Vector2(2, 1);
            boss = b.AddComponent<RustyBox>();
            boss.HP = 1000;
        });
        Host.Step();
        GameObject spark = Host.Prefab("spark");
        special12ParticleReset pr = spark.AddComponent<special12ParticleReset>();
        pr.Collider2D = Zone(spark.AddComponent<CircleCollider2D>());
        pr.boxCollider2D = Zone(spark.AddComponent<BoxCollider2D>());
        // The box starts disabled on the prefab, so any enabled box on a clone was switched on by
        // the component.
        pr.boxCollider2D.enabled = false;
        pr.ParticleSystems = new[] { Child(spark, "ps").AddComponent<ParticleSystem>() };
        pr.damage = 300;
        // Both clones are instantiated as children of their enemies, so the component can read the
        // parent's collider.
        special12ParticleReset onCrew = Object.Instantiate(spark, crew.transform).GetComponent<special12ParticleReset>();
        special12ParticleReset onBoss = Object.Instantiate(spark, boss.transform).GetComponent<special12ParticleReset>();
        // Crew clone: circle radius 0.5 and particle shape radius 0.5.
        Assert.Equal(0.5f, onCrew.Collider2D.radius);
        Assert.Equal(0.5f, onCrew.ParticleSystems[0].shape.radius);
        Assert.False(onBoss.Collider2D.enabled);
        Assert.True(onBoss.boxCollider2D.enabled);
        Assert.Equal(new Vector2(2, 1), onBoss.boxCollider2D.size);
        Assert.Equal(1f, onBoss.ParticleSystems[0].shape.radius);
        Host.Step();
        // After one step a buff icon named 00 is expected under the boss buff canvas.
        Assert.NotNull(GameObject.Find("Main Camera/CanvasCards/CanvasBuffs_Boss/00"));
        boss.beProtected = true;
        // A Damage_Player body sweeps through the crew, then the protected boss.
        GameObject hit = Body("Damage_Player", 0, 5);
        MoveTo(hit, 10, 0.6f);
        MoveTo(hit, -10, 0.6f);
        // The crew drops to 700, while the protected boss keeps its full 1000.
        Assert.Equal(new long[] { 700, 1000 }, new long[] { crew.InfactHP, boss.InfactHP });
    }

    /// <summary>
    /// Talent index 5 in the first slot drives the charging clone. The expected slider values below
    /// are traced from its timing.
    /// </summary>
    [Fact]
    public void E17_EndlessTalentChargesTheCardCooldownsEveryQuarterSecond()
    {
        HeroRig rig = new HeroRig(talents: new[] { 5, -1, -1 });
        Host.Run(0.45f);
        // After 0.45 s the charging clone's _double is 3 and the four card sliders read 194, 194,
        // 794, 394.
        Assert.Equal(3, Clone("charging").GetComponent<charging>()._double);
        Assert.Equal(new float[] { 194, 194, 794, 394 }, rig.Charge.sliders.Select(sl => sl.value).ToArray());
        Host.Run(0.25f);
        // After another 0.25 s each slider is 6 lower: 188, 188, 788, 388.
        Assert.Equal(new float[] { 188, 188, 788, 388 }, rig.Charge.sliders.Select(sl => sl.value).ToArray());
    }

    /// <summary>
    /// A Damage_Player trigger field puts a mark on each unprotected crew it enters. It spawns an
    /// acceptive clone on the attacking crew and the boss, but only while RoleAble[2] holds.
    /// </summary>
    [Fact]
    public void E18_TagFieldMarksHitCrewAndCallsTheTalentOnAttackersAndBosses()
    {
        HeroRig rig = new HeroRig();
        GameObject mark = Host.Prefab("mark");
        // Builds a closed crew at x = 8, optionally in its attacking state.
        Crew Make(float y, bool attacking)
        {
            return EnemyScenes.CrewAt(8, y, c => { c.open = Egg.OnOff.OFF; c.attacking = attacking; });
        }
        Crew idle = null, busy = null, safe = null;
        // Crew at y 0 (idle), 3 (attacking) and -3 (made protected below), and a boss at (8,6)
        // with an audioControler.
        Host.Load(() => { PlayStage.AudioChannels(); idle = Make(0, false); busy = Make(3, true); safe = Make(-3, false); Foe("Boss", 8, 6).gameObject.AddComponent<audioControler>(); });
        Host.Step();
        safe.beProtected = true;
        GameObject field = Obj("field", 8, 40);
        field.tag = "Damage_Player";
        // Radius 7 around (8,1) covers y from -6 to 8, so all four enemies are inside once the
        // field arrives.
        Zone(field.AddComponent<CircleCollider2D>()).radius = 7;
        Attack_Effect_Acceptive a = field.AddComponent<Attack_Effect_Acceptive>();
        a.GameObject = field; a.keepAcceptive = 1e6f; a.acceAfterHit = true;
        field.AddComponent<Attack_Effect_Acceptive_1>().prefabOnTriggerEnter = mark;
        // Rounds and sorts y values so the order returned by Named does not matter.
        float[] Ys(string name) => Named(name).Select(g => (float)System.Math.Round(g.transform.position.y)).OrderBy(y => y).ToArray();
        MoveTo(field, 8, 1);
        // Marks only on the idle and attacking crew (y 0 and 3). The protected crew at -3 gets
        // none.
        Assert.Equal(new float[] { 0, 3 }, Ys("mark(Clone)"));
        // Acceptive clones only on the attacking crew (y 3) and the boss (y 6). The idle crew gets
        // none.
        Assert.Equal(new float[] { 3, 6 }, Ys("acceptive(Clone)"));
        // After one second every mark and acceptive clone is gone.
        Host.Run(1f);
        Assert.Empty(Named("mark(Clone)").Concat(Named("acceptive(Clone)")));
        rig.Move.RoleAble[2] = false;
        // Moving out to y 40 and back re-enters the enemies so the trigger fires again.
        MoveTo(field, 8, 40); MoveTo(field, 8, 1);
        Assert.Equal(2, Count("mark"));
        // With RoleAble[2] false, the two marks still appear but no acceptive clone does.
        Assert.Equal(0, Count("acceptive"));
    }

    /// <summary>
    /// Missile type sets the tag on spawn. HitEnemy missiles lock onto the hero's chosen target:
    /// the turning one steers gradually, while the non-turning one faces the target at once. A
    /// JustFollow missile has its hit parts disabled.
    /// </summary>
    [Fact]
    public void E19_LockingMissilesTagByTypeTakeTheHeroTargetAndSteer()
    {
        HeroRig rig = new HeroRig();
        RustyBox foe = null;
        Host.Load(() => foe = Foe("Crew", 10, -10));
        Host.Step();
        // Builds an untagged hitbox prefab, sets type, speed and turn flag, then spawns a clone at
        // (x,y).
        LockingMissile Shot(LockingMissile.MissileType type, float x, float y, float speed, bool turn = true)
        {
            GameObject p = HeroRig.Hitbox("lm" + type);
            p.tag = "Untagged";
            LockingMissile m = p.AddComponent<LockingMissile>();
            m.type = type; m._moveSpeed = speed; m.isTurnAround = turn;
            return Object.Instantiate(p, new Vector3(x, y, 0), Quaternion.identity).GetComponent<LockingMissile>();
        }
        // HitPlayer is expected to be retagged Damage_Boss, and HitEnemy to be Damage_Player.
        Assert.Equal("Damage_Boss", Shot(LockingMissile.MissileType.HitPlayer, 0, 20, 0).tag);
        LockingMissile homing = Shot(LockingMissile.MissileType.HitEnemy, 0, -10, 5);
        LockingMissile snap = Shot(LockingMissile.MissileType.HitEnemy, 0, -14, 0, false);
        LockingMissile follow = Shot(LockingMissile.MissileType.JustFollow, 10, -18, 0);
        Assert.Equal("Damage_Player", homing.tag);
        // JustFollow has both attackEffect and its circle collider disabled.
        Assert.False(follow.GetComponent<attackEffect>().enabled || follow.GetComponent<CircleCollider2D>().enabled);
        // The target is assigned only now, so the next step is when the missiles pick it up.
        rig.Move._targetEnemyGameObject = foe.gameObject;
        Host.Step();
        Assert.Same(foe.gameObject, homing._targetObj);
        // First step: homing moves from y -10 to -9.9 with rotation still 0.
        Assert.Equal(-10 + 0.1f, homing.transform.position.y, 4);
        Assert.Equal(0f, homing.transform.eulerAngles.z);
        Host.Step();
        // Second step: it has turned 7.2 degrees clockwise, so z reads 360 - 7.2 = 352.8.
        Assert.Equal(360 - 7.2f, homing.transform.eulerAngles.z, 3);
        // snap at (0,-14) with turning off faces (10,-10) straight away; the offset is (10,4).
        Assert.True(Vector3.Angle(new Vector3(10, 4, 0), snap.transform.up) < 0.01f);
        Host.Run(0.46f);
        // With speed 0, follow has not moved from (10,-18) after 0.46 s.
        Assert.Equal(new Vector3(10, -18, 0), follow.transform.position);
        Host.Step();
        // One step later its speed is 9.8 and it has moved 0.2 units.
        Assert.Equal(9.8f, follow._moveSpeed, 3);
        Assert.Equal(0.2f, Vector3.Distance(new Vector3(10, -18, 0), follow.transform.position), 3);
    }

    /// <summary>
    /// Countdown and area components spawn their effect prefabs where they stand and remove
    /// themselves. The idle circle area waits for ShowCircleArea, and the square attack spawns a
    /// hit and removes its warning parent.
    /// </summary>
    [Fact]
    public void E20_CountdownAreasTurnIntoTheirAttacksAndAnimEventsSpawnAndClear()
    {
        GameObject boom = Host.Prefab("boom"), circle = Host.Prefab("circle"), square = Host.Prefab("square"), hit = Host.Prefab("hit");
        AreaCoundDown cd = null;
        CircleArea idle = null;
        AttackArea_Square strike = null;
        GameObject grid = null;
        Host.Load(() =>
        {
            grid = Obj("grid");
            // Countdown at (1,0) under grid with 0.1 s countdown. Its boom clone is expected under
            // grid at that point.
            cd = Add<AreaCoundDown>("cd", 1, 0, grid.transform);
            cd.animator = cd.gameObject.AddComponent<Animator>();
            cd.coundDown = 0.1f; cd.effectGameObject = boom;
            CircleArea ca = Add<CircleArea>("ca", 2);
            // coundDownOrNot true makes this circle area spawn on its own. idle lacks the flag and
            // spawns only when sent ShowCircleArea.
            ca.timelines = 0.1f; ca.coundDownOrNot = true; ca.CirclePerfab = circle;
            idle = Add<CircleArea>("idle", 3);
            idle.timelines = 0.1f; idle.CirclePerfab = circle;
            SquareArea sa = Add<SquareArea>("sa", 4, 0, grid.transform);
            // The square is expected parented to grid with a 30-degree z rotation.
            sa.timelines = 0.1f; sa.coundDownOrNot = true; sa.rotasion = 30; sa.squarePrefab = square;
            // The strike's parent "warn" is what Delete removes.
            strike = Add<AttackArea_Square>("strike", 5, 0, Obj("warn", 5).transform);
            strike.atttackPerfab = hit;
        });
        Host.Step();
        // After one step the animator float mirrors coundDown.
        Assert.Equal(0.1f, cd.animator.GetFloat("coundDown"), 4);
        Host.Send(cd.gameObject, "SetIdle");
        Assert.True(cd.animator.GetBool("idle"));
        // boom is expected 5 or 6 steps in, and the countdown object is destroyed by then.
        Assert.InRange(StepsUntil(() => Count("boom") > 0), 5, 6);
        Assert.Equal(grid.transform, Clone("boom").transform.parent);
        Assert.Equal(new Vector3(1, 0, 0), Clone("boom").transform.position);
        Assert.True(cd == null);
        Host.Step();
        Assert.Equal(new Vector3(2, 0, 0), Clone("circle").transform.position);
        Assert.Equal(grid.transform, Clone("square").transform.parent);
        Assert.Equal(30f, Clone("square").transform.eulerAngles.z, 3);
        // Both self-starting areas have removed themselves after spawning.
        Assert.Empty(Named("ca").Concat(Named("sa")));
        Host.Send(idle.gameObject, "ShowCircleArea");
        // The message adds a second circle; idle itself stays.
        Assert.Equal(2, Count("circle"));
        Host.Send(strike.gameObject, "DoAttack");
        Assert.Equal(new Vector3(5, 0, 0), Clone("hit").transform.position);
        Host.Send(strike.gameObject, "Delete");
        Host.Step();
        // Delete removed the warning parent, while the idle circle area is still there.
        Assert.Empty(Named("warn"));
        Assert.Single(Named("idle"));
    }

    /// <summary>
    /// The square waits three seconds, then spawns exactly one attack at its own position and one
    /// fx even with two player bodies inside, and destroys itself.
    /// </summary>
    [Fact]
    public void E20_ExtraSquareArmsAfterThreeSecondsAndFiresOnceForTwoPlayers()
    {
        GameObject attack = Host.Prefab("attack"), fx = Host.Prefab("fx");
        extra_Squares sq = null;
        Host.Load(() =>
        {
            sq = Add<extra_Squares>("extra", 2);
            BoxCollider2D box = Zone(sq.gameObject.AddComponent<BoxCollider2D>());
            box.size = new Vector2(2, 2); box.enabled = false;
            sq.attack = attack; sq.effect = fx;
            // Two player bodies inside the 2 by 2 box at x 2 and 2.5.
            Body("Player", 2, 0); Body("Player", 2.5f, 0, 0.3f, "Player2");
        });
        // No attack at 2.98 s.
        Host.Run(2.98f);
        Assert.Equal(0, Count("attack"));
        // By 3.02 s: one attack at (2,0), one fx, and the component gone.
        Host.Run(0.04f);
        Assert.Equal(new Vector3(2, 0, 0), Clone("attack").transform.position);
        Assert.Equal(1, Count("fx"));
        Assert.True(sq == null);
    }

    /// <summary>
    /// After delay 0.5 a marker follows the player. After casting, an area is left where he stood,
    /// then a blast. Leaving the zone clears blasts but not markers.
    /// </summary>
    [Fact]
    public void E22_LockingPlayerMarksThePlayerThenHitsWhereHeStoodAndStopsOnExit()
    {
        GameObject marker = HeroRig.Effect("marker", typeof(Follow)), area = Host.Prefab("area"), blast = Host.Prefab("blast");
        LockingPlayer lp = null;
        GameObject player = null;
        Host.Load(() =>
        {
            lp = ZoneOf<LockingPlayer>("lock", 0, 0, 10, 10);
            lp.areas = new[] { marker, area }; lp.effects = new[] { blast };
            // delay 0.5, castingDuration 1, spacetime 1, loop_times 1.
            lp.delay = 0.5f; lp.castingDuration = 1; lp.spacetime = 1; lp.loop_times = 1;
            player = Body("Player", 20, 0);
        });
        Host.Step();
        MoveTo(player, 0, 0);
        Host.Run(0.48f);
        // No marker at 0.48 s after entry.
        Assert.Equal(0, Count("marker"));
        Host.Step();
        MoveTo(player, 1, 0);
        // The marker is at the player's position (1,0) on the step after the delay.
        Assert.Equal(new Vector3(1, 0, 0), Clone("marker").transform.position);
        Host.Run(2f);
        MoveTo(player, 2, 0);
        // The area is at (1,0) even though the player has moved to (2,0).
        Assert.Equal(new Vector3(1, 0, 0), Clone("area").transform.position);
        // The area's grandparent is the locking zone, so area clones hang one level below it.
        Assert.Same(lp.transform, Clone("area").transform.parent.parent);
        Host.Run(1f);
        Assert.Equal(0, Count("area"));
        // One second later the area is gone and the blast sits at the same (1,0).
        Assert.Equal(new Vector3(1, 0, 0), Clone("blast").transform.position);
        Host.Run(1.5f);
        // 1.5 s on, a marker exists again.
        Assert.Equal(1, Count("marker"));
        MoveTo(player, 20, 0);
        Assert.Equal(0, Count("blast"));
        // On exit the blast is removed and the marker stays.
        Assert.Equal(1, Count("marker"));
    }

    /// <summary>
    /// The cheese warns and then blasts each father's children, alternating groups. The snaker
    /// walks its three children in order and stops after its loop count.
    /// </summary>
    [Fact]
    public void E22_CheeseFiresItsGroupsInTurnAndSnakerWalksItsPointsWhileThePlayerStays()
    {
        GameObject warn = Host.Prefab("warn"), blast = Host.Prefab("blast"), step = Host.Prefab("step"), bite = Host.Prefab("bite");
        GameObject player = null;
        Host.Load(() =>
        {
            SquareCheese ch = ZoneOf<SquareCheese>("cheese", 0, 0, 10, 10);
            GameObject f0 = Obj("f0"), f1 = Obj("f1");
            // Group f0 has children at x 1 and 2, and group f1 has one child at x 3.
            Child(f0, "a", 1, 1); Child(f0, "b", 2, 1); Child(f1, "c", 3, 3);
            ch.fathers = new[] { f0, f1 }; ch.duration = 0.5f; ch.waitTime = 0.25f;
            ch.attackArea = new[] { warn }; ch.attackEffect = new[] { blast };
            SquareSnaker sn = ZoneOf<SquareSnaker>("snaker", 0, 0, 10, 10);
            // Three children, which the asserted step positions place at x 0, 1 and 2.
            Children(sn.gameObject, 3);
            sn.duration = 1; sn.loopTimes = 1;
            sn.attackArea = new[] { step }; sn.attackEffect = new[] { bite };
            player = Body("Player", 20, 0);
        });
        Host.Step();
        float[] Xs(string name) => Named(name + "(Clone)").Select(g => g.transform.position.x).ToArray();
        MoveTo(player, 0, 0);
        // On entry: warnings at x 1 and 2 (group f0), and the snaker's first step at 0.
        Assert.Equal(new float[] { 1, 2 }, Xs("warn"));
        Assert.Equal(new float[] { 0 }, Xs("step"));
        Host.Run(0.5f);
        // After duration 0.5 the warnings turn into blasts at the same points.
        Assert.Equal(new float[] { 1, 2 }, Xs("blast"));
        Assert.Empty(Xs("warn"));
        Host.Run(0.26f);
        // After waitTime 0.25 the next group f1 warns at x 3.
        Assert.Equal(new float[] { 3 }, Xs("warn"));
        Host.Run(0.75f);
        Assert.Equal(new float[] { 1, 2 }, Xs("warn"));
        // 1.51 s after entry group f0 warns again, and the snaker's duration 1 has produced a bite
        // at x 0.
        Assert.Equal(new float[] { 0 }, Xs("bite"));
        Host.Run(0.5f);
        Assert.Equal(new float[] { 1 }, Xs("step"));
        Host.Run(2f);
        Assert.Equal(new float[] { 2 }, Xs("step"));
        Host.Run(2f);
        // With loopTimes 1 the step moves to x 1, then x 2, then stops.
        Assert.Empty(Xs("step"));
        MoveTo(player, 20, 0);
        // Leaving clears warnings, blasts and bites.
        Assert.Empty(Xs("warn").Concat(Xs("blast")).Concat(Xs("bite")));
    }

    /// <summary>
    /// With rand seeded 7, the creaters spawn posts on distinct child points, turned 90 degrees
    /// from x 2 up. The Posts object then fires hits on a repeating timer until the spawned posts
    /// go away.
    /// </summary>
    [Fact]
    public void E22_PostCreatersSpawnOnCueAndPostsThrustAndReturn()
    {
        // Seeding the shared static makes the spawn choices below repeat.
        CaraMove.rand = new System.Random(7);
        GameObject ob = Host.Prefab("ob"), fx = Host.Prefab("fx"), hit = Host.Prefab("hit");
        PostCreaterControl ctl = null;
        Posts posts = null;
        Host.Load(() =>
        {
            ctl = Add<PostCreaterControl>("control");
            // Each creater gets four children at x 0 to 3 on its own y.
            PostCreater Make(PostCreater.Type type, int persent, float y)
            {
                PostCreater pc = Add<PostCreater>("creater" + type, 0, y);
                for (int i = 0; i < 4; i++) Child(pc.gameObject, "p" + i, i, y);
                pc.ob = ob; pc.type = type; pc.persent = persent;
                return pc;
            }
            ctl.postCreaters = new[] { Make(PostCreater.Type.colOrRow, 5, 0), Make(PostCreater.Type.colAndRow, 10, 10) };
            posts = Add<Posts>("posts", 0, -20);
            posts.posts = new[] { Obj("post", 0, -10) };
            posts.starts = new[] { Obj("start", 0, -10) };
            posts.effect = fx; posts.attack = hit;
        });
        Host.Step();
        // Seven Creat(0) calls are expected to give 3 or 4 posts, each at a different x.
        for (int i = 0; i < 7; i++) ctl.Creat(0);
        GameObject[] row = Named("ob(Clone)");
        Assert.InRange(row.Length, 3, 4);
        Assert.Equal(row.Length, row.Select(o => o.transform.position.x).Distinct().Count());
        // Posts at x 2 or 3 are rotated 90 degrees, and those at 0 or 1 are not.
        Assert.All(row, o => Assert.Equal(o.transform.position.x >= 2 ? 90f : 0f, o.transform.eulerAngles.z, 3));
        for (int i = 0; i < 10; i++) ctl.Creat(1);
        ctl.Creat(5);
        GameObject[] pairs = Named("ob(Clone)").Where(o => o.transform.position.y == 10).ToArray();
        // Creat(1) ten times plus Creat(5) are expected to give 16 posts on the y = 10 creater.
        Assert.Equal(16, pairs.Length);
        Assert.All(pairs, o => Assert.Equal(o.transform.position.x >= 2 ? 90f : 0f, o.transform.eulerAngles.z, 3));
        // The first hit appears 30 to 32 steps in, at the Posts position (0,-20).
        Assert.InRange(StepsUntil(() => Count("hit") > 0), 30, 32);
        Assert.Equal(new Vector3(0, -20, 0), Clone("hit").transform.position);
        Host.Run(0.16f);
        Assert.Equal(0, Count("hit"));
        // 0.16 s later the hit is gone and one fx remains.
        Assert.Equal(1, Count("fx"));
        // The next hit is expected 284 to 290 steps later.
        Assert.InRange(StepsUntil(() => Count("hit") > 0), 284, 290);
        Host.Run(1.5f);
        // 1.5 s after that, every spawned post is gone.
        Assert.Empty(Named("ob(Clone)"));
    }

    /// <summary>
    /// Three lanes, 2 units apart on y. Only the lane holding the player gets its child shown and
    /// its box re-enabled. StartCheck restarts the check after the player moves.
    /// </summary>
    [Fact]
    public void E23_StartByColliderShowsTheLaneThePlayerIsOnAndResumesOnStartCheck()
    {
        StartByCollider sbc = null;
        GameObject[] shown = null;
        GameObject player = null;
        Host.Load(() =>
        {
            sbc = Add<StartByCollider>("lanes");
            sbc.BoxCollider2Ds = Enumerable.Range(0, 3).Select(i =>
            {
                BoxCollider2D lane = Zone(sbc.gameObject.AddComponent<BoxCollider2D>());
                // Lane boxes at y offsets 0, 2 and 4, all disabled.
                lane.size = new Vector2(10, 2); lane.offset = new Vector2(0, 2 * i); lane.enabled = false;
                return lane;
            }).ToArray();
            sbc.gameObjects = shown = Children(sbc.gameObject, 3, false);
            player = Body("Player", 0, 4);
        });
        Host.Run(0.1f);
        // Player at y 4 lies in lane 2, so only the third child is shown after 0.1 s.
        Assert.Equal(new[] { false, false, true }, shown.Select(g => g.activeSelf).ToArray());
        Host.Run(0.1f);
        // After another 0.1 s lane 2's box is enabled, and the other two stay disabled.
        Assert.True(sbc.BoxCollider2Ds[2].enabled);
        Assert.False(sbc.BoxCollider2Ds[0].enabled || sbc.BoxCollider2Ds[1].enabled);
        player.transform.position = Vector3.zero;
        sbc.StartCheck();
        Host.Run(0.1f);
        Assert.True(shown[0].activeSelf);
        // After StartCheck at the origin, lane 0 is shown and enabled.
        Assert.True(sbc.BoxCollider2Ds[0].enabled);
    }

    /// <summary>
    /// The first push on the ski fixes the slide direction. Later input does not change it, and
    /// movement and footsteps return when the hero leaves.
    /// </summary>
    [Fact]
    public void E25_SkiSlidesTheWayTheHeroFirstPushedUntilHeLeaves()
    {
        HeroRig rig = new HeroRig();
        Host.Load(PlayStage.AudioChannels);
        // The footstep flag on this audioControler is what the test reads.
        audioControler steps = rig.Hero.AddComponent<audioControler>();
        rig.Move.searchAttack_big = Host.Prefab("search");
        Ski ski = null;
        Host.Load(() =>
        {
            ski = ZoneOf<Ski>("ski", 10, 0, 4, 4);
            ski.wall = Obj("wall", 10, 3);
        });
        Host.Step();
        Host.SetAxis("Horizontal", 1); Host.SetAxis("Vertical", 1);
        MoveTo(rig.Hero, 8.5f, 0);
        Host.Step();
        Assert.True(ski.wall.activeSelf);
        // On entry the wall turns on and footsteps stop.
        Assert.False(steps.ableFootSteps);
        Host.SetAxis("Vertical", 0);
        Host.Run(0.04f);
        Assert.False(ski.wall.activeSelf);
        // After the input change the wall drops and ablemove_ski is false.
        Assert.False(rig.Move.ablemove_ski);
        Host.SetAxis("Horizontal", 0); Host.SetAxis("Vertical", -1);
        Vector3 at = rig.Hero.transform.position;
        Host.Run(0.2f);
        // Even with input now straight down, the hero moves 1.6 units in +x over 0.2 s, and y
        // stays put.
        Assert.Equal(at.x + 1.6f, rig.Hero.transform.position.x, 3);
        Assert.Equal(at.y, rig.Hero.transform.position.y);
        Assert.True(StepsUntil(() => ski.wall.activeSelf) > 0);
        Assert.True(rig.Hero.transform.position.x > 12.5f);
        // Once past x 12.5 the wall is back on and movement and footsteps are restored.
        Assert.True(rig.Move.ablemove_ski && steps.ableFootSteps);
    }


    /// <summary>
    /// A ride carries the body inside it and toggles a glow. A Platform-tagged body over the gate
    /// turns off its block and particles. The belt pushes bodies only while a player is on it.
    /// </summary>
    [Fact]
    public void E26_PlatformCarriesItsRiderWallsDropOnPlatformsAndTheBeltPushes()
    {
        MoveTogether ride = null;
        MovingPlatform wall = null;
        Conveyorbelt belt = null;
        GameObject player = null, crate = null, rail = null;
        Host.Load(() =>
        {
            ride = ZoneOf<MoveTogether>("ride", 0, 0, 2, 2);
            ride.game = Obj("glow", 0, 0, null, false);
            wall = Stage.Add<MovingPlatform>("gate", 0, 10);
            Zone(wall.gameObject.AddComponent<CircleCollider2D>());
            wall.collider2 = Child(wall.gameObject, "block", 0, 10).AddComponent<BoxCollider2D>();
            wall.particle = wall.gameObject.AddComponent<ParticleSystem>();
            rail = Body("Platform", 0, 14);
            belt = ZoneOf<Conveyorbelt>("belt", 20, 0, 10, 2);
            belt.animator = belt.gameObject.AddComponent<Animator>();
            belt.animator.enabled = false;
            player = Body("Player", 0, -5);
            crate = Body("Exploder", 17, 0);
        });
        Host.Step();
        MoveTo(player, 0, 0);
        Assert.True(ride.game.activeSelf);
        // The player is at the origin, so after a step he follows the ride by the same (1,0.5)
        // offset.
        ride.transform.position = new Vector3(1, 0.5f, 0);
        Host.Step();
        Assert.Equal(new Vector3(1, 0.5f, 0), player.transform.position);
        MoveTo(player, 0, -5);
        Assert.False(ride.game.activeSelf);
        MoveTo(rail, 0, 10);
        // With the Platform body over the gate, the block collider and particles are off. Moving
        // it away turns them back on.
        Assert.False(wall.collider2.enabled || wall.particle.isPlaying);
        MoveTo(rail, 0, 14);
        Assert.True(wall.collider2.enabled && wall.particle.isPlaying);
        Host.Run(0.1f);
        // The crate is not pushed while no player is on the belt, and the animator stays off.
        Assert.Equal(17f, crate.transform.position.x);
        Assert.False(belt.animator.enabled);
        MoveTo(player, 16, 0);
        Assert.True(belt.animator.enabled);
        Host.Run(0.2f);
        Assert.Equal(16.55f, player.transform.position.x, 3);
        // After 0.2 s with the player on, both bodies have moved 0.55 in +x.
        Assert.Equal(17.55f, crate.transform.position.x, 3);
        Object.Destroy(crate);
        Host.Step();
        MoveTo(player, 0, -5);
        Host.Run(0.1f);
        // After the crate is gone and the player leaves, nothing moves him.
        Assert.Equal(new Vector3(0, -5, 0), player.transform.position);
    }

    /// <summary>
    /// On the stairs the hero's z depth follows x. Stepping onto the end point snaps z and swaps
    /// the wall sets.
    /// </summary>
    [Fact]
    public void E26_StairsBlendTheHeroDepthAndTheEndsSnapItAndSwapWalls()
    {
        HeroRig rig = new HeroRig();
        Stairs st = null;
        GameObject low = null, high = null;
        Host.Load(() =>
        {
            st = ZoneOf<Stairs>("stairs", 5, 0, 10, 2);
            st.games = new[] { Obj("bottom", 0, 0), Obj("top", 10, 0) };
            st.stairs_Points = new[] { ZoneOf<Stairs_points>("in", -1, 0, 1, 2), ZoneOf<Stairs_points>("out", 11, 0, 1, 2) };
            low = Obj("lowWall"); high = Obj("highWall", 0, 0, null, false);
            st.stairs_Points[1].walls_0 = new[] { low }; st.stairs_Points[1].wall_1 = new[] { high };
            st.stairs_Points[0].walls_0 = new[] { high }; st.stairs_Points[0].wall_1 = new[] { low };
        });
        rig.Hero.transform.position = new Vector3(-5, 0, 0);
        Host.Step();
        MoveTo(rig.Hero, 5, 0);
        Host.Step();
        // At x 5 z is 7 and at x 8 it is 11.2: 1.4 depth per unit of x.
        Assert.Equal(7f, rig.Hero.transform.position.z, 3);
        MoveTo(rig.Hero, 8, 0);
        Assert.Equal(11.2f, rig.Hero.transform.position.z, 3);
        rig.Hero.transform.position = new Vector3(11.5f, 0, 3);
        Host.Step();
        // Inside the out point the depth is 14, and its walls_0 hides lowWall while wall_1 shows
        // highWall.
        Assert.Equal(14f, rig.Hero.transform.position.z);
        Assert.False(low.activeSelf);
        Assert.True(high.activeSelf);
    }

    /// <summary>
    /// Seeded at 3, each layout puts one box and its rust on one side. Each state machine keeps
    /// exactly one child active, and rotations land on quarter or half turns.
    /// </summary>
    [Fact]
    public void E27_RandomLayoutsKeepBoxAndRustOnOneSideAndPickOneStateAndQuarterTurn()
    {
        CaraMove.rand = new System.Random(3);
        GameObject[] boxes = Enumerable.Range(0, 8).Select(i => Host.Prefab("box")).ToArray();
        GameObject rust = Host.Prefab("rust");
        StateMachine[] sms = new StateMachine[6];
        RandonRotation[] all = new RandonRotation[6], two = new RandonRotation[6];
        Host.Load(() =>
        {
            for (int i = 0; i < 6; i++)
            {
                RustyGroundLeftRight lr = Add<RustyGroundLeftRight>("lr" + i, 0, 10 * i);
                lr.left = Obj("l", -2, 10 * i); lr.left_1 = Obj("l1", -1, 10 * i);
                // Outer points at x plus or minus 2 and inner points at plus or minus 1, on row y
                // = 10i.
                lr.right = Obj("r", 2, 10 * i); lr.right_1 = Obj("r1", 1, 10 * i);
                lr.groud_rusty = rust; lr.ground_boxs = boxes;
                sms[i] = Add<StateMachine>("sm" + i);
                Children(sms[i].gameObject, 8, false);
                sms[i].gameObject.AddComponent<RandState>();
                all[i] = Add<RandonRotation>("all" + i);
                two[i] = Add<RandonRotation>("two" + i);
                two[i].type = RandonRotation.Type.two;
            }
        });
        Host.Step();
        GameObject[] b = Named("box(Clone)"), r = Named("rust(Clone)");
        // One box clone per layout (six in all). Each rust is at half its box's x, so both are on
        // the same side.
        Assert.Equal(6, b.Length);
        Assert.Equal(b.Select(g => g.transform.position.x / 2).ToArray(), r.Select(g => g.transform.position.x).ToArray());
        // Both sides occur across the six layouts.
        Assert.Equal(2, b.Select(g => g.transform.position.x).Distinct().Count());
        // Each state machine has exactly one of its eight hidden children active.
        Assert.All(sms, sm => Assert.Equal(1, Enumerable.Range(0, 8).Count(i => sm.transform.GetChild(i).gameObject.activeSelf)));
        Assert.All(all, a => Assert.Contains(System.Math.Round(a.transform.eulerAngles.z), new double[] { 0, 90, 180, 270 }));
        Assert.All(two, a => Assert.Contains(System.Math.Round(a.transform.eulerAngles.z), new double[] { 0, 180 }));
        // The six default rotations use more than two of the four angles.
        Assert.True(all.Select(a => System.Math.Round(a.transform.eulerAngles.z)).Distinct().Count() > 2);
    }

    /// <summary>
    /// Both maskControle children copy the parent sprite and follow its changes on the next step.
    /// The shadows show and turn only while a player is inside, and the skywalker swaps particle
    /// systems on exit.
    /// </summary>
    [Fact]
    public void E29_MasksCopyTheParentSpriteShadowsTurnAndSkywalkerSwitchesParticles()
    {
        Sprite a = new Sprite(), b = new Sprite();
        SpriteRenderer body = null;
        SpriteMask mask = null;
        SpriteRenderer copy = null;
        LongShadow toward = null, away = null;
        Skywalker sky = null;
        GameObject player = null;
        Host.Load(() =>
        {
            body = Add<SpriteRenderer>("body", 0, 20);
            body.sprite = a;
            mask = Add<SpriteMask>("mask", 0, 20, body.transform);
            mask.gameObject.AddComponent<maskControle>();
            copy = Add<SpriteRenderer>("copy", 0, 20, body.transform);
            // The copy uses type sprite, and the mask uses the default type.
            copy.gameObject.AddComponent<maskControle>()._type = maskControle.type.sprite;
            LongShadow Shadow(float y, LongShadow.Direction d)
            {
                LongShadow s = Add<LongShadow>("shadow", 0, y);
                Zone(s.gameObject.AddComponent<CircleCollider2D>()).radius = 3;
                s.spriteRenderer = s.gameObject.AddComponent<SpriteRenderer>();
                s.spriteRenderer.enabled = false;
                s.direction = d;
                return s;
            }
            toward = Shadow(0, LongShadow.Direction.down);
            away = Shadow(10, LongShadow.Direction.up);
            sky = ZoneOf<Skywalker>("sky", 30, 0, 2, 2);
            sky.particles = new[] { sky.gameObject.AddComponent<ParticleSystem>(), Child(sky.gameObject, "end").AddComponent<ParticleSystem>() };
            player = Body("Player", 50, 0);
        });
        Host.Step();
        Assert.Same(a, mask.sprite);
        body.sprite = b;
        Host.Step();
        Assert.Same(b, mask.sprite);
        Assert.Same(b, copy.sprite);
        MoveTo(player, 2, 0);
        Assert.True(toward.spriteRenderer.enabled);
        Host.Step();
        // The down shadow is lit on entry and turned to 270 a step later.
        Assert.Equal(270f, toward.transform.eulerAngles.z, 2);
        MoveTo(player, 2, 10); Host.Step();
        Assert.False(toward.spriteRenderer.enabled);
        // Moving away turns the down shadow off. The up shadow turns to 90 while its renderer
        // stays off.
        Assert.Equal(90f, away.transform.eulerAngles.z, 2);
        MoveTo(player, 30, 0);
        Assert.True(sky.particles[0].isPlaying);
        MoveTo(player, 50, 0);
        // Entering plays the first particle system, and leaving stops it and plays the end one.
        Assert.False(sky.particles[0].isPlaying);
        Assert.True(sky.particles[1].isPlaying && !away.spriteRenderer.enabled);
    }

    [Fact]
    public void E31_TipSpriteFollowsTheHoveredPreview()
    {
        Sprite[] sprites = { new Sprite(), new Sprite() };
        SpritRenderer tips = null;
        GameObject icon = null;
        Host.Load(() =>
        {
            tips = Add<SpritRenderer>("tips");
            tips.sprites = sprites;
            tips.SetTarget = tips.gameObject.AddComponent<SpriteRenderer>();
            MouseoverSprite m = Add<MouseoverSprite>("icon");
            m._tips = tips.gameObject; m._number = 1;
            icon = m.gameObject;
        });
        Host.Send(icon, "OnMouseEnter");
        // Hovering sets the target sprite to sprites[_number]; exit clears it to null.
        Assert.Same(sprites[1], tips.SetTarget.sprite);
        Host.Send(icon, "OnMouseExit");
        Assert.Null(tips.SetTarget.sprite);
    }

    /// <summary>
    /// Traces several timers: the glow restarts after a step despite the Play call in Load,
    /// SetVisible hides on the first or second step, particles stop after delayStop, SetUnvisible
    /// hides after its delay, and the lamps reach their asserted intensities.
    /// </summary>
    [Fact]
    public void E30_SpawnTimersHideStopFadeAndLight()
    {
        GameObject hideMe = null, now = null, later = null;
        ParticleSystem ps = null, glow = null;
        Light pulse = null, tractor = null;
        SpriteRenderer fade = null;
        Host.Load(() =>
        {
            SetUnvisible su = Add<SetUnvisible>("timer");
            su.delay = 0.5f; su.visible = false; su.gameObjects = new[] { hideMe = Obj("hint") };
            now = Add<SetVisible>("now").gameObject;
            later = Add<SetVisible>("later").gameObject;
            later.GetComponent<SetVisible>().later = true;
            particle_controle pc = Add<particle_controle>("sparks");
            pc.ps = ps = pc.gameObject.AddComponent<ParticleSystem>();
            ps.Play(); pc.delayStop = 0.3f;
            lightControle lc = Add<lightControle>("lamp");
            lc._light = pulse = lc.gameObject.AddComponent<Light>(); lc.CD = 2;
            lc._particleSystem = glow = lc.gameObject.AddComponent<ParticleSystem>();
            glow.Play();
            lightFortractor lf = Add<lightFortractor>("tractorLamp");
            lf._light = tractor = lf.gameObject.AddComponent<Light>();
            areaApair ap = Add<areaApair>("area");
            ap.sprenderer = fade = ap.gameObject.AddComponent<SpriteRenderer>();
        });
        // Just after loading the glow is not playing, despite the Play call in Load.
        Assert.False(glow.isPlaying);
        Host.Step();
        Assert.True(glow.isPlaying);
        Assert.False(now.activeSelf);
        Assert.True(later.activeSelf);
        Host.Step();
        // now hides on the first step; later hides one step afterwards.
        Assert.False(later.activeSelf);
        Host.Run(0.3f);
        // Sparks stop after delayStop 0.3.
        Assert.False(ps.isPlaying);
        Host.Run(0.16f);
        Assert.Equal(0.05f, fade.color.a, 4);
        // About 0.5 s in: fade alpha is 0.05 and the hint is hidden.
        Assert.False(hideMe.activeSelf);
        Host.Run(1.5f);
        Assert.Equal(0.25f, pulse.intensity, 3);
        Assert.Equal(1f, tractor.intensity);
        Host.Run(3.02f);
        // tractor stays at 1 after 1.5 s more and reaches 15 after another 3.02 s.
        Assert.Equal(15f, tractor.intensity, 3);
    }

    /// <summary>
    /// Direct handler calls: gloss boost then restore, sprite resize, animator toggle, an x-lock
    /// that follows a target's y, and a widening line that ends disabled with its width reset.
    /// </summary>
    [Fact]
    public void E30_HandlersPulseGlossResizeToggleLockAndDrawALine()
    {
        Material mat = new Material();
        mat.SetFloat(Shader.PropertyToID("_Glossiness"), 0.5f);
        shaderControle shine = null;
        SizeChange size = null;
        animatorControle anim = null;
        lockRowCol lockX = null;
        LineControle line = null;
        GameObject target = null;
        Host.Load(() =>
        {
            shine = Add<shaderControle>("shine");
            shine._material = mat; shine._smoothness = 0.3f; shine.delay = 0.2f;
            size = Add<SizeChange>("bullet");
            size.spriteRenderer = size.gameObject.AddComponent<SpriteRenderer>();
            anim = Add<animatorControle>("anim");
            anim.gameObject.AddComponent<Animator>();
            lockX = Add<lockRowCol>("lock", 5, 5);
            lockX._LOckType = lockRowCol.Type.x;
            line = Add<LineControle>("line", 0, 3);
            line.gameObject.AddComponent<LineRenderer>().positionCount = 2;
            target = Obj("target", 1, 2);
        });
        Host.Step();
        int id = Shader.PropertyToID("_Glossiness");
        shine.Transform_Smoothness();
        // Transform_Smoothness adds _smoothness: 0.5 + 0.3 = 0.8. After delay 0.2 it is back to
        // 0.5.
        Assert.Equal(0.8f, mat.GetFloat(id), 4);
        size.ChangeSize(3);
        Assert.Equal(new Vector2(3, 3), size.spriteRenderer.size);
        anim.AnimatorEnable(false);
        Assert.False(anim.GetComponent<Animator>().enabled);
        Host.Step();
        Assert.Equal(new Vector3(5, 5, 0), lockX.transform.position);
        lockX.StartLock(target);
        LineRenderer lr = line.GetComponent<LineRenderer>();
        line.StartDraw(target.transform, 2f);
        Assert.Equal(new Vector3(1, 2, 0), lr.GetPosition(1));
        Host.Step();
        // The x lock keeps its own x 5 and takes the target's y 2.
        Assert.Equal(new Vector3(5, 2, 0), lockX.transform.position);
        // The line's end is the target at once; its start is set to its own (0,3) on the next
        // step.
        Assert.Equal(new Vector3(0, 3, 0), lr.GetPosition(0));
        Host.Run(0.2f);
        Assert.Equal(0.5f, mat.GetFloat(id), 4);
        // Width with StartDraw(target, 2): 1.4 at 0.2 s and 2 at 0.6 s. After 2.1 s more the line
        // is disabled with width back to 1.
        Assert.Equal(1.4f, lr.widthMultiplier, 3);
        Host.Run(0.4f);
        Assert.Equal(2f, lr.widthMultiplier, 3);
        Host.Run(2.1f);
        Assert.False(lr.enabled);
        Assert.Equal(1f, lr.widthMultiplier, 3);
    }

    /// <summary>
    /// Followers snap to their leader or holder. The turners set rotations from their parents or
    /// the camera. OnBecameInvisible destroys, spawning any after-destroy prefab at once, and a
    /// follower dies with its leader.
    /// </summary>
    [Fact]
    public void E30_FollowersTurnersAndOffscreenCleanup()
    {
        GameObject after = Host.Prefab("after");
        Follow follow = null, pinned = null;
        GameObject leader = null, tilt = null, spin = null, face = null, gone = null, plain = null;
        Host.Load(() =>
        {
            Obj("Main Camera").AddComponent<Camera>().tag = "MainCamera";
            leader = Obj("leader", 3, 4);
            follow = Add<Follow>("follower");
            follow._gameobjectBornThis = leader;
            // Spawned at (7,7), pinned is expected at its holder's (2,2) after a step.
            pinned = Add<Follow>("pinned", 7, 7, Obj("holder", 2, 2).transform);
            pinned._FollowSelforTarget = true;
            tilt = Add<RorationChangiing>("tilt", 5).gameObject;
            GameObject grand = Obj("grand");
            grand.transform.rotation = Quaternion.Euler(0, 0, 90);
            // spin's grandparent is turned 90 degrees, and its particle start rotation is expected
            // to be -pi/2.
            spin = Child(Child(grand, "parent"), "spin");
            spin.AddComponent<ParticleSystem>();
            spin.AddComponent<TurnAround>();
            face = Add<LookAtCamera>("face").gameObject;
            face.transform.rotation = Quaternion.Euler(0, 0, 45);
            gone = Add<BecameInvisible>("bullet", 9).gameObject;
            gone.AddComponent<DestoryThis>()._prefabAfterDestory = after;
            // The long delay shows that the (9,0,0) spawn comes from OnBecameInvisible, not from
            // the timer.
            gone.GetComponent<DestoryThis>().destoryDelay = 99;
            plain = Add<BecameInvisible>("plain").gameObject;
        });
        Host.Step();
        Assert.Equal(leader.transform.position, follow.transform.position);
        Assert.Equal(new Vector3(2, 2, 0), pinned.transform.position);
        Assert.Equal(15f, tilt.transform.localEulerAngles.y, 3);
        Assert.Equal(-Mathf.PI / 2, spin.GetComponent<ParticleSystem>().main.startRotation.constant, 3);
        Assert.Equal(Quaternion.identity, face.transform.rotation);
        Host.Send(gone, "OnBecameInvisible");
        Host.Send(plain, "OnBecameInvisible");
        Object.Destroy(leader);
        Host.Step(); Host.Step();
        Assert.Equal(new Vector3(9, 0, 0), Clone("after").transform.position);
        // Both invisible objects are destroyed, and the follower is gone once its leader is
        // destroyed.
        Assert.True(gone == null && plain == null && follow == null);
    }
}
