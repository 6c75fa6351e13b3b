/*
 * Drives a full hero rig through spawning, movement, dashing, combos, damage rolls, card and
 * transform skills, and hurt, heal and death. Hero builds a HeroRig from optional state, talent,
 * hand and option arrays, then runs 0.2 s before the test acts. Tests feed input through
 * Host.SetAxis, HeroRig.Tap or direct calls. They read positions, animator triggers, spawned
 * clones, UI values and saved data. Expected values such as 650 HP and a 116 roll for a base of
 * 100 follow from the rig built with no arguments.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class HeroTests : World
{
    /// <summary>
    /// Set by Hero; every test calls Hero before reading it.
    /// </summary>
    HeroRig rig;

    void Hero(int[] states = null, int[] talents = null, int[] hand = null, int[] options = null)
    {
        rig = new HeroRig(states, talents, hand, options);
        Host.Run(0.2f);
    }

    [Fact]
    public void H1_HeroSpawnsFromSaveData()
    {
        Hero();
        // Default data gives 650 HP on the model, the slider and the label, and the hand cards 0,
        // 3, 4, 5. The third charge slider's max is _gauges × 40.
        Assert.Equal(650, rig.Move.HP);
        Assert.Equal(650, rig.Move.InfactHP);
        Assert.Equal(650, rig.Move._hpbar.Slider.value);
        Assert.Equal("650", rig.Move._hpbar.text.text);
        Assert.Equal(new[] { 0, 3, 4, 5 }, rig.Move.GetAlltheHandCards());
        Assert.Equal(rig.Charge._gauges * 40, rig.Charge.sliders[2].maxValue);
        // No logged message may mention an exception during spawn.
        Assert.DoesNotContain(Debug.Messages, m => m.Contains("Exception"));
    }

    [Fact]
    public void H1_BadTalentIdsAndEmptyHandSlotsAreSkipped()
    {
        // With talent ids 12, -1 and 8, HP drops to 130 and -1 causes no failure. Hand slots
        // holding 99 are kept as given. The second slider is hidden and the third slider's max
        // falls to _gauges × 10.
        Hero(talents: new[] { 12, -1, 8 }, hand: new[] { 0, 99, 3, 99 });
        Assert.Equal(130, rig.Move.HP);
        Assert.Equal(new[] { 0, 99, 3, 99 }, rig.Move.GetAlltheHandCards());
        Assert.False(rig.Charge.sliders[1].gameObject.activeSelf);
        Assert.Equal(rig.Charge._gauges * 10, rig.Charge.sliders[2].maxValue);
    }

    [Fact]
    public void H2_KeyboardMovesFacesAndRunBoosts()
    {
        Hero();
        Host.SetAxis("Horizontal", 1f);
        Host.Run(1f);
        // One second at full axis moves 4.9 units along x and faces Z 270. isMove is 1 while
        // walking and becomes 2 after 0.6 s more.
        Assert.Equal(4.9f, rig.Hero.transform.position.x, 2);
        Assert.Equal(270f, rig.Hero.transform.eulerAngles.z, 1);
        Assert.Equal(1, rig.Animator.GetInteger("isMove"));
        Host.Run(0.6f);
        Assert.Equal(2, rig.Animator.GetInteger("isMove"));
    }

    [Fact]
    public void H2_AxesInsideDeadZoneAreIgnored()
    {
        Hero();
        // 0.15 horizontal is inside the dead zone and moves nothing. -0.3 vertical is outside it,
        // so 0.5 s reaches y -2.4 facing Z 180.
        Host.SetAxis("Horizontal", 0.15f);
        Host.SetAxis("Vertical", -0.3f);
        Host.Run(0.5f);
        Assert.Equal(0f, rig.Hero.transform.position.x);
        Assert.Equal(-2.4f, rig.Hero.transform.position.y, 2);
        Assert.Equal(180f, rig.Hero.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void H2_WallOnLayer21StopsWalking()
    {
        Hero();
        // A box on layer 21 at x 1.55 stops the hero at x 1.
        GameObject wall = new GameObject("wall") { layer = 21 };
        wall.transform.position = new Vector3(1.55f, 0f, 0f);
        wall.AddComponent<BoxCollider2D>();
        Host.SetAxis("Horizontal", 1f);
        Host.Run(1f);
        Assert.Equal(1f, rig.Hero.transform.position.x, 2);
    }

    [Fact]
    public void H3_TouchStickMovesAndButtonsAttack()
    {
        Hero();
        // Android control makes the floating joystick the input. Joystick's non-public background
        // field is set by reflection so the stick has a RectTransform.
        rig.Move.controleType = CaraMove.ControleType.android;
        FloatingJoystick stick = new GameObject("stick").AddComponent<FloatingJoystick>();
        GameObject back = new GameObject("back");
        back.transform.SetParent(stick.transform);
        typeof(Joystick).GetField("background", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(stick, back.AddComponent<RectTransform>());
        Host.Run(0.02f);
        stick.OnPointerDown(new PointerEventData { position = Vector2.zero });
        // Dragging from (0, 0) to (15, 15) moves diagonally: after 1 s the hero is at (1.47, 1.47)
        // with isMove 3, facing Z 315.
        stick.OnDrag(new PointerEventData { position = new Vector2(15f, 15f) });
        Host.Run(1f);
        Assert.Equal(1.47f, rig.Hero.transform.position.x, 2);
        Assert.Equal(1.47f, rig.Hero.transform.position.y, 2);
        Assert.Equal(3, rig.Animator.GetInteger("isMove"));
        Assert.Equal(315f, rig.Hero.transform.eulerAngles.z, 1);
        // Button 12 starts no attack, while button 5 fires the start trigger.
        rig.Move.AttackInput_Button_android(12);
        Host.Run(0.1f);
        Assert.DoesNotContain("start", rig.Animator.TriggerLog);
        rig.Move.AttackInput_Button_android(5);
        Host.Run(0.1f);
        Assert.Contains("start", rig.Animator.TriggerLog);
    }

    [Fact]
    public void H4_DashFollowUpAndPerfectDodge()
    {
        Hero();
        // Dash retags the hero Finish and logs a Dash trigger. After 0.6 s the hero is at y 3.72
        // and tagged Player again.
        HeroRig.Tap("Dash");
        Assert.Equal("Finish", rig.Hero.tag);
        Assert.Contains("Dash", rig.Animator.TriggerLog);
        Host.Run(0.6f);
        Assert.Equal(3.72f, rig.Hero.transform.position.y, 2);
        Assert.Equal("Player", rig.Hero.tag);
        // Dashing again with an enemy hit one unit above triggers the perfect dodge: time freezes
        // and no HP is lost.
        HeroRig.Tap("Dash");
        HeroRig.EnemyHit(rig.Hero.transform.position + Vector3.up, 100);
        Host.Run(0.04f);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(650, rig.Move.InfactHP);
    }

    [Fact]
    public void H4_SecondDashWithinCooldownIsIgnored()
    {
        Hero();
        // A second tap only 0.2 s after the first leaves a single Dash trigger in the log.
        HeroRig.Tap("Dash");
        Host.Run(0.2f);
        HeroRig.Tap("Dash");
        Assert.Equal(1, rig.Animator.TriggerLog.Count(t => t == "Dash"));
    }

    [Fact]
    public void H5_ComboNormalThenSpecial()
    {
        Hero();
        // The first Fire1 logs start and spawns normal0 and normal4 hits at 12 damage each. Fire1
        // 0.4 s later continues to normal2. Fire2 0.4 s after that branches to special12, which
        // spawns three missiles.
        HeroRig.Tap("Fire1");
        Assert.Contains("start", rig.Animator.TriggerLog);
        Assert.Equal(12, HeroRig.Clones("normal0").Single().GetComponent<attackEffect>().damage);
        Assert.Equal(12, HeroRig.Clones("normal4").Single().GetComponent<attackEffect>().damage);
        Host.Run(0.4f);
        HeroRig.Tap("Fire1");
        Assert.Contains("normal2", rig.Animator.TriggerLog);
        Host.Run(0.4f);
        HeroRig.Tap("Fire2");
        Host.Run(0.5f);
        Assert.Contains("special12", rig.Animator.TriggerLog);
        Assert.Equal(3, HeroRig.Clones("missile").Length);
    }

    [Fact]
    public void H5_LockedBranchIsRefused()
    {
        Hero();
        // With comboStates[6] zeroed, the same input sequence logs no special12 and spawns no
        // missiles.
        rig.Move.comboStates[6] = 0;
        HeroRig.Tap("Fire1");
        Host.Run(0.4f);
        HeroRig.Tap("Fire1");
        Host.Run(0.4f);
        HeroRig.Tap("Fire2");
        Host.Run(0.5f);
        Assert.DoesNotContain("special12", rig.Animator.TriggerLog);
        Assert.Empty(HeroRig.Clones("missile"));
    }

    [Fact]
    public void H6_DamageRollFromStats()
    {
        Hero();
        // Default stats roll 116 for a base of 100 without a critical, and BuffStop(2, 0) leaves
        // that roll unchanged.
        Assert.Equal(116, rig.Move.FloatDamage(100));
        Assert.False(rig.Move._ifCritical);
        rig.Move.BuffStop(2, 0);
        Assert.Equal(116, rig.Move.FloatDamage(100));
    }

    [Fact]
    public void H6_FullCritAndDoubleDecks()
    {
        // With 100 in state positions 1 and 4, every roll is both critical and doubled, giving
        // 174.
        Hero(states: new[] { 96, 100, 50, 116, 100, 650 });
        Assert.Equal(174, rig.Move.FloatDamage(100));
        Assert.True(rig.Move._ifCritical);
        Assert.True(rig.Move._ifDouble);
    }

    [Fact]
    public void H6_ChanceDecksHitExactlyTheirShare()
    {
        // With 30 and 20 in those positions, 100 rolls give exactly 30 crits and 20 doubles. The
        // chances are therefore dealt as a fixed share per hundred, not drawn independently.
        Hero(states: new[] { 96, 30, 50, 84, 20, 650 });
        int crits = 0, doubles = 0;
        for (int i = 0; i < 100; i++)
        {
            rig.Move.FloatDamage(100);
            if (rig.Move._ifCritical) crits++;
            if (rig.Move._ifDouble) doubles++;
        }
        Assert.Equal(30, crits);
        Assert.Equal(20, doubles);
    }

    [Fact]
    public void H7_CardSlotCastsWhenCharged()
    {
        Hero();
        // Skill1 does nothing until charged. After a large gauge grant every card frame is active,
        // and holding Skill1 for 0.1 s casts card0 at 124 damage. The first slider's value is then
        // equal to its max.
        HeroRig.Tap("Skill1");
        Assert.Equal(0, rig.Game.GetActive());
        rig.Charge.GotGauges_new(9999);
        Assert.All(rig.Cards.frames, f => Assert.True(f.activeSelf));
        Host.SetAxis("Skill1", 1f);
        Host.Run(0.1f);
        Host.SetAxis("Skill1", 0f);
        Assert.Equal(1, rig.Game.GetActive());
        Assert.Equal(124, HeroRig.Clones("card0").Single().GetComponent<attackEffect>().damage);
        Assert.Equal(rig.Charge.sliders[0].maxValue, rig.Charge.sliders[0].value);
    }

    [Fact]
    public void H8_TransformRaisesDamageUntilMeterEmpties()
    {
        Hero();
        // Transform does nothing until the transform meter is filled. Then one transformAttack9
        // appears and the roll rises from 116 to 197, and a second tap adds no second copy. After
        // 16 s the meter is empty and the roll is back to 116.
        HeroRig.Tap("Transform");
        Assert.Empty(HeroRig.Clones("transformAttack9"));
        rig.Charge.GotTransGauges(999);
        HeroRig.Tap("Transform", 0.1f);
        Assert.Single(HeroRig.Clones("transformAttack9"));
        Assert.Equal(197, rig.Move.FloatDamage(100));
        HeroRig.Tap("Transform", 0.1f);
        Assert.Single(HeroRig.Clones("transformAttack9"));
        Host.Run(16f);
        Assert.Equal(0, rig.Charge.Slider_2.value);
        Assert.Equal(116, rig.Move.FloatDamage(100));
    }

    [Fact]
    public void H9_HurtHealAndDeath()
    {
        // As the start goes: first-run data, the title's stats page for a moment, then the stage.
        TitleScenes.FirstRun();
        // The stats page is opened and Restart runs before the hero is built, so the saved results
        // below start from that first-run data.
        new StatsPage();
        Restart();
        Hero();
        // Twelve seconds pass first, so the results' time row reads 12.
        Host.Run(12f);
        // A 100 hit shows -100 in the damage popup, turns on the post-process object and is
        // recorded as hurt amount "100". 550 more leaves 0 HP and hides the sprite and collider,
        // and not-cleared results appear after 1.1 s.
        rig.Move.BeHurt(100);
        Assert.Equal(550, rig.Move.InfactHP);
        Assert.Contains(rig.DamageFly.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "-100");
        Assert.True(rig.PostProcess.activeSelf);
        Assert.Equal("100", rig.Game.GetHurtAmout());
        rig.Move.BeHurt(550);
        Assert.Equal(0, rig.Move.InfactHP);
        Assert.False(rig.Hero.GetComponent<SpriteRenderer>().enabled);
        Assert.False(rig.Hero.GetComponent<CircleCollider2D>().enabled);
        Host.Run(1.1f);
        Assert.True(rig.Settle.gameObject.activeSelf);
        Assert.False(rig.Settle._isclear);
        Host.Run(3.5f);
        // After 3.5 s the time row reads 12 and +0 and the evaluation shows x36. 36 is saved at
        // index 7 of Savedate_StatesPoints, and the stage stays unmarked in the progress data.
        PointControle time = rig.Settle.texts[0].GetComponent<PointControle>();
        Assert.Equal(new[] { "12", "+0" }, time.texts.Select(t => t.text));
        Assert.Equal("x36", rig.Settle.evaluates[6].GetComponentInChildren<UnityEngine.UI.Text>().text);
        Assert.Equal(36, Save.LoadDataPath_IntArray("Savedate_StatesPoints")[7]);
        Assert.False(Save.LoadDataPath_Progress("Savedate_progress").GetChapter_0_0()[(int)rig.Settle._stage]);
    }

    [Fact]
    public void H9_FirstOvershootLeavesOneHp()
    {
        Hero();
        // A 700 hit on 650 HP is the first overshoot, so the hero keeps 1 HP and time stops.
        rig.Move.BeHurt(700);
        Assert.Equal(1, rig.Move.InfactHP);
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void H9_ScriptedBlowsAndSecKill()
    {
        Hero();
        // Even 999999 leaves 1 HP, and a hit with bekill false cannot take that last point.
        // seckill brings HP to 0 despite dealing only 5.
        rig.Move.BeHurt(999999);
        Assert.Equal(1, rig.Move.InfactHP);
        rig.Move.BeHurt(50, bekill: false);
        Assert.Equal(1, rig.Move.InfactHP);
        Assert.True(rig.Hero.GetComponent<SpriteRenderer>().enabled);
        rig.Move.BeHurt(5, seckill: true);
        Assert.Equal(0, rig.Move.InfactHP);
        Assert.False(rig.Hero.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void H9_ProtectedHeroIgnoresEnemyHits()
    {
        Hero();
        // While Controle(false) is in effect, an enemy hit at the hero's position does nothing;
        // after Controle(true) it deals its 100.
        rig.Move.Controle(false);
        HeroRig.EnemyHit(rig.Hero.transform.position, 100);
        Host.Run(0.04f);
        Assert.Equal(650, rig.Move.InfactHP);
        rig.Move.Controle(true);
        HeroRig.EnemyHit(rig.Hero.transform.position, 100);
        Host.Run(0.04f);
        Assert.Equal(550, rig.Move.InfactHP);
    }

    [Fact]
    public void H9_HealIsClampedAtMaxHp()
    {
        Hero();
        rig.Move.BeHurt(100);
        // A negative BeHurt heals: -40 from 550 gives 590, and -200 is clamped at 650. The heal
        // popup shows +60, the amount actually gained.
        rig.Move.BeHurt(-40);
        Assert.Equal(590, rig.Move.InfactHP);
        rig.Move.BeHurt(-200);
        Assert.Equal(650, rig.Move.InfactHP);
        Assert.Contains(rig.HealFly.GetComponentsInChildren<UnityEngine.UI.Text>(), t => t.text == "+60");
    }
}
