// Stand-in for the Unity engine: the player's platform (Application, Screen, Input, Time, Debug, PlayerPrefs, JsonUtility, Android calls).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;

namespace UnityEngine {
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, Android = 11 }

    public enum LogType { Error, Warning, Log, Exception }

    public static class Application {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        public static string persistentDataPath { get; set; }
        public static string streamingAssetsPath { get; set; }
        /// <summary>
        /// isEditor is fixed at false and platform is settable with Android as default, while
        /// Unity's report where the player really runs.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static bool quitRequested { get; private set; }

        /// <summary>
        /// Only records the request, while Unity's Quit ends the player.
        /// </summary>
        public static void Quit() { quitRequested = true; }

        internal static void Log(string condition, string stackTrace, LogType type) {
            Console.WriteLine(type == LogType.Log ? condition : "[" + type + "] " + condition);
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        internal static void Defaults() {
            logMessageReceived = null;
            quitRequested = false;
            platform = RuntimePlatform.Android;
        }
    }

    public static class Debug {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogWarning(object message) { Write(message, LogType.Warning); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception exception) { Application.Log(exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? "", LogType.Exception); }
        static void Write(object message, LogType type) { Application.Log(message?.ToString() ?? "Null", "", type); }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class SleepTimeout {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen {
        static Screen() { Defaults(); }
        public static int sleepTimeout { get; set; }
        public static bool fullScreen { get; set; }
        /// <summary>
        /// A settable value, 1080 by default, stands for the screen height, which Unity reports and
        /// does not let scripts set.
        /// </summary>
        public static int height { get; set; }

        internal static void Defaults() {
            sleepTimeout = SleepTimeout.SystemSetting;
            fullScreen = false;
            height = 1080;
        }
    }

    public static class Input {
        static Input() { Defaults(); }
        public static bool multiTouchEnabled { get; set; }
        /// <summary>
        /// Set by hand here, while Unity's touchCount counts real touches and is read-only.
        /// </summary>
        public static int touchCount { get; set; }

        internal static void Defaults() {
            multiTouchEnabled = true;
            touchCount = 0;
        }
    }

    public static class TouchScreenKeyboard {
        static TouchScreenKeyboard() { Defaults(); }
        public static bool isSupported { get; set; }
        public static bool visible { get; set; }

        internal static void Defaults() {
            isSupported = true;
            visible = false;
        }
    }

    /// <summary>
    /// Values live in memory only and Save does nothing, so nothing outlives the process, unlike
    /// Unity's PlayerPrefs, which are stored on the device.
    /// </summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue) { return prefs.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }

        public static string GetString(string key) { return Get(key, ""); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
        public static void Save() { }
    }

    // As the engine's JsonUtility: public fields only (no properties), enums as numbers, absent fields keep defaults.
    public static class JsonUtility {
        /// <summary>
        /// Private fields marked SerializeField are left out here, though Unity's JsonUtility
        /// writes and reads them.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions {
            IncludeFields = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver {
                Modifiers = {
                    ti => {
                        if (ti.Kind != JsonTypeInfoKind.Object) return;
                        for (int i = ti.Properties.Count - 1; i >= 0; i--)
                            if (!(ti.Properties[i].AttributeProvider is FieldInfo f) || f.IsDefined(typeof(NonSerializedAttribute))) ti.Properties.RemoveAt(i);
                    }
                }
            }
        };

        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
        public static string ToJson(object obj) { return obj == null ? "" : JsonSerializer.Serialize(obj, obj.GetType(), options); }
    }

    public delegate void AndroidJavaRunnable();

    // The Java side is absent: calls do nothing; a Java object asked for is an inert one, so chained calls do nothing too.
    public class AndroidJavaObject : IDisposable {
        internal AndroidJavaObject() { }
        public T GetStatic<T>(string fieldName) { return Inert<T>(); }
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) { return Inert<T>(); }
        public void Dispose() { }
        static T Inert<T>() { return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default; }
    }

    public class AndroidJavaClass : AndroidJavaObject {
        public AndroidJavaClass(string className) { }
    }
}

// A namespace reaches other assemblies only through a type in it.
namespace UnityEngine.Advertisements {
    static class Placeholder { }
}
