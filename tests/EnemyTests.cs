/*
 * Drives the enemy side of the game through xUnit facts, each loading its own stage with
 * EnemyScenes.Loaded or Host.Load, then advancing it with Host.Step, Host.Run or StepsUntil and
 * checking HP, pooled numbers and effects, animator triggers and spawned clones. A step is counted
 * as 0.02 seconds, so step counts and times are converted into each other throughout. Prefabs are
 * made before loading so the stage can copy them, and copies are counted through Clones by prefab
 * name. Passing true to Loaded swaps the plain Player for the hero rig, reached afterwards through
 * EnemyScenes.Rig, and NearVector gives a tolerant comparison for direction checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static EnemyScenes;

public class EnemyTests : World
{
    [Fact]
    public void E1_EnemyTakesHitHealsAndDies()
    {
        RustyBox box = Loaded(() => Enemy<RustyBox>("Others", 1000));
        Host.Step();
        // A positive amount is damage: 1000 - 100 leaves 900, and the first normalDamageFly copy
        // reads "-100".
        box.BeHurt(100, false);
        Assert.Equal(900, box.InfactHP);
        Assert.Equal("-100", Number("normalDamageFly", 0));
        // A negative amount heals: -50 raises 900 to 950 and shows "+50" on HealingFly, while
        // _damage_boss still holds only the 100 of damage dealt.
        box.BeHurt(-50, false);
        Assert.Equal(950, box.InfactHP);
        Assert.Equal("+50", Number("HealingFly", 0));
        Assert.Equal(100, GameControle.instance._damage_boss);
        // While beProtected is set, the two-argument hit leaves HP at 950.
        box.beProtected = true;
        box.BeHurt(100, false);
        Assert.Equal(950, box.InfactHP);
        box.beProtected = false;
        // Overkill clamps: 5000 against 950 ends at 0, not below, turns beProtected on, and Die is
        // the only trigger logged in the whole test.
        box.BeHurt(5000, false);
        Assert.Equal(0, box.InfactHP);
        Assert.True(box.beProtected);
        Assert.Equal(new[] { "Die" }, box.animator.TriggerLog);
    }

    [Fact]
    public void E1_ThreeArgumentHitBlocksWhenProtectedAndHealStopsAtFull()
    {
        RustyBox box = Loaded(() => Enemy<RustyBox>("Others", 1000));
        Host.Step();
        // The three-argument overload at full HP does not heal past 1000 and leaves the HealingFly
        // copy blank.
        box.BeHurt(-100, false, false);
        Assert.Equal(1000, box.InfactHP);
        Assert.Equal("", Number("HealingFly", 0));
        // A critical hit goes to the criticalDamageFly pool instead, showing "-30" and leaving
        // 970.
        box.BeHurt(30, true, false);
        Assert.Equal("-30", Number("criticalDamageFly", 0));
        // Unlike the two-argument form, a protected three-argument hit sets the animator's Block
        // trigger; HP stays at 970.
        box.beProtected = true;
        box.BeHurt(30, false, false);
        Assert.Equal(970, box.InfactHP);
        Assert.True(box.animator.IsTriggerSet("Block"));
    }

    [Fact]
    public void E2_NumberPoolShowsSignedNumbersInTurnAndWraps()
    {
        // The digit prefab carries Text and shake so each pooled copy can show a value and fly.
        GameObject number = Prefab("digit", typeof(Text), typeof(shake));
        NumberPool pool = null;
        Host.Load(() => pool = Pool("pool", NumberPool.Type.Number, number, 4));
        // After 0.8 seconds every one of the four copies is inactive.
        Host.Run(0.8f);
        Assert.All(Clones(number), c => Assert.False(c.activeSelf));
        // Signs are flipped for display: 12 shows "-12" and -5 shows "+5"; each copy's FlyType is
        // its 1-based place in the pool, 1 to 4.
        pool.SetNumberActive(Vector3.one, 12);
        pool.SetNumberActive(Vector3.one, -5);
        Assert.Equal(new[] { "-12", "+5" }, Clones(number).Take(2).Select(c => c.GetComponent<Text>().text));
        Assert.Equal(new[] { 1, 2, 3, 4 }, Clones(number).Select(c => c.GetComponent<shake>().FlyType));
        // Five calls on four copies wrap: 12, -5, 0 and 7 fill copies 0 to 3, so 9 lands back on
        // copy 0 and overwrites it with "-9".
        pool.SetNumberActive(Vector3.one, 0);
        pool.SetNumberActive(Vector3.one, 7);
        pool.SetNumberActive(Vector3.one, 9);
        Assert.Equal("-9", Number("pool", 0));
        // Another 0.8 seconds hides copy 1 again.
        Host.Run(0.8f);
        Assert.False(Clones(number)[1].activeSelf);
    }

    [Fact]
    public void E2_EffectAndSoundPoolsStepBackAndMissingPrefabFallsBack()
    {
        // The spark's ParticleSystem lets isPlaying show which copy fired; a and b give the random
        // pool two prefabs to draw from.
        GameObject spark = Prefab("spark", typeof(ParticleSystem)), a = Prefab("a"), b = Prefab("b");
        NumberPool effects = null, sounds = null, random = null;
        Host.Load(() =>
        {
            effects = Pool("effects", NumberPool.Type.Effects, spark, 3);
            sounds = Pool("sounds", NumberPool.Type.Effects, Prefab("sound", typeof(AudioSource)), 3);
            // The random pool gets no single prefab; with _effectPrefabs set, its six copies are
            // expected to come from a and b together.
            random = Pool("random", NumberPool.Type.Effects, null, 6);
            random._effectPrefabs = new[] { a, b };
        });
        // Effect copies are taken stepping backwards: the first call plays copy 0, the second
        // wraps to copy 2 and moves it to Vector3.up, and copy 1 stays idle.
        effects.SetAttackEffect(Vector3.one);
        effects.SetAttackEffect(Vector3.up);
        Assert.Equal(new[] { true, false, true }, Clones(spark).Select(c => c.GetComponent<ParticleSystem>().isPlaying));
        Assert.Equal(Vector3.up, Clones(spark)[2].transform.position);
        // SetAudio plays the first sound copy exactly once.
        sounds.SetAudio();
        Assert.Equal(1, sounds.transform.GetChild(0).GetComponent<AudioSource>().playCount);
        Assert.Equal(6, Clones(a).Count + Clones(b).Count);
    }

    [Fact]
    public void E3_EnemyBarFollowsHitsAndBossBarStacksLayers()
    {
        GameObject barPrefab = HeroRig.HpBarPrefab();
        RustyBox box = null, boss = null;
        CreatHPbar_Boss maker = null;
        Host.Load(() =>
        {
            Stage(false);
            box = Enemy<RustyBox>("Others", 1000);
            // The boss has 80000 HP, no CreatAnyUI bar of its own, and is named and tagged Boss;
            // the next test shows the maker finds no boss without such an object.
            boss = Enemy<RustyBox>("Boss", 80000, 0, 5, null, false, "Boss");
            maker = Go("BossBar").AddComponent<CreatHPbar_Boss>();
            maker.GameObject = barPrefab;
        });
        Host.Step();
        // The enemy bar sits two levels below the enemy, under its "UI" child, with max and value
        // both equal to the 1000 HP.
        Assert.Equal(box.transform, box._HPbar.transform.parent.parent);
        Assert.Equal(1000, box._hpbar.Slider.maxValue);
        Assert.Equal(1000, box._hpbar.Slider.value);
        box.BeHurt(100, false);
        Assert.Equal(900, box._hpbar.Slider.value);
        Assert.Equal("900", box._hpbar.text.text);
        // The boss bar stacks layers of 35000: 80000 is two full layers plus 10000, so the slider
        // shows 10000 of 35000 while the text shows the whole total, 79900 after a hit of 100.
        Assert.Equal(35000, boss._hpbar.Slider.maxValue);
        Assert.Equal(10000, boss._hpbar.Slider.value);
        boss.BeHurt(100, false);
        Assert.Equal("79900", boss._hpbar.text.text);
        // Resetting to 70000 of 70000 fills the top layer, so the slider reads 35000.
        boss._hpbar.RsetBossHpBar(70000, 70000);
        Assert.Equal(35000, boss._hpbar.Slider.value);
    }

    [Fact]
    public void E3_BossBarWithoutBossObjectIsSwallowed()
    {
        // With no Boss object in the scene, the maker's boss stays null and nothing is logged.
        CreatHPbar_Boss maker = Loaded(() => Go("BossBar").AddComponent<CreatHPbar_Boss>());
        maker.GameObject = HeroRig.HpBarPrefab();
        Host.Step();
        Assert.Null(maker.boss);
        Assert.Empty(Debug.Messages);
    }

    [Fact]
    public void E4_BreakGaugeFillsThenDoublesDamageAndIgnoresChargesWhileDraining()
    {
        GameObject bar = Prefab("damagePlus", typeof(Slider), typeof(AudioSource));
        damageplusBar gauge = bar.AddComponent<damageplusBar>();
        // The gauge gets three particle systems, four burst prefabs, two materials and a fill
        // image before the boss's CreatAnyUI is handed it as a damagePlus bar.
        gauge.particles = Enumerable.Range(0, 3).Select(i => Go("p" + i, 0, 0, bar.transform).AddComponent<ParticleSystem>()).ToArray();
        gauge.effect = Plain("burst", 4, typeof(ParticleSystem));
        gauge.materials = new[] { new Material(), new Material() };
        gauge.image_fill = Go("fill", 0, 0, bar.transform).AddComponent<Image>();
        BuffsControle panel = null;
        RustyBox boss = Loaded(() =>
        {
            // The buff panel is placed at Main Camera/CanvasCards/CanvasBuffs_Boss, using the icon
            // prefab from IconPrefab.
            GameObject canvas = Go("CanvasCards", 0, 0, GameObject.Find("Main Camera").transform);
            panel = Go("CanvasBuffs_Boss", 0, 0, canvas.transform).AddComponent<BuffsControle>();
            panel.icon = IconPrefab();
            return Enemy<RustyBox>("Boss", 100000, 0, 0, b =>
            {
                b._shields = new ParticleSystem[3];
                CreatAnyUI ui = Go("plusUI", 0, 0, b.transform).AddComponent<CreatAnyUI>();
                ui.type = CreatAnyUI.Type.damagePlus;
                ui._hpBar = false;
                ui.GameObject = new[] { bar };
                // A shield child with three playing particle systems sits on the boss next to the
                // gauge.
                shield sh = Go("shield", 0, 0, b.transform).AddComponent<shield>();
                sh._shields = Enumerable.Range(0, 3).Select(i => Go("s" + i, 0, 0, sh.transform).AddComponent<ParticleSystem>()).ToArray();
                foreach (ParticleSystem p in sh._shields) p.Play();
            });
        });
        // After 0.04 seconds the gauge is still hidden.
        Host.Run(0.04f);
        Assert.False(boss.damageplusBar.activeSelf);
        // Eight hits of 100 through the five-argument overload fill the gauge: it shows, the
        // boss's first shield stops playing and the slider stands at 3767.
        for (int i = 0; i < 8; i++) boss.BeHurt(100, false, true, false, 5);
        Assert.True(boss.damageplusBar.activeSelf);
        Assert.False(boss._shields[0].isPlaying);
        Assert.Equal(3767, boss.damageplusBar.GetComponent<Slider>().value);
        // 0.3 seconds later a buff icon named "110" appears on the boss panel.
        Host.Run(0.3f);
        Assert.NotNull(panel.transform.Find("110"));
        // The expected total of 1000 lost fits eight charging hits of 100, 800 in all, plus this
        // plain hit doubled to 200.
        boss.BeHurt(100);
        Assert.Equal(100000 - 1000, boss.InfactHP);
        // Once draining has lowered the slider, a further charging hit leaves its value unchanged.
        Host.Run(0.5f);
        Slider slider = boss.damageplusBar.GetComponent<Slider>();
        float draining = slider.value;
        Assert.True(draining < 3767);
        boss.BeHurt(100, false, true, false, 5);
        Assert.Equal(draining, slider.value);
    }

    /// <summary>
    /// Builds the buff icon the panel uses: Text for the countdown, buff and fill images, and
    /// twelve blank sprites for BuffControle.sprites.
    /// </summary>
    static GameObject IconPrefab()
    {
        GameObject icon = Prefab("icon", typeof(Text));
        BuffControle bc = icon.AddComponent<BuffControle>();
        bc.Text = icon.GetComponent<Text>();
        bc.ImageBuff = Go("buff", 0, 0, icon.transform).AddComponent<Image>();
        bc.ImageFill = Go("fill", 0, 0, icon.transform).AddComponent<Image>();
        bc.sprites = Enumerable.Range(0, 12).Select(i => new Sprite()).ToArray();
        return icon;
    }

    [Fact]
    public void E5_CrewRunsAtThePlayerThenWindsUpAndDashes()
    {
        Crew crew = Loaded(() => CrewAt(0, 0));
        // After 0.1 seconds the crew is running toward the Player, which the stage puts at (0,
        // -10).
        Host.Run(0.1f);
        Assert.True(crew.animator.GetBool("run"));
        Vector3 at = crew.transform.position;
        // DoAttack spawns one warning area and one hit whose damage is rolled between 136 and 162.
        crew.DoAttack();
        Assert.Single(Clones(crew.attackArea[0]));
        Assert.InRange(Clones(crew.attackAttack[0]).Single().GetComponent<attackEffect>().damage, 136, 162);
        // The 2.4-second wind-up keeps the crew in place; 0.3 seconds later it has dashed 18 ×
        // 0.18 = 3.24 units, checked to three decimal places.
        Host.Run(2.4f);
        Assert.Equal(at, crew.transform.position);
        Host.Run(0.3f);
        Assert.Equal(18 * 0.18f, Vector3.Distance(at, crew.transform.position), 3);
        // A BeatFly during the dash logs no flyup; 0.4 seconds later it does, and the crew loses
        // control.
        crew.BeatFly();
        Assert.DoesNotContain("flyup", crew.animator.TriggerLog);
        Host.Run(0.4f);
        crew.BeatFly();
        Assert.Contains("flyup", crew.animator.TriggerLog);
        Assert.False(crew._ableControl);
    }

    /// <summary>
    /// Adds an EnemyBuffer child at the carrier's position with six aura prefabs and a trigger
    /// circle whose radius sets how far the buffer reaches.
    /// </summary>
    static EnemyBuffer Buffer(enemy carrier, EnemyBuffer.Type type, float radius = 2f)
    {
        EnemyBuffer b = Go("buffer", carrier.transform.position.x, carrier.transform.position.y, carrier.transform).AddComponent<EnemyBuffer>();
        b.type = type;
        b.effecks = Plain("aura", 6);
        b.gameObject.AddComponent<CircleCollider2D>().radius = radius;
        b.GetComponent<CircleCollider2D>().isTrigger = true;
        return b;
    }

    [Fact]
    public void E6_HealHaloHealsItsCarrierEveryHalfSecond()
    {
        RustyBox box = Loaded(() => Enemy<RustyBox>("Others", 1000, 0, 0, b => Buffer(b, EnemyBuffer.Type.healhalo)));
        // HP is dropped to 500 by hand so the halo has room to heal 25 per pulse: still 500 at 0.5
        // s, 525 at 0.54 s and 550 at 1.04 s.
        box.InfactHP = 500;
        Host.Run(0.5f);
        Assert.Equal(500, box.InfactHP);
        Host.Run(0.04f);
        Assert.Equal(525, box.InfactHP);
        Host.Run(0.5f);
        Assert.Equal(550, box.InfactHP);
    }

    [Fact]
    public void E6_SharedBrainSpreadsOneHitOverAllLinkedEnemies()
    {
        RustyBox[] boxes = null;
        Loaded(() =>
        {
            // Three boxes at x 0, 3 and 6, each with a small shareLayers buffer, are linked to one
            // shareBrain that carries a LineRenderer and an Animator.
            boxes = Enumerable.Range(0, 3).Select(i => Enemy<RustyBox>("Others", 1000, i * 3, 0)).ToArray();
            EnemyBuffer brain = Go("brain").AddComponent<EnemyBuffer>();
            brain.gameObject.AddComponent<LineRenderer>();
            brain.gameObject.AddComponent<Animator>();
            brain.type = EnemyBuffer.Type.shareBrain;
            brain.enemyBuffers = boxes.Select(b => Buffer(b, EnemyBuffer.Type.shareLayers, 0.1f)).ToArray();
            return brain;
        });
        Host.Step();
        // A hit of 30 on the first box is shared three ways: after 23 steps each box has lost 10,
        // ending at 990.
        boxes[0].BeHurt(30, false);
        Host.Run(23 * 0.02f);
        Assert.All(boxes, b => Assert.Equal(990, b.InfactHP));
    }

    [Fact]
    public void E6_FastAuraSpeedsUpOnlyCrews()
    {
        Crew carrier = null, other = null;
        RustyBox box = null;
        Loaded(() =>
        {
            // The carrier crew holds a fast buffer of radius 2; the second crew and the box, each
            // 1 unit away, both lie inside it.
            carrier = CrewAt(0, 0, c => Buffer(c, EnemyBuffer.Type.fast));
            other = CrewAt(1, 0);
            box = Enemy<RustyBox>("Others", 1000, 0, 1);
            return carrier;
        });
        Host.Step();
        // Both crews reach speed 6 and the other crew's sixth particle system plays, while the box
        // keeps 4.
        Assert.Equal(6f, carrier._moveSpeed);
        Assert.Equal(6f, other._moveSpeed);
        Assert.True(other.ParticleSystem[5].isPlaying);
        Assert.Equal(4f, box._moveSpeed);
    }

    /// <summary>
    /// A flying mouth with three particle systems, a following area prefab, two hitboxes and three
    /// effect prefabs; the tests read attackAttack entries 0 and 1 separately.
    /// </summary>
    static mouth Mouth(float x, float y)
    {
        return Enemy<mouth>("Fly", 1000, x, y, m =>
        {
            m.ParticleSystem = Parts(m, 3);
            m.attackArea = new[] { Prefab("mouthArea", typeof(Follow)) };
            m.attackAttack = Hitboxes("mouthAttack", 2);
            m.attackEffect = Plain("mouthEffect", 3);
        });
    }

    [Fact]
    public void E7_MouthTakesOffRunsAndExplodesOnThePlayerOnce()
    {
        mouth m = Loaded(() => Mouth(0, 0));
        GameObject player = GameObject.Find("Player");
        // The Player is moved to (0, -5) and given a trigger collider so the mouth's hits can
        // reach it.
        player.transform.position = new Vector3(0, -5, 0);
        player.AddComponent<CircleCollider2D>().isTrigger = true;
        Host.Step();
        // One step in, a single copy of the second hitbox exists, its damage between 227 and 271.
        Assert.InRange(Clones(m.attackAttack[1]).Single().GetComponent<attackEffect>().damage, 227, 271);
        // For 1.9 seconds the mouth stays at the origin; by 2.1 seconds it has moved down toward
        // the Player.
        Host.Run(1.9f);
        Assert.Equal(Vector3.zero, m.transform.position);
        Host.Run(0.2f);
        Assert.True(m.transform.position.y < 0);
        // Waits for the explosion area, then calls Explosion again: the mouth is gone 25 steps
        // later with still one area and one blast, so the second call adds nothing.
        StepsUntil(() => Clones(m.attackArea[0]).Count == 1);
        m.Explosion();
        Assert.Equal(25, StepsUntil(() => m == null));
        Assert.Single(Clones(m.attackArea[0]));
        Assert.Single(Clones(m.attackAttack[0]));
    }

    [Fact]
    public void E7_SlowDownFieldDoublesAPlainMouthsSpeedOnce()
    {
        mouth m = null;
        Loaded(() =>
        {
            m = Mouth(0, 0);
            // The slow field gets its SlowDown component after loading, next to the one on the
            // mouth itself.
            Go("slow").AddComponent<CircleCollider2D>().isTrigger = true;
            return m.gameObject.AddComponent<SlowDown>();
        });
        GameObject.Find("slow").AddComponent<SlowDown>();
        Host.Run(0.1f);
        // After 0.1 seconds the mouth's speed is 8 with its third particle system playing, and
        // calling SlowDown by hand leaves it at 8.
        Assert.Equal(8f, m._moveSpeed);
        Assert.True(m.ParticleSystem[2].isPlaying);
        m.SlowDown();
        Assert.Equal(8f, m._moveSpeed);
    }

    [Fact]
    public void E8_ExploderBlowsUpOnceWhenABossHitTouchesIt()
    {
        // The exploder has apair off, CircleCollider2D set to its own collider, one particle
        // system and two prefabs in each attack list.
        Exploder ex = Loaded(() => Enemy<Exploder>("Exploder", 1000, 0, 0, e =>
        {
            e.apair = false;
            e.CircleCollider2D = e.GetComponent<CircleCollider2D>();
            e.ParticleSystem = Parts(e, 1);
            e.attackArea = Plain("exArea", 2);
            e.attackAttack = Hitboxes("exAttack", 2);
            e.attackEffect = Plain("exEffect", 2);
        }));
        // A Damage_Boss hitbox placed on the exploder makes it protected within a step.
        GameObject bossHit = Hitbox<attackEffect>("bossHit", "Damage_Boss").gameObject;
        Host.Step();
        Object.Instantiate(bossHit, Vector3.zero, Quaternion.identity);
        Host.Step();
        Assert.True(ex.beProtected);
        // A second Explosion call still leaves one area copy; the exploder is destroyed 50 steps
        // later with a single blast, and the BeHurtEffect_2 pool's first spark plays.
        ex.Explosion();
        Assert.Single(Clones(ex.attackArea[0]));
        Assert.Equal(50, StepsUntil(() => ex == null));
        Assert.Single(Clones(ex.attackAttack[0]));
        Assert.True(GameObject.Find("BeHurtEffect_2").transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void E8_StoneDetonatesOnlyBombsOnLayer19Once()
    {
        Exploder_bomb[] bombs = null;
        Loaded(() =>
        {
            // Two bombs on layers 19 and 0, both with their body colliders disabled, next to a
            // stone whose trigger uses the destroyBomb type.
            bombs = new[] { 19, 0 }.Select(layer => Enemy<Exploder_bomb>("Crew", 1000, 0, 0, b =>
            {
                b.gameObject.layer = layer;
                b.ParticleSystem = Parts(b, 2);
                b.attackAttack = Hitboxes("bombAttack" + layer, 1);
                b.attackEffect = Plain("bombEffect", 1);
                b.GetComponent<CircleCollider2D>().enabled = false;
            })).ToArray();
            GameObject stone = Go("stone");
            stone.AddComponent<CircleCollider2D>().isTrigger = true;
            // The lambda returns the enum assigned to _type, which Loaded passes through as its
            // result.
            return stone.AddComponent<DestroyStone>()._type = DestroyStone.Type.destroyBomb;
        });
        // The layer-19 bomb fires after 2.25 to 2.35 seconds, that is 113 to 117 steps of 0.02
        // seconds.
        int steps = StepsUntil(() => Clones(bombs[0].attackAttack[0]).Count > 0);
        Assert.InRange(steps * 0.02f, 2.25f, 2.35f);
        // Calling Exploder again adds no second blast; the single blast rolls 364 to 435 damage,
        // the bomb is gone 0.1 seconds later, and the layer-0 bomb never fires.
        bombs[0].Exploder();
        Assert.InRange(Clones(bombs[0].attackAttack[0]).Single().GetComponent<attackEffect>().damage, 364, 435);
        Host.Run(0.1f);
        // Comparing with null uses Unity's equality for destroyed objects, which reports a
        // destroyed bomb as null.
        Assert.True(bombs[0] == null);
        Assert.Single(Clones(bombs[0].attackAttack[0]));
        Assert.Empty(Clones(bombs[1].attackAttack[0]));
    }

    [Fact]
    public void E9_HpLostOnceAndHpCheckingEffectsSpawnOnceEach()
    {
        GameObject effect = Prefab("hpEffect");
        RustyBox[] boxes = null;
        // Each box starts at 9000 HP with an HPlost of 300 and an Hpchecking whose two location
        // children sit one and two units above it.
        Loaded(() => boxes = Enumerable.Range(0, 2).Select(i => Enemy<RustyBox>("Others", 9000, i * 5, 0, b =>
        {
            Hpchecking check = b.gameObject.AddComponent<Hpchecking>();
            check.effeck = effect;
            check.loc = new[] { Go("loc0", i * 5, 1, b.transform), Go("loc1", i * 5, 2, b.transform) };
            b.gameObject.AddComponent<HPlost>().damage = 300;
        })).ToArray());
        Host.Step();
        // HPlost takes its 300 once, 9000 to 8700, then disables itself, so the next step changes
        // nothing.
        Assert.Equal(8700, boxes[0].InfactHP);
        Assert.False(boxes[0].GetComponent<HPlost>().enabled);
        Host.Step();
        Assert.Equal(8700, boxes[0].InfactHP);
        // HP is set by hand to 5000, then 800; the two effects appear at y 1 and y 2, the first
        // and second locations.
        boxes[0].InfactHP = 5000;
        Host.Step();
        boxes[0].InfactHP = 800;
        Host.Run(0.1f);
        Assert.Equal(new[] { 1f, 2f }, Clones(effect).Select(e => e.transform.position.y));
        // Destroying both boxes: box 0 adds no effect since both its locations already spawned,
        // while box 1, never lowered, spawns its own two at x 5, giving x 0, 0, 5, 5.
        Object.Destroy(boxes[0].gameObject);
        Object.Destroy(boxes[1].gameObject);
        Host.Step();
        Assert.Equal(new[] { 0f, 0f, 5f, 5f }, Clones(effect).Select(e => e.transform.position.x));
    }

    /// <summary>
    /// A bare trigger circle of the given radius at (x, y), with no parent or tag.
    /// </summary>
    static GameObject Trigger(string name, float x, float y, float radius)
    {
        GameObject go = Go(name, x, y);
        go.AddComponent<CircleCollider2D>().radius = radius;
        go.GetComponent<CircleCollider2D>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// Kills an enemy: an optional first hit and step, a 5000 overkill that must fire Die, then
    /// WhenDestroy.BeforeDestroy by hand ahead of Object.Destroy, and a step so the destroy takes
    /// effect.
    /// </summary>
    static void Kill(enemy e, bool hitFirst)
    {
        if (hitFirst) { e.BeHurt(100); Host.Step(); }
        e.BeHurt(5000);
        Assert.Contains("Die", e.animator.TriggerLog);
        e.GetComponent<WhenDestroy>().BeforeDestroy();
        Object.Destroy(e.gameObject);
        Host.Step();
    }

    [Fact]
    public void E10_ArenaLocksInReleasesAWaveAndDropsGold()
    {
        // The gold prefab is a MoveToParent pickup with its own particle system and sound, a
        // sparkle prefab and a tiny trigger.
        GameObject gold = Prefab("gold", typeof(ParticleSystem), typeof(AudioSource));
        MoveToParent pickup = gold.AddComponent<MoveToParent>();
        pickup.particle = gold.GetComponent<ParticleSystem>();
        pickup.audioSource = gold.GetComponent<AudioSource>();
        pickup.perfab_destroy = Prefab("sparkle");
        gold.AddComponent<CircleCollider2D>().radius = 0.01f;
        gold.GetComponent<CircleCollider2D>().isTrigger = true;
        AreaEnemyCounta arena = null;
        RustyBox[] first = null;
        RustyBox last = null;
        GameObject walls = null, wave = null;
        BgmControle bgm = null;
        Text counter = null;
        Loaded(() =>
        {
            GameObject music = Go("bgm");
            music.AddComponent<AudioSource>();
            bgm = music.AddComponent<BgmControle>();
            bgm.audios = Enumerable.Range(0, 6).Select(i => new AudioClip()).ToArray();
            LoadResource bank = Go("goldCounter").AddComponent<LoadResource>();
            bank._text = new[] { counter = Go("goldText").AddComponent<Text>() };
            // The arena is a 6 by 6 trigger box at (20, 0) with hidden walls and one wave holding
            // a 900 HP box; the first two boxes at x 19 and 21 are its children, and all three
            // boxes start inactive.
            GameObject area = Go("arena", 20, 0);
            area.AddComponent<BoxCollider2D>().size = new Vector2(6, 6);
            area.GetComponent<BoxCollider2D>().isTrigger = true;
            arena = area.AddComponent<AreaEnemyCounta>();
            arena._gold = gold;
            arena.walls = walls = Go("walls");
            walls.SetActive(false);
            wave = Go("wave0");
            arena.enemyWaves = new[] { wave };
            first = new[] { 19, 21 }.Select(x => Enemy<RustyBox>("Others", 1000, x, 0)).ToArray();
            last = Enemy<RustyBox>("Others", 900, 20, 2);
            foreach (RustyBox b in first) b.transform.SetParent(area.transform);
            last.transform.SetParent(wave.transform);
            foreach (RustyBox b in first.Append(last)) b.gameObject.SetActive(false);
            return arena;
        });
        GameObject player = GameObject.Find("Player");
        player.AddComponent<CircleCollider2D>().radius = 0.01f;
        player.GetComponent<CircleCollider2D>().isTrigger = true;
        Host.Step();
        // Stepping the Player into the arena shows the walls and wakes the first two boxes; the
        // Player then leaves, and after 2.1 seconds the music has switched to the sixth clip.
        player.transform.position = new Vector3(20, 0, 0);
        Host.Step();
        Assert.True(walls.activeSelf);
        Assert.All(first, b => Assert.True(b.gameObject.activeSelf));
        player.transform.position = new Vector3(0, -10, 0);
        Host.Run(2.1f);
        Assert.Same(bgm.audios[5], bgm.GetComponent<AudioSource>().clip);
        // The wave is released only when the last of the first group dies, and the two kills leave
        // 20 gold pieces worth 100 each.
        Kill(first[0], true);
        Assert.False(last.gameObject.activeSelf);
        Kill(first[1], true);
        Assert.True(last.gameObject.activeSelf);
        Assert.Equal(20, Clones(gold).Count);
        Assert.All(Clones(gold), g => Assert.Equal(100, g.GetComponent<MoveToParent>().glod));
        // The wave's box is hurt once, left 3.1 seconds, then killed without the extra hit; gold
        // rises to 23 and the arena, walls and wave are all destroyed.
        last.BeHurt(100);
        Host.Run(3.1f);
        Kill(last, false);
        Assert.Equal(23, Clones(gold).Count);
        Assert.True(arena == null && walls == null && wave == null);
        // Standing on a gold piece for 1.1 seconds collects it: the counter reads "100" and 22
        // remain; 2 seconds on, the music is back on the second clip.
        player.transform.position = Clones(gold)[0].transform.position;
        Host.Run(1.1f);
        Assert.Equal("100", counter.text);
        Assert.Equal(22, Clones(gold).Count);
        Host.Run(2f);
        Assert.Same(bgm.audios[1], bgm.GetComponent<AudioSource>().clip);
    }

    [Fact]
    public void E11_LockArrowsFollowBothEndsAndGoWithTheOwner()
    {
        // Two arrow prefabs that turn and follow, with TurnAround1 set to instantiate nothing.
        GameObject[] arrows = Plain("arrow", 2, typeof(TurnAround1), typeof(Follow));
        foreach (GameObject a in arrows) a.GetComponent<TurnAround1>().instatia = TurnAround1.Instatia.none;
        LockingControle locker = Loaded(() =>
        {
            LockingControle l = Go("locker", 5, 0).AddComponent<LockingControle>();
            l.arrows = arrows;
            return l;
        });
        Host.Step();
        // One copy of each arrow exists after a step: the first stays on the locker at (5, 0), the
        // second follows the Player to (0, 3).
        GameObject onOwner = Clones(arrows[0]).Single(), onPlayer = Clones(arrows[1]).Single();
        GameObject.Find("Player").transform.position = new Vector3(0, 3, 0);
        Host.Step();
        Assert.Equal(new Vector3(5, 0, 0), onOwner.transform.position);
        Assert.Equal(new Vector3(0, 3, 0), onPlayer.transform.position);
        // The owner arrow's up axis is expected along (5, -3) normalised, compared within 1e-4.
        Assert.Equal(new Vector3(5, -3, 0).normalized, onOwner.transform.up, new NearVector());
        // Destroying the locker removes both arrow copies within 0.04 seconds.
        Object.Destroy(locker.gameObject);
        Host.Run(0.04f);
        Assert.True(onOwner == null && onPlayer == null);
    }

    [Fact]
    public void E11_OffScreenEnemyCastsAnArrowOnTheScreenEdge()
    {
        RustyBox tracked = null, plain = null;
        GameObject edge = null;
        Loaded(() =>
        {
            // A 10 by 10 view trigger with EnemyLocation, and an edge strip on layer 26 at x 6,
            // half a unit wide and 20 tall.
            GameObject view = Go("view");
            view.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
            view.GetComponent<BoxCollider2D>().isTrigger = true;
            view.AddComponent<EnemyLocation>();
            edge = Go("edge", 6, 0);
            edge.layer = 26;
            edge.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 20);
            // Only the first box has an enemyArrow; the second has none and must not cause any
            // logged exception.
            tracked = Enemy<RustyBox>("Others", 1000, 3, 0, b => b.enemyArrow = Prefab("enemyArrow"));
            return plain = Enemy<RustyBox>("Others", 1000, -3, 0);
        });
        GameObject.Find("Player").transform.position = Vector3.zero;
        Host.Step();
        // With both boxes moved out to x ±8, the tracked box gets one arrow parented to the edge
        // at (6.25, 0, 0).
        tracked.transform.position = new Vector3(8, 0, 0);
        plain.transform.position = new Vector3(-8, 0, 0);
        Host.Step();
        GameObject arrow = Clones(tracked.enemyArrow).Single();
        Assert.Same(edge.transform, arrow.transform.parent);
        Assert.Equal(new Vector3(6.25f, 0, 0), arrow.transform.position);
        // A second arrow appears after another second; once the box is back inside the view, 1.5
        // seconds pass with no more.
        Host.Run(1f);
        Assert.Equal(2, Clones(tracked.enemyArrow).Count);
        tracked.transform.position = new Vector3(3, 0, 0);
        Host.Run(1.5f);
        Assert.Equal(2, Clones(tracked.enemyArrow).Count);
        Assert.DoesNotContain(Debug.Messages, m => m.Contains("Exception"));
    }

    [Fact]
    public void E12_PlayerHitboxHurtsCrewsChargesOnceAndSkipsTheProtected()
    {
        // Three crews at x 3, 3.4 and 2.6 under the hero rig; the slash, 100 damage with a charge
        // of 5, is placed on the first.
        Crew[] crews = Loaded(() => new[] { CrewAt(3, 0), CrewAt(3.4f, 0), CrewAt(2.6f, 0) }, true);
        attackEffect slash = Hitbox<attackEffect>("slash", "Damage_Player");
        slash.damage = 100;
        slash._chargeAmout = 5;
        Host.Step();
        // The third crew is protected: the other two drop to 900, it stays at 1000 and plays the
        // protected spark, the hero targets one of the hit crews, and the combo count is 1 after
        // two hits.
        crews[2].beProtected = true;
        Object.Instantiate(slash.gameObject, crews[0].transform.position, Quaternion.identity);
        Host.Step();
        Assert.Equal(new[] { 900, 900, 1000 }, crews.Select(c => c.InfactHP));
        Assert.Contains(Rig.Move._targetEnemyGameObject, crews.Take(2).Select(c => c.gameObject));
        Assert.Equal(1, Rig.Charge._combos);
        Assert.True(GameObject.Find("beProtectedBeHurtEffect").transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void E12_TagPicksTheSideAndDestoryThisSpawnsItsFollowUp()
    {
        // The enemy hit's DestoryThis spawns the after prefab when each copy is destroyed 1 second
        // after it is placed.
        GameObject after = Prefab("after");
        Crew crew = Loaded(() => CrewAt(3, 0), true);
        attackEffect enemyHit = Hitbox<attackEffect>("enemyHit", "Damage_Enemy"), heal = Hitbox<attackEffect>("heal", "Heal_Player");
        enemyHit.damage = 100;
        heal.damage = 30;
        DestoryThis timer = enemyHit.gameObject.AddComponent<DestoryThis>();
        timer.destoryDelay = 1;
        timer._prefabAfterDestory = after;
        Host.Run(1f);
        Rig.Move.beProtected = false;
        int hp = Rig.Move.InfactHP;
        // A Damage_Enemy hit on a crew changes nothing, while the same hit on the hero lowers its
        // HP; a Heal_Player hit then raises it again.
        Object.Instantiate(enemyHit.gameObject, crew.transform.position, Quaternion.identity);
        Object.Instantiate(enemyHit.gameObject, Rig.Hero.transform.position, Quaternion.identity);
        Host.Step();
        Assert.Equal(1000, crew.InfactHP);
        int hurt = Rig.Move.InfactHP;
        Assert.True(hurt < hp);
        Rig.Move.beProtected = false;
        Object.Instantiate(heal.gameObject, Rig.Hero.transform.position, Quaternion.identity);
        Host.Step();
        Assert.True(Rig.Move.InfactHP > hurt);
        // Both enemy-hit copies spawn the after prefab about a second after placement, 47 to 50
        // steps from here since two steps have already run.
        Assert.InRange(StepsUntil(() => Clones(after).Count == 2), 47, 50);
    }

    [Fact]
    public void E13_DotTicksUntilItsTimeRunsOutAndRejectPushesTheHero()
    {
        RustyBox[] boxes = Loaded(() => new[] { Enemy<RustyBox>("Others", 1000, 5, 0), Enemy<RustyBox>("Others", 1000, 8, 0) }, true);
        // The dot prefab, tagged Dot_Player, has a CD of 1 second and a destroyTime of 3.
        GameObject dot = Prefab("dot");
        dot.tag = "Dot_Player";
        damageing d = dot.AddComponent<damageing>();
        d.CD = 1;
        d.destroyTime = 3;
        // A reject trigger at (0, 3) carries a beatbackLeft BuffSet and attackEffectReject.
        GameObject reject = Trigger("reject", 0, 3, 0.5f);
        reject.AddComponent<BuffSet>().buffType = BuffSet.Type.beatbackLeft;
        reject.AddComponent<attackEffectReject>();
        Host.Run(1f);
        boxes[1].beProtected = true;
        // One dot copy is parented to each box and started with 50: box 0 drops to 950 at once and
        // to 900 about 50 steps later, and the dot is gone about a second after that.
        damageing[] dots = boxes.Select(b => Object.Instantiate(dot, b.transform).GetComponent<damageing>()).ToArray();
        foreach (damageing t in dots) t.Start(50);
        Host.Step();
        Assert.Equal(950, boxes[0].InfactHP);
        Assert.InRange(StepsUntil(() => boxes[0].InfactHP == 900), 50, 52);
        Assert.InRange(StepsUntil(() => dots[0] == null), 48, 52);
        // No further ticks follow, and the protected box stays at 1000.
        Host.Run(1.1f);
        Assert.Equal(900, boxes[0].InfactHP);
        Assert.Equal(1000, boxes[1].InfactHP);
        Rig.Move.beProtected = false;
        // Placing the reject on the unprotected hero turns its up axis to Vector3.left, and 0.2
        // seconds later its x is past 1.
        reject.transform.position = Rig.Hero.transform.position;
        Host.Step();
        Assert.Equal(Vector3.left, Rig.Hero.transform.up, new NearVector());
        Host.Run(0.2f);
        Assert.True(Rig.Hero.transform.position.x > 1);
    }

    [Fact]
    public void E14_IconCountsDownThenTellsTheHeroItStopped()
    {
        // The hero rig supplies the buff panel at Main Camera/CanvasCards/CanvasBuffs.
        BuffsControle panel = Loaded(() => GameObject.Find("Main Camera/CanvasCards/CanvasBuffs").GetComponent<BuffsControle>(), true);
        Host.Step();
        // Deleting an icon that does not exist comes first; the created icon, child "20", shows
        // "5" and is gone 5.45 to 5.55 seconds later, 273 to 277 steps, with no log that the
        // player was not found.
        panel.DeleteIcon(2, 0);
        panel.CreatIcon(2, 0, 5, 4, Rig.Hero);
        Transform icon = panel.transform.Find("20");
        Assert.Equal("5", icon.GetComponent<BuffControle>().Text.text);
        Assert.InRange(StepsUntil(() => icon == null) * 0.02f, 5.45f, 5.55f);
        Assert.DoesNotContain("did not find player", Debug.Messages);
    }

    [Fact]
    public void E15_IceTornadoPulsesOncePerSecondAfterItsScaledFirstHit()
    {
        // The tornado prefab has three pulse prefabs carrying attackEffect and three swirl effect
        // prefabs.
        Attack_Effect_icetornado tornado = Hitbox<Attack_Effect_icetornado>("tornado", "Damage_Player");
        tornado.prefabOnTriggerEnter = Plain("pulse", 3, typeof(attackEffect));
        tornado.effectOnTriggerEnter = Plain("swirl", 3);
        Loaded(() => tornado, true);
        Host.Step();
        Attack_Effect_icetornado t = Object.Instantiate(tornado.gameObject, new Vector3(10, 0, 0), Quaternion.identity).GetComponent<Attack_Effect_icetornado>();
        t.damage = 100;
        // CreatTornado with plus and 3 on a 100-damage copy: the first hit, from the second pulse
        // prefab, is scaled to 30, and one first-pulse copy exists.
        t.CreatTornado(Attack_Effect_icetornado.Type.plus, 3);
        Assert.Equal(30, Clones(tornado.prefabOnTriggerEnter[1]).Single().GetComponent<attackEffect>().damage);
        Assert.Single(Clones(tornado.prefabOnTriggerEnter[0]));
        // The first pulse disappears and the next appears within 50 to 52 steps in total, about
        // once per second.
        int[] at = { StepsUntil(() => Clones(tornado.prefabOnTriggerEnter[0]).Count == 0), StepsUntil(() => Clones(tornado.prefabOnTriggerEnter[0]).Count == 1) };
        Assert.InRange(at.Sum(), 50, 52);
        // When the tornado is gone there are three swirls, and every remaining first-pulse copy
        // carries the full 100.
        StepsUntil(() => t == null);
        Assert.Equal(3, Clones(tornado.effectOnTriggerEnter[0]).Count);
        Assert.All(Clones(tornado.prefabOnTriggerEnter[0]), c => Assert.Equal(100, c.GetComponent<attackEffect>().damage));
    }

    [Fact]
    public void E15_TyphoonSplitsAfterHittingACrew()
    {
        // An 80-damage gust with a child eye holding typhoon and its own trigger; the split prefab
        // is a plain hitbox.
        attackEffect gust = Hitbox<attackEffect>("gust", "Damage_Player");
        gust.damage = 80;
        GameObject eye = Go("eye", 0, 0, gust.transform);
        eye.AddComponent<CircleCollider2D>().isTrigger = true;
        typhoon split = eye.AddComponent<typhoon>();
        split.game = new[] { Hitbox<attackEffect>("gustSplit", "Untagged").gameObject };
        Crew crew = Loaded(() => CrewAt(10, 0), true);
        Host.Step();
        GameObject shot = Object.Instantiate(gust.gameObject, crew.transform.position, Quaternion.identity);
        Host.Step();
        // The gust takes the crew from 1000 to 920; destroying the shot then splits it into two
        // copies turned 30° and 330°, each carrying 80.
        Assert.Equal(920, crew.InfactHP);
        Object.Destroy(shot);
        Host.Step();
        Assert.Equal(new[] { 30f, 330f }, Clones(split.game[0]).Select(c => (float)System.Math.Round(c.transform.eulerAngles.z)));
        Assert.All(Clones(split.game[0]), c => Assert.Equal(80, c.GetComponent<attackEffect>().damage));
    }

    [Fact]
    public void E15_WaveFollowUpNeedsTheRoleAndProtectedEnemiesOnlySpark()
    {
        // A wave hitbox with a follow-up prefab, against three boxes at x 10, 20 and 30, the last
        // one protected.
        attac_Effect_wave wave = Hitbox<attac_Effect_wave>("wave", "Damage_Player");
        wave.damage = 100;
        wave.prefabOnTriggerEnter = Hitbox<attackEffect>("waveHit", "Untagged").gameObject;
        RustyBox[] boxes = Loaded(() => new[] { 10, 20, 30 }.Select(x => Enemy<RustyBox>("Others", 1000, x, 0)).ToArray(), true);
        Host.Step();
        boxes[2].beProtected = true;
        // With RoleAble[0] off no follow-up spawns, though box 0 is still hurt; with it on, the
        // hit on box 1 spawns one follow-up of 100.
        Rig.Move.RoleAble[0] = false;
        Object.Instantiate(wave.gameObject, boxes[0].transform.position, Quaternion.identity);
        Object.Instantiate(wave.gameObject, boxes[2].transform.position, Quaternion.identity);
        Host.Step();
        Assert.Empty(Clones(wave.prefabOnTriggerEnter));
        Rig.Move.RoleAble[0] = true;
        Object.Instantiate(wave.gameObject, boxes[1].transform.position, Quaternion.identity);
        Host.Step();
        // Box 2 stays at 1000, and only the protected spark plays for it.
        Assert.Equal(new[] { 900, 900, 1000 }, boxes.Select(b => b.InfactHP));
        Assert.Equal(100, Clones(wave.prefabOnTriggerEnter).Single().GetComponent<attackEffect>().damage);
        Assert.True(GameObject.Find("beProtectedBeHurtEffect").transform.GetChild(0).GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void E11_SearchFinderTargetsTheFirstEnemyAndGoes()
    {
        // A finder with SerchEnemy and a trigger, placed on a crew, makes that crew the hero's
        // target and is destroyed within one step.
        GameObject finder = Prefab("finder", typeof(SerchEnemy));
        finder.AddComponent<CircleCollider2D>().isTrigger = true;
        Crew crew = Loaded(() => CrewAt(10, 0), true);
        Host.Step();
        GameObject f = Object.Instantiate(finder, crew.transform.position, Quaternion.identity);
        Host.Step();
        Assert.Same(crew.gameObject, Rig.Move._targetEnemyGameObject);
        Assert.True(f == null);
    }
}

/// <summary>
/// Vectors count as equal within 1e-4 of each other; GetHashCode is constant so hashing never
/// separates two vectors that Equals would match.
/// </summary>
class NearVector : System.Collections.Generic.IEqualityComparer<Vector3>
{
    public bool Equals(Vector3 a, Vector3 b) { return Vector3.Distance(a, b) < 1e-4f; }
    public int GetHashCode(Vector3 v) { return 0; }
}
