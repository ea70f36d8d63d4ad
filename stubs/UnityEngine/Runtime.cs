// Stand-in for Unity (not Unity itself): time, input, saved prefs, the log, the web page and scenes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    /// <summary>
    /// Only the keys the game reads are listed, and their numeric values differ from Unity's
    /// KeyCode.
    /// </summary>
    public enum KeyCode { Space, Alpha1, Alpha2, Alpha3, B, N, P, UpArrow, DownArrow, RightArrow, LeftArrow }

    /// <summary>The host presses and releases keys through Engine.Hold and Engine.Release.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    /// <summary>Kept in the file at Engine.PrefsPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> _prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (_prefs == null)
                    _prefs = Engine.PrefsPath != null && File.Exists(Engine.PrefsPath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Engine.PrefsPath))
                        : new Dictionary<string, string>();
                return _prefs;
            }
        }

        internal static void Reload() { _prefs = null; }

        static string Get(string key, char type)
        {
            string value;
            return Prefs.TryGetValue(key, out value) && value[0] == type ? value.Substring(2) : null;
        }

        static void Set(string key, char type, string value)
        {
            Prefs[key] = type + ":" + value;
            if (Engine.PrefsPath != null)
                File.WriteAllText(Engine.PrefsPath, JsonSerializer.Serialize(Prefs));
        }

        public static int GetInt(string key) { return int.Parse(Get(key, 'i') ?? "0"); }
        public static float GetFloat(string key) { return float.Parse(Get(key, 'f') ?? "0", CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return Get(key, 's') ?? ""; }
        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }
        public static void SetFloat(string key, float value) { Set(key, 'f', value.ToString(CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Set(key, 's', value); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }

        public static void Assert(bool condition, string message)
        {
            if (!condition)
                LogError("Assertion failed: " + message);
        }
    }

    /// <summary>Calls to the web page are recorded in Engine.Calls.</summary>
    public static class Application
    {
        public static void ExternalEval(string script) { Engine.Calls.Add("ExternalEval " + script); }

        public static void ExternalCall(string functionName, params object[] args)
        {
            Engine.Calls.Add("ExternalCall " + functionName + "(" + string.Join(", ", args) + ")");
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    /// <summary>A load takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        public static int sceneCountInBuildSettings { get { return Engine.scenes.Count; } }

        public static void LoadScene(int sceneBuildIndex) { Engine.pendingScene = sceneBuildIndex; }

        /// <summary>
        /// An unknown name gives index -1, which is stored as the pending scene as it stands; Unity
        /// instead logs an error and loads nothing.
        /// </summary>
        public static void LoadScene(string sceneName) { LoadScene(Engine.scenes.FindIndex(s => s.Key == sceneName)); }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene < 0 ? "" : Engine.scenes[Engine.activeScene].Key };
        }
    }
}
