/*
 * These tests build small stage scenes from Stage helpers and drive them step by step or in timed
 * runs to check stage mechanics. They cover spawn and area timers, clocks, spawner zones, colour
 * tiles, plate puzzles, patrols, melting ground, camera zones, sprite copies, consoles, chain
 * lightning, role counters, pull fields, missiles, ice, elevators and camera switching. Timing is
 * checked as step counts from StepsUntil or as spans between two run lengths. Destroyed objects
 * are detected through Unity's overloaded == null.
 */
using System.Linq;
using Pixelplacement;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stage;

public class StageTests : World
{
    [Fact]
    public void E20_TriggersSpawnsRotatedSquareAndLimitAreaStopsAfterTwoEntries()
    {
        GameObject square = Host.Prefab("square");
        Triggers t = null;
        AreaCoundDownLimit area = null;
        GameObject thing = null;
        Host.Load(() =>
        {
            t = Add<Triggers>("Triggers");
            t.timelines = 1; t.rotasion = 45; t.squarePrefab = square;
            area = Add<AreaCoundDownLimit>("area", 20);
            area.Collider2D = Zone(area.gameObject.AddComponent<CircleCollider2D>());
            area.ParticleSystem = area.gameObject.AddComponent<ParticleSystem>();
            area.ParticleSystem.Play();
            area.coundDown = 0.2f; area.limitTimes = 2;
            area.destoryThing = thing = Child(area.gameObject, "thing");
            // A Crew body placed on the area keeps it counting; after two entries at a 0.2 s
            // countdown, 0.5 s is enough to shut the area down.
            Body("Crew", 20, 0);
        });
        // The rotated square has to appear between steps 50 and 52, after which the Triggers
        // component is gone.
        Assert.InRange(StepsUntil(() => Named("square(Clone)").Length > 0), 50, 52);
        Assert.Equal(45f, Named("square(Clone)")[0].transform.eulerAngles.z, 3);
        Assert.True(t == null);
        Host.Run(0.5f);
        Assert.False(area.Collider2D.enabled);
        Assert.False(area.ParticleSystem.isPlaying);
        // Once the limit is reached, the collider is off, the particles have stopped and the
        // linked child is destroyed.
        Assert.True(thing == null);
    }

    [Fact]
    public void E20_DeltaTimeAreaPulsesLimitTimesOrForeverFrom99()
    {
        AreaCoundDownDeltaTime Make(int limit, float x)
        {
            var a = Add<AreaCoundDownDeltaTime>("pulse", x);
            a.CircleCollider2D = Zone(a.gameObject.AddComponent<CircleCollider2D>());
            a.coundDown = 0.2f; a.limitTimes = limit;
            return a;
        }
        AreaCoundDownDeltaTime two = null, always = null;
        Host.Load(() => { two = Make(2, 0); always = Make(99, 10); });
        Host.Run(0.6f);
        bool twoOn = false, alwaysOn = false;
        // The results are OR-ed over 15 steps, so a pulse lasting a single step still counts;
        // limit 2 stays quiet after 0.6 s while 99 keeps pulsing.
        for (int i = 0; i < 15; i++) { Host.Step(); twoOn |= two.CircleCollider2D.enabled; alwaysOn |= always.CircleCollider2D.enabled; }
        Assert.False(twoOn);
        Assert.True(alwaysOn);
    }

    [Fact]
    public void E21_ClockShowsNameWarnsAtTwoSecondsAndGoesAtThree()
    {
        GameObject clock = Host.Prefab("clock");
        iconCoundDown icon = clock.AddComponent<iconCoundDown>();
        GameObject warn = Child(clock, "warn"), areaObj = Child(clock, "area"), times = Child(clock, "times"), label = Child(clock, "label");
        areaObj.AddComponent<AreaCoundDown>().animator = areaObj.AddComponent<Animator>();
        times.AddComponent<timesCoundDown>().timesUp = times.AddComponent<Image>();
        label.AddComponent<Text>();
        // The order warn, area, times, label matters, because the assertions find these children
        // by name.
        icon.GameObject = new[] { warn, areaObj, times, label };
        CreatAnyUI ui = null;
        Host.Load(() =>
        {
            ui = Add<CreatAnyUI>("ui", 0, 0, Obj("Crew").transform);
            ui._hpBar = false; ui._clock = true; ui.GameObject = new GameObject[] { null, clock };
            // The two slots sit at (1, 2) and (-1, 2) under the UI.
            Child(ui.gameObject, "s1", 1, 2); Child(ui.gameObject, "s2", -1, 2);
        });
        Host.Step();
        // DeleteLastClock is called with no clock yet, to check that it is harmless.
        ui.DeleteLastClock();
        ui.SetClocks(1, 3, "Dig");
        GameObject c = Named("clock(Clone)").Single();
        Assert.Equal(ui.transform, c.transform.parent);
        // SetClocks(1, ...) must parent the clone to the UI at the (1, 2) slot.
        Assert.Equal(new Vector3(1, 2, 0), c.transform.localPosition);
        Host.Step();
        Assert.Equal("Dig", c.transform.Find("label").GetComponent<Text>().text);
        // The + 1 adds back the Step already taken after the label check, so the warn appears 100
        // to 102 steps after the first step; the clock then goes 48 to 51 steps later.
        Assert.InRange(StepsUntil(() => c.transform.Find("warn").gameObject.activeSelf) + 1, 100, 102);
        Assert.InRange(StepsUntil(() => c == null), 48, 51);
        ui.SetClocks(2, 3, "Roll");
        Host.Step();
        // A clock that has only just been set is removed by DeleteLastClock.
        ui.DeleteLastClock();
        Host.Step();
        Assert.Empty(Named("clock(Clone)"));
    }

    [Fact]
    public void E22_AlwaysCreaterSpawnsInTurnWhileThePlayerStaysAndStopsAtLoopTimes()
    {
        GameObject fx = Host.Prefab("fx");
        AlwaysCreater ac = null;
        GameObject player = null;
        Host.Load(() =>
        {
            ac = Add<AlwaysCreater>("zone");
            Zone(ac.gameObject.AddComponent<BoxCollider2D>()).size = new Vector2(4, 4);
            // The three children sit at x 0, 1 and 2, and are used as spawn points in turn.
            Children(ac.gameObject, 3);
            ac.effects = new[] { fx }; ac.loop_times = 3;
            player = Body("Player", 10, 0);
        });
        Host.Step();
        // Entering the zone spawns the first effect at once.
        MoveTo(player, 0, 0);
        Assert.Single(Named("fx(Clone)"));
        Host.Run(1.25f);
        Assert.Equal(2, Named("fx(Clone)").Length);
        Host.Run(1.25f);
        // Each further 1.25 s adds the next effect, with positions following child order, until
        // loop_times reaches 3.
        Assert.Equal(new float[] { 0, 1, 2 }, Named("fx(Clone)").Select(f => f.transform.position.x).ToArray());
        Host.Run(1.25f);
        Assert.Equal(3, Named("fx(Clone)").Length);
        // Leaving the zone removes every spawned effect.
        MoveTo(player, 10, 0);
        Assert.Empty(Named("fx(Clone)"));
    }

    /// <summary>
    /// The tiles are collected from the board and one step is taken before any test acts on them.
    /// </summary>
    static CandysControle Candies(out Candy[] tiles)
    {
        CandysControle ctl = null;
        Host.Load(() => ctl = Stage.Candys());
        tiles = ctl.Candys.Select(c => c.GetComponent<Candy>()).ToArray();
        Host.Step();
        return ctl;
    }

    /// <summary>
    /// A small colorChange trigger that changes the colour of the tile it lands on.
    /// </summary>
    static GameObject Hitbox(float x, float y)
    {
        GameObject hit = Obj("hit", x, y);
        hit.AddComponent<colorChange>();
        Zone(hit.AddComponent<CircleCollider2D>()).radius = 0.2f;
        return hit;
    }

    [Fact]
    public void E23_ThreeSameColoursInARowFireAndTwoDoNot()
    {
        CandysControle ctl = Candies(out Candy[] tiles);
        int[] layout = new int[16];
        // Tile n sits at x = n % 4 * 2 and y = (-n) / 4 * 2, so tile 8 is at (0, -4) and tile 9 at
        // (2, -4).
        layout[0] = layout[1] = 1; layout[2] = 2; layout[8] = 1; layout[9] = 2;
        ctl.SetColors(layout);
        // The hitboxes land on tile 2 at (4, 0) and tile 9 at (2, -4); row 0 then gets three
        // matching tiles (0 to 2), while the bottom pair 8 and 9 do not.
        Hitbox(4, 0); Hitbox(2, -4);
        Host.Step();
        int Nones(int n) => tiles[n].GetComponent<Animator>().TriggerLog.Count(s => s == "none");
        int steps = StepsUntil(() => tiles[0].GetComponent<BoxCollider2D>().enabled);
        Assert.InRange(steps, 26 + 100, 26 + 102);
        // The matched tiles receive a second "none" trigger and switch their colliders on, while
        // the others get only the one.
        foreach (int n in new[] { 0, 1, 2 }) { Assert.Equal(2, Nones(n)); Assert.True(tiles[n].GetComponent<BoxCollider2D>().enabled); }
        foreach (int n in new[] { 3, 8, 9 }) Assert.Equal(1, Nones(n));
        Assert.Contains(tiles[0]._particleSystem.Skip(2).Take(2), p => p.isPlaying);
        // The colliders switch off again within 0.16 s.
        Host.Run(0.16f);
        Assert.False(tiles[0].GetComponent<BoxCollider2D>().enabled);
    }

    static Puzzle Plates(out PuzzleLayer[] plates, out GameObject player, GameObject hero = null)
    {
        Puzzle pz = null;
        PuzzleLayer[] made = new PuzzleLayer[3];
        GameObject p = null;
        Host.Load(() =>
        {
            pz = Add<Puzzle>("Puzzle");
            Zone(pz.gameObject.AddComponent<BoxCollider2D>()).size = new Vector2(20, 4);
            pz.gameObject.AddComponent<AudioSource>();
            pz.audioClips = new[] { new AudioClip(), new AudioClip() };
            pz.answers = new[] { 2, 1, 3 };
            pz.clear = pz.gameObject.AddComponent<ParticleSystem>();
            pz.stateMachine = Add<StateMachine>("door");
            Children(pz.stateMachine.gameObject, 2);
            for (int i = 0; i < 3; i++)
            {
                // Plate n is numbered n and placed at x = n * 3 - 6, so plates 1, 2 and 3 sit at
                // -3, 0 and 3, and answers expects 2, 1, 3.
                PuzzleLayer l = made[i] = Add<PuzzleLayer>("plate" + (i + 1), i * 3 - 3, 0, pz.transform);
                l.number = i + 1;
                l.gameObject.AddComponent<StateMachine>();
                Children(l.gameObject, 3);
                l.gameObject.AddComponent<AudioSource>();
                Zone(l.gameObject.AddComponent<BoxCollider2D>());
            }
            pz.puzzleLayers = made;
            p = hero ?? Body("Player", 0, 10);
        });
        // The player is moved after loading, so a supplied hero also starts at (0, 10), outside
        // every plate.
        p.transform.position = new Vector3(0, 10, 0);
        plates = made;
        player = p;
        Host.Step();
        return pz;
    }

    /// <summary>
    /// Returns the index of the first active child among three; it throws if none is active.
    /// </summary>
    static int State(Component sm) { return Enumerable.Range(0, 3).First(i => sm.transform.GetChild(i).gameObject.activeSelf); }

    [Fact]
    public void E24_WrongOrderKeepsTheMatchedStartAndReArmsTheRestAfterOneAndAHalfSeconds()
    {
        Puzzle pz = Plates(out PuzzleLayer[] plates, out GameObject player);
        foreach (int n in new[] { 2, 3, 1 }) { MoveTo(player, n * 3 - 6, 0); MoveTo(player, 0, 10); }
        // Stepping in the order 2, 3, 1 leaves plate 2, the correct opener, in state 2, resets the
        // others and plays one sound.
        Assert.Equal(new[] { 0, 2, 0 }, plates.Select(State).ToArray());
        Assert.Equal(1, pz.GetComponent<AudioSource>().playCount);
        MoveTo(player, 3, 0);
        Assert.Equal(0, State(plates[2]));
        MoveTo(player, 0, 10);
        // After 1.5 s the unmatched plates are re-armed while plate 2 stays disabled.
        Host.Run(1.5f);
        Assert.True(plates[0].GetComponent<BoxCollider2D>().enabled);
        Assert.False(plates[1].GetComponent<BoxCollider2D>().enabled);
        // Completing the order with 1 and 3 solves the puzzle and destroys every plate.
        foreach (int n in new[] { 1, 3 }) { MoveTo(player, n * 3 - 6, 0); MoveTo(player, 0, 10); }
        Assert.True(pz.clear.isPlaying);
        Assert.True(plates.All(p => p == null));
    }

    [Fact]
    public void E26_PatrolReachesTheEndWaitsAndComesBack()
    {
        GameObject box = null;
        Host.Load(() =>
        {
            PatroControle pc = Add<PatroControle>("patrol");
            pc.end = Obj("end", 5); pc.trarget = box = Obj("box");
        });
        // The box must reach x 5 within 245 to 251 steps, wait there at least 0.5 s and be moving
        // back by 0.6 s.
        Assert.InRange(StepsUntil(() => box.transform.position == new Vector3(5, 0, 0)), 245, 251);
        Host.Run(0.5f);
        Assert.Equal(5f, box.transform.position.x);
        Host.Run(0.1f);
        Assert.True(box.transform.position.x < 5f);
    }

    [Fact]
    public void E26_TriggerPatrolMovesOnePointPerCall()
    {
        PatroControle pc = null;
        Host.Load(() =>
        {
            pc = Add<PatroControle>("lift");
            pc._type = PatroControle.Type.trigger; pc.speed = 10;
            pc.trarget = Obj("box");
            pc.points = new[] { Obj("a", 2), Obj("b", 2, 2) };
        });
        Host.Run(1f);
        // A trigger-type patrol stays put until it is called.
        Assert.Equal(Vector3.zero, pc.trarget.transform.position);
        // Each StartMoveing advances exactly one point: first to a at (2, 0), then to b at (2, 2).
        pc.StartMoveing();
        Host.Run(1f);
        Assert.Equal(new Vector3(2, 0, 0), pc.trarget.transform.position);
        pc.StartMoveing();
        Host.Run(1f);
        Assert.Equal(new Vector3(2, 2, 0), pc.trarget.transform.position);
    }

    [Fact]
    public void E27_RustyGroundMeltsOnceInThreeSteps()
    {
        GameObject fx = Host.Prefab("melt");
        RustyGround rg = null;
        GameObject player = null;
        Host.Load(() =>
        {
            rg = Add<RustyGround>("rusty");
            Zone(rg.gameObject.AddComponent<BoxCollider2D>());
            rg.stateMachine = Add<StateMachine>("look");
            Children(rg.stateMachine.gameObject, 4);
            rg.effect = fx;
            player = Body("Player", 5, 0);
        });
        Host.Step();
        // Entering the ground sets state 1 and disables its own collider.
        MoveTo(player, 0, 0);
        Assert.Equal(1, State4(rg.stateMachine));
        Assert.False(rg.GetComponent<BoxCollider2D>().enabled);
        Host.Run(1.98f);
        Assert.Equal(1, State4(rg.stateMachine));
        // State 2 and one melt effect arrive between 1.98 s and 2.02 s, and state 3 follows 0.16 s
        // later.
        Host.Run(0.04f);
        Assert.Equal(2, State4(rg.stateMachine));
        Assert.Single(Named("melt(Clone)"));
        Host.Run(0.16f);
        Assert.Equal(3, State4(rg.stateMachine));
        MoveTo(player, 5, 0); MoveTo(player, 0, 0);
        // Even with the collider switched back on by hand, a second entry neither melts again nor
        // spawns another effect.
        rg.GetComponent<BoxCollider2D>().enabled = true;
        Host.Run(2.5f);
        Assert.Equal(3, State4(rg.stateMachine));
        Assert.Single(Named("melt(Clone)"));
    }

    /// <summary>
    /// Same as State, but over four children.
    /// </summary>
    static int State4(Component sm) { return Enumerable.Range(0, 4).First(i => sm.transform.GetChild(i).gameObject.activeSelf); }

    [Fact]
    public void E27_RustyControlePutsDefaultsOnTheBuffersAndShuffledGroundsOnTheRest()
    {
        GameObject[] Prefabs(string n, int k) => Enumerable.Range(0, k).Select(i => Host.Prefab(n + i)).ToArray();
        GameObject[] grounds = Prefabs("g", 3), boxes = Prefabs("b", 8);
        GameObject def = Host.Prefab("def");
        Host.Load(() =>
        {
            RustyGroundcontrole rc = Add<RustyGroundcontrole>("grounds");
            // The seven children sit at x 0 to 6; with buffers 2, the first two get the default
            // ground.
            Children(rc.gameObject, 7);
            rc.grounds = grounds; rc.ground_default = def; rc.ground_boxs = boxes; rc.buffers = 2;
        });
        Host.Step();
        Assert.Equal(new float[] { 0, 1 }, Named("def(Clone)").Select(g => g.transform.position.x).ToArray());
        GameObject[] gs = Host.Objects.Where(o => o.name.StartsWith("g") && o.name.EndsWith("(Clone)")).ToArray();
        Assert.Equal(new float[] { 2, 3, 4, 5, 6 }, gs.Select(g => g.transform.position.x).ToArray());
        // The five ground clones sit at x 2 to 6; the first three differ and the fourth repeats
        // the first.
        Assert.Equal(gs[0].name, gs[3].name);
        Assert.Equal(3, gs.Take(3).Select(g => g.name).Distinct().Count());
        // Exactly three box clones are expected.
        Assert.Equal(3, Host.Objects.Count(o => o.name.StartsWith("b") && o.name.EndsWith("(Clone)")));
    }

    [Fact]
    public void E28_CameraZoneWithoutVcamTweensTheCameraHidesAndShows()
    {
        GameObject cam = null, vcam = null, hidden = null, shown = null, player = null;
        Host.Load(() =>
        {
            cam = Obj("Main Camera", 0, 0);
            vcam = Obj("vcam");
            cam.AddComponent<MoveCamera>().cinemachines = new[] { vcam };
            CameraMove zone = Add<CameraMove>("zone", 10, 5);
            Zone(zone.gameObject.AddComponent<BoxCollider2D>());
            zone.hideOjs = new[] { hidden = Obj("wall") };
            // The enemies child starts inactive and should be shown on entry, while the wall is
            // hidden.
            shown = Child(zone.gameObject, "enemies", 10, 5, false);
            player = Body("Player", 0, 0);
        });
        Host.Step();
        MoveTo(player, 10, 5);
        Assert.False(vcam.activeSelf);
        Assert.False(hidden.activeSelf);
        Assert.True(shown.activeSelf);
        // Right after entry the vcam is off and the camera has not yet arrived; within 0.24 s it
        // reaches (10, 5, 0).
        Assert.NotEqual(new Vector3(10, 5, 0), cam.transform.position);
        Host.Run(0.24f);
        Assert.Equal(new Vector3(10, 5, 0), cam.transform.position);
    }

    [Fact]
    public void E29_HurtFlashCopiesTheParentSpriteForItsDelayAndShadowOffsets()
    {
        Expected.Add("spriteShadow.Awake");
        Sprite a = new Sprite(), b = new Sprite();
        SpriteRenderer body = null, flash = null, shade = null;
        Host.Load(() =>
        {
            body = Add<SpriteRenderer>("enemy", 10);
            body.sprite = a;
            flash = Add<SpriteRenderer>("flash", 10, 0, body.transform);
            flash.enabled = false;
            flash.gameObject.AddComponent<Behurt>();
            shade = Add<SpriteRenderer>("shadow", 10, 0, body.transform);
            spriteShadow s = shade.gameObject.AddComponent<spriteShadow>();
            s._width = 3;
            // A shadow on an object with no parent loses its spriteShadow component, while the
            // object itself is kept.
            Add<SpriteRenderer>("lone").gameObject.AddComponent<spriteShadow>();
        });
        Host.Step();
        // The shadow copies the parent sprite and is expected at x 9 for a parent at x 10 with
        // _width 3.
        Assert.Equal(new Vector3(9, 0, 0), shade.transform.position);
        Assert.Same(a, shade.sprite);
        Assert.Null(Named("lone")[0].GetComponent<spriteShadow>());
        Assert.Single(Named("lone"));
        flash.GetComponent<Behurt>().ShowBehurt();
        Assert.True(flash.enabled);
        Assert.Same(a, flash.sprite);
        body.sprite = b;
        Host.Step();
        // While the flash shows, it keeps copying the body's current sprite.
        Assert.Same(b, flash.sprite);
        // The + 1 adds back the Step taken after the sprite swap, so the flash lasts 7 to 8 steps.
        Assert.InRange(StepsUntil(() => !flash.enabled) + 1, 7, 8);
    }

    [Fact]
    public void E30_ConsoleShowsInTurnScaleTweensAndAnimatorSwitchesAtItsCount()
    {
        GameObject[] waves = null;
        scaleChange sc = null;
        AnimatorChange ac = null;
        Host.Load(() =>
        {
            consoleControle cc = Add<consoleControle>("console");
            cc._delay = 1;
            cc._wave = waves = Children(cc.gameObject, 3, false);
            sc = Add<scaleChange>("grow");
            sc.duration = 3; sc.x = sc.y = sc.z = 2;
            ac = Add<AnimatorChange>("count");
            ac.animator = ac.gameObject.AddComponent<Animator>();
            ac._coundLimit = 3; ac._animatorKeyWord = "go";
        });
        Host.Step();
        // One step shows the first wave; each 1 s delay then shows the next.
        Assert.Equal(new[] { true, false, false }, waves.Select(w => w.activeSelf).ToArray());
        Host.Run(0.98f);
        Assert.Equal(Vector3.one, sc.transform.localScale);
        Host.Step();
        Assert.Equal(new[] { true, true, false }, waves.Select(w => w.activeSelf).ToArray());
        Host.Run(1f);
        Assert.True(waves[2].activeSelf);
        // The scale is still exactly 1 at 0.98 s, partway between 1 and 2 a second later, and at 2
        // after another second.
        Assert.True(sc.transform.localScale.x > 1f && sc.transform.localScale.x < 2f);
        Host.Run(1f);
        Assert.Equal(new Vector3(2, 2, 2), sc.transform.localScale);
        ac.SetCoundDown(); ac.SetCoundDown();
        Assert.False(ac.animator.GetBool("go"));
        // The bool is set only on the third call, matching _coundLimit 3.
        ac.SetCoundDown();
        Assert.True(ac.animator.GetBool("go"));
    }

    [Fact]
    public void E31_PreviewPlaysItsTriggerAndFlashSlidesTheBolt()
    {
        GameObject strike = Host.Prefab("strike");
        playAnimation pa = null;
        Flash flash = null;
        Host.Load(() =>
        {
            pa = Add<playAnimation>("preview");
            pa.gameObject.AddComponent<Image>();
            pa.animator = pa.gameObject.AddComponent<Animator>();
            pa.spriteRenderer = pa.gameObject.AddComponent<SpriteRenderer>();
            flash = Add<Flash>("Flash");
            GameObject bolt = Obj("bolt", 0, 3);
            bolt.AddComponent<AudioSource>();
            flash.gameObjects = new[] { bolt, Obj("from", -5, 1), Obj("to", 5, 1), strike };
        });
        // Stop hides the sprite renderer; Play(8) followed by Play(99) must show it and leave the
        // trigger log "sp13", "idle".
        pa.Stop();
        Assert.False(pa.spriteRenderer.enabled);
        pa.Play(8);
        pa.Play(99);
        Assert.True(pa.spriteRenderer.enabled && pa.GetComponent<Image>().enabled);
        Assert.Equal(new[] { "sp13", "idle" }, pa.animator.TriggerLog);
        // Start_ jumps the bolt to "from", spawns the strike at the given point and plays the
        // sound once; within 0.16 s the bolt reaches "to".
        Flash.instance.Start_(new Vector3(2, 2, 0));
        Assert.Equal(new Vector3(-5, 1, 0), flash.gameObjects[0].transform.position);
        Assert.Equal(new Vector3(2, 2, 0), Named("strike(Clone)").Single().transform.position);
        Assert.Equal(1, flash.gameObjects[0].GetComponent<AudioSource>().playCount);
        Host.Run(0.16f);
        Assert.Equal(new Vector3(5, 1, 0), flash.gameObjects[0].transform.position);
    }

    [Fact]
    public void E16_ChainLightningHitsTheStartThenEachTargetLastFoundFirst()
    {
        HeroRig rig = new HeroRig();
        RustyBox a = null, b = null, c = null, far = null;
        // Every foe has 1000 HP; a, b and c lie close together, while far is 20 units away.
        Host.Load(() => { a = Foe("Crew", 10, 0); b = Foe("Boss", 11, 1); c = Foe("Egg", 9, -1); far = Foe("Crew", 30, 0); });
        Host.Step();
        GameObject prefab = rig.Move.attackEffect[20];
        ChainLightning cl = Object.Instantiate(prefab, a.transform.position, Quaternion.identity).GetComponent<ChainLightning>();
        cl.Setdamage(100, false, a.gameObject);
        Host.Run(0.24f);
        // No damage lands during the first 0.24 s; the next step takes 100 from the start target
        // alone.
        Assert.Equal(1000, a.InfactHP);
        Host.Step();
        Assert.Equal(900, a.InfactHP);
        Assert.Equal(new[] { 1000, 1000 }, new[] { b.InfactHP, c.InfactHP });
        Host.Run(0.82f);
        // After another 0.82 s, a has been hit twice, b and c once each, far not at all, and the
        // lightning is gone.
        Assert.Equal(new[] { 800, 900, 900, 1000 }, new[] { a.InfactHP, b.InfactHP, c.InfactHP, far.InfactHP });
        Assert.True(cl == null);
        ChainLightning empty = Object.Instantiate(prefab, new Vector3(60, 0, 0), Quaternion.identity).GetComponent<ChainLightning>();
        // Started away from everything, a chain lightning destroys itself within 0.26 s without
        // hitting far.
        empty.Setdamage(100, false, far.gameObject);
        Host.Run(0.26f);
        Assert.True(empty == null);
        Assert.Equal(1000, far.InfactHP);
    }

    /// <summary>
    /// Counts log lines from the bear role, so a firing can be seen without reading any state.
    /// </summary>
    static int Bears() { return Debug.Messages.Count(m => m.Contains("_counta_Bear_Role=")); }

    [Fact]
    public void E17_BearRoleFiresOnceOnTheFourthHitAndNotWhenOff()
    {
        HeroRig rig = new HeroRig();
        CountaOnTrigger Role(int role, float x)
        {
            GameObject box = HeroRig.Hitbox("claw", typeof(CountaOnTrigger));
            box.GetComponent<CircleCollider2D>().radius = 3;
            box.GetComponent<CountaOnTrigger>().number_role = role;
            return Object.Instantiate(box, new Vector3(x, 0, 0), Quaternion.identity).GetComponent<CountaOnTrigger>();
        }
        // The five foes alternate between x 20 and 21 at y 0 to 4, so all of them lie within the
        // radius of 3 around (20, 1.5).
        Host.Load(() => { for (int i = 0; i < 5; i++) Foe("Crew", 20 + i % 2, i); });
        Host.Step();
        CountaOnTrigger bear = Role(14, 40);
        Host.Step();
        MoveTo(bear.gameObject, 20, 1.5f);
        // Sweeping over all five fires the role once; leaving and coming back does not fire it
        // again.
        Assert.Equal(1, Bears());
        MoveTo(bear.gameObject, 40, 0); MoveTo(bear.gameObject, 20, 1.5f);
        Assert.Equal(1, Bears());
        Role(100, 20.5f);
        // A different role number, and role 14 with RoleAble switched off, both add nothing.
        rig.Move.RoleAble[14] = false;
        Role(14, 20.5f);
        Host.Run(0.1f);
        Assert.Equal(1, Bears());
    }

    [Fact]
    public void E17_DamageCountDealsHalfTheHpLostAfterItsDelay()
    {
        HeroRig rig = new HeroRig();
        RustyBox foe = null, guarded = null;
        Host.Load(() => { foe = Foe("Boss", 10, 0, 4000); guarded = Foe("Boss", -10, 0, 4000); });
        Host.Step();
        GameObject count = Host.Prefab("musou");
        DamageCount dc = count.AddComponent<DamageCount>();
        dc.delayTime = 2;
        dc.ps = Child(count, "ps").AddComponent<ParticleSystem>();
        dc.ps.gameObject.AddComponent<AudioSource>();
        Object.Instantiate(count, foe.transform);
        Object.Instantiate(count, guarded.transform);
        Host.Step();
        foe.BeHurt(2000, hurtEffect: false);
        guarded.BeHurt(2000, hurtEffect: false);
        // Protection is turned on only after the hurt, so the delayed damage is what it blocks.
        guarded.beProtected = true;
        Host.Run(1.98f);
        Assert.Equal(2000, foe.InfactHP);
        Host.Step();
        // At 1.98 s nothing has happened yet; on the next step the foe loses 1000, half of the
        // 2000 it lost.
        Assert.Equal(1000, foe.InfactHP);
        Assert.Equal(2000, guarded.InfactHP);
    }

    [Fact]
    public void E18_PullFieldDrawsAnIdleCrewButNotAnAttackingOrProtectedOne()
    {
        Crew Idle(float y, bool attacking, bool guarded)
        {
            Crew c = Body("Crew", 8, y).AddComponent<Crew>();
            // The Crew component is disabled so that only the pull field moves the bodies.
            c.enabled = false; c.attacking = attacking; c.beProtected = guarded;
            return c;
        }
        Crew idle = null, busy = null, safe = null;
        Host.Load(() =>
        {
            Attack_Effect_Acceptive field = Add<Attack_Effect_Acceptive>("pull");
            field.tag = "Damage_Player";
            Zone(field.gameObject.AddComponent<CircleCollider2D>()).radius = 20;
            field.GameObject = Obj("centre");
            field.keepAcceptive = 4;
            idle = Idle(0, false, false); busy = Idle(3, true, false); safe = Idle(-3, false, false);
        });
        Host.Step();
        // Protection is set after the first step, yet before any pull is seen.
        safe.beProtected = true;
        Assert.Equal(8f, idle.transform.position.x);
        Host.Step();
        Assert.Equal(6f, idle.transform.position.x, 4);
        Host.Step();
        // The x values 8, 6 and 4.5 each move a quarter of the distance left to the centre at the
        // origin, which fits keepAcceptive 4.
        Assert.Equal(4.5f, idle.transform.position.x, 4);
        // The attacking crew and the protected crew stay where they were placed.
        Assert.Equal(new Vector3(8, 3, 0), busy.transform.position);
        Assert.Equal(new Vector3(8, -3, 0), safe.transform.position);
    }

    [Fact]
    public void E19_MissileFanAndAButterflyWithNoTargetLeaves()
    {
        HeroRig rig = new HeroRig();
        GameObject missile = HeroRig.Hitbox("rocket");
        MissileLaunch ml = null;
        Host.Load(() =>
        {
            ml = Add<MissileLaunch>("launcher");
            ml._prefab = missile; ml._angleDelta = 10; ml.damage = 50; ml._bearRole = -1;
        });
        Host.Step();
        // The prefab is given bear role 3 after the launcher's own -1, and every missile is
        // expected to carry 3.
        missile.GetComponent<attackEffect>()._bearRole = 3;
        ml.CreatMissile(5);
        GameObject[] fan = Named("rocket(Clone)");
        // Five missiles spread 10 degrees apart on alternate sides: 0, +10, -10, +20, -20 as 0,
        // 10, 350, 20, 340.
        Assert.Equal(new float[] { 0, 10, 350, 20, 340 }, fan.Select(m => (float)System.Math.Round(m.transform.eulerAngles.z)).ToArray());
        Assert.All(fan, m => Assert.Equal(50, m.GetComponent<attackEffect>().damage));
        Assert.All(fan, m => Assert.Equal(3, m.GetComponent<attackEffect>()._bearRole));
        GameObject fly = rig.Move.attackEffect[18];
        fly.GetComponent<DestoryThis>().destoryDelay = 10;
        fly.GetComponent<MissileLaunch>()._prefabs = new[] { HeroRig.Hitbox("search", typeof(SearchEnemy_butterfly)) };
        MissileLaunch butterfly = Object.Instantiate(fly).GetComponent<MissileLaunch>();
        butterfly.StartFire();
        Host.Run(1f);
        // With no target, the butterfly fires one search after 1 s and is gone, with its search,
        // by 1.1 s, well before its 10 s delay.
        Assert.Single(Named("search(Clone)"));
        Host.Run(0.1f);
        Assert.True(butterfly == null);
        Assert.Empty(Named("search(Clone)"));
    }

    [Fact]
    public void E24_RightOrderClearsThePuzzleAndOpensTheDoorTwoSecondsLater()
    {
        HeroRig rig = new HeroRig();
        Puzzle pz = Plates(out PuzzleLayer[] plates, out GameObject player, rig.Hero);
        // The correct order 2, 1, 3 clears the puzzle at once, but the door changes state only
        // after 2 s.
        foreach (int n in new[] { 2, 1, 3 }) { MoveTo(player, n * 3 - 6, 0); MoveTo(player, 0, 10); }
        Assert.True(pz.clear.isPlaying);
        Assert.False(pz.GetComponent<BoxCollider2D>().enabled);
        Assert.True(plates.All(p => p == null));
        Assert.Equal(0, State(pz.stateMachine));
        Host.Run(2f);
        Assert.Equal(1, State(pz.stateMachine));
    }

    [Fact]
    public void E25_LeavingIceBreaksItAndSteppingBackOnABrokenBlockSendsTheHeroBack()
    {
        HeroRig rig = new HeroRig();
        // Twelve feedback effects are supplied so that sending the hero back has effects to use.
        rig.Scripts.GetComponent<Preload_AttackEffectFeedBack>()._attackEffect_feedBack = Enumerable.Range(0, 12).Select(i => HeroRig.Effect("feedback" + i)).ToArray();
        IceControle zone = null;
        Ice[] ices = new Ice[2];
        Host.Load(() =>
        {
            zone = Add<IceControle>("iceZone", 8);
            // The zone spans x 3 to 13; the ice blocks sit at x 10 and 12.
            Zone(zone.gameObject.AddComponent<BoxCollider2D>()).size = new Vector2(10, 4);
            zone.particle = Obj("snow", 8, 0, null, false);
            zone.ski = Add<Ski>("ski", 30);
            zone.ski.wall = Obj("skiWall");
            for (int i = 0; i < 2; i++)
            {
                Ice ice = ices[i] = Add<Ice>("ice" + i, 10 + 2 * i);
                Zone(ice.gameObject.AddComponent<BoxCollider2D>());
                ice.cube = Child(ice.gameObject, "cube");
                ice.particle = ice.gameObject.AddComponent<ParticleSystem>();
            }
            zone.ices = ices;
        });
        Host.Step();
        MoveTo(rig.Hero, 10, 0);
        // Stepping onto ice inside the zone locks hero actions and shows the snow particles.
        Assert.True(rig.Move.LockAction);
        Assert.True(zone.particle.activeSelf);
        MoveTo(rig.Hero, 12, 0);
        // Moving from block 0 to block 1 breaks block 0.
        Assert.False(ices[0].cube.activeSelf);
        MoveTo(rig.Hero, 10, 0);
        // Stepping back onto the broken block puts the hero at (8, 0, 0) and breaks block 1 too;
        // within 0.06 s both cubes return.
        Assert.Equal(new Vector3(8, 0, 0), rig.Hero.transform.position);
        Assert.False(ices[1].cube.activeSelf);
        Host.Run(0.06f);
        Assert.True(ices.All(i => i.cube.activeSelf));
        MoveTo(rig.Hero, 0, 0);
        // Leaving the zone releases the action lock.
        Assert.False(rig.Move.LockAction);
    }

    [Fact]
    public void E26_ElevatorCarriesTheHeroDownOnceAndIgnoresEntriesOnTheWay()
    {
        HeroRig rig = new HeroRig();
        Elevater ele = null;
        Host.Load(() =>
        {
            ele = Add<Elevater>("elevator", 10);
            Zone(ele.gameObject.AddComponent<BoxCollider2D>()).size = new Vector2(3, 3);
            ele.gameObject.AddComponent<AudioSource>();
            ele.gameObjects = new[] { Obj("wall0", 0, 0, null, false), Obj("wall1", 0, 0, null, false), Obj("wall2", 0, 0, null, false) };
            ele.wallAfterEle = Obj("after", 0, 0, null, false);
        });
        Host.Step();
        MoveTo(rig.Hero, 10, 0);
        // Entry shows all three walls; after 1.5 s the after-wall is shown and the sound has
        // played once.
        Assert.True(ele.gameObjects.All(g => g.activeSelf));
        Host.Run(1.5f);
        Assert.True(ele.wallAfterEle.activeSelf);
        Assert.Equal(1, ele.GetComponent<AudioSource>().playCount);
        MoveTo(rig.Hero, 20, 0);
        Assert.False(ele.gameObjects[1].activeSelf);
        // Re-entering keeps the current z, so the entry happens while the hero is already on the
        // way.
        MoveTo(rig.Hero, 10, rig.Hero.transform.position.z);
        Host.Run(5.1f);
        Assert.Equal(new Vector3(10, 0, -14), ele.transform.position);
        // After 5.1 s the elevator and the hero are both at z -14, with walls 0 and 2 hidden.
        Assert.Equal(-14f, rig.Hero.transform.position.z, 3);
        Assert.False(ele.gameObjects[0].activeSelf || ele.gameObjects[2].activeSelf);
        Host.Run(2f);
        // The entries on the way have not replayed the sound.
        Assert.Equal(1, ele.GetComponent<AudioSource>().playCount);
    }

    [Fact]
    public void E28_VcamZoneSwitchesItsCameraAfterTheTweenAndANewCallStopsTheOlder()
    {
        HeroRig rig = new HeroRig();
        MoveCamera mc = null;
        GameObject player = rig.Hero;
        Host.Load(() =>
        {
            mc = rig.Camera.gameObject.AddComponent<MoveCamera>();
            mc.cinemachines = new[] { Obj("vcam0", 0, 0, null, false), Obj("vcam1", 0, 0, null, false) };
            CameraMove zone = Add<CameraMove>("zone", 10, 5);
            Zone(zone.gameObject.AddComponent<BoxCollider2D>());
            zone.cinema = 0;
        });
        Host.Step();
        MoveTo(player, 10, 5);
        // Entry places vcam 0 at the zone with z -99 at once, but activates it only between 0.32 s
        // and 0.36 s.
        Assert.Equal(new Vector3(10, 5, -99), mc.cinemachines[0].transform.position);
        Host.Run(0.32f);
        Assert.False(mc.cinemachines[0].activeSelf);
        Host.Run(0.04f);
        Assert.True(mc.cinemachines[0].activeSelf);
        Assert.Equal(new Vector3(10, 5, -99), rig.Camera.transform.position);
        mc.cinemachines[0].SetActive(false);
        mc.MoveCameraToward(Vector3.zero, 0.25f, 0);
        // The second call, for vcam 1, stops the first, so only vcam 1 is active after 0.5 s.
        mc.MoveCameraToward(Vector3.zero, 0.25f, 1);
        Host.Run(0.5f);
        Assert.Equal(new[] { false, true }, mc.cinemachines.Select(c => c.activeSelf).ToArray());
    }
}
