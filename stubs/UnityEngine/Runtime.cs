// Stand-in for Unity's runtime services (Time, Input, PlayerPrefs, Application, SceneManager,
// coroutine yields, JsonUtility, WWW, TextAsset, AnimationCurve, Debug, Gizmos, attributes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<System.Collections.IEnumerator> stack = new Stack<System.Collections.IEnumerator>();
        internal object waiting;
        internal bool stopped;
        internal bool done;
        internal int lastFrame;

        internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine)
        {
            this.owner = owner;
            if (routine != null)
            {
                stack.Push(routine);
            }
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        internal float resumeAt;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ExecuteInEditMode : Attribute
    {
    }


    public static class Time
    {
        static float scale = 1f;

        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get { return unscaledTime; } }
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }
        public static float fixedDeltaTime { get; set; } = Engine.Step;
        public static float unscaledDeltaTime { get { return Engine.Step; } }
        /// <summary>
        /// Unlike Unity, which measures each frame, deltaTime is always Engine.Step times
        /// timeScale. realtimeSinceStartup only adds up those fixed steps instead of reading the
        /// clock.
        /// </summary>
        public static float deltaTime { get { return Engine.Step * scale; } }

        public static float timeScale
        {
            get { return scale; }
            set { scale = Math.Max(0f, value); }
        }

        internal static void Advance(float step)
        {
            frameCount++;
            unscaledTime += step;
            time += step * scale;
        }

        internal static void Reset()
        {
            scale = 1f;
            time = 0;
            unscaledTime = 0;
            frameCount = 0;
        }
    }

    public enum KeyCode
    {
        None,
        Space,
        Escape,
        Return,
        UpArrow,
        DownArrow,
        LeftArrow,
        RightArrow,
        W,
        A,
        S,
        D,
        Mouse0,
        Mouse1
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled
    }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static bool held;
        static bool down;
        static bool up;
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        /// <summary>
        /// Only button 0 is tracked. GetMouseButton and its Down and Up forms give false for any
        /// other button, whereas Unity reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key) || (key == KeyCode.Mouse0 && down); }

        // A mouse stands in for touches: there are none.
        public static int touchCount { get { return 0; } }
        public static Touch[] touches { get { return new Touch[0]; } }
        public static Touch GetTouch(int index) { return touches[index]; }

        // What the host does for the player: press, move, release, and keys down for one frame.
        public static void Press(Vector3 position)
        {
            mousePosition = position;
            held = true;
            down = true;
        }

        public static void Release()
        {
            if (held)
            {
                held = false;
                up = true;
            }
        }

        public static void PressKey(KeyCode key) { keysDown.Add(key); }

        internal static void EndFrame()
        {
            down = false;
            up = false;
            keysDown.Clear();
        }

        internal static void Reset()
        {
            held = false;
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Log(message); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    // Kept in a JSON file (UNITY_PLAYERPREFS, else playerprefs.save.json in the working folder), written on every change.
    public static class PlayerPrefs
    {
        static readonly JsonSerializerOptions indented = new JsonSerializerOptions { WriteIndented = true };
        static JsonObject values;
        static string loadedFrom;

        public static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                return string.IsNullOrEmpty(path) ? Path.Combine(Directory.GetCurrentDirectory(), "playerprefs.save.json") : path;
            }
        }

        static JsonObject Values
        {
            get
            {
                if (values == null || loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = (File.Exists(loadedFrom) ? JsonNode.Parse(File.ReadAllText(loadedFrom)) as JsonObject : null) ?? new JsonObject();
                }
                return values;
            }
        }

        static void Save()
        {
            File.WriteAllText(FilePath, Values.ToJsonString(indented));
        }

        static void Set(string key, JsonNode value)
        {
            Values[key] = value;
            Save();
        }

        public static void SetInt(string key, int value) { Set(key, JsonValue.Create(value)); }
        public static void SetFloat(string key, float value) { Set(key, JsonValue.Create(value)); }
        public static void SetString(string key, string value) { Set(key, JsonValue.Create(value)); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetPropertyValue(key, out JsonNode v) && v is JsonValue jv && jv.TryGetValue(out int i) ? i : defaultValue;
        }

        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetPropertyValue(key, out JsonNode v) && v is JsonValue jv && jv.TryGetValue(out float f) ? f : defaultValue;
        }

        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetPropertyValue(key, out JsonNode v) && v is JsonValue jv && jv.TryGetValue(out string s) ? s : defaultValue;
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        // Forgets what was read, so the next call reads the file again (a restart of the player).
        public static void Reload() { values = null; }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        // Reachable unless UNITY_OFFLINE is set to 1.
        public static NetworkReachability internetReachability { get; set; } = DefaultReachability();

        internal static NetworkReachability DefaultReachability()
        {
            return Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        /// <summary>
        /// This is always LinuxPlayer, whatever the host, whereas Unity reports the platform it
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        public static void LoadLevel(string sceneName) { SceneManagement.SceneManager.LoadScene(sceneName); }

        /// <summary>
        /// It prints the address instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("[url] " + url); }

        /// <summary>
        /// Unity's player closes on Quit. Here it only sends OnApplicationQuit to the behaviours of
        /// active objects and sets Engine.QuitRequested, and a second call returns at once.
        /// </summary>
        public static void Quit()
        {
            if (Engine.QuitRequested)
            {
                return;
            }
            foreach (GameObject go in Engine.SceneObjects().Where(g => g.activeInHierarchy))
            {
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                {
                    Engine.Call(mb, "OnApplicationQuit", null);
                }
            }
            Engine.QuitRequested = true;
            Engine.Print("[quit]");
        }
    }

    public class TextAsset : Object
    {
        readonly string content;

        public TextAsset(string text) { content = text; }

        public string text { get { return content; } }
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// System.Text.Json also fills public properties, which Unity's JsonUtility ignores.
        /// </summary>
        public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
    }

    // Fetches its URL with HttpClient when made; HTTP_PROXY (or http_proxy) points it at a proxy.
    // error holds the failed status or the network failure, else null.
    public class WWW
    {
        public string text { get; private set; } = "";
        public string error { get; private set; }

        /// <summary>
        /// The request finishes inside the constructor and can block for up to 10 seconds. Unity's
        /// WWW runs in the background and is awaited through isDone or a yield.
        /// </summary>
        public WWW(string url)
        {
            try
            {
                HttpClientHandler handler = new HttpClientHandler();
                string proxy = Environment.GetEnvironmentVariable("HTTP_PROXY") ?? Environment.GetEnvironmentVariable("http_proxy");
                if (!string.IsNullOrEmpty(proxy))
                {
                    handler.Proxy = new WebProxy(proxy);
                    handler.UseProxy = true;
                }
                using (HttpClient client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
                {
                    HttpResponseMessage response = client.GetAsync(url).GetAwaiter().GetResult();
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                Debug.Log("WWW " + url + ": " + e.Message);
            }
        }

        public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    // Linear between its keys.
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

        /// <summary>
        /// Unity blends between keys using their tangents, so values between keys can differ from
        /// this straight line. Before the first key or after the last, this returns the end value.
        /// </summary>
        public float Evaluate(float time)
        {
            if (keys == null || keys.Length == 0)
            {
                return 0f;
            }
            if (time <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (time <= keys[i].time)
                {
                    float t = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, t);
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { Engine.RequestScene(sceneName); }
        public static Scene GetActiveScene() { return new Scene { name = Engine.ActiveScene }; }
    }
}
