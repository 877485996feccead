// Stand-in for the Unity engine (UnityEngine): Application (paths under Engine.DataFolder, level
// loading told to the host, Quit), Screen, Debug (to the console), SystemInfo, Handheld, Profiler.
// Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11,
        NaCl = 12, LinuxPlayer = 13, FlashPlayer = 15, WP8Player = 20, MetroPlayerX86 = 18
    }

    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English,
        Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian,
        Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian,
        Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown, Hungarian = 18
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

    public enum DeviceType { Unknown, Handheld, Console, Desktop }

    public static class Application
    {
        internal static string s_pendingLevel;
        static string s_loadedLevelName = "";
        static int s_loadedLevel;
        static readonly Dictionary<string, int> s_levelIndex = new Dictionary<string, int>();
        static readonly List<AsyncOperation> s_loads = new List<AsyncOperation>();
        static readonly List<LogCallback> s_logCallbacks = new List<LogCallback>();

        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        // ---- paths: all under Engine.DataFolder, made on first use ----
        static string Folder(string sub)
        {
            string p = Path.Combine(Engine.DataFolder, sub);
            Directory.CreateDirectory(p);
            return p;
        }
        public static string dataPath { get { return Folder("Data"); } }
        public static string persistentDataPath { get { return Folder("Persistent"); } }
        public static string streamingAssetsPath { get { return Folder(Path.Combine("Data", "StreamingAssets")); } }
        public static string temporaryCachePath { get { return Folder("Cache"); } }

        // ---- what this is: the Android phone (the patch folder local/Android, the phone stand-in) ----
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Fixed at false; Unity reports true on mobile platforms such as Android.
        /// </summary>
        public static bool isMobilePlatform { get { return false; } }
        public static bool isWebPlayer { get { return false; } }
        public static string unityVersion { get { return "4.6.0f1"; } }
        public static string version { get { return "1.0"; } }
        public static string bundleIdentifier { get { return "local.game"; } }
        public static string productName { get { return "Game"; } }
        public static string companyName { get { return ""; } }
        public static SystemLanguage systemLanguage
        {
            get
            {
                SystemLanguage l;
                string n = System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "iv" ? "English"
                    : System.Globalization.CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
                return Enum.TryParse(n, out l) ? l : SystemLanguage.Unknown;
            }
        }
        /// <summary>
        /// Fixed at local network reachability; Unity reports the device's actual connection.
        /// </summary>
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; }
        public static bool genuine { get { return true; } }
        public static bool genuineCheckAvailable { get { return false; } }

        // ---- levels ----
        public static string loadedLevelName { get { return s_loadedLevelName; } }
        public static int loadedLevel { get { return s_loadedLevel; } }
        /// <summary>
        /// Counts only the scenes seen so far by LevelIndex or LevelName, not the scenes in the
        /// build settings as Unity does.
        /// </summary>
        public static int levelCount { get { return s_levelIndex.Count; } }
        public static bool isLoadingLevel { get { return s_pendingLevel != null; } }

        // Scenes get build indexes in the order they are first loaded (the build list is not here);
        // a level loaded by index keeps that index.
        static int LevelIndex(string name)
        {
            int i;
            if (s_levelIndex.TryGetValue(name, out i)) return i;
            i = 0;
            foreach (int v in s_levelIndex.Values) i = Math.Max(i, v + 1);
            return s_levelIndex[name] = i;
        }
        static string LevelName(int index)
        {
            foreach (KeyValuePair<string, int> kv in s_levelIndex)
                if (kv.Value == index) return kv.Key;
            string name = index.ToString();
            s_levelIndex[name] = index;
            return name;
        }

        /// <summary>At the end of this frame the scene's objects (all but DontDestroyOnLoad ones) are
        /// destroyed and the host is told to put in the scene of that name.</summary>
        public static void LoadLevel(string name) { s_pendingLevel = name; }
        public static void LoadLevel(int index) { s_pendingLevel = LevelName(index); }
        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            AsyncOperation op = new AsyncOperation();
            s_loads.Add(op);
            return op;
        }
        public static AsyncOperation LoadLevelAsync(int index) { return LoadLevelAsync(LevelName(index)); }

        internal static void SetLoadedLevel(string name)
        {
            s_loadedLevelName = name;
            s_loadedLevel = LevelIndex(name);
        }
        internal static void CompleteLoads()
        {
            foreach (AsyncOperation op in s_loads) op.m_done = true;
            s_loads.Clear();
        }
        internal static void ResetState()
        {
            s_pendingLevel = null;
            s_loadedLevelName = "";
            s_loadedLevel = 0;
            s_loads.Clear();
        }

        // ---- leaving ----
        public static void Quit()
        {
            if (Engine.s_quit) return;
            Engine.s_quit = true;
            Runtime.SendToAll("OnApplicationQuit", null);
            PlayerPrefs.Save();
        }
        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void CancelQuit() { Engine.s_quit = false; }

        // ---- log callbacks ----
        public static void RegisterLogCallback(LogCallback handler)
        {
            s_logCallbacks.Clear();
            if (handler != null) s_logCallbacks.Add(handler);
        }
        public static void RegisterLogCallbackThreaded(LogCallback handler) { RegisterLogCallback(handler); }
        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            foreach (LogCallback cb in s_logCallbacks.ToArray())
            {
                try { cb(condition, stackTrace, type); }
                catch (Exception e) { Console.WriteLine("Exception in a log callback: " + e); }
            }
        }
    }

    public static class Debug
    {
        public static bool isDebugBuild { get { return true; } }
        public static bool developerConsoleVisible { get; set; }

        static void Write(LogType type, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            string prefix = type == LogType.Log ? "" : type == LogType.Warning ? "Warning: " : type == LogType.Exception ? "Exception: " : "Error: ";
            Console.WriteLine(prefix + text);
            // The stack trace given to log callbacks is always empty here; Unity passes the trace
            // of the log call.
            Application.RaiseLog(text, "", type);
        }

        public static void Log(object message) { Write(LogType.Log, message); }
        /// <summary>
        /// The context object is ignored; in Unity it marks, in the editor, the object that the
        /// message is about.
        /// </summary>
        public static void Log(object message, Object context) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogWarning(object message, Object context) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogException(Exception exception, Object context) { Write(LogType.Exception, exception); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { LogWarning(string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }

        /// <summary>In the editor this pauses play; here it is only noted on the console.</summary>
        public static void Break() { Console.WriteLine("Debug.Break"); }

        // Nothing is drawn: a debug line is only noted on the console.
        public static void DrawLine(Vector3 start, Vector3 end) { DrawLine(start, end, Color.white); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { Console.WriteLine("Debug.DrawLine " + start + " -> " + end + " " + color); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { DrawLine(start, end, color); }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration, bool depthTest) { DrawLine(start, end, color); }
        public static void DrawRay(Vector3 start, Vector3 dir) { DrawLine(start, start + dir, Color.white); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { DrawLine(start, start + dir, color); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { DrawLine(start, start + dir, color); }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration, bool depthTest) { DrawLine(start, start + dir, color); }
    }

    public struct Resolution
    {
        public int width;
        public int height;
        public int refreshRate;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    /// <summary>The screen: 1280x720 unless the host calls SetResolution.</summary>
    public static class Screen
    {
        static int s_width = 1280, s_height = 720;

        public static int width { get { return s_width; } }
        public static int height { get { return s_height; } }
        /// <summary>
        /// Fixed at 96; Unity reports the device's screen density.
        /// </summary>
        public static float dpi { get { return 96f; } }
        public static bool fullScreen { get; set; }
        public static int sleepTimeout { get; set; }
        public static ScreenOrientation orientation { get; set; }
        public static bool autorotateToPortrait { get; set; }
        public static bool autorotateToPortraitUpsideDown { get; set; }
        public static bool autorotateToLandscapeLeft { get; set; }
        public static bool autorotateToLandscapeRight { get; set; }
        public static bool showCursor { get; set; }
        public static bool lockCursor { get; set; }
        public static Resolution currentResolution { get { return new Resolution { width = s_width, height = s_height, refreshRate = 60 }; } }
        /// <summary>
        /// Lists only the current resolution; Unity lists every mode the display supports.
        /// </summary>
        public static Resolution[] resolutions { get { return new[] { currentResolution }; } }

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_width = width;
            s_height = height;
            fullScreen = fullscreen;
        }
        public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Values in SystemInfo are either fixed or taken from the host machine through
        /// Environment, unlike Unity, which reads them from the device; the unique identifier joins
        /// the machine name and the user name with a dash.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "PC"; } }
        public static DeviceType deviceType { get { return DeviceType.Desktop; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static string processorType { get { return "CPU"; } }
        public static int systemMemorySize { get { return 4096; } }
        public static int graphicsMemorySize { get { return 512; } }
        public static string graphicsDeviceName { get { return "None"; } }
        public static string graphicsDeviceVendor { get { return "None"; } }
        public static string graphicsDeviceVersion { get { return "None"; } }
        public static int graphicsShaderLevel { get { return 30; } }
        public static int maxTextureSize { get { return 4096; } }
        public static bool supportsImageEffects { get { return false; } }
        public static bool supportsRenderTextures { get { return true; } }
        public static bool supportsVibration { get { return false; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
    }

    public static class Handheld
    {
        /// <summary>
        /// Does nothing; Unity makes the handheld device vibrate.
        /// </summary>
        public static void Vibrate() { }
        /// <summary>
        /// No movie is played, and every overload returns false at once.
        /// </summary>
        public static bool PlayFullScreenMovie(string path) { return false; }
        public static bool PlayFullScreenMovie(string path, Color bgColor) { return false; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode) { return false; }
        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode) { return false; }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
        public static bool use32BitDisplayBuffer { get; set; }
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    public static class Profiler
    {
        public static bool enabled { get; set; }
        /// <summary>
        /// Reports the managed heap from GC.GetTotalMemory, capped at uint.MaxValue so that the
        /// cast cannot wrap.
        /// </summary>
        public static uint usedHeapSize { get { return (uint)Math.Min(GC.GetTotalMemory(false), uint.MaxValue); } }
        public static uint GetMonoHeapSize() { return usedHeapSize; }
        public static uint GetMonoUsedSize() { return usedHeapSize; }
        /// <summary>
        /// Empty, so nothing is recorded; Unity marks a named profiler sample between BeginSample
        /// and EndSample.
        /// </summary>
        public static void BeginSample(string name) { }
        public static void EndSample() { }
    }
}
