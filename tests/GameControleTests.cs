/*
 * Checks the stage controller's clock, hit-stop, pause, death results and result buttons. Each
 * test creates a GameControle on a Scripts object inside Host.Load, then drives it with Host.Run.
 * Several assertions read the global Time.timeScale, which both GameControle and HandUp write.
 */
using UnityEngine;
using Xunit;

public class GameControleTests : World
{
    /// <summary>
    /// The controller is created during Host.Load so it belongs to the loaded scene. settle is left
    /// null for tests that never reach the results.
    /// </summary>
    static GameControle Scripts(SettleControle settle = null)
    {
        GameControle game = null;
        Host.Load(() => { game = new GameObject("Scripts").AddComponent<GameControle>(); game.settle = settle; });
        return game;
    }

    [Fact]
    public void StageClockCountsWholeScaledSeconds()
    {
        GameControle game = Scripts();
        Host.Run(2.5f);
        Assert.Equal(2, game._second);
        Assert.Equal("2", game._clearTimes);
        // 2.5 s counts 2 whole seconds, also stored as text in _clearTimes. With timeScale 0, two
        // more seconds add nothing, so the clock follows scaled time.
        Time.timeScale = 0f;
        Host.Run(2f);
        Assert.Equal(2, game._second);
    }

    [Fact]
    public void HitStopFreezesTimeForRealSecondsButLeavesAHeldPause()
    {
        GameControle game = Scripts();
        HandUp hand = game.gameObject.AddComponent<HandUp>();
        // Stop(0.2) sets timeScale to 0 at once and restores 1 after real time has passed, since
        // scaled time no longer moves; 0.24 s is enough.
        game.Stop(0.2f);
        Assert.Equal(0f, Time.timeScale);
        Host.Run(0.24f);
        Assert.Equal(1f, Time.timeScale);

        game.Stop(0.2f);
        // A pause taken during a hit-stop survives the hit-stop's end: time stays at 0 until
        // Resume.
        hand.Pause(0f);
        Host.Run(0.3f);
        Assert.Equal(0f, Time.timeScale);
        hand.Resume();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void HandUpPausesAfterItsRealtimeDelayAndResumes()
    {
        HandUp hand = Scripts().gameObject.AddComponent<HandUp>();
        // The 0.4 s delay is real time: the game is still running at 0.3 s and paused by 0.5 s.
        hand.Pause(0.4f);
        Host.Run(0.3f);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.2f);
        Assert.Equal(0f, Time.timeScale);
        hand.Resume();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void DeathShowsTheFailResultsAndStopsTheClock()
    {
        SettleControle settle = null;
        GameControle game = null;
        Host.Load(() =>
        {
            GameObject results = new GameObject("Settle");
            results.SetActive(false);
            settle = results.AddComponent<SettleControle>();
            settle._isclear = true;
            game = new GameObject("Scripts").AddComponent<GameControle>();
            game.settle = settle;
        });
        Host.Run(2.1f);
        // The results appear about a second after death (hidden at 0.9 s, shown at 1.1 s) with
        // _isclear cleared. The clock stays at the 2 seconds reached before death.
        game.ChangeScene_NotClear(1, true);
        Host.Run(0.9f);
        Assert.False(settle.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.True(settle.gameObject.activeSelf);
        Assert.False(settle._isclear);
        Assert.Equal(2, game._second);
    }

    [Fact]
    public void ResultButtonsLoadTitleOrReloadTheStage()
    {
        int loaded = -1;
        // Each registered scene records its index in loaded. Scene 5 also builds a fresh
        // controller, which GameControle.instance then refers to.
        Host.RegisterScene(0, "title", () => loaded = 0);
        Host.RegisterScene(5, "stage", () => { loaded = 5; Scripts(); });
        UnityEngine.SceneManagement.SceneManager.LoadScene(5);
        Host.Step();
        Time.timeScale = 0f;
        // Retry reloads scene 5 and resets timeScale to 1; SaveAndQuit then loads the title at
        // index 0.
        GameControle.instance.Retry_Fail_forButton();
        Host.Step();
        Assert.Equal(5, loaded);
        Assert.Equal(1f, Time.timeScale);
        GameControle.instance.SaveAndQuit_Fail_forButton();
        Host.Step();
        Assert.Equal(0, loaded);
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
    }
}
