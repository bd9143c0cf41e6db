// Stand-in for the Unity engine's platform services: Screen, Application, RuntimePlatform, Debug, PlayerPrefs and
// the blank asset type ScriptableObject, plus the UnityEngine.SceneManagement namespace.
// Debug writes to standard error, so that standard output stays the player's screen. Settings come from the
// environment: UNITY_PLATFORM (a RuntimePlatform name, default LinuxPlayer) and PERSISTENT_DATA_PATH (default
// "<current directory>/userdata"); PlayerPrefs persist in PlayerPrefs.txt (JSON) there.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
    }

    public static class Screen
    {
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Application
    {
        static string dataPath;

        public static RuntimePlatform platform
        {
            get
            {
                RuntimePlatform p;
                string env = Environment.GetEnvironmentVariable("UNITY_PLATFORM");
                return Enum.TryParse(env, true, out p) ? p : RuntimePlatform.LinuxPlayer;
            }
        }

        public static string persistentDataPath
        {
            get
            {
                if (dataPath == null)
                {
                    dataPath = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                    if (string.IsNullOrEmpty(dataPath)) dataPath = Path.Combine(Directory.GetCurrentDirectory(), "userdata");
                }
                return dataPath;
            }
        }

        /// <summary>No browser here: the URL is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
    }

    public static class Debug
    {
        static void Write(string level, object message)
        {
            Console.Error.WriteLine(level + (message == null ? "Null" : message.ToString()));
        }

        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception exception) { Write("Exception: ", exception); }
    }

    /// <summary>Kept in Application.persistentDataPath/PlayerPrefs.txt, loaded on first use and written on every
    /// change. Missing keys read as "" and 0.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string[]> prefs;   // key -> [type ("s" or "i"), value]

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string[]> Prefs
        {
            get
            {
                if (prefs == null)
                    prefs = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath))
                        : new Dictionary<string, string[]>();
                return prefs;
            }
        }

        static string Get(string key, string type)
        {
            string[] v;
            return Prefs.TryGetValue(key, out v) && v[0] == type ? v[1] : null;
        }

        static void Set(string key, string type, string value)
        {
            Prefs[key] = new[] { type, value };
            Save();
        }

        public static string GetString(string key, string defaultValue = "") { return Get(key, "s") ?? defaultValue; }
        public static int GetInt(string key, int defaultValue = 0) { string v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }
        public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }

        public static void DeleteKey(string key)
        {
            if (Prefs.Remove(key)) Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>Nothing here is called; the code only imports the namespace.</summary>
    public static class SceneManager { }
}
