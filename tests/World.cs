using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on a fresh engine with an empty data folder of its own.
public abstract class World : IDisposable
{
    protected readonly string Data;

    protected World()
    {
        Data = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Data);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", Data);
        Host.Reset();
    }

    public void Dispose()
    {
        Host.Reset();
        try { Directory.Delete(Data, true); } catch (IOException) { }
    }
}
