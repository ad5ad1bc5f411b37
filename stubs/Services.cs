// Stand-in for the engine's static services: Time, Input (fed by the example and the tests), the
// immediate-mode GUI (recorded, not drawn), Screen, Application, PlayerPrefs (one file), Resources
// (PNGs beside the program), Handheld, Debug, WaitForSeconds and RequireComponent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public enum KeyCode { None, Escape, T, Y, LeftControl }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static int touchCount => Engine.touches.Count;
        public static Touch GetTouch(int i) => new Touch { position = Engine.touches[i].screen };
        public static bool GetKey(KeyCode key) => Engine.keys.ContainsKey(key);
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public class GUIStyle
    {
        public string name = "";
    }

    public class GUISkin : Object
    {
        public GUIStyle[] customStyles = new GUIStyle[0];
    }

    /// <summary>Records each call of the frame; Button is true when the frame's click lands in its rect.</summary>
    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix;

        static void Record(string kind, Rect rect, string what) => Engine.gui.Add($"{kind} {rect} {what}".TrimEnd());

        static bool Clicked(Rect rect)
        {
            if (Engine.click is Vector2 p && rect.Contains(p)) { Engine.click = null; return true; }
            return false;
        }

        public static bool Button(Rect rect, string text, GUIStyle style) { Record("button", rect, style?.name + (text == "" ? "" : " \"" + text + "\"")); return Clicked(rect); }
        public static bool Button(Rect rect, string text) => Button(rect, text, null);
        public static bool Button(Rect rect, Texture image, GUIStyle style) { Record("button", rect, image?.name + " " + style?.name); return Clicked(rect); }
        public static bool Button(Rect rect, Texture image) => Button(rect, image, null);
        public static void Label(Rect rect, string text, GUIStyle style) => Record("label", rect, "\"" + text + "\" " + style?.name);
        public static void DrawTexture(Rect rect, Texture image) => Record("texture", rect, image?.name);
        /// <summary>
        /// Returns the scroll position unchanged; Unity's version moves it with drags and the
        /// wheel.
        /// </summary>
        public static Vector2 BeginScrollView(Rect rect, Vector2 scroll, Rect view) { Record("scrollview", rect, "over " + view); return scroll; }
        public static void EndScrollView() { }
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static int loadedLevel;
        public static void LoadLevel(int index) => Engine.LoadLater(index);
        public static void OpenURL(string url) => Engine.Print("open URL " + url);
        public static void Quit() { Engine.Print("quit"); Engine.Quit = true; }
    }

    /// <summary>Strings and ints in one file, read when opened and written on Save.</summary>
    public static class PlayerPrefs
    {
        static string path;
        static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        internal static void Open(string file)
        {
            path = file;
            strings.Clear(); ints.Clear();
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var part = line.Split('\t');
                if (part.Length != 3) continue;
                if (part[0] == "i") ints[part[1]] = int.Parse(part[2]);
                else strings[part[1]] = part[2];
            }
        }

        public static string GetString(string key) => strings.TryGetValue(key, out var v) ? v : "";
        public static void SetString(string key, string value) => strings[key] = value;
        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        /// <summary>
        /// Nothing reaches the file until Save is called; Unity also writes prefs when the
        /// application quits.
        /// </summary>
        public static void Save()
            => File.WriteAllLines(path, strings.Select(p => $"s\t{p.Key}\t{p.Value}").Concat(ints.Select(p => $"i\t{p.Key}\t{p.Value}")));
    }

    public static class Resources
    {
        /// <summary>A Texture2D from Resources/name.png beside the program, sized from its PNG header; null when absent.</summary>
        public static Object Load(string name, Type type)
        {
            // The type argument is ignored and only PNGs are read, always as a Texture2D; Unity
            // loads any asset type from Resources folders.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", name + ".png");
            if (!File.Exists(file)) return null;
            byte[] b = File.ReadAllBytes(file);
            int Big(int at) => b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3];
            return new Texture2D(Big(16), Big(20)) { name = name };
        }
    }

    public enum AndroidActivityIndicatorStyle { Large }

    public static class Handheld
    {
        public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Engine.Print("activity indicator style " + style);
        public static void StartActivityIndicator() => Engine.Print("activity indicator started");
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message?.ToString() ?? "Null");
        /// <summary>
        /// Both draw nothing here, while Unity shows the lines in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to, Color color) { }
        public static void DrawRay(Vector3 from, Vector3 dir, Color color) { }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
