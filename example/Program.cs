// The start: plays the host's part on the stand-in engine. First the game's boot screen (first-run save data), then the
// title's stats page for a moment (the player's level and EXP, which the stage's results add to), then a stage played
// from standard input, one step a line: an axis or button name, a value and the seconds to hold it
// (e.g. "Horizontal 1 0.5", "Fire1 1 0.1"); after each step one line shows what the game's objects hold.
using System;
using System.Globalization;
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

        Host.Reset();
        new StatsPage();
        Host.Run(0.1f);

        Host.Reset();
        PlayStage stage = new PlayStage(new Vector3(0f, 4f, 0f));
        Host.Run(0.2f);
        Console.WriteLine(stage.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] step = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (step.Length == 0) continue;
            float value = step.Length > 1 ? float.Parse(step[1], CultureInfo.InvariantCulture) : 1f;
            float seconds = step.Length > 2 ? float.Parse(step[2], CultureInfo.InvariantCulture) : 0.1f;
            Host.SetAxis(step[0], value);
            Host.Run(seconds);
            Host.SetAxis(step[0], 0f);
            Console.WriteLine(line.Trim() + " -> " + stage.Status());
        }
    }
}
