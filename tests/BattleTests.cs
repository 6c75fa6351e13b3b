/*
 * Plays the battle scene through BattleControle's entry points and simulated axis input, with
 * CaraMove.rand seeded per test so that enemy names, shown moves and damage come out the same on
 * every run. Beat chooses the card button for a shown move, and AnswerTurn feeds one such choice
 * per slot of the active panel, stepping the engine after each.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests : World
{
    static int Beat(BattleScene s, int slot)
    {
        // m is the shown move's index in Moves, or -1 when it is not one of them. The special move
        // takes button 0; move m tries m % 3 + 1 and then 0 (move 1 gives 2, move 3 gives 1); move
        // 0 or an unknown sprite tries 1, 2, 3. The appended 1, 2, 3, 0 is the fallback, and First
        // throws if no button is interactable.
        int m = Array.IndexOf(s.Moves, s.Shown(slot));
        int[] order = s.Shown(slot) == s.Special ? new[] { 0 } : m > 0 ? new[] { m % 3 + 1, 0 } : new[] { 1, 2, 3 };
        return order.Concat(new[] { 1, 2, 3, 0 }).First(b => s.Battle.buttons[b].button.interactable);
    }

    static void AnswerTurn(BattleScene s)
    {
        for (int i = 0; i < s.Current().transform.childCount; i++) { s.Battle.Input_Button(Beat(s, i)); Host.Step(); }
    }

    [Fact]
    public void T19_RoundAnsweredWithWinningMovesHurtsEnemy()
    {
        CaraMove.rand = new System.Random(1);
        var s = new BattleScene();
        s.Battle.StartGame();
        Assert.True(BattleScene.RunUntil(s.InputOpen, 7));
        Assert.Equal("Bandit", s.Name.text);
        s.Battle.Input_Button(0);
        s.Battle.Input_Button(0);
        Assert.True(s.Battle.buttons[0].stars[0].activeSelf);
        Assert.False(s.Battle.buttons[0].stars[1].activeSelf);
        Assert.False(s.Battle.buttons[0].button.interactable);
        for (int i = 1; i < 3; i++)
        {
            int b = Beat(s, i);
            // Button 0 is pressed through the Skill4 axis and button b through Skill b, held for
            // one step.
            Host.SetAxis(b == 0 ? "Skill4" : "Skill" + b, 1);
            Host.Step();
            Host.ReleaseAll();
        }
        Assert.False(s.InputOpen());
        Assert.True(BattleScene.RunUntil(s.InputOpen, 10));
        Assert.Equal(1741, s.Enemies[0].InfactHP);
    }

    [Fact]
    public void T19_SixRoundsWonShowWinScreen()
    {
        CaraMove.rand = new System.Random(2);
        var s = new BattleScene();
        foreach (GJEnemy e in s.Enemies) e.InfactHP = 1;
        s.Battle.StartGame();
        int turns = 0;
        while (!s.Games[1].activeSelf && BattleScene.RunUntil(() => s.InputOpen() || s.Games[1].activeSelf, 15))
            if (s.InputOpen()) { AnswerTurn(s); turns++; }
        Assert.Equal(6, turns);
        Assert.True(s.Games[1].activeSelf);
        Assert.False(s.Games[0].activeSelf);
        Assert.All(s.Enemies, e => Assert.Equal(0, e.InfactHP));
        Assert.Equal("Mush", s.Name.text);
    }

    /// <summary>
    /// Hits repeat because the first lethal hit leaves the hero on 1 HP, as the test below checks.
    /// </summary>
    static void Kill(HeroKnight h) { while (h._hpbar._HPnow > 0) h.BeHurt(5000); }

    [Fact]
    public void T20_HeroBlocksSurvivesFirstLethalHitAndIsRevivedOnce()
    {
        CaraMove.rand = new System.Random(3);
        var s = new BattleScene();
        Host.Step();
        HeroKnight h = s.Hero;
        h.Attack(0);
        h.BeHurt(300);
        Assert.Contains("Block", h.animator.TriggerLog);
        Assert.Equal(2000, h._hpbar._HPnow);
        h.BeHurt(300);
        Assert.Equal(1700, h._hpbar._HPnow);
        h.DamagePlus(false);
        Assert.Equal(0, GameObject.Find("Main Camera/0/CanvasDeBuffs").transform.childCount);
        h.BeHurt(5000);
        Assert.Equal(1, h._hpbar._HPnow);
        Kill(h);
        s.Battle.StartGame();
        Assert.True(BattleScene.RunUntil(() => s.Dead.text == "x00", 30));
        Assert.Equal(2000, h._hpbar._HPnow);
        Assert.Contains("reborn", h.animator.TriggerLog);
        Assert.True(BattleScene.RunUntil(s.InputOpen, 10));
        Kill(h);
        Assert.True(BattleScene.RunUntil(() => s.Games[0].activeSelf, 30));
        BattleControle old = s.Battle;
        old.ReLoadScene_();
        Host.Run(1.05f);
        // The destroyed old controller compares equal to null under Unity's ==, while the rerun of
        // the registered Build has already pointed s.Battle at the new instance.
        Assert.True(old == null);
        Assert.Same(BattleControle.instance, s.Battle);
        Assert.False(s.Games[0].activeSelf);
    }
}
