using System;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Save files as Json.NET text, at exactly the path the caller gives (callers add .sav or .dll).
/// </summary>
public static class IOHelper
{
    public static void CreateDirectory(string path)
    {
        Directory.CreateDirectory(path);
    }

    public static void SetData(string path, object data)
    {
        File.WriteAllText(path, JsonConvert.SerializeObject(data, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.None }));
    }

    /// <summary>
    /// Throws on a missing, empty or unreadable file: every first-run fallback is the caller's catch.
    /// </summary>
    public static object GetData(string path, Type type)
    {
        return JsonConvert.DeserializeObject(File.ReadAllText(path), type) ?? throw new IOException("No data in " + path);
    }
}
