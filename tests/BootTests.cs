/*
 * Boots the game through BootScene and checks what lands on disk under Data. The first run writes
 * the card, state, progress and role files, and a restart leaves every file untouched. A cleared
 * stage and an options entry survive a restart.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BootTests : World
{
    [Fact]
    public void T1_FirstRunWritesSaveFilesAndSecondRunKeepsThem()
    {
        BootScene boot = new BootScene();
        Host.Run(0.1f);
        Assert.True(boot.Game.activeSelf);
        // Paths are relative to Data, and the second argument names the missing file when the
        // assertion fails.
        foreach (string f in new[] { "Data/Savedate_cards.dll", "Data/Savedate_states.dll", "Save/Savedate_progress.sav", "Save/Savedate_Role.sav" })
            Assert.True(File.Exists(Path.Combine(Data, f)), f);
        var cards = Save.LoadDataPath_Cards("Savedate_cards");
        Assert.Equal("Flash", cards[5]._name);
        Assert.Equal(2, cards[5]._cost);
        Assert.Equal(15, Save.LoadDataPath_States("Savedate_states").EXP.Length);

        // Maps every file under Data to its last write time. The 20 ms sleep lets any rewrite on
        // the second boot show up as a later stamp.
        var stamps = Directory.GetFiles(Data, "*.*", SearchOption.AllDirectories).ToDictionary(f => f, File.GetLastWriteTimeUtc);
        System.Threading.Thread.Sleep(20);
        Restart();
        boot = new BootScene();
        Host.Run(0.1f);
        Assert.True(boot.Game.activeSelf);
        foreach (var s in stamps) Assert.Equal(s.Value, File.GetLastWriteTimeUtc(s.Key));
    }

    [Fact]
    public void SecondStartKeepsAClearedStageAndTheStars()
    {
        new BootScene();
        Host.Run(0.1f);
        new PlayStage(new Vector3(0f, 4f, 0f));
        Host.Run(0.2f);
        ChapterControle._clear_chapter_0_0 = null;
        // The stage cleared is index 2 of chapter_0_0, which the reloaded progress reads back
        // after the restart.
        ChapterControle.ClearStage(ChapterControle.Chapter.chapter_0_0, 2, 3);
        int[] options = Save.LoadDataPath_IntArray("Options");
        options[15] = 3;
        Save.SaveDataPath("Options", options);

        Restart();
        new BootScene();
        Host.Run(0.1f);
        new PlayStage(new Vector3(0f, 4f, 0f));
        Host.Run(0.2f);
        Assert.True(Save.LoadDataPath_Progress("Savedate_progress").GetChapter_0_0()[2]);
        Assert.Equal(3, Save.LoadDataPath_IntArray("Options")[15]);
    }
}
