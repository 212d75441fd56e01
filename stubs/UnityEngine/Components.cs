// Stand-in for the Unity engine (UnityEngine): Animator, audio, the microphone, the device camera, the
// touch keyboard, the Android bridge, inspector attributes and the small UnityEngine.* namespaces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    /// <summary>Keeps its parameters and the state last played; there are no animation clips.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>The state last played with Play or CrossFade.</summary>
        public string state { get; private set; } = "";
        public IEnumerable<KeyValuePair<string, object>> Parameters => parameters;

        public void SetBool(string n, bool v) => parameters[n] = v;
        public void SetInteger(string n, int v) => parameters[n] = v;
        public void SetFloat(string n, float v) => parameters[n] = v;
        public void SetTrigger(string n) => parameters[n] = true;
        public void ResetTrigger(string n) => parameters.Remove(n);
        public bool GetBool(string n) => parameters.TryGetValue(n, out object v) && v is bool b && b;
        public int GetInteger(string n) => parameters.TryGetValue(n, out object v) && v is int i ? i : 0;
        public float GetFloat(string n) => parameters.TryGetValue(n, out object v) && v is float f ? f : 0f;
        public void Play(string stateName) => state = stateName;
        public void Play(string stateName, int layer) => state = stateName;
        public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
        public void CrossFade(string stateName, float duration) => state = stateName;
        public void Rebind() { parameters.Clear(); state = ""; }
        /// <summary>Playback while StartPlayback holds the recorded pose; Offline once StopPlayback lets it play live.</summary>
        public AnimatorRecorderMode recorderMode { get; private set; }
        public void StartPlayback() { recorderMode = AnimatorRecorderMode.Playback; }
        public void StopPlayback() { recorderMode = AnimatorRecorderMode.Offline; }
    }

    public enum AnimatorRecorderMode { Offline = 0, Playback = 1, Record = 2 }

    public class AudioClip : Object
    {
        float[] data;
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency == 0 ? 0 : (float)samples / frequency;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, data = new float[lengthSamples * channels] };
        public bool GetData(float[] buffer, int offsetSamples)
        {
            for (int i = 0; i < buffer.Length; i++) buffer[i] = data.Length == 0 ? 0 : data[(offsetSamples * channels + i) % data.Length];
            return true;
        }
        public bool SetData(float[] buffer, int offsetSamples)
        {
            for (int i = 0; i < buffer.Length && data.Length > 0; i++) data[(offsetSamples * channels + i) % data.Length] = buffer[i];
            return true;
        }
    }

    public enum FFTWindow { Rectangular = 0, Triangle, Hamming, Hanning, Blackman, BlackmanHarris }

    /// <summary>Keeps whether it plays, its clip and its time; time runs with the game's frames.</summary>
    public class AudioSource : Behaviour
    {
        float startedAt;
        bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; }
        public float time
        {
            get { if (!playing) return pausedTime; float t = (Time.time - startedAt) * pitch; return loop && clip != null && clip.length > 0 ? t % clip.length : t; }
            set { pausedTime = value; startedAt = Time.time - value / (pitch == 0 ? 1 : pitch); }
        }
        float pausedTime;
        public bool isPlaying => playing && (loop || clip == null || clip.length == 0 || time < clip.length);
        public void Play() { playing = true; startedAt = Time.time; pausedTime = 0; }
        /// <summary>
        /// The delay argument is ignored and the sound starts at once; Unity's Play(ulong) waits
        /// that many samples, counted at 44.1 kHz, before it starts.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void Stop() { playing = false; pausedTime = 0; }
        public void Pause() { pausedTime = time; playing = false; }
        public void UnPause() { if (!playing) { playing = true; startedAt = Time.time - pausedTime / (pitch == 0 ? 1 : pitch); } }
        /// <summary>
        /// This stub plays nothing: PlayOneShot leaves no trace in isPlaying, time or
        /// GetSpectrumData. Unity plays the clip once on top of whatever the source is playing.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
        /// <summary>The spectrum of what the source plays now, from the clip's samples (a real DFT of a short window).</summary>
        public void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            // The window argument is ignored in this stub, and the DFT uses only every fourth
            // sample of the window, so its bins differ from Unity's. Unity applies the chosen
            // window function before its FFT.
            Array.Clear(samples, 0, samples.Length);
            if (!isPlaying || clip == null || clip.frequency == 0) return;
            int n = samples.Length * 2;
            var buf = new float[n * clip.channels];
            clip.GetData(buf, (int)(time * clip.frequency) % Math.Max(1, clip.samples));
            for (int k = 0; k < samples.Length; k++)
            {
                double re = 0, im = 0;
                for (int i = 0; i < n; i += 4)
                {
                    double x = buf[i * clip.channels + channel % clip.channels], a = 2 * Math.PI * k * i / n;
                    re += x * Math.Cos(a); im -= x * Math.Sin(a);
                }
                samples[k] = (float)(Math.Sqrt(re * re + im * im) * 4 / n);
            }
        }
        public void GetOutputData(float[] samples, int channel)
        {
            Array.Clear(samples, 0, samples.Length);
            if (!isPlaying || clip == null) return;
            var buf = new float[samples.Length * clip.channels];
            clip.GetData(buf, (int)(time * clip.frequency));
            for (int i = 0; i < samples.Length; i++) samples[i] = buf[i * clip.channels + channel % clip.channels];
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
        /// <summary>The spectrum of everything audible: the sum of the playing sources' spectra.</summary>
        public static void GetSpectrumData(float[] samples, int channel, FFTWindow window)
        {
            var sum = new float[samples.Length];
            foreach (AudioSource s in Object.FindObjectsOfType<AudioSource>().Where(a => a.enabled && !a.mute))
            {
                s.GetSpectrumData(samples, channel, window);
                for (int i = 0; i < sum.Length; i++) sum[i] += samples[i] * s.volume;
            }
            Array.Copy(sum, samples, sum.Length);
        }
    }

    /// <summary>The device microphone: silence, unless the host has given it a recording to play into it.</summary>
    public static class Microphone
    {
        static (AudioClip clip, float startedAt, bool loop)? recording;
        /// <summary>Samples (mono) that the host plays into the microphone, and their rate.</summary>
        public static float[] input;
        public static int inputFrequency = 44100;
        public static string[] devices => new[] { "Stand-in microphone" };

        public static AudioClip Start(string device, bool loop, int lengthSec, int frequency)
        {
            var clip = AudioClip.Create("Microphone", lengthSec * frequency, 1, frequency, false);
            recording = (clip, Time.time, loop);
            float[] src = input ?? new float[0];
            var data = new float[clip.samples];
            for (int i = 0; i < data.Length; i++)
            {
                long j = (long)i * inputFrequency / frequency;
                data[i] = j < src.Length ? src[j] : 0f;
            }
            clip.SetData(data, 0);
            input = null;
            return clip;
        }
        public static void End(string device) => recording = null;
        public static bool IsRecording(string device) => recording != null;
        public static int GetPosition(string device)
        {
            if (!(recording is var (clip, at, loop))) return 0;
            int pos = (int)((Time.time - at) * clip.frequency);
            return loop ? pos % clip.samples : Math.Min(pos, clip.samples);
        }
        public static void GetDeviceCaps(string device, out int minFreq, out int maxFreq) { minFreq = 0; maxFreq = 0; }
    }

    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    /// <summary>One stand-in camera that gives blank frames.</summary>
    public class WebCamTexture : Texture
    {
        public static WebCamDevice[] devices => new[] { new WebCamDevice { name = "Stand-in camera", isFrontFacing = true } };
        public bool isPlaying { get; private set; }
        public string deviceName { get; set; }
        public int videoRotationAngle => 0;
        public bool videoVerticallyMirrored => false;
        public bool didUpdateThisFrame => isPlaying;
        public WebCamTexture() : this(devices[0].name, Screen.width, Screen.height) { }
        public WebCamTexture(string device, int width, int height) { deviceName = device; this.width = width; this.height = height; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        /// <summary>
        /// Every pixel is default (all channels zero), because this camera has no frames. Unity's
        /// GetPixels returns the camera's current frame.
        /// </summary>
        public Color[] GetPixels() => new Color[width * height];
    }

    public enum TouchScreenKeyboardType { Default = 0 }

    /// <summary>The on-screen keyboard: the text is what the host types.</summary>
    public class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }
        public static bool isSupported => true;
        public static TouchScreenKeyboard current { get; private set; }
        public string text { get; set; }
        public bool active { get; set; }
        public bool done { get; private set; }
        public bool wasCanceled { get; private set; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert)
            => current = new TouchScreenKeyboard { text = text, active = true };
        public static TouchScreenKeyboard Open(string text) => Open(text, TouchScreenKeyboardType.Default, false, false, false, false);
        /// <summary>The host types a line and presses done.</summary>
        public static void Type(string line)
        {
            if (current == null || !current.active) { Debug.LogWarning("No keyboard is open."); return; }
            current.text = line; current.done = true; current.active = false;
        }
    }

    /// <summary>The Android bridge: each call on the activity goes to the host, which plays the activity's part.</summary>
    public class AndroidJavaObject : IDisposable
    {
        public static Action<string, object[]> activity = (m, a) => Debug.Log($"Android: {m}({string.Join(", ", a)})");
        public string className { get; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string method, params object[] args) => activity(method, args ?? new object[0]);
        /// <summary>
        /// The result is always default(T): null for reference types and zero for numbers, whatever
        /// the host does. In Unity the call returns the Java method's return value.
        /// </summary>
        public T Call<T>(string method, params object[] args) { activity(method, args ?? new object[0]); return default; }
        /// <summary>
        /// Only a request for an AndroidJavaObject gives a value, which is a new object named after
        /// the field; any other type gives null. Unity reads the static Java field.
        /// </summary>
        public T GetStatic<T>(string field) where T : class => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(field) : null;
        public void CallStatic(string method, params object[] args) => activity(method, args ?? new object[0]);
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
        public int order { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        public string name { get; internal set; }
    }
    public enum LoadSceneMode { Single = 0, Additive = 1 }
    public static class SceneManager
    {
        public static void LoadScene(int index) => Engine.QueueLoad(index);
        public static void LoadScene(string name) => Engine.QueueLoad(Engine.SceneIndex(name));
        public static AsyncOperation LoadSceneAsync(int index) => Engine.QueueLoad(index);
        public static AsyncOperation LoadSceneAsync(string name) => Engine.QueueLoad(Engine.SceneIndex(name));
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.loadedLevel, name = Engine.loadedLevelName };
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok = 0 }
    public static class Analytics
    {
        /// <summary>
        /// Nothing is sent, the data argument is ignored, and the result is always Ok. Unity queues
        /// the event and can return other AnalyticsResult values, for example when analytics is
        /// disabled.
        /// </summary>
        public static AnalyticsResult CustomEvent(string name, IDictionary<string, object> data)
        {
            Debug.Log("Analytics event " + name);
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.SocialPlatforms { internal class Placeholder { } }

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color { get; set; } = Color.white; }
    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public float fillAmount { get; set; } = 1f;
    }
    public class Text : Graphic { public string text { get; set; } = ""; }
    public class InputField : Behaviour
    {
        public string text { get; set; } = "";
        public Text placeholder { get; set; }
        public Text textComponent { get; set; }
    }
    public class Button : Behaviour { }
}
