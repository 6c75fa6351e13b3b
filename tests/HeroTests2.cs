/*
 * Each test checks one piece of hero behaviour: knockback, talents, role cards, buffs, slow-down,
 * target lock, save points, butterflies, option reloads or input locks. Most tests build a rig
 * with Ready() and push time forward with Host.Run in seconds, so the timing windows below are
 * pinned between two run lengths. Effects are seen only from outside: animator trigger logs,
 * spawned clones, buff icons, positions, PlayerPrefs and the values that FloatDamage and InfactHP
 * return.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static HeroScenes;
using static HeroRig;

public class HeroTests2 : World
{
    [Fact]
    public void H10_BeatBackPushesAndProtects()
    {
        HeroRig rig = Ready();
        // Lets the rig settle for a second, so the protection checked below comes from BeatBack
        // alone.
        Host.Run(1f);
        rig.Move.BeatBack();
        Assert.Contains("beback", rig.Animator.TriggerLog);
        Assert.True(rig.Move.beProtected);
        Assert.NotEmpty(Clones("feedback2"));
        Host.Run(0.6f);
        // The knocked-back hero ends 0.6 s later at y -4.34; the wall test and the next test reuse
        // this value.
        Assert.Equal(-4.34f, rig.Hero.transform.position.y, 2);
        Host.Run(0.32f);
        Assert.True(rig.Move.beProtected);
        Host.Run(0.04f);
        Assert.False(rig.Move.beProtected);
    }

    [Fact]
    public void H10_KnockbacksAreIgnoredWhileProtected()
    {
        HeroRig rig = Ready();
        rig.Move.BeatBack();
        Host.Run(0.6f);
        // Both knockbacks here fall inside the window that the first BeatBack opened, so neither
        // one moves the hero or logs a trigger.
        rig.Move.BeatBack();
        rig.Move.BeatLongBack(Vector3.up);
        Host.Run(1f);
        Assert.Equal(-4.34f, rig.Hero.transform.position.y, 2);
        // Assert.Single with an expected value passes only if "beback" occurs exactly once in the
        // log.
        Assert.Single(rig.Animator.TriggerLog, "beback");
        // By now protection has lapsed, so the long knockback applies and carries the hero on to y
        // -12.5.
        rig.Move.BeatLongBack(Vector3.up);
        Host.Run(1f);
        Assert.Equal(-12.5f, rig.Hero.transform.position.y, 2);
    }

    [Fact]
    public void H10_WallOnLayer21StopsThePush()
    {
        HeroRig rig = Ready();
        // The wall sits between the start and the usual -4.34 landing point, and the push stops at
        // y -2.
        Put("wall", new Vector3(0f, -2.5f, 0f), layer: 21);
        rig.Move.BeatBack();
        Host.Run(0.6f);
        Assert.Equal(-2f, rig.Hero.transform.position.y, 2);
    }

    [Fact]
    public void H11_MonsterHunterAndUndyingTalents()
    {
        // The states and talents arrays are passed as given; the test checks only the HP and
        // damage they lead to.
        HeroRig rig = Ready(states: new[] { 96, 0, 50, 116, 0, 500 }, talents: new[] { 8, 12, -1 });
        Assert.Equal(100, rig.Move.HP);
        Assert.Equal(145, rig.Move.FloatDamage(100));
        Restart();
        rig = Ready(talents: new[] { 0, -1, -1 });
        // The permanent panel shows "100" before the hit and "50" after it.
        Assert.Contains(rig.Permanent.GetComponentsInChildren<Text>(), t => t.text == "100");
        // A hurt of HP + 1 would be lethal, yet InfactHP is expected to stop at 1.
        rig.Move.BeHurt(rig.Move.HP + 1);
        Assert.Equal(1, rig.Move.InfactHP);
        Assert.Contains(rig.Permanent.GetComponentsInChildren<Text>(), t => t.text == "50");
    }

    [Fact]
    public void H11_RegenAndCheaperCardsTalents()
    {
        HeroRig rig = Ready(talents: new[] { 2, 9, -1 });
        Assert.Equal(845, rig.Move.HP);
        // The third slider's maximum has to equal the gauge count times 32.
        Assert.Equal(rig.Charge._gauges * 32, rig.Charge.sliders[2].maxValue);
        rig.Move.BeHurt(100);
        int hurt = rig.Move.InfactHP;
        Host.Run(2.5f);
        // 2.5 s of regeneration is expected to add two ticks of 13 each, so InfactHP rises by 26.
        Assert.Equal(hurt + 2 * 13, rig.Move.InfactHP);
    }

    [Fact]
    public void H12_ShieldRoleBurstsAndPhoenixRoleBoostsDamage()
    {
        HeroRig rig = Ready(hand: Hand(11, 3, 4, 5));
        // Without this counter on card slot 11, the shield burst from role 11 would not spawn.
        rig.Move.cardsArea[11].AddComponent<CountaOnTrigger>().number_role = 11;
        rig.Charge.GotGauges_new(9999);
        Tap("Skill3", 0.1f);
        rig.Move.BeHurt(50);
        // A 50-point hurt is expected to leave InfactHP at 650, and the burst clone carries 474
        // damage.
        Assert.Equal(650, rig.Move.InfactHP);
        Assert.Equal(474, Clones("role0").Single().GetComponent<attackEffect>().damage);
        rig.Move.Phoenix_Role();
        // FloatDamage(100) is still 116 after Phoenix_Role, which is the same baseline the
        // timed-buff test returns to.
        Assert.Equal(116, rig.Move.FloatDamage(100));
        // Ten crews are loaded so that Skill1 has enough around it to give the boost.
        Host.Load(() => { PlayStage.AudioChannels(); for (int i = 0; i < 10; i++) EnemyScenes.CrewAt(0, 0, c => c.open = Egg.OnOff.OFF); });
        Host.Run(0.5f);
        Tap("Skill1", 0.1f);
        Host.Run(0.1f);
        // The boost adds 60 on top of 116, and buff icon "21" shows.
        Assert.Equal(176, rig.Move.FloatDamage(100));
        Assert.Contains("21", Icons(rig.Buffs));
        // The icon is still present after 5 s and is gone within another 0.5 s, when damage falls
        // back to 116.
        Host.Run(5f);
        Assert.Contains("21", Icons(rig.Buffs));
        Host.Run(0.5f);
        Assert.Equal(116, rig.Move.FloatDamage(100));
    }

    [Fact]
    public void H12_HitCountWindowExpires()
    {
        HeroRig rig = Ready();
        rig.Move.Counta_Bear_Role();
        Host.Run(0.2f);
        // Two calls 0.2 s apart show no icon, because the first call has already left the window.
        rig.Move.Counta_Bear_Role();
        Assert.Empty(Icons(rig.Buffs));
        // The third call, made right after the second, brings up icon "00".
        rig.Move.Counta_Bear_Role();
        Assert.Equal(new[] { "00" }, Icons(rig.Buffs));
    }

    [Fact]
    public void H13_TimedBuffAndSlowDown()
    {
        HeroRig rig = Ready();
        // Icon "20" appears and raises FloatDamage(100) from 116 to 139; it lasts more than 2.4 s
        // and less than 2.6 s.
        rig.Move.BuffStart(2, 0, 2, 4);
        Assert.Equal(new[] { "20" }, Icons(rig.Buffs));
        Assert.Equal(139, rig.Move.FloatDamage(100));
        Host.Run(2.4f);
        Assert.Single(Icons(rig.Buffs));
        Host.Run(0.2f);
        Assert.Empty(Icons(rig.Buffs));
        Assert.Equal(116, rig.Move.FloatDamage(100));
        // SlowDown cuts moveSpeed from 5 to 1 and shows debuff icon "90"; after 5 s the speed is
        // back to 5.
        rig.Move.SlowDown();
        Assert.Equal(1f, rig.Move.moveSpeed, 3);
        Assert.Equal(new[] { "90" }, Icons(rig.Debuffs));
        Host.Run(5f);
        Assert.Equal(5f, rig.Move.moveSpeed, 3);
    }

    [Fact]
    public void H13_SecondSlowDownIsRefusedFor5_5Seconds()
    {
        HeroRig rig = Ready();
        rig.Move.SlowDown();
        Host.Run(5.1f);
        // At 5.1 s this second call has no effect; at 5.6 s the next call applies again.
        rig.Move.SlowDown();
        Assert.Equal(5f, rig.Move.moveSpeed, 3);
        Host.Run(0.5f);
        rig.Move.SlowDown();
        Assert.Equal(1f, rig.Move.moveSpeed, 3);
    }

    [Fact]
    public void H14_TargetLockAndAutoAim()
    {
        HeroRig rig = Ready();
        // The search radius is widened to 6, so a crew at x 2 is inside it.
        rig.Move.searchAttack_big.GetComponent<CircleCollider2D>().radius = 6f;
        GameObject crew = Put("crew", new Vector3(2f, 0f, 0f), "Crew");
        Host.Run(0.04f);
        Assert.Same(crew, rig.Move._targetEnemyGameObject);
        Assert.True(rig.LockOn.activeSelf);
        Assert.Equal(new Vector3(2f, 0f, 0f), rig.LockOn.transform.position);
        Tap("Fire1");
        // Fire1 turns the hero to a z angle of 270, which points its local up axis at the crew on
        // +x.
        Assert.Equal(270f, rig.Hero.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void H14_LockOnHidesForInactiveOrLostTargetAndFarTargetIsSoughtAgain()
    {
        HeroRig rig = Ready();
        rig.Move.searchAttack_big.GetComponent<CircleCollider2D>().radius = 6f;
        GameObject crew = Put("crew", new Vector3(2f, 0f, 0f), "Crew");
        Host.Run(0.04f);
        // At x 7 the crew lies outside radius 6, so a "search" clone is expected to appear.
        crew.transform.position = new Vector3(7f, 0f, 0f);
        Host.Run(0.02f);
        Assert.NotEmpty(Clones("search"));
        // An inactive target hides the lock-on, and reactivating it shows the lock-on again.
        crew.SetActive(false);
        Host.Run(0.02f);
        Assert.False(rig.LockOn.activeSelf);
        crew.SetActive(true);
        Host.Run(0.02f);
        Assert.True(rig.LockOn.activeSelf);
        // A destroyed target hides the lock-on as well.
        Object.Destroy(crew);
        Host.Run(0.04f);
        Assert.False(rig.LockOn.activeSelf);
    }

    [Fact]
    public void H15_SavePointRestoredAtStartAndStored()
    {
        // Stored SPx and SPy place the hero at (3, 4) on start; SavePoint then writes the new x
        // and y back to PlayerPrefs.
        PlayerPrefs.SetFloat("SPx", 3f);
        PlayerPrefs.SetFloat("SPy", 4f);
        HeroRig rig = Ready();
        Assert.Equal(new Vector3(3f, 4f, 0f), rig.Hero.transform.position);
        rig.Move.SavePoint(new Vector3(7f, 1f, 0f));
        Assert.Equal(7f, PlayerPrefs.GetFloat("SPx", 0f));
        Assert.Equal(1f, PlayerPrefs.GetFloat("SPy", 0f));
    }

    [Fact]
    public void H15_ZeroSavePointMeansNone()
    {
        PlayerPrefs.SetFloat("SPx", 3f);
        HeroRig rig = new HeroRig();
        // After ResetSavepoint, a position set by hand is kept over 0.1 s rather than being moved
        // to the stored x of 3.
        rig.Move.ResetSavepoint();
        rig.Hero.transform.position = new Vector3(5f, 5f, 0f);
        Host.Run(0.1f);
        Assert.Equal(new Vector3(5f, 5f, 0f), rig.Hero.transform.position);
    }

    [Fact]
    public void H16_ButterfliesCappedAtThreeAndRingVolleyGrows()
    {
        HeroRig rig = Ready();
        // Holding Fire3 for 0.8 s makes three butterflies, and a further tap does not add a
        // fourth.
        Tap("Fire3", 0.8f);
        Assert.Equal(3, Clones("butterfly").Length);
        Tap("Fire3", 0.2f);
        Assert.Equal(3, Clones("butterfly").Length);
        Host.Run(0.3f);
        int[] counts = new int[3];
        for (int i = 0; i < 3; i++)
        {
            // Each short Fire2 tap, 0.3 s apart, must leave 2, then 5, then 9 "missile2" clones in
            // total.
            Tap("Fire2", 0.02f);
            counts[i] = Clones("missile2").Length;
            Host.Run(0.28f);
        }
        Assert.Equal(new[] { 2, 5, 9 }, counts);
    }

    [Fact]
    public void H16_ButterfliesFireAtTargetAndFreeTheirSlots()
    {
        HeroRig rig = Ready();
        // A crew sits at x 0.5 with its open field OFF, giving the butterflies a target.
        Host.Load(() => { PlayStage.AudioChannels(); EnemyScenes.CrewAt(0.5f, 0, c => c.open = Egg.OnOff.OFF); });
        Tap("Fire3", 0.6f);
        Host.Run(1f);
        Assert.Empty(Clones("butterfly"));
        Assert.Equal(3, Clones("butterflyShot").Length);
        // Every shot is aimed at the crew on +x, at a z angle of 270.
        Assert.All(Clones("butterflyShot"), shot => Assert.Equal(270f, shot.transform.eulerAngles.z, 1));
        // With the first three spent, one tap makes a new butterfly, which shows their slots were
        // freed.
        Tap("Fire3");
        Assert.Single(Clones("butterfly"));
    }

    [Fact]
    public void H17_OptionsOpenHelpAndKeyTips()
    {
        HeroRig rig = Ready();
        // The shared defaults are cloned so that this edit cannot leak into later tests.
        int[] options = (int[])HeroRig.Options.Clone();
        options[2] = options[12] = options[13] = 1;
        Save.SaveDataPath("Options", options);
        Board(new GameObject("InputTest"), InputTest.Type.input);
        Board(rig.Move.inputHlep, InputTest.Type.inputHelp);
        rig.Move.ReloadOption();
        // Reloading with these option values puts the key-help object under Main Camera.
        Assert.NotNull(GameObject.Find("Main Camera/InputKey-help(Clone)"));
        Host.Run(0.02f);
        Tap("Fire1");
        Assert.Contains(InputTest.instance.GetComponentsInChildren<Text>(), t => t.text == "<color=#73C9A2>1</color>");
    }

    [Fact]
    public void H17_ShortOptionsFileLeavesHelpAndFullFileClosesIt()
    {
        HeroRig rig = Ready();
        int[] options = (int[])HeroRig.Options.Clone();
        options[12] = 1;
        Save.SaveDataPath("Options", options);
        rig.Move.ReloadOption();
        // A three-element options file leaves the open help in place, while a reload with the full
        // default array closes it.
        Save.SaveDataPath("Options", new[] { -14, -5, 0 });
        rig.Move.ReloadOption();
        Host.Run(0.02f);
        Assert.NotNull(GameObject.Find("Main Camera/InputKey-help(Clone)"));
        Save.SaveDataPath("Options", HeroRig.Options);
        rig.Move.ReloadOption();
        Host.Run(0.02f);
        Assert.Null(GameObject.Find("Main Camera/InputKey-help(Clone)"));
    }

    [Fact]
    public void H18_AttackLockKeepsWalkingAndHitStopPauses()
    {
        HeroRig rig = Ready();
        // Under LockInput_2 the Fire1 attack does not start, but walking still moves the hero 0.9
        // in 0.2 s.
        rig.Move.LockInput_2(true);
        Tap("Fire1");
        Assert.DoesNotContain("start", rig.Animator.TriggerLog);
        Tap("Horizontal", 0.2f);
        Assert.Equal(0.9f, rig.Hero.transform.position.x, 2);
        rig.Move.HitStop();
        Assert.Equal(0f, rig.Animator.speed);
        Host.Run(0.06f);
        // A second HitStop 0.06 s after the first does not keep the animator paused 0.06 s later.
        rig.Move.HitStop();
        Host.Run(0.06f);
        Assert.Equal(1f, rig.Animator.speed);
    }

    [Fact]
    public void H18_CardLockAndUnControle()
    {
        HeroRig rig = Ready();
        rig.Charge.GotGauges_new(9999);
        // This lock blocks card use: Skill1 spawns no card0 clone, while Fire1 still fires.
        rig.Move.LockInput_T1234(true);
        Tap("Skill1", 0.1f);
        Assert.Empty(Clones("card0"));
        Tap("Fire1");
        Assert.Contains("start", rig.Animator.TriggerLog);
        Host.Run(1f);
        // After UnControle, half a second of Horizontal leaves x at 0.
        rig.Move.UnControle();
        Tap("Horizontal", 0.5f);
        Assert.Equal(0f, rig.Hero.transform.position.x);
    }
}
