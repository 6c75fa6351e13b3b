// The start: plays the host's part for the game's first scene, the boot screen, on the stand-in engine.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Reset();
        string data = Application.persistentDataPath;
        string[] before = Directory.GetFiles(data, "*", SearchOption.AllDirectories);
        BootScene boot = new BootScene();
        Host.Run(0.1f);
        string[] after = Directory.GetFiles(data, "*", SearchOption.AllDirectories);
        Console.WriteLine("data folder: " + data);
        foreach (string f in after.OrderBy(f => f))
            Console.WriteLine((before.Contains(f) ? "found   " : "written ") + Path.GetRelativePath(data, f));
        Console.WriteLine("game active: " + boot.Game.activeSelf);
    }
}
