// Stand-in for the Unity engine, written for this project: time, input, screen, the application,
// PlayerPrefs, Resources, the phone's activity indicator and the log. Not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { Escape = 27, LeftControl = 306 }
    public enum TouchPhase { Began = 0, Stationary = 2, Ended = 3 }

    public struct Touch
    {
        public Vector2 position { get; internal set; }
        public TouchPhase phase { get; internal set; }
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Host.keysDown.Contains(key); }
        public static bool GetKey(KeyCode key) { return Host.keysHeld.Contains(key) || Host.keysDown.Contains(key); }
        public static float GetAxis(string axisName) { float v; return Host.axes.TryGetValue(axisName, out v) ? v : 0; }
        public static Vector3 mousePosition { get { return Host.mousePosition; } }
        /// <summary>
        /// Only button 0 can be down here; in Unity other buttons report clicks too.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDown; }
        public static int touchCount { get { return Host.touches.Count; } }
        public static Touch GetTouch(int index) { return Host.touches[index]; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 unless Host.Reset passes other sizes; Unity reports the device's
        /// real screen.
        /// </summary>
        public static int width { get; internal set; } = 1280;
        public static int height { get; internal set; } = 720;
    }

    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(int index) { Host.pendingLevel = Host.scenes.Find(s => s.index == index); }
        public static void LoadLevel(string name) { Host.pendingLevel = Host.scenes.Find(s => s.name == name); }
        public static void Quit() { Host.quit = true; }
        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values = new Dictionary<string, string>();
        internal static string file;
        public static void SetInt(string key, int value) { values[key] = value.ToString(); }
        /// <summary>
        /// Values are kept as text, so a key set with SetString("3") reads back 3 here, where Unity
        /// returns 0 for a key stored as a string.
        /// </summary>
        public static int GetInt(string key) { string v; int i; return values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : 0; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
        public static void Save()
        {
            if (file == null) return;
            var lines = new List<string>();
            foreach (var kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(file, lines);
        }
        internal static void Read(string path)
        {
            file = path;
            values.Clear();
            if (path == null || !File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }
    }

    public static class Resources
    {
        // A PNG in the host's Resources folder gives a texture of the PNG's size; a missing name gives null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Any type other than a texture gives null here, where Unity would load it.
            if (Host.resourcesFolder == null || !typeof(Texture).IsAssignableFrom(systemTypeInstance)) return null;
            string file = Path.Combine(Host.resourcesFolder, path + ".png");
            if (!File.Exists(file)) return null;
            byte[] png = File.ReadAllBytes(file);
            int Word(int at) { return png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3]; }
            return new Texture2D(Word(16), Word(20)) { name = path };
        }
    }

    public enum AndroidActivityIndicatorStyle { Large = 0 }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { }
        public static void StartActivityIndicator() { Host.activityIndicator = true; }
        public static void StopActivityIndicator() { Host.activityIndicator = false; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class AndroidJavaObject { }
    public class AndroidJavaClass : AndroidJavaObject { }
}
