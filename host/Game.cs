using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// Unity's part for this game: the scenes, the Android activity, and the player's taps, drags and waits.
    /// The typed commands and the tests both go through it.
    /// </summary>
    public class Game
    {
        readonly Queue<Action> fromActivity = new Queue<Action>();
        public TextWriter Out = Console.Out;
        /// <summary>Every call the game made on the Android activity, in order.</summary>
        public readonly List<string> ActivityCalls = new List<string>();

        public Game(string dataFolder)
        {
            Engine.Reset();
            Application.persistentDataPath = dataFolder;
            UnityEngine.Random.InitState(1);
            Scenes.RegisterAll();
            AndroidJavaObject.activity = Activity;
        }

        /// <summary>Starts the game in build scene 0 and lets it settle.</summary>
        public Game Start()
        {
            Engine.LoadNow(0);
            Wait(3f);
            return this;
        }

        /// <summary>
        /// The Android activity: it answers the start ("UnityPokrenut") with UpaliIgru("pali") and then reports
        /// the saves (the playerInfoN.dat files in the data folder) as down from the cloud, a rewarded video
        /// check as available ("ima") and the video as watched, as the real activity does; a purchase is never
        /// answered. A video, an interstitial ("Reklame"), the store page ("RateUS") and a purchase cover the
        /// game: it is paused and resumed before the answer. Every call is printed. Answers reach the game in
        /// the next frame, as UnitySendMessage does.
        /// </summary>
        void Activity(string method, object[] args)
        {
            string call = $"{method}({string.Join(", ", args)})";
            ActivityCalls.Add(call);
            Out.WriteLine("Android: " + call);
            string arg = args.Length > 0 ? Convert.ToString(args[0], CultureInfo.InvariantCulture) : "";
            if (method == "PustiVideoReklame" || method == "Reklame" || method.StartsWith("Kupi") || arg == "RateUS")
                foreach (bool paused in new[] { true, false }) fromActivity.Enqueue(() => Engine.Pause(paused));
            if (method == "RazneFunkcije" && arg == "UnityPokrenut") { Answer("Komunikacija", "UpaliIgru", "pali"); Answer("Komunikacija", "SnimljeniSuFajloviSaClauda", ""); }
            else if (method == "PustiVideoReklame") Answer("Komunikacija", "OdgledaoVideoReklame", "aaa");
            else if (method == "ProveraVideoReklama") Answer("Komunikacija", "ProverioVideoReklame", "ima");
        }

        void Answer(string obj, string method, string arg) => fromActivity.Enqueue(() => GameObject.Find(obj)?.SendMessage(method, arg));

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public void Wait(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / Engine.FrameStep));
            for (int i = 0; i < n; i++) Frame();
        }

        void Frame()
        {
            while (fromActivity.Count > 0) fromActivity.Dequeue()();
            Engine.Frame();
        }

        // ---------- the player's touches ----------
        /// <summary>The active object of that name that the player can touch (one with a collider first).</summary>
        public GameObject Find(string name)
        {
            var found = Engine.Objects().Where(o => o.name == name && o.activeInHierarchy).ToList();
            return found.FirstOrDefault(o => o.GetComponent<Collider>() != null) ?? found.FirstOrDefault();
        }

        /// <summary>Where an object is on the screen: through the camera that sees its layer.</summary>
        public static Vector3 ScreenPoint(GameObject go)
        {
            Camera cam = Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.Sees(go.layer));
            return cam != null ? cam.WorldToScreenPoint(go.transform.position) : new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        }

        GameObject Target(string name)
        {
            GameObject go = Find(name);
            if (go == null) Out.WriteLine($"error: nothing named '{name}' is on the screen");
            return go;
        }

        public bool Tap(string name) => Hold(name, 0f);

        public bool Hold(string name, float seconds)
        {
            GameObject go = Target(name);
            if (go == null) return false;
            Input.MovePointer(ScreenPoint(go), go);
            Input.Press();
            Frame();
            if (seconds > 0) Wait(seconds);
            Input.MovePointer(ScreenPoint(go), go);
            Input.Release();
            Frame();
            Wait(0.5f);
            return true;
        }

        /// <summary>Press on one object, move the finger over a few frames, release on the other.</summary>
        public bool Drag(string from, string to)
        {
            GameObject a = Target(from), b = Target(to);
            if (a == null || b == null) return false;
            Vector3 p0 = ScreenPoint(a), p1 = ScreenPoint(b);
            Input.MovePointer(p0, a);
            Input.Press();
            Frame();
            const int steps = 15;
            for (int i = 1; i <= steps; i++)
            {
                Input.MovePointer(Vector3.Lerp(p0, p1, i / (float)steps), i == steps ? b : a);
                Frame();
            }
            Input.Release();
            Frame();
            Wait(0.5f);
            return true;
        }

        /// <summary>A swipe over empty space from the middle of the screen.</summary>
        public bool Swipe(string direction)
        {
            var dirs = new Dictionary<string, Vector3> { ["left"] = Vector3.left, ["right"] = Vector3.right, ["up"] = Vector3.up, ["down"] = Vector3.down };
            if (!dirs.TryGetValue(direction, out Vector3 d)) { Out.WriteLine("error: swipe left|right|up|down"); return false; }
            Vector3 p0 = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
            Input.MovePointer(p0, null);
            Input.Press();
            Frame();
            for (int i = 1; i <= 6; i++) { Input.MovePointer(p0 + d * (50f * i), null); Frame(); }
            Input.Release();
            Frame();
            Wait(0.5f);
            return true;
        }

        public bool Key(string key)
        {
            if (!Enum.TryParse(key, true, out KeyCode k)) { Out.WriteLine($"error: unknown key '{key}'"); return false; }
            Input.PressKey(k);
            Frame();
            Input.ReleaseKey(k);
            Frame();
            Wait(0.5f);
            return true;
        }

        public void Type(string text)
        {
            TouchScreenKeyboard.Type(text);
            Wait(0.5f);
        }

        /// <summary>Plays a 16-bit PCM WAV file into the stand-in microphone: the game hears it the next time it opens the microphone.</summary>
        public bool Mic(string file)
        {
            byte[] b;
            try { b = File.ReadAllBytes(file); }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) { Out.WriteLine($"error: {e.Message}"); return false; }
            int channels = 1, rate = 0, bits = 0;
            for (int p = 12; p + 8 <= b.Length; )
            {
                string id = System.Text.Encoding.ASCII.GetString(b, p, 4);
                int size = BitConverter.ToInt32(b, p + 4);
                p += 8;
                if (size < 0 || size > b.Length - p) size = b.Length - p;
                if (id == "fmt " && size >= 16) (channels, rate, bits) = (BitConverter.ToInt16(b, p + 2), BitConverter.ToInt32(b, p + 4), BitConverter.ToInt16(b, p + 14));
                else if (id == "data" && bits == 16 && channels > 0)
                {
                    var samples = new float[size / 2 / channels];
                    for (int i = 0; i < samples.Length; i++) samples[i] = BitConverter.ToInt16(b, p + i * 2 * channels) / 32768f;
                    (Microphone.input, Microphone.inputFrequency) = (samples, rate);
                    Out.WriteLine($"mic: {file} ({samples.Length / (float)rate:0.0} s)");
                    return true;
                }
                p += size + (size & 1);
            }
            Out.WriteLine($"error: '{file}' is not a 16-bit PCM WAV file");
            return false;
        }

        // ---------- what the player sees ----------
        public void Show()
        {
            Out.WriteLine($"scene {Application.loadedLevel} {Application.loadedLevelName}");
            foreach (GameObject screen in Engine.Objects().Where(o => o.activeInHierarchy && (o.transform.parent == null || o.GetComponent<MonoBehaviour>() != null)))
            {
                var buttons = screen.GetComponentsInChildren<Collider>().Select(c => c.gameObject).Where(g => Owner(g) == screen).Select(g => g.name).ToList();
                var texts = screen.GetComponentsInChildren<TextMesh>().Where(t => t.text != "" && Owner(t.gameObject) == screen)
                    .Select(t => $"{t.name}=\"{t.text}\"").ToList();
                if (buttons.Count == 0 && texts.Count == 0) continue;
                Out.WriteLine($"  {Path(screen)}: {string.Join(" ", buttons)}");
                if (texts.Count > 0) Out.WriteLine($"    texts: {string.Join(" ", texts)}");
            }
            foreach (Animator a in Object.FindObjectsOfType<Animator>().Where(a => a.GetComponent<Collider>() == null && (a.state != "" || a.Parameters.Any())))
                Out.WriteLine($"  animator {a.name}: {a.state} {string.Join(" ", a.Parameters.Select(p => $"{p.Key}={p.Value}"))}".TrimEnd());
            string shown = Object.FindObjectOfType<CoinsKontroler>() != null ? $"{CoinsKontroler.brojKoina} (saved {PlayerPrefs.GetInt("brojKoina", 500)})" : $"{PlayerPrefs.GetInt("brojKoina", 500)}";
            Out.WriteLine($"  coins {shown}, level {PlayerPrefs.GetInt("TrenutniLevel", 1)}");
            Needs();
        }

        /// <summary>The pet's needs as the energy controller keeps them: its energy fields and the states that are on.</summary>
        void Needs()
        {
            KontrolaEnergija e = Object.FindObjectOfType<KontrolaEnergija>();
            if (e == null) return;
            var all = typeof(KontrolaEnergija).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance);
            var levels = all.Where(f => f.FieldType == typeof(int) && !f.IsStatic && f.Name.StartsWith("energija")).Select(f => $"{f.Name.Substring(8)}={f.GetValue(e)}");
            var states = all.Where(f => f.FieldType == typeof(bool) && f.IsStatic && f.IsPublic && (bool)f.GetValue(null)).Select(f => f.Name);
            Out.WriteLine($"  needs {string.Join(" ", levels)}; {string.Join(" ", states)}".TrimEnd(' ', ';'));
        }

        /// <summary>The nearest object above (or this one) that holds a script, else the root: the screen a thing belongs to.</summary>
        static GameObject Owner(GameObject go)
        {
            for (Transform t = go.transform; t != null; t = t.parent)
                if (t.GetComponent<MonoBehaviour>() != null || t.parent == null) return t.gameObject;
            return go;
        }

        static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

        public void Prefs()
        {
            foreach (var p in PlayerPrefs.All()) Out.WriteLine($"  {p.Key} = {Convert.ToString(p.Value, CultureInfo.InvariantCulture)}");
        }

        public void Quit()
        {
            Engine.Quit();
        }

        /// <summary>One typed command; false when the run should end.</summary>
        public bool Command(string line)
        {
            string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) return true;
            string rest = w.Length > 1 ? w[1].Trim() : "";
            string[] two = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (w[0])
            {
                case "tap": Tap(rest); break;
                case "hold" when two.Length == 2 && float.TryParse(two[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s): Hold(two[0], s); break;
                case "drag" when two.Length == 2: Drag(two[0], two[1]); break;
                case "swipe": Swipe(rest); break;
                case "key": Key(rest); break;
                case "type": Type(rest); break;
                case "mic": Mic(rest); break;
                case "wait" when float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float t): Wait(t); break;
                case "show": Show(); break;
                case "prefs": Prefs(); break;
                case "quit": Quit(); return false;
                default: Out.WriteLine($"error: unknown command '{line.Trim()}' (tap, hold, drag, swipe, key, type, mic, wait, show, prefs, quit)"); break;
            }
            return !Application.quitRequested;
        }
    }
}
