using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh engine with an empty data folder of its own, and fails when its run logged an exception
// that it does not name in Expected.
public abstract class World : IDisposable
{
    protected readonly string Data;
    protected readonly List<string> Expected = new List<string>();

    protected World()
    {
        Data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Data);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Data);
        Host.Reset();
    }

    // Host.Reset clears Debug's messages, so they are read first.
    protected void Restart()
    {
        string[] thrown = Debug.Messages.Where(m => Regex.IsMatch(m, @"^[\w.]+Exception\b") && !Expected.Any(m.Contains)).ToArray();
        Host.Reset();
        Assert.False(thrown.Any(), string.Join("\n", thrown));
    }

    public void Dispose()
    {
        try { Restart(); }
        finally { try { Directory.Delete(Data, true); } catch (IOException) { } }
    }
}
