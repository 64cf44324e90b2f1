// Stand-in for the Unity engine (UnityEngine): PlayerPrefs in memory, Application, the phone's vibration and Social (no player signed in).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Values live only in a dictionary for the running process, unlike Unity's PlayerPrefs, which
    /// keeps them on the device between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets Engine.quit, where Unity's Application.Quit closes the running player.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
    }

    public static class Handheld
    {
        /// <summary>
        /// Prints vibrate to the console instead of vibrating the device.
        /// </summary>
        public static void Vibrate() { Console.WriteLine("vibrate"); }
    }

    public static class Social
    {
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Console.WriteLine("achievement " + achievementID + " reported");
            callback(false);
        }
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Console.WriteLine("score " + score + " reported to " + board);
            callback(false);
        }
    }
}
