// Stand-in for Unity's application services: Application, Screen, ScreenCapture, PlayerPrefs, Debug, the Inspector attributes, Event, UnityEngine.Rendering and UnityEngine.UIElements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static bool quitRequested;
        public static int targetFrameRate { get; set; } = -1;

        // The data folder comes from GAME_DATA_PATH, read on every access.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GameData");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        // As in the editor, the game's "Assets" folder; here kept inside the data folder.
        public static string dataPath
        {
            get { string path = Path.Combine(persistentDataPath, "Assets"); Directory.CreateDirectory(path); return path; }
        }

        /// <summary>
        /// This only sets quitRequested and nothing ends, whereas a Unity player closes the
        /// application.
        /// </summary>
        public static void Quit() { quitRequested = true; }
    }

    public sealed class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        /// <summary>
        /// fullscreen is ignored; only width and height are stored.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public static class ScreenCapture
    {
        static readonly byte[] BlankPng =
        {
            0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0x00, 0x00, 0x00, 0x0D, 0x49, 0x48, 0x44, 0x52, 0x00, 0x00, 0x00, 0x01,
            0x00, 0x00, 0x00, 0x01, 0x08, 0x06, 0x00, 0x00, 0x00, 0x1F, 0x15, 0xC4, 0x89, 0x00, 0x00, 0x00, 0x0B, 0x49, 0x44, 0x41,
            0x54, 0x78, 0x9C, 0x63, 0x60, 0x00, 0x02, 0x00, 0x00, 0x05, 0x00, 0x01, 0x7A, 0x5E, 0xAB, 0x3F, 0x00, 0x00, 0x00, 0x00,
            0x49, 0x45, 0x4E, 0x44, 0xAE, 0x42, 0x60, 0x82,
        };

        /// <summary>
        /// This always writes the fixed bytes of BlankPng instead of the rendered frame. A relative
        /// name resolves against the process's current directory.
        /// </summary>
        public static void CaptureScreenshot(string filename) { File.WriteAllBytes(Path.GetFullPath(filename), BlankPng); }
    }

    // Kept in PlayerPrefs.txt in the data folder, one "key<TAB>type<TAB>value" a line, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, (string type, string value)> _cache;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        internal static void ResetState() { _cache = null; }

        static Dictionary<string, (string type, string value)> Prefs
        {
            get
            {
                if (_cache != null) return _cache;
                _cache = new Dictionary<string, (string, string)>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length == 3) _cache[p[0]] = (p[1], p[2]);
                    }
                return _cache;
            }
        }

        static void Write()
        {
            List<string> lines = new List<string>();
            foreach (var kv in Prefs) lines.Add(kv.Key + "\t" + kv.Value.type + "\t" + kv.Value.value);
            File.WriteAllLines(FilePath, lines);
        }

        public static void DeleteAll() { Prefs.Clear(); Write(); }

        public static float GetFloat(string key, float defaultValue)
        {
            return Prefs.TryGetValue(key, out var e) && e.type == "float" ? float.Parse(e.value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static int GetInt(string key, int defaultValue)
        {
            return Prefs.TryGetValue(key, out var e) && e.type == "int" ? int.Parse(e.value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value) { Prefs[key] = ("float", value.ToString("R", CultureInfo.InvariantCulture)); Write(); }
    }

    public static class Debug
    {
        public static List<string> Messages = new List<string>();

        internal static void ResetState() { Messages.Clear(); }

        static void Add(string message)
        {
            Messages.Add(message);
            if (Environment.GetEnvironmentVariable("GAME_ECHO_LOG") == "1") Console.Error.WriteLine(message);
        }

        public static void Log(object message) { Add(message == null ? "Null" : message.ToString()); }
        public static void LogException(Exception exception) { Add(exception.ToString()); }
    }

    public abstract class PropertyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : PropertyAttribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute { }

    public sealed class HideInInspector : Attribute { }

    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public sealed class Event { }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}

namespace UnityEngine.UIElements
{
    internal sealed class Placeholder { }
}
