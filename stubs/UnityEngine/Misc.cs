// Stand-in for the Unity engine: time, input, saved values, the app around the game, and the plain components.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape, Space, Return }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key) && !Engine.keysBefore.Contains(key);
        /// <summary>
        /// Only the left button (0) is read; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && Engine.mouseHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.mouseUp;
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);

        /// <summary>Stand-in-only: the file the values are kept in between runs.</summary>
        public static string path = "playerprefs.prefs";

        public static int GetInt(string key) => values.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;

        /// <summary>Stand-in-only: every saved value, by key.</summary>
        public static IReadOnlyDictionary<string, int> All => values;

        /// <summary>Stand-in-only: reads the file at path back, as Unity does when the game starts.</summary>
        public static void Load()
        {
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && int.TryParse(line.Substring(eq + 1), out var v)) values[line.Substring(0, eq)] = v;
            }
        }

        public static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
        /// <summary>
        /// The result never reaches max here, while Unity's float Range can return max itself.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Screen
    {
        public static int height { get; set; } = 1280;
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static void LoadLevel(int index) => Engine.LoadLevel(index);
        public static AsyncOperation LoadLevelAsync(int index) => Engine.LoadAsync(index);
    }

    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>
        /// Done at once here, while Unity's unload runs in the background over later frames.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { progress = 1, isDone = true };
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>The Android app around the game: its requests are printed, nothing is shown.</summary>
    public class AndroidJavaClass : IDisposable
    {
        public AndroidJavaClass(string className) { }
        public void Dispose() { }
        public void CallStatic(string methodName, params object[] args) =>
            Console.WriteLine("android: " + string.Join(" ", new object[] { methodName }.Concat(args)));
    }

    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>
        /// A fixed 100 pixels per unit, ignoring the camera's position, rotation and projection,
        /// which Unity applies.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x / 100f, p.y / 100f, p.z);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool freezeRotation;
        /// <summary>
        /// Adds the force straight to velocity, with no mass or deltaTime, and nothing here moves
        /// the object by its velocity, unlike Unity's physics.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public class Animator : Behaviour
    {
        /// <summary>Stand-in-only: the animations' events, as the engine reads them from the animation files.</summary>
        public List<(string trigger, float seconds, string method)> events = new List<(string, float, string)>();

        public void SetTrigger(string name)
        {
            foreach (var e in events.Where(e => e.trigger == name))
                Engine.After(e.seconds, gameObject, () => gameObject.SendMessage(e.method));
        }
    }

    public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
    public class Texture : Object { public Texture(string name) { this.name = name; } }
    public class Sprite : Object { public Sprite(string name) { this.name = name; } }
    public class Material : Object { public Material(string name) { this.name = name; } }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
    }

    public class TextMesh : Component { public string text = ""; }
    public class Renderer : Component { public Material material; }

    public class Canvas : Behaviour
    {
        public bool overrideSorting;
        public int sortingOrder;
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
