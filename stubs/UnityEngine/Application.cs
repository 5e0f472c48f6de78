// Stand-in for the Unity engine (not the engine): Application, Time, Debug, PlayerPrefs, SystemInfo,
// Screen, Input and Resources - kept in files, driven by the host's frames and input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        internal static string m_LoadedLevelName = string.Empty;
        internal static bool m_QuitRequested;
        private static string s_DataPath;

        /// <summary>Raised for every Debug.Log*, as the engine does.</summary>
        public static event LogCallback logMessageReceived;

        /// <summary>
        /// Always false here, unlike Unity, where it is true while running inside the editor.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static int targetFrameRate { get; set; }
        /// <summary>
        /// A fixed string here, unlike Unity, which reports the running engine's version.
        /// </summary>
        public static string unityVersion { get { return "stand-in"; } }
        /// <summary>
        /// Always local-area reachability here, unlike Unity, which reports the device's actual
        /// network state.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string loadedLevelName { get { return m_LoadedLevelName; } }

        /// <summary>Folder for PlayerPrefs and the kept device id: SOLLARIX_DATA_DIR, else the user's local application data/SollaRix.</summary>
        public static string persistentDataPath
        {
            get
            {
                if (s_DataPath == null)
                {
                    string configured = Environment.GetEnvironmentVariable("SOLLARIX_DATA_DIR");
                    s_DataPath = !string.IsNullOrEmpty(configured)
                        ? configured
                        : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "SollaRix");
                }
                return s_DataPath;
            }
        }

        internal static void SetDataPath(string path)
        {
            s_DataPath = path;
            PlayerPrefs.Forget();
            SystemInfo.Forget();
        }

        /// <summary>Replaces the current scene with the registered one at the end of this frame.</summary>
        public static void LoadLevel(int index) { EngineHost.QueueLoad(null, index, false, null); }

        /// <summary>Adds the registered scene a frame later; the operation's progress reaches 1 when it is in.</summary>
        public static AsyncOperation LoadLevelAdditiveAsync(string levelName)
        {
            var operation = new AsyncOperation();
            EngineHost.QueueLoad(levelName, -1, true, operation);
            return operation;
        }

        /// <summary>Nothing is opened: the url is logged.</summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

        /// <summary>
        /// Only sets a flag here, unlike Unity, which shuts the player down.
        /// </summary>
        public static void Quit() { m_QuitRequested = true; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            LogCallback handler = logMessageReceived;
            if (handler == null) return;
            try
            {
                handler(condition, stackTrace, type);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("Exception in a log handler: " + e);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context argument is ignored here, as in every context overload below, unlike Unity,
        /// where it links the console entry to that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        public static void LogException(Exception exception) { LogException(exception, null); }

        public static void LogException(Exception exception, Object context)
        {
            string condition = exception.GetType().Name + ": " + exception.Message;
            if (EngineHost.LogToConsole) Console.Error.WriteLine(condition + Environment.NewLine + exception.StackTrace);
            Application.RaiseLog(condition, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        /// <summary>Nothing is drawn.</summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }

        private static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            if (!EngineHost.LogToConsole) { }
            else if (type == LogType.Log) Console.Out.WriteLine(text);
            else Console.Error.WriteLine((type == LogType.Warning ? "Warning: " : "Error: ") + text);
            string stackTrace = type == LogType.Log ? string.Empty : new System.Diagnostics.StackTrace(2, false).ToString();
            Application.RaiseLog(text, stackTrace, type);
        }
    }

    /// <summary>Game time from the host's frames.</summary>
    public static class Time
    {
        private static float s_TimeScale = 1f;
        private static float s_FixedDeltaTime = 0.02f;

        internal static bool InFixedStep;

        public static float time { get; private set; }
        public static float deltaTime { get { return InFixedStep ? s_FixedDeltaTime : DeltaTime; } }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// The sum of the host's frame deltas here, unlike Unity, where it is measured wall-clock
        /// time since startup.
        /// </summary>
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time - LevelLoadTime; } }
        public static int frameCount { get; private set; }
        /// <summary>
        /// Fixed and read-only here, unlike Unity, where the cap on a frame's delta can be set.
        /// </summary>
        public static float maximumDeltaTime { get { return 1f / 3f; } }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = value < 0f ? 0f : value; }
        }

        public static float fixedDeltaTime
        {
            get { return s_FixedDeltaTime; }
            set { s_FixedDeltaTime = value; }
        }

        private static float DeltaTime { get; set; }
        private static float LevelLoadTime { get; set; }

        internal static void BeginFrame(float delta)
        {
            frameCount++;
            unscaledDeltaTime = delta;
            unscaledTime += delta;
            DeltaTime = Mathf.Min(delta, maximumDeltaTime) * s_TimeScale;
            time += DeltaTime;
        }

        internal static void LevelLoaded() { LevelLoadTime = time; }

        internal static void Reset()
        {
            time = unscaledTime = unscaledDeltaTime = DeltaTime = LevelLoadTime = 0f;
            frameCount = 0;
            s_TimeScale = 1f;
            s_FixedDeltaTime = 0.02f;
        }
    }

    /// <summary>Integer preferences kept in PlayerPrefs.json under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, int> s_Values;

        private static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        private static Dictionary<string, int> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = File.Exists(FilePath)
                        ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, int>()
                        : new Dictionary<string, int>();
                }
                return s_Values;
            }
        }

        internal static void Forget() { s_Values = null; }

        public static int GetInt(string key) { return GetInt(key, 0); }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        /// <summary>
        /// Each call writes the whole file at once, unlike Unity, which keeps changes in memory
        /// until Save or quit and stores them in a platform location such as the registry or a
        /// plist.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }

    public static class SystemInfo
    {
        private static string s_DeviceId;

        public static string operatingSystem { get { return System.Runtime.InteropServices.RuntimeInformation.OSDescription; } }

        /// <summary>SOLLARIX_DEVICE_ID when set; else an id made once and kept in device-id.txt under Application.persistentDataPath.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                string configured = Environment.GetEnvironmentVariable("SOLLARIX_DEVICE_ID");
                if (!string.IsNullOrEmpty(configured)) return configured;
                if (s_DeviceId != null) return s_DeviceId;
                string file = Path.Combine(Application.persistentDataPath, "device-id.txt");
                if (File.Exists(file)) s_DeviceId = File.ReadAllText(file).Trim();
                if (string.IsNullOrEmpty(s_DeviceId))
                {
                    s_DeviceId = Guid.NewGuid().ToString("N");
                    Directory.CreateDirectory(Application.persistentDataPath);
                    File.WriteAllText(file, s_DeviceId);
                }
                return s_DeviceId;
            }
        }

        internal static void Forget() { s_DeviceId = null; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 here, unlike Unity, which reports the actual window or display
        /// size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    /// <summary>Keys and axes as the host sets them (EngineHost.SetKey / SetAxis).</summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        private static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        /// <summary>
        /// Returns the host's raw value with no smoothing, and 0 for an unknown axis, unlike Unity,
        /// which smooths by the input settings and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            return s_Axes.TryGetValue(axisName, out value) ? value : 0f;
        }

        internal static void SetKey(KeyCode key, bool down)
        {
            if (down && s_Held.Add(key)) s_Down.Add(key);
            else if (!down && s_Held.Remove(key)) s_Up.Add(key);
        }

        internal static void SetAxis(string axisName, float value) { s_Axes[axisName] = value; }

        internal static void EndFrame()
        {
            s_Down.Clear();
            s_Up.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            s_Held.Clear();
            s_Axes.Clear();
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        UpArrow = 273,
        DownArrow = 274,
        RightArrow = 275,
        LeftArrow = 276
    }

    /// <summary>Assets by path: Resources/&lt;path&gt;.json beside the program fills the asset; without one it is blank.</summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = systemTypeInstance.FullName + ":" + path;
            Object asset;
            if (s_Loaded.TryGetValue(key, out asset) && asset != null) return asset;
            asset = EngineSerialization.Load(path, systemTypeInstance);
            s_Loaded[key] = asset;
            return asset;
        }

        /// <summary>
        /// Frees nothing and is done at once here, unlike Unity, which unloads unreferenced assets
        /// over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { m_IsDone = true, m_Progress = 1f }; }

        /// <summary>
        /// Only drops cache entries that hold the asset, unlike Unity, which frees its loaded data.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (string key in s_Loaded.Where(p => p.Value == (object)assetToUnload).Select(p => p.Key).ToList())
                s_Loaded.Remove(key);
        }

        internal static void Clear() { s_Loaded.Clear(); }
    }
}
