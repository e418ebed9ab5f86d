// Stand-in for the game engine (UnityEngine): clock, waits, prefabs by path, scenes by name, saved
// preferences, log and web addresses. Not the engine; a plain replacement so the scripts can run.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, fixedTime;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log("log: " + message);
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Log("open url: " + url);
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();

        /// <summary>The host registers how to build the prefab found under a path.</summary>
        public static void Register(string path, Func<GameObject> builder) => prefabs[path] = builder;

        /// <summary>The registered prefab, else a blank placeholder named after the last part of the path.</summary>
        public static Object Load(string path)
        {
            prefabs.TryGetValue(path, out var builder);
            return new GameObject(path.Substring(path.LastIndexOf('/') + 1), builder);
        }
    }

    /// <summary>Saved values, kept in memory and, when the host names a file, in that file.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Loads the file (when it exists) and saves every change to it.</summary>
        public static void UseFile(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var p = line.Split('\t');
                if (p.Length < 3) continue;
                string v = string.Join("\t", p.Skip(2));
                values[p[1]] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                    : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v.Replace("\\n", "\n");
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file == null) return;
            File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t"
                + Convert.ToString(kv.Value, CultureInfo.InvariantCulture).Replace("\n", "\\n")));
        }

        static T Get<T>(string key, T fallback) => values.TryGetValue(key, out var v) && v is T t ? t : fallback;

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public override string ToString() => name;
    }

    public static class SceneManager
    {
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string active;

        /// <summary>The host registers the builder of each scene.</summary>
        public static void Register(string name, Action builder) => scenes[name] = builder;

        /// <summary>The current scene's objects go and the builder for that name makes the new one.</summary>
        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var builder)) throw new ArgumentException("Scene '" + name + "' is not registered");
            Engine.Clear();
            active = name;
            Engine.Log("scene: " + name);
            Engine.Build(() => { builder(); return null; });
            foreach (var root in Engine.roots.ToList())
                if (root.activeSelf && !root.destroyed) Engine.Activate(root);
        }

        public static Scene GetActiveScene() => new Scene { name = active };
    }
}
