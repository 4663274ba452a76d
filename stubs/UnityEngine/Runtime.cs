// Stand-in for the Unity engine's runtime services: Time, Screen, Input, Touch, Application,
// RuntimePlatform, PlayerPrefs (in memory), Resources (the files in Resources/), LayerMask (the
// layers in ProjectSettings/TagManager.asset), Debug and Gizmos. Host sets what a device would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;

        // Inside FixedUpdate the fixed step, else one frame at the target frame rate (else 60).
        public static float deltaTime => Host.inFixedUpdate ? Host.FixedStep : FrameDelta * timeScale;

        /// <summary>
        /// Unity measures deltaTime from the real time between frames, but here every frame counts
        /// as exactly 1/targetFrameRate seconds: 0.0333 at 30, or 1/60 while targetFrameRate is -1.
        /// </summary>
        internal static float FrameDelta => Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 60;
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static Touch[] touches => Host.Touches.ToArray();
        public static int touchCount => Host.Touches.Count;
        /// <summary>
        /// A key name Unity doesn't know makes Unity throw, but here it just reads false.
        /// </summary>
        public static bool GetKey(string name) => Host.Keys.Contains(name) || Host.keysDown.Contains(name);
        public static bool GetKeyDown(string name) => Host.keysDown.Contains(name);
        /// <summary>
        /// An axis that Host has not set gives 0 here, while Unity throws for an axis that is not
        /// set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out var value) ? value : 0;
        /// <summary>
        /// Only button 0 can report a click here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Host.click.HasValue;
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static int loadedLevel { get; internal set; }
        public static bool isLoadingLevel => Host.pendingLevel.HasValue || Host.loading;
        public static RuntimePlatform platform => Host.Platform;

        // Takes effect at the start of the next frame. A level not in the build is not loaded.
        public static void LoadLevel(int index)
        {
            if (Host.HasLevel(index))
                Host.pendingLevel = index;
            else
                Console.Error.WriteLine($"Level {index} couldn't be loaded because it has not been added to the build settings.");
        }

        public static void LoadLevel(string name)
        {
            var index = Host.LevelIndex(name);
            if (index >= 0)
                LoadLevel(index);
            else
                Console.Error.WriteLine($"Level '{name}' couldn't be loaded because it has not been added to the build settings.");
        }

        public static void OpenURL(string url) => Host.OpenedUrls.Add(url);
        public static void Quit() => Host.Quits++;
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    // Unity's Assets/Resources, shipped beside the scripts: a .mat file loads as a Material, any
    // other as a Texture2D of the size its PNG header gives. The same path gives the same asset.
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out var asset))
                return asset;
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            // Only files directly in Resources/ match, by name without extension, so a path with a
            // subfolder gives null here, unlike Unity.
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == path) : null;
            if (file is null)
                return null;
            if (Path.GetExtension(file) == ".mat")
                asset = new Material();
            else
            {
                var png = File.ReadAllBytes(file);
                asset = new Texture2D(BigEndian(png, 16), BigEndian(png, 20));
            }
            asset.name = path;
            return loaded[path] = asset;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }

        static int BigEndian(byte[] bytes, int at) => bytes[at] << 24 | bytes[at + 1] << 16 | bytes[at + 2] << 8 | bytes[at + 3];

        internal static void Unload() => loaded.Clear();
    }

    public struct LayerMask
    {
        // The index of the name in the layers list of ProjectSettings/TagManager.asset, else -1.
        public static int NameToLayer(string layerName)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset");
            if (!File.Exists(file))
                return -1;
            var layers = File.ReadLines(file).SkipWhile(l => l.Trim() != "layers:").Skip(1)
                .TakeWhile(l => l.TrimStart().StartsWith("-")).Select(l => l.Trim().TrimStart('-').Trim()).ToList();
            return layerName.Length == 0 ? -1 : layers.IndexOf(layerName);
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Gizmos
    {
        public static void DrawCube(Vector3 center, Vector3 size) => Host.Cubes.Add(center);
    }
}
