// Stand-in for Unity's platform services (Input, Screen, Application, PlayerPrefs, Debug,
// SystemInfo, AndroidJavaClass/AndroidJavaObject). Rules carried here:
// - Input: the example (or a test) sets the mouse/touch state for the frame with Input.Set.
// - Screen is 750x1334, portrait.
// - PlayerPrefs persist to one file: $UNITY_PLAYERPREFS, else playerprefs.json under the
//   persistent data path.
// - Application.platform reports WindowsEditor (what the authors ran) unless $UNITY_PLATFORM is
//   "Android".
// - AndroidJavaObject calls are logged (and kept in AndroidJavaObject.Log, "Class.method(args)"),
//   nothing more; a static field of an object type gives an object named "Class.field".
// - Debug.Log writes to standard error, so standard output stays the example's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static bool down, held, up;
        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches => new Touch[0];
        public static int touchCount => 0;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>The mouse state for the next frame: pressed this frame, held, released this frame.</summary>
        public static void Set(Vector3 position, bool pressed, bool holding, bool released)
        {
            mousePosition = position; down = pressed; held = holding; up = released;
        }
    }

    public static class Screen
    {
        public static int width => 750;
        public static int height => 1334;
    }

    public enum RuntimePlatform { WindowsEditor, WindowsPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform =>
            Environment.GetEnvironmentVariable("UNITY_PLATFORM") == "Android" ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        public static string persistentDataPath => Path.Combine(Path.GetTempPath(), "fortgame");
        public static int targetFrameRate;
        public static void Quit() { Engine.quit = true; }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => Environment.MachineName + "-" + Environment.UserName;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("error: " + message);
        public static void LogException(Exception e) => Console.Error.WriteLine("exception: " + e);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string File_ => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(Application.persistentDataPath, "playerprefs.json");

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(File_) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(File_)) : new Dictionary<string, string>();
                return values;
            }
        }
        static void Set(string key, string value) { Values[key] = value; Save(); }
        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File_)));
            File.WriteAllText(File_, JsonSerializer.Serialize(Values));
        }
        /// <summary>Forgets what was read, so the next read takes the file as it is now.</summary>
        public static void Reload() { values = null; }
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) { Values.Remove(key); Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void SetInt(string key, int v) => Set(key, v.ToString());
        public static void SetFloat(string key, float v) => Set(key, v.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
        public static void SetString(string key, string v) => Set(key, v);
        public static int GetInt(string key, int d = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : d;
        public static float GetFloat(string key, float d = 0) => Values.TryGetValue(key, out var v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : d;
        public static string GetString(string key, string d = "") => Values.TryGetValue(key, out var v) ? v : d;
    }

    public class AndroidJavaObject
    {
        public static readonly List<string> Log = new List<string>();
        readonly string name;
        public AndroidJavaObject(string className, params object[] args) { name = className; }
        public void Call(string method, params object[] args)
        {
            string call = $"{name}.{method}({string.Join(", ", args)})";
            Log.Add(call);
            Debug.Log("android: " + call);
        }
        public T GetStatic<T>(string field)
        {
            Debug.Log($"android: {name}.{field}");
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name + "." + field) : default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
