/*
 * These tests check that a single Return press clicks a button only once, that clearing a later
 * stage keeps its rating, that the stats-page save tables load into a working hero, and that hits
 * change hero and enemy state. Each test builds its scene through Host.Load and reads results back
 * from saved arrays, health values, sliders and gauges.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MendTests : World
{
    [Fact]
    public void OneReturnPressClicksOnce()
    {
        // Return is held for several frames, released, then pressed again for one step, and the
        // button must count just one click.
        int clicks = 0;
        Host.Load(() =>
        {
            GameObject go = new GameObject("start");
            go.AddComponent<Button>().onClick.AddListener(() => clicks++);
            go.AddComponent<InputKey>();
        });
        Host.Run(0.1f);
        Host.SetKey(KeyCode.Return, true);
        Host.Run(0.1f);
        Host.SetKey(KeyCode.Return, false);
        Host.Run(0.1f);
        Host.SetKey(KeyCode.Return, true);
        Host.Step();
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void ComboPageFirstThenClearingALateStageKeepsItsRating()
    {
        // The Save object is created and run before the page loads, since its data is read back
        // below.
        new GameObject("Save").AddComponent<Save>().Do();
        Host.Load(() =>
        {
            comboStatesControle page = new GameObject("combos").AddComponent<comboStatesControle>();
            // Each of the three arrays gets 15 fresh objects.
            GameObject[] Row() => Enumerable.Range(0, 15).Select(i => new GameObject("b" + i)).ToArray();
            page.buttons = Row(); page.spriteRenderers = Row(); page.buttonsVisible = Row();
            page.text = new GameObject("points").AddComponent<Text>();
        });
        ChapterControle._clear_chapter_0_0 = null;
        // The saved rating array must have 36 entries, and entry 17 must hold the rating of 3.
        ChapterControle.ClearStage(ChapterControle.Chapter.chapter_0_1, 7, 3);
        int[] ratings = Save.LoadDataPath_IntArray("Savedate_Evaluate");
        Assert.Equal(36, ratings.Length);
        Assert.Equal(3, ratings[17]);
    }
}

public class HeroMendTests : World
{
    [Fact]
    public void StatsPanelTablesGiveALevelZeroHeroItsBaseDamageAndSixCritPointsWake()
    {
        TitleScenes.FirstRun();
        statesControle panel = new StatsPage().States;
        int[] levelZero = TitleScenes.Read("Savedate_StatesForGame");
        // After the experience grant, six Add calls on the second stat row give the sixCrit table,
        // which is read back before Restart.
        panel.TextGetExp(100000);
        for (int i = 0; i < 6; i++) panel.gameObjects[1].GetComponent<statesExpress>().Add();
        int[] sixCrit = TitleScenes.Read("Savedate_StatesForGame");

        Restart();
        HeroRig rig = new HeroRig(levelZero);
        Host.Run(0.2f);
        // A hero built from the level-zero table must do between 84 and 200 damage for a base of
        // 100.
        Assert.InRange(rig.Move.FloatDamage(100), 84, 200);

        Restart();
        rig = new HeroRig(sixCrit);
        Host.Run(0.2f);
        Assert.Equal(2000, rig.Move.InfactHP);
        // The sixCrit hero must start at 2000 HP and log no exception.
        Assert.DoesNotContain(Debug.Messages, m => m.Contains("Exception"));
    }

    [Fact]
    public void AHitOnTheHeroMovesItsHpBar()
    {
        HeroRig rig = new HeroRig();
        Host.Run(1.5f);
        // Protection is switched off by hand, so the 100-point hit applies: 650 drops to 550 and
        // the bar value falls.
        rig.Move.beProtected = false;
        Slider bar = rig.Hero.GetComponentInChildren<HPbar>().GetComponent<Slider>();
        float before = bar.value;
        HeroRig.EnemyHit(rig.Hero.transform.position, 100);
        Host.Run(0.5f);
        Assert.Equal(550, rig.Move.InfactHP);
        Assert.True(bar.value < before);
    }
}

public class EnemyMendTests : World
{
    [Fact]
    public void APlayerHitOnACrewCountsTheComboAndCardCooldowns()
    {
        Crew crew = EnemyScenes.Loaded(() => EnemyScenes.CrewAt(3, 0), true);
        attackEffect slash = EnemyScenes.Hitbox<attackEffect>("slash", "Damage_Player");
        // The slash must lower the first real gauge by exactly 5 and count one combo.
        slash._chargeAmout = 5;
        Host.Run(0.2f);
        CardsCharge charge = EnemyScenes.Rig.Charge;
        int before = charge._gauges_Infacts[0];
        Object.Instantiate(slash.gameObject, crew.transform.position, Quaternion.identity);
        Host.Step();
        Assert.Equal(before - 5, charge._gauges_Infacts[0]);
        Assert.Equal(1, charge._combos);
    }

    [Fact]
    public void AKillingBlowStartsTheDeathClipAndNeedsNoAnimator()
    {
        RustyBox[] boxes = EnemyScenes.Loaded(() => new[] { EnemyScenes.Enemy<RustyBox>("Crew", 100), EnemyScenes.Enemy<RustyBox>("Crew", 100, 5) });
        // Destroy takes effect only after the next step, and the field is then cleared by hand, so
        // the second box has no animator.
        Object.Destroy(boxes[1].GetComponent<Animator>());
        Host.Step();
        boxes[1].animator = null;
        // A 500 hit kills both 100-HP boxes: the first must set its "Die" trigger, and the second
        // must reach 0 HP without an animator.
        foreach (RustyBox box in boxes) box.BeHurt(500, false, false, false);
        Assert.True(boxes[0].animator.IsTriggerSet("Die"));
        Assert.Equal(0, boxes[1].InfactHP);
    }
}
