// Stand-in for Unity's input, logging, player prefs, application paths and inspector attributes (UnityEngine); the host presses the keys.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum KeyCode { None, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

    public static class Input
    {
        static readonly HashSet<object> down = new HashSet<object>(); // keys, mouse buttons (int) and button names

        // Stand-in's own: the host presses these for the coming frame.
        public static void Press(KeyCode key) => down.Add(key);
        public static void PressMouse(int button) => down.Add(button);
        public static void PressButton(string buttonName) => down.Add(buttonName);

        /// <summary>
        /// Each press lasts one frame and is cleared at EndFrame, so GetKey gives the same answer
        /// as GetKeyDown; in Unity GetKey stays true while the key is held.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(button);
        public static bool GetButton(string buttonName) => down.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);

        // Called by the core at the end of each frame.
        internal static void EndFrame() => down.Clear();
    }

    public static class Debug
    {
        public static int BreakRequests;
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// This only counts the request, while Unity pauses the editor.
        /// </summary>
        public static void Break() => BreakRequests++;
        /// <summary>
        /// This draws nothing, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color = default) { }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(p)) p = Path.Combine(Environment.CurrentDirectory, "persistent");
                Directory.CreateDirectory(p);
                return p;
            }
        }
    }

    // Kept in persistentDataPath/playerprefs.txt, one "type<TAB>key<TAB>value" line per key, rewritten on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> cache;
        static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (cache != null) return cache;
                cache = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] p = line.Split('\t', 3);
                        if (p.Length < 3) continue;
                        cache[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                            : p[0] == "f" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
                    }
                return cache;
            }
        }

        static void Write()
        {
            var sb = new StringBuilder();
            foreach (KeyValuePair<string, object> kv in Prefs)
                sb.Append(kv.Value is int ? "i\t" : kv.Value is float ? "f\t" : "s\t").Append(kv.Key).Append('\t')
                  .Append(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)).Append('\n');
            File.WriteAllText(FilePath, sb.ToString());
        }

        /// <summary>
        /// The file is rewritten on every set here, whereas Unity writes prefs to disk on Save or
        /// on quit.
        /// </summary>
        static void Set(string key, object value) { Prefs[key] = value; Write(); }

        public static int GetInt(string key) => Prefs.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => Prefs.TryGetValue(key, out object v) && v is float f ? f : 0f;
        public static string GetString(string key) => Prefs.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static void DeleteKey(string key) { Prefs.Remove(key); Write(); }

        // Called by Engine.Reset: the next read loads again from the (possibly changed) folder.
        internal static void ResetCache() => cache = null;
    }

    public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    public sealed class TextAreaAttribute : Attribute { }
    public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    internal static class SocialPlatformsStandIn { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    internal static class GameCenterStandIn { }
}
