// Stand-in for the Unity engine (UnityEngine): Time, Input, Screen, Application, PlayerPrefs,
// Resources and Debug. Time is simulated and input is what the host says the player did.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's runtime services for a host-driven game. Time advances only by host steps
    /// and input is what the host reports, while prefs, resources and logging use local files and
    /// the console.
    /// </summary>
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        /// <summary>
        /// Unity resets this on each level load; here it always equals time.
        /// </summary>
        public static float timeSinceLevelLoad => time;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = Engine.FrameStep;
        internal static void Advance(float step)
        {
            frameCount++;
            unscaledDeltaTime = step;
            realtimeSinceStartup += step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
        internal static void Reset() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = 0; frameCount = 0; }
    }

    public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        static bool held, down, up;
        static Vector3 lastPosition;
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static readonly List<Touch> extraTouches = new List<Touch>();

        public static Vector3 mousePosition { get; private set; }
        /// <summary>The object under the player's finger, as the host names it (the ray of a camera that sees it hits it).</summary>
        public static GameObject pointerTarget { get; private set; }
        public static bool multiTouchEnabled { get; set; } = true;

        // The host's side: what the player does.
        public static void MovePointer(Vector3 screen, GameObject target) { mousePosition = screen; pointerTarget = target; }
        public static void Press() { held = true; down = true; lastPosition = mousePosition; }
        public static void Release() { held = false; up = true; }
        public static void PressKey(KeyCode k) { keysHeld.Add(k); keysDown.Add(k); }
        public static void ReleaseKey(KeyCode k) { keysHeld.Remove(k); keysUp.Add(k); }
        /// <summary>More fingers beside the pointer's one (pinch and twist).</summary>
        public static void SetExtraTouches(params Touch[] touches) { extraTouches.Clear(); extraTouches.AddRange(touches); }
        internal static void EndFrame()
        {
            down = up = false; keysDown.Clear(); keysUp.Clear(); lastPosition = mousePosition;
        }
        internal static void Reset() { held = down = up = false; keysHeld.Clear(); EndFrame(); extraTouches.Clear(); pointerTarget = null; mousePosition = Vector3.zero; }

        /// <summary>
        /// Only button 0 is modelled; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int b) => b == 0 && down;
        public static bool GetMouseButtonUp(int b) => b == 0 && up;
        public static bool GetMouseButton(int b) => b == 0 && held;
        public static bool GetKeyDown(KeyCode k) => keysDown.Contains(k);
        public static bool GetKeyUp(KeyCode k) => keysUp.Contains(k);
        public static bool GetKey(KeyCode k) => keysHeld.Contains(k);
        public static int touchCount => (held || up ? 1 : 0) + extraTouches.Count;
        public static Touch GetTouch(int i)
        {
            // The pointer counts as finger 0 from press through the release frame, with tapCount
            // always 1. Unity reports only real touches here.
            if (i > 0 || !(held || up)) return extraTouches[(held || up) ? i - 1 : i];
            Vector2 delta = mousePosition - lastPosition;
            TouchPhase phase = down ? TouchPhase.Began : up ? TouchPhase.Ended : delta.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
            return new Touch { fingerId = 0, position = mousePosition, deltaPosition = delta, phase = phase, tapCount = 1 };
        }
    }

    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5 }
    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width { get; set; } = 720;
        public static int height { get; set; } = 1280;
        /// <summary>
        /// Fixed here; Unity reports the device's density.
        /// </summary>
        public static float dpi => 320f;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; }
    }

    public enum RuntimePlatform { Android = 11 }
    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        static string dataPath;
        /// <summary>The game's data folder; the host (or a test) points it where it likes.</summary>
        public static string persistentDataPath
        {
            get => dataPath ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "pet-game");
            // Unity's persistentDataPath is read-only. Setting it here creates the folder and
            // reloads prefs, dropping any values not yet saved.
            set { dataPath = value; Directory.CreateDirectory(value); PlayerPrefs.Reload(); }
        }
        /// <summary>
        /// Always true and Android here, whatever the host runs on.
        /// </summary>
        public static bool isPlaying => true;
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; } = 30;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int loadedLevel => Engine.loadedLevel;
        public static string loadedLevelName => Engine.loadedLevelName;
        public static bool quitRequested { get; private set; }

        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Logged(string m, LogType t) => logMessageReceived?.Invoke(m, "", t);

        public static void LoadLevel(int index) => Engine.QueueLoad(index);
        public static void LoadLevel(string name) => Engine.QueueLoad(Engine.SceneIndex(name));
        public static AsyncOperation LoadLevelAsync(int index) => Engine.QueueLoad(index);
        public static AsyncOperation LoadLevelAsync(string name) => Engine.QueueLoad(Engine.SceneIndex(name));
        /// <summary>
        /// Only logs the address; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() { quitRequested = true; Engine.Quit(); }

        /// <summary>There is no renderer: the screenshot is a blank image of the screen's size.</summary>
        public static void CaptureScreenshot(string file) => CaptureScreenshot(file, 1);
        public static void CaptureScreenshot(string file, int superSize)
        {
            var tex = new Texture2D(Screen.width * Math.Max(1, superSize), Screen.height * Math.Max(1, superSize));
            string path = persistentDataPath + (file.StartsWith("/") ? "" : "/") + file;
            File.WriteAllBytes(path, tex.EncodeToPNG());
        }
    }

    public static class PlayerPrefs
    {
        // Each key keeps its type, as in Unity: an int read as a float gives the default.
        static Dictionary<string, object> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var p in JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(FilePath)))
                        values[p.Key] = p.Value[0] == "int" ? int.Parse(p.Value[1], CultureInfo.InvariantCulture)
                            : p.Value[0] == "float" ? float.Parse(p.Value[1], CultureInfo.InvariantCulture) : (object)p.Value[1];
                return values;
            }
        }
        internal static void Reload() { values = null; }

        public static int GetInt(string key, int def = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : def;
        public static float GetFloat(string key, float def = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : def;
        public static string GetString(string key, string def = "") => Values.TryGetValue(key, out object v) && v is string s ? s : def;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value ?? "";
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save()
        {
            var data = Values.ToDictionary(p => p.Key, p => new[] { p.Value is int ? "int" : p.Value is float ? "float" : "string", Convert.ToString(p.Value, CultureInfo.InvariantCulture) });
            File.WriteAllText(FilePath, JsonSerializer.Serialize(data, new JsonSerializerOptions { WriteIndented = true }));
        }
        /// <summary>Every key with its value, for the host's prefs command.</summary>
        public static IEnumerable<KeyValuePair<string, object>> All() => Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();
    }

    public class TextAsset : Object
    {
        public string text { get; }
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
        public TextAsset(string text) { this.text = text; }
        public override string ToString() => text;
    }

    public static class Resources
    {
        /// <summary>Text from src/Resources (.xml/.txt); anything else is art, which is not shipped: a blank texture.</summary>
        public static Object Load(string path)
        {
            foreach (string ext in new[] { ".xml", ".txt" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
                if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
            }
            // Unity returns null for a missing asset. Here any path without a text file gives a
            // blank 2x2 texture, so Load<Texture2D> never returns null.
            return new Texture2D(2, 2) { name = Path.GetFileName(path) };
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true };
    }

    public static class Debug
    {
        public static void Log(object message) => Write(message, LogType.Log);
        public static void LogWarning(object message) => Write(message, LogType.Warning);
        public static void LogError(object message) => Write(message, LogType.Error);
        public static void LogException(Exception e) => Write(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace, LogType.Exception);
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        static void Write(object message, LogType type)
        {
            // Unity passes the bare message as condition and the stack trace separately. Here
            // non-Log messages carry a type prefix, the stack trace argument is empty, and
            // LogException puts its trace in the message.
            string text = type == LogType.Log ? $"{message}" : $"{type}: {message}";
            Console.WriteLine(text);
            Application.Logged(text, type);
        }
    }
}
