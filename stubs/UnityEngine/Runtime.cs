// Stand-in for the Unity engine (not rebuilt): time, input, application, saved settings, resources
// and the yield instructions, only the members the scripts call.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, unscaledNow;

        public static float timeScale = 1f;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get { return EngineHost.FrameTime * timeScale; } }
        public static float unscaledDeltaTime { get { return EngineHost.FrameTime; } }
    }

    public enum KeyCode { None, R }

    public static class Input
    {
        internal static bool mouseDown;
        internal static KeyCode keyDown;

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
        public static bool GetKeyDown(KeyCode key) { return key != KeyCode.None && key == keyDown; }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, LinuxPlayer }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Always LinuxPlayer in this stub, whatever the machine, unlike Unity, which reports the
        /// platform it actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static int loadedLevel { get { return EngineHost.loadedIndex; } }
        public static string loadedLevelName { get { return EngineHost.loadedName; } }

        /// <summary>
        /// Only records the address in a list and opens nothing, unlike Unity.
        /// </summary>
        public static void OpenURL(string url) { EngineHost.OpenedURLs.Add(url); }
        public static void LoadLevel(int index) { EngineHost.RequestLoad(index); }
        public static void LoadLevel(string name) { EngineHost.RequestLoad(EngineHost.SceneIndex(name)); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.RequestLoad(EngineHost.SceneIndex(name)); }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in this dictionary for the life of the process, unlike Unity, which
        /// writes them to persistent storage.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) { return values.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        // Missing art: every path gives one blank placeholder asset, named by the path.
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!loaded.TryGetValue(typeof(T).Name + ":" + path, out Object asset))
                loaded[typeof(T).Name + ":" + path] = asset = new T { name = path };
            return (T)asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { EngineHost.Log.Add(message == null ? "Null" : message.ToString()); }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public class Sprite : Object { }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public string sortingLayerName = "Default";
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        public void SetTrigger(string name) { triggers.Add(name); }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
    }

    public class AudioSource : Behaviour
    {
        public int playCount;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; playCount++; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect = 16f / 9f;

        /// <summary>
        /// Returns whatever camera FindObjectOfType gives, with no check of the MainCamera tag that
        /// Unity's Camera.main requires.
        /// </summary>
        public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

        public Vector3 ViewportToWorldPoint(Vector3 viewport)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (viewport.x - 0.5f) * 2f * orthographicSize * aspect,
                p.y + (viewport.y - 0.5f) * 2f * orthographicSize, p.z + viewport.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;

        void Awake() { current = this; }

        /// <summary>
        /// Reports a flag set by the host instead of hit-testing the pointer against UI objects as
        /// Unity does.
        /// </summary>
        public bool IsPointerOverGameObject() { return EngineHost.tapOverUI; }
    }
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.U2D { }
namespace UnityEngine.SocialPlatforms { }
