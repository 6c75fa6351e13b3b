using System.Linq;
using Pixelplacement;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static SystemsScenes;

public class SystemsTests : World
{
    [Fact]
    public void T11_CooldownSlidersFollowCostsAndHitsClearThem()
    {
        HeroRig rig = Hero();
        Host.Run(0.2f);
        CardsCharge c = rig.Charge;
        c.SetSliders(new[] { 3, 99, 1 });
        Assert.Equal(60f, c.sliders[0].maxValue);
        Assert.False(c.sliders[1].gameObject.activeSelf);
        Assert.False(rig.Cards.frames[2].activeSelf);
        c.GotGauges_new(25);
        Assert.Equal(35f, c.sliders[0].value);
        Assert.True(rig.Cards.frames[2].activeSelf);
        Assert.False(c.sliders[2].gameObject.activeSelf);
        Assert.False(rig.Cards.frames[0].activeSelf);

        c.GotGauges_percent(25);
        Assert.Equal(20f, c.sliders[0].value);
        c.ResetCD(0, 2);
        Assert.Equal(new[] { 40f, 60f }, new[] { c.sliders[0].value, c.sliders[0].maxValue });

        float meter = c.Slider_2.value;
        c.Transform();
        Host.Run(0.5f);
        Assert.Equal(meter, c.Slider_2.value);
    }

    [Fact]
    public void DrawMeterWrapsAndHitsCountCombosIntoTheTransformMeter()
    {
        HeroRig rig = Hero();
        Host.Run(0.2f);
        CardsCharge c = rig.Charge;
        c.GotGauges(15);
        c.GotGauges(10);
        Assert.Equal(5f, c.Slider.value);
        Assert.Equal(1, c.audioSource.playCount);

        Text[] texts = c.go_combo.GetComponent<PointControle>().texts;
        for (int i = 0; i < 3; i++) c.GotGauges(0, true);
        Assert.Equal(new[] { "3", "x1.00", "3", "+3" }, texts.Select(t => t.text));
        Assert.Equal(60f, c.Slider_2.value);
        c.GotGauges(0, false);
        Assert.Equal(0, c._combos);
        Assert.False(c.go_combo.activeSelf);
        Assert.Equal(100f, c.Slider_2.value);
        c.RestartCombos();
        c.GotGauges(0, false);
        c.RestartCombos();
        Assert.Equal(2, c.averageCombo);
    }

    [Fact]
    public void TransformMeterArmsAboveAQuarterAndDrainsBackToNormal()
    {
        HeroRig rig = Hero();
        Host.Run(0.2f);
        CardsCharge c = rig.Charge;
        c.GotTransGauges(25);
        Assert.False(rig.Move._abletransform);
        c.GotTransGauges(1);
        Assert.True(rig.Move._abletransform);
        Assert.Same(c.materials[0], c.transimage.material);
        Assert.Equal(1, c.audioSource_2.playCount);
        c.Transform();
        c.Transform();
        Assert.Equal(10f, c.Slider_2.value);
        Assert.Same(c.materials[2], c.transimage.material);
        c.GotGauges(0, true);
        Assert.Equal(10f, c.Slider_2.value);
        Host.Run(0.22f);
        Assert.Equal(0f, c.Slider_2.value);
        Assert.Same(c.materials[1], c.transimage.material);
        c.GotGauges(0, true);
        Assert.Equal(20f, c.Slider_2.value);
    }

    [Fact]
    public void T12_CancelOpensThePauseMenuOncePerSecondUnlessClosedOff()
    {
        MenuInBattle menu = null;
        HeroRig rig = Hero(r => menu = Menu());
        Animator anim = menu.GetComponent<Animator>();
        Host.Step();
        Host.SetAxis("Cancel", 1f);
        Host.Step();
        Assert.Equal(new[] { "op" }, anim.TriggerLog);
        Assert.True(rig.Move.LockAction_3);
        Assert.Equal(0f, Time.timeScale);
        Host.SetAxis("Cancel", 0f);
        Host.Step();
        Host.SetAxis("Cancel", 1f);
        Host.Step();
        Assert.Equal(new[] { "op" }, anim.TriggerLog);

        Host.ReleaseAll();
        Host.Run(1f);
        menu.Cancel_android();
        Assert.Equal(new[] { "op", "ed" }, anim.TriggerLog);
        Assert.False(rig.Move.LockAction_3);
        Assert.Equal(1f, Time.timeScale);

        Host.Run(1f);
        menu.CloseInput(true);
        menu.Cancel_android();
        Assert.Equal(2, anim.TriggerLog.Count);
        menu.CloseInput(false);
        menu.Cancel_android();
        Assert.Equal(3, anim.TriggerLog.Count);
    }

    [Fact]
    public void MenuPagesToggleAndTheQuitDialogAlwaysClosesFirst()
    {
        MenuInBattle menu = null;
        MenuControleInBattle pages = null;
        Hero(r =>
        {
            menu = Menu();
            pages = Make<StateMachine>("pages").gameObject.AddComponent<MenuControleInBattle>();
            for (int i = 0; i < 4; i++) new GameObject("page" + i).transform.SetParent(pages.transform);
        });
        menu.Page(2);
        Assert.True(menu.quit.activeSelf);
        Assert.Equal(new[] { "disapair" }, menu.animators[0].TriggerLog);
        menu.Page(2);
        Assert.False(menu.quit.activeSelf);
        menu.Page(0);
        Assert.Equal(new[] { "disapair", "disapair", "apair" }, menu.animators[0].TriggerLog);
        Assert.Equal(3, menu.animators[1].TriggerLog.Count);
        pages.Change(2);
        Assert.Equal("page2", pages.GetComponent<StateMachine>().currentState.name);
        Assert.False(pages.transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void T13_SavePointHealsAndLocksOnEntryAndSavesThePlaceOnExit()
    {
        MenuInBattle menu = null;
        Animator states = null;
        SavePoint point = null;
        GameObject stranger = null;
        HeroRig rig = Hero(r =>
        {
            menu = Menu();
            states = TalentStates(r);
            GameObject go = Body("Untagged", new Vector3(5f, 0f, 0f), 1f);
            go.GetComponent<CircleCollider2D>().enabled = false;
            go.AddComponent<AudioSource>();
            point = go.AddComponent<SavePoint>();
            point.particles = new[] { Make<ParticleSystem>("idle", go.transform), Make<ParticleSystem>("lit", go.transform) };
            stranger = Body("Untagged", new Vector3(20f, 0f, 0f));
        });
        Host.Run(0.5f);
        rig.Move.InfactHP = 300;
        rig.Hero.transform.position = new Vector3(5f, 0.5f, 0f);
        Host.Run(0.45f);
        Assert.Equal(300, rig.Move.InfactHP);
        Host.Run(0.1f);
        Assert.Equal(650, rig.Move.InfactHP);
        Assert.True(rig.Move.LockAction_2);
        Assert.Equal(new[] { "apair" }, states.TriggerLog);
        Assert.True(point.particles[1].isPlaying);
        menu.Cancel_android();
        Assert.Empty(menu.GetComponent<Animator>().TriggerLog);

        rig.Hero.transform.position = new Vector3(9f, 2f, 0f);
        Host.Step();
        Assert.Equal(9f, PlayerPrefs.GetFloat("SPx", 0f));
        Assert.Equal(2f, PlayerPrefs.GetFloat("SPy", 0f));
        Assert.False(rig.Move.LockAction_2);
        Assert.All(rig.Charge.sliders, s => Assert.Equal(0f, s.value));
        Assert.All(rig.Cards.frames, f => Assert.True(f.activeSelf));
        Assert.Equal("disapair", states.TriggerLog.Last());

        rig.Move.InfactHP = 300;
        stranger.transform.position = new Vector3(5f, 0f, 0f);
        Host.Step();
        Assert.Equal(300, rig.Move.InfactHP);
        Assert.Equal(2, states.TriggerLog.Count);
    }

    static ChallengeControle Challenge(ChallengeControle.Type type, Vector3 at, params Vector3[] points)
    {
        TitleScenes.Options();
        TipsControle tips = Tips(TipsControle.TpisType.challenge, 3);
        ChallengeControle ch = Body("Untagged", at, 5f).AddComponent<ChallengeControle>();
        ch._type = type;
        foreach (Vector3 p in points) { Transform t = new GameObject("spot").transform; t.SetParent(ch.transform); t.position = p; }
        ch.star = Host.Prefab("star");
        ch.checkpoint = Body("Untagged", Vector3.zero);
        ch.checkpoint.transform.SetParent(Host.Prefab("checkpoints").transform);
        ch.checkpoint.AddComponent<AudioSource>();
        CheckPoint cp = ch.checkpoint.AddComponent<CheckPoint>();
        cp.sprite = new GameObject("sprite");
        cp.sprite.transform.SetParent(cp.transform);
        cp.particleSystems = new[] { Make<ParticleSystem>("idle", cp.transform), Make<ParticleSystem>("hit", cp.transform) };
        return ch;
    }

    [Fact]
    public void T14_CheckpointRunClaimsTheStarOnce()
    {
        ChallengeControle ch = null;
        HeroRig rig = Hero(r => ch = Challenge(ChallengeControle.Type.ice_2, new Vector3(20f, 0f, 0f), new Vector3(18f, 0f, 0f), new Vector3(22f, 0f, 0f)));
        Host.Step();
        rig.Hero.transform.position = new Vector3(20f, 3f, 0f);
        Host.Step();
        CheckPoint[] points = Host.Objects.Select(o => o.GetComponent<CheckPoint>()).Where(p => p != null).ToArray();
        Assert.Equal(2, points.Length);
        Assert.True(rig.Move.LockAction_T1234);
        Assert.True(TipsControle.instance_challenge.gameObjects[1].activeSelf);

        rig.Hero.transform.position = new Vector3(18f, 0f, 0f);
        Host.Step();
        Assert.False(points[0].sprite.activeSelf);
        Assert.DoesNotContain(Host.Objects, o => o.name == "star(Clone)");
        rig.Hero.transform.position = new Vector3(22f, 0f, 0f);
        Host.Step();
        Assert.Single(Host.Objects, o => o.name == "star(Clone)");
        int[] saved = Save.LoadDataPath_IntArray("Options");
        Assert.Equal(new[] { 3, 0 }, new[] { saved[15], saved[17] });
        Assert.Equal(TipsControle.instance_challenge.gameObjects[1].GetComponent<Image>().color, new Color(0f, 1f, 200f / 255, 55f / 255));

        rig.Hero.transform.position = Vector3.zero;
        Host.Step();
        Assert.False(rig.Move.LockAction_T1234);
        rig.Hero.transform.position = new Vector3(18f, 0f, 0f);
        Host.Step();
        Assert.True(rig.Move.LockAction_T1234);
        Assert.False(points[0].sprite.activeSelf);
        Assert.Single(Host.Objects, o => o.name == "star(Clone)");
    }

    [Fact]
    public void EggRunWinsOnlyWhenAllEggsFallWithinASecond()
    {
        ChallengeControle ch = null;
        HeroRig rig = Hero(r =>
        {
            Vector3[] spots = Enumerable.Range(0, 4).Select(i => new Vector3(17f + 2f * i, 4f, 0f)).ToArray();
            ch = Challenge(ChallengeControle.Type.shoot_1, new Vector3(20f, 0f, 0f), spots);
            ch.egg = Host.Prefab("egg");
            ch.egg.AddComponent<SpriteRenderer>();
            ch.egg.AddComponent<CircleCollider2D>();
            ch.egg.AddComponent<Egg>();
            ch.areas = new GameObject("areas");
        });
        Host.Step();
        rig.Hero.transform.position = new Vector3(20f, 0f, 0f);
        Host.Step();
        WhenDestroy[] eggs = Host.Objects.Select(o => o.GetComponent<WhenDestroy>()).Where(w => w != null).ToArray();
        Assert.Equal(4, eggs.Length);
        Assert.Equal(75, eggs[0].GetComponent<Egg>().InfactHP);
        Assert.True(TipsControle.instance_challenge.gameObjects[2].activeSelf);
        for (int i = 0; i < 3; i++) eggs[i].BeforeDestroy();
        Host.Run(1.1f);
        eggs[3].BeforeDestroy();
        Assert.True(ch.areas.activeSelf);

        rig.Hero.transform.position = Vector3.zero;
        Host.Step();
        Assert.All(eggs, e => Assert.True(e == null));
        rig.Hero.transform.position = new Vector3(20f, 0f, 0f);
        Host.Step();
        eggs = Host.Objects.Select(o => o.GetComponent<WhenDestroy>()).Where(w => w != null).ToArray();
        foreach (WhenDestroy e in eggs) e.BeforeDestroy();
        Assert.False(ch.areas.activeSelf);
        Assert.Single(Host.Objects, o => o.name == "star(Clone)");
        Assert.Equal(0, Save.LoadDataPath_IntArray("Options")[20]);
    }

    static TestControle Tutorial(params TestControleListener.lv[] zones)
    {
        TestControle test = Make<TestControle>("test");
        test.tipsControle = Tips(TipsControle.TpisType.testKeys, 13);
        for (int i = 0; i < zones.Length; i++)
        {
            TestControleListener zone = Body("Untagged", new Vector3(10f * (i + 1), 0f, 0f), 1f).AddComponent<TestControleListener>();
            zone._lv = zones[i];
            zone.controle = test;
        }
        return test;
    }

    static int[] Shown(TipsControle tips) { return Enumerable.Range(0, tips.gameObjects.Count).Where(i => tips.gameObjects[i].activeSelf).ToArray(); }

    [Fact]
    public void T16_MoveZoneShowsTheMoveTipsAndLightsEachDirectionOnce()
    {
        TestControle test = null;
        HeroRig rig = Hero(r => test = Tutorial(TestControleListener.lv.jwasd));
        TipsControle tips = test.tipsControle;
        Assert.Same(tips, TipsControle.instance_test);
        Assert.Equal(13, tips.transform.childCount);
        Host.Step();
        rig.Hero.transform.position = new Vector3(10f, 0f, 0f);
        Host.Step();
        Assert.Equal(new[] { 0, 3, 4, 5, 6 }, Shown(tips));

        Host.SetAxis("Horizontal", 1f);
        Host.Step();
        Assert.Equal(new Color(0f, 1f, 200f / 255, 55f / 255), tips.gameObjects[5].GetComponent<Image>().color);
        Assert.Equal(Color.white, tips.gameObjects[6].GetComponent<Image>().color);
        Host.SetAxis("Horizontal", 0f);
        Host.Step();
        Host.SetAxis("Horizontal", 1f);
        Host.Run(0.1f);
        Assert.Equal(1, tips.gameObjects[5].transform.Cast<Transform>().Count(t => t.name == "spark(Clone)"));
    }

    [Fact]
    public void TutorialZonesForCardsAndTransformFillTheMetersAndSwapTheTips()
    {
        TestControle test = null;
        HeroRig rig = Hero(r => test = Tutorial(TestControleListener.lv.spaceJkl, TestControleListener.lv.o, TestControleListener.lv.r));
        TipsControle tips = test.tipsControle;
        Host.Run(0.2f);
        rig.Hero.transform.position = new Vector3(10f, 0f, 0f);
        Host.Step();
        Assert.Equal(new[] { 0, 1, 2, 7 }, Shown(tips));
        rig.Hero.transform.position = new Vector3(20f, 0f, 0f);
        Host.Step();
        Assert.Equal(new[] { 9, 10, 11, 12 }, Shown(tips));
        Assert.All(rig.Cards.frames, f => Assert.True(f.activeSelf));
        rig.Hero.transform.position = new Vector3(30f, 0f, 0f);
        Host.Step();
        Assert.Equal(new[] { 8 }, Shown(tips));
        Assert.True(rig.Move._abletransform);
        Assert.Equal(1000f, rig.Charge.Slider_2.value);
        Host.SetAxis("Transform", 1f);
        Host.Step();
        Assert.Single(tips.gameObjects[8].transform.Cast<Transform>(), t => t.name == "spark(Clone)");
    }

    static GameObject Popup()
    {
        GameObject pop = new GameObject("popup");
        pop.AddComponent<HandUp>();
        pop.SetActive(false);
        return pop;
    }

    [Fact]
    public void T17_ThreePlayerHitsEndTheCourseAndGrantTheTransformMeter()
    {
        GameObject course = null, target = null, hit = null, enemyHit = null;
        HeroRig rig = Hero(r =>
        {
            r.Charge._gauges_2 = 10000;
            course = Body("Untagged", new Vector3(10f, 0f, 0f), 1f);
            course.AddComponent<ComboCourse>().counta = 3;
            course.AddComponent<HideGameObject>().HideObjs = new[] { Popup() };
            pachReward reward = course.AddComponent<pachReward>();
            reward._rewardType = pachReward.rewardType.transform;
            reward.charge = r.Charge;
            reward.Target = new[] { target = Popup() };
            hit = Body("Damage_Player", new Vector3(20f, 0f, 0f));
            enemyHit = Body("Damage_Enemy", new Vector3(10f, 0f, 0f));
        });
        Host.Run(0.1f);
        for (int i = 0; i < 3; i++)
        {
            hit.transform.position = new Vector3(10f, 0f, 0f);
            Host.Step();
            Assert.Equal(i < 2, course != null);
            hit.transform.position = new Vector3(20f, 0f, 0f);
            Host.Step();
        }
        Assert.Equal(5600f, rig.Charge.Slider_2.value);
        Assert.True(target.activeSelf);
        Assert.True(rig.Move._abletransform);
        Host.Run(0.4f);
        Assert.Equal(0f, Time.timeScale);
        target.GetComponent<HandUp>().Resume();
    }

    [Fact]
    public void ChargeListenerWaitsForTwoRisesAndFallsOfTheDrawMeter()
    {
        GameObject pop = null;
        HeroRig rig = Hero(r =>
        {
            r.Charge._gauges = 1000;
            r.Charge.gameObject.AddComponent<ChargeListenr>();
            r.Charge.gameObject.AddComponent<HideGameObject>().HideObjs = new[] { pop = Popup() };
        });
        CardsCharge c = rig.Charge;
        c.GotGauges(600);
        Host.Run(0.6f);
        c.GotGauges(500);
        Host.Step();
        c.GotGauges(500);
        Host.Step();
        Assert.False(pop.activeSelf);
        c.GotGauges(500);
        Host.Step();
        Assert.True(pop.activeSelf);
        Assert.False(c.GetComponent<ChargeListenr>().enabled);
    }

    [Fact]
    public void TutorialHeroGetsItsBuffHealingAndComboLocksAndButtonsFire()
    {
        damageing heal = null;
        PachCombos combos = null;
        ButtonTrigger touch = null, gone = null;
        int clicks = 0;
        HeroRig rig = Hero(r =>
        {
            pachPlayer pach = r.Hero.AddComponent<pachPlayer>();
            pach.healing = new GameObject("healing") { tag = "Heal_Player" };
            pach.healing.transform.SetParent(r.Hero.transform);
            heal = pach.healing.AddComponent<damageing>();
            heal.CD = 1f;
            combos = Make<PachCombos>("combos");
            combos.player = r.Move;
            combos.gameObject.AddComponent<HandUp>();
            combos.gameObject.AddComponent<Animator>();
            touch = Body("Untagged", new Vector3(10f, 0f, 0f)).AddComponent<ButtonTrigger>();
            gone = Make<ButtonTrigger>("onDestroy");
            gone.type = ButtonTrigger.Type.destroy;
            foreach (ButtonTrigger b in new[] { touch, gone }) b.gameObject.AddComponent<Button>().onClick.AddListener(() => clicks++);
        });
        Host.Run(0.3f);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.12f);
        Assert.Equal(0f, Time.timeScale);
        combos.GetComponent<HandUp>().Resume();
        Assert.Equal(Enumerable.Repeat(1, 6).Concat(Enumerable.Repeat(0, 8)).Concat(new[] { 1 }), rig.Move.comboStates);
        Assert.False(rig.Hero.GetComponent<pachPlayer>().enabled);
        Assert.Equal(1, rig.Buffs.transform.childCount);
        rig.Move.InfactHP = 300;
        Host.Run(1f);
        Assert.Equal(320, rig.Move.InfactHP);
        Assert.False(combos.GetComponent<Animator>().enabled);

        rig.Hero.transform.position = new Vector3(10f, 0f, 0f);
        Host.Step();
        Assert.Equal(1, clicks);
        Assert.True(touch == null);
        Object.Destroy(gone.gameObject);
        Host.Step();
        Assert.Equal(2, clicks);
    }

    [Fact]
    public void T15_StateTipsBuiltHiddenAndShownOnHover()
    {
        TipsControle tips = null;
        MouseOver over = null, broken = null;
        Host.Load(() =>
        {
            tips = Tips(TipsControle.TpisType.statesTips, 5);
            over = Make<MouseOver>("atk");
            over._tips = tips.gameObject;
            over._number = 2;
            broken = Make<MouseOver>("empty");
        });
        Assert.Equal(5, tips.transform.childCount);
        Assert.All(tips.gameObjects, g => Assert.False(g.activeSelf));
        tips.SetVisible(2, true);
        Assert.True(tips.transform.GetChild(2).gameObject.activeSelf);
        Assert.StartsWith("CHD", tips.gameObjects[2].GetComponent<Tips>()._text_0.text);

        tips.SetVisible(0, true);
        Host.Send(over.gameObject, "OnMouseEnter");
        Assert.Equal(new[] { 2 }, Enumerable.Range(0, 5).Where(i => tips.gameObjects[i].activeSelf));
        Host.Send(over.gameObject, "OnMouseExit");
        Assert.False(tips.gameObjects[2].activeSelf);

        Host.Send(broken.gameObject, "OnMouseEnter");
        Host.Send(broken.gameObject, "OnMouseExit");
        Assert.Equal(new[] { "wrong0?" }, Debug.Messages.Where(m => m.StartsWith("wrong")));
    }

    [Fact]
    public void KeepDownOpensTipsOnPressAndClosesThemOnlyAfterAPress()
    {
        TipsControle tips = null;
        KeepDown keep = null;
        Host.Load(() =>
        {
            tips = Tips(TipsControle.TpisType.statesTips, 3);
            keep = Make<KeepDown>("card");
            MouseOver over = keep.gameObject.AddComponent<MouseOver>();
            over._tips = tips.gameObject;
            over._number = 1;
            keep.mouseOvers = new[] { over };
        });
        tips.SetVisible(1, true);
        keep.OnPointerUp(new PointerEventData());
        Assert.True(tips.gameObjects[1].activeSelf);
        tips.SetAllEnabl();
        keep.OnPointerDown(new PointerEventData());
        Assert.True(tips.gameObjects[1].activeSelf);
        keep.OnPointerUp(new PointerEventData());
        Assert.False(tips.gameObjects[1].activeSelf);
    }

    static InputTest History(InputTest.Type type, int rows)
    {
        InputTest it = null;
        Host.Load(() =>
        {
            it = Make<InputTest>("history-" + type);
            it._type = type;
            for (int i = 0; i < rows; i++) new GameObject("row" + i).transform.SetParent(it.transform);
            it.input = Host.Prefab("row");
            it._key = Host.Prefab("key");
            it._key.AddComponent<Text>();
            it.effeck = Host.Prefab("effeck");
        });
        return it;
    }

    [Fact]
    public void T18_HelpRowOfNineKeysGetsItsLabelsAfterATenthOfASecond()
    {
        InputTest help = History(InputTest.Type.inputHelp, 2);
        Host.Step();
        help.CreatChildren(2, "J", "K", "L", "U");
        Transform row = help.transform.GetChild(2);
        Assert.Equal(9, row.childCount);
        Assert.Equal(1, row.GetChild(4).childCount);
        Host.Run(0.1f);
        Assert.Equal(new[] { " ", " ", "J", " ", "K", " ", "L", " ", "U" }, Enumerable.Range(0, 9).Select(i => row.GetChild(i).GetComponent<Text>().text));
        Assert.Equal(2, help.transform.childCount);

        for (int i = 0; i < 64; i++) help.CreatChildren("x");
        Assert.Equal(73, row.childCount);
        help.CreatChildren("y");
        Assert.Equal(73, row.childCount);
    }

    [Fact]
    public void InputHistoryAndHelpHideWhenTheirOptionIsOff()
    {
        InputTest shown = History(InputTest.Type.input, 2);
        Assert.True(shown.gameObject.activeSelf);
        Save.SaveDataPath("Options", new int[14]);
        Assert.False(History(InputTest.Type.input, 2).gameObject.activeSelf);
        Assert.False(History(InputTest.Type.inputHelp, 2).gameObject.activeSelf);
    }

    static audioControler Sound(float x, out AudioSource[] channels, out AudioSource background, bool duck = false)
    {
        AudioSource[] ch = null;
        AudioSource bg = null;
        audioControler ac = null;
        Host.Load(() =>
        {
            ch = Channels(out GameObject camera);
            camera.transform.position = new Vector3(2f, 0f, -10f);
            ch[1].GetComponent<audioControle>().ControlVolume = duck;
            bg = Make<AudioSource>("background");
            bg.volume = 0.8f;
            bg.gameObject.AddComponent<VolumeControle>().MinVolume = 0.2f;
            ac = Make<audioControler>("hero");
            ac.transform.position = new Vector3(2f + x, 0f, 0f);
        });
        Host.Step();
        channels = ch; background = bg;
        return ac;
    }

    [Fact]
    public void T21_WeaponSoundPannedByCameraOffsetAndBgmCrossFades()
    {
        audioControler ac = Sound(3.5f, out AudioSource[] ch, out _);
        ac.PlayWeapons(2);
        Assert.Same(ch[1].GetComponent<audioControle>().weaponsClips[2], ch[1].clip);
        Assert.Equal(0.4f, ch[1].panStereo, 4);
        Assert.True(ch[1].isPlaying);

        ac.ChangeStep(3);
        ac.ChangeStep(7);
        Assert.Equal(audioControler.Clips.stone, ac.footsteps);

        BgmControle bgm = null;
        Host.Load(() =>
        {
            AudioSource src = Make<AudioSource>("bgm");
            src.volume = 0.3f;
            bgm = src.gameObject.AddComponent<BgmControle>();
            bgm.audios = new[] { new AudioClip(), new AudioClip() };
        });
        Host.Step();
        BgmControle.instance.ChangeBgm(1);
        AudioSource music = bgm.GetComponent<AudioSource>();
        Host.Run(0.3f);
        Assert.Null(music.clip);
        Assert.True(music.volume < 0.3f);
        Host.Run(1.4f);
        Assert.Same(bgm.audios[1], music.clip);
        Assert.Equal(0.35f, music.volume, 2);
    }

    [Fact]
    public void FootstepsFollowStepAreasAndTheClampedPan()
    {
        audioControler ac = Sound(-10f, out AudioSource[] ch, out _);
        GameObject player = ac.gameObject;
        player.tag = "Player";
        player.AddComponent<CircleCollider2D>();
        StepsControle grass = null;
        Host.Load(() => { grass = Body("Untagged", new Vector3(-8f, 0f, 0f), 0.5f).AddComponent<StepsControle>(); });
        Host.Step();
        Assert.Equal(audioControler.Clips.grass, ac.footsteps);
        ac.PlayFootSteps();
        Assert.Same(ch[0].GetComponent<audioControle>().footStepsClips[4], ch[0].clip);
        Assert.Equal(-1f, ch[0].panStereo);

        player.transform.position = new Vector3(20f, 0f, 0f);
        Host.Step();
        Assert.Equal(audioControler.Clips.stone, ac.footsteps);
        ac.CloseAudio(true);
        ch[0].Stop();
        ac.PlayFootSteps();
        Assert.False(ch[0].isPlaying);
    }

    [Fact]
    public void ChannelsDuckTheBackgroundForTwoSeconds()
    {
        audioControler ac = Sound(0f, out _, out AudioSource bg, duck: true);
        ac.PlayWeapons(0);
        Assert.Equal(0.2f, bg.volume);
        Host.Run(1f);
        ac.PlayWeapons(1);
        Host.Run(1.9f);
        Assert.Equal(0.2f, bg.volume);
        Host.Run(0.2f);
        Assert.Equal(0.8f, bg.volume);

        VolumeControle vc = bg.GetComponent<VolumeControle>();
        vc.SlowDownPitch(0.5f);
        vc.SlowDownPitch(3f);
        Assert.Equal(0.5f, bg.pitch);
        Host.Run(0.54f);
        Assert.Equal(0.6f, bg.pitch, 4);
        Host.Run(0.1f);
        Assert.Equal(1f, bg.pitch);
    }

    [Fact]
    public void T22_TabFlipsTheMapAndSafeZonesShieldUntilATenthAfterLeaving()
    {
        RawImage map = null;
        GameObject hero = null, zone = null, stranger = null;
        Host.Load(() =>
        {
            map = Make<RawImage>("map");
            map.gameObject.AddComponent<AudioSource>();
            map.gameObject.AddComponent<Map>();
            hero = Body("Player", Vector3.zero, 0.5f, false);
            hero.layer = 9;
            hero.AddComponent<safeArea>();
            zone = Body("safeArea", Vector3.zero);
            stranger = Body("Untagged", new Vector3(30f, 0f, 0f));
        });
        Host.SetKey(KeyCode.Tab, true);
        Host.Run(0.1f);
        Assert.False(map.enabled);
        Host.SetKey(KeyCode.Tab, false);
        Host.Step();
        Host.SetKey(KeyCode.Tab, true);
        Host.Step();
        Assert.True(map.enabled);
        Assert.Equal(2, map.GetComponent<AudioSource>().playCount);

        Assert.Equal(17, hero.layer);
        zone.transform.position = new Vector3(10f, 0f, 0f);
        Host.Run(0.1f);
        Assert.Equal(17, hero.layer);
        Host.Run(0.04f);
        Assert.Equal(9, hero.layer);

        stranger.transform.position = Vector3.zero;
        Host.Run(0.2f);
        Assert.Equal(9, hero.layer);
    }

    [Fact]
    public void FogAndMapCellsFollowThePlayerSideInAndOut()
    {
        SpriteRenderer fog = null;
        StateMachine cell = null;
        GameObject hero = null;
        Host.Load(() =>
        {
            fog = Body("Untagged", Vector3.zero, 1f).AddComponent<SpriteRenderer>();
            fog.gameObject.AddComponent<WarMask>();
            cell = Body("Untagged", new Vector3(1f, 0f, 0f), 1f).AddComponent<StateMachine>();
            cell.gameObject.AddComponent<MapFlush>();
            new GameObject("dark").transform.SetParent(cell.transform);
            new GameObject("lit").transform.SetParent(cell.transform);
            hero = Body("Desapair", new Vector3(20f, 0f, 0f), 0.5f, false);
        });
        hero.transform.position = Vector3.zero;
        Host.Step();
        Assert.True(fog.enabled);
        Assert.Equal("lit", cell.currentState.name);
        hero.tag = "Finish";
        hero.transform.position = new Vector3(20f, 0f, 0f);
        Host.Step();
        hero.transform.position = Vector3.zero;
        Host.Step();
        Assert.False(fog.enabled);
        hero.transform.position = new Vector3(20f, 0f, 0f);
        Host.Step();
        Assert.True(fog.enabled);
        Assert.Equal("dark", cell.currentState.name);
    }

    [Fact]
    public void ScreenWipeSwapsTheLayersAndTheBossWipeKeepsThem()
    {
        ScreenMask mask = null;
        GameObject[] games = null;
        Host.Load(() =>
        {
            mask = Make<ScreenMask>("screen");
            mask.gameObject.AddComponent<AudioSource>();
            mask.spriteMask = mask.gameObject.AddComponent<SpriteMask>();
            mask.sprites = new[] { new Sprite(), new Sprite(), new Sprite() };
            games = new[] { new GameObject("g0"), new GameObject("g1"), new GameObject("g2") };
            games[1].SetActive(false); games[2].SetActive(false);
            mask.games = games;
            mask.anima = new GameObject("anima"); mask.anima.SetActive(false);
            mask.mask = new GameObject("mask"); mask.mask.SetActive(false);
        });
        mask.Screen(10f);
        Assert.Equal(new[] { false, true, false }, games.Select(g => g.activeSelf));
        Assert.Same(mask.sprites[0], mask.spriteMask.sprite);
        Host.Run(0.32f);
        Assert.Null(mask.spriteMask.sprite);
        Assert.Equal(new[] { true, false, false }, games.Select(g => g.activeSelf));

        mask.Screen_boss();
        Assert.Equal(new[] { false, true, true }, games.Select(g => g.activeSelf));
        Host.Run(1.1f);
        Assert.Equal(new[] { false, false, true }, games.Select(g => g.activeSelf));

        mask.SceneClear();
        Host.Run(1.02f);
        Assert.True(mask.anima.activeSelf);
        Assert.False(mask.mask.activeSelf);
        Host.Run(1f);
        Assert.True(mask.mask.activeSelf);
    }

    [Fact]
    public void T23_FloatingStickAppearsUnderTheTouchAndReadsTheDrag()
    {
        FloatingJoystick stick = null;
        RectTransform back = null;
        Host.Load(() =>
        {
            stick = Make<FloatingJoystick>("stick");
            back = new GameObject("background").AddComponent<RectTransform>();
            back.transform.SetParent(stick.transform);
            RectTransform handle = new GameObject("handle").AddComponent<RectTransform>();
            handle.transform.SetParent(back.transform);
            back.gameObject.SetActive(false);
            Set(stick, "background", back);
            Set(stick, "handle", handle);
            Set(stick, "deadZone", 0.1f);
        });
        Host.Step();
        Assert.Same(stick, FloatingJoystick.instance);
        stick.OnPointerDown(new PointerEventData { position = new Vector2(100f, 100f) });
        Assert.True(back.gameObject.activeSelf);
        Assert.Equal(new Vector3(100f, 100f, 0f), back.position);
        Assert.Equal(0f, stick.Horizontal);
        stick.OnDrag(new PointerEventData { position = new Vector2(130f, 100f) });
        Assert.True(stick.Horizontal > 0f);
        Assert.Equal(90f, stick.angle, 3);
        stick.OnPointerUp(new PointerEventData());
        Assert.False(back.gameObject.activeSelf);
        Assert.Equal(Vector2.zero, stick.Direction);
    }
}
