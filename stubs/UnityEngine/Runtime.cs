// Unity engine stand-in, not the engine: time, saved settings, console and application calls that
// the game's scripts make.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>Starts at 1 and is kept across scene loads.</summary>
        public static float timeScale = 1;

        /// <summary>The frame's seconds times timeScale.</summary>
        public static float deltaTime { get; internal set; }
    }

    /// <summary>Kept for the rest of the run, across scene loads.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>There is no browser: writes the address that it would open.</summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        /// <summary>Ends the host's loop.</summary>
        public static void Quit() => Engine.Quit();
    }
}
