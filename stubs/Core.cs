// Stand-in for the Unity engine, not the engine itself: Time, Debug, Application, Input, Screen,
// Camera, Resources and sprites, with the members that src/ calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;
        internal static bool inFixedStep;

        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        /// <summary>
        /// Unlike Unity, where time read inside FixedUpdate gives the fixed-step clock, this stub
        /// always gives the time set at the frame's start.
        /// </summary>
        public static float time { get; private set; }
        public static int frameCount { get; private set; }

        // Inside FixedUpdate Unity reports the fixed step.
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta * timeScale;

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            frameDelta = dt;
            time += dt * timeScale;
        }

        internal static void Reset()
        {
            timeScale = 1;
            time = frameDelta = 0;
            frameCount = 0;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);

        public static void LogException(Exception exception)
        {
            Engine.Exceptions.Add(exception);
            Console.Error.WriteLine(exception);
        }
    }

    public static class Application
    {
        /// <summary>Where saves go; the host or a test may point it at another folder.</summary>
        public static string persistentDataPath
        {
            get => Directory.CreateDirectory(dataPath).FullName;
            // This stub lets the path be set, whereas Unity's persistentDataPath is read-only.
            set => dataPath = value;
        }

        static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "WizardGame");

        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Screen
    {
        /// <summary>
        /// Unity's Screen.width and Screen.height are read-only; here the host can set them.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
    }

    /// <summary>
    /// Only a few of Unity's key codes exist here, and their numeric values are not Unity's.
    /// </summary>
    public enum KeyCode { None, Space, E, Q, Escape, Alpha1, Alpha2, Alpha3, Mouse0, Mouse1, Mouse2 }

    /// <summary>The legacy input: key and pointer state that the host sets for a frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);

        /// <summary>Stand-in only: the host presses a key for the coming frame.</summary>
        public static void Press(KeyCode key)
        {
            if (held.Add(key)) down.Add(key);
        }

        /// <summary>Stand-in only: the host lets a key go in the coming frame.</summary>
        public static void Release(KeyCode key)
        {
            if (held.Remove(key)) up.Add(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
            up.Clear();
        }

        internal static void Reset()
        {
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public float aspect => (float)Screen.width / Screen.height;

        public static Camera main => Engine.Objects.Where(g => g.activeInHierarchy && g.CompareTag("MainCamera"))
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float UnitsPerPixel => 2 * orthographicSize / Screen.height;

        /// <summary>
        /// Every camera is treated as orthographic and unrotated, whereas Unity also handles
        /// perspective cameras and camera rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (p.x - c.x) / UnitsPerPixel, Screen.height / 2f + (p.y - c.y) / UnitsPerPixel, p.z - c.z);
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 world = ScreenToWorldPoint(p);
            return new Ray(new Vector3(world.x, world.y, transform.position.z), Vector3.forward);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
    }

    public static class Resources
    {
        /// <summary>Reads Resources/&lt;path&gt;/ beside the program, one sprite a file, in name order.</summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}

namespace UnityEngine
{
    public class AudioClip : Object { }

    /// <summary>A device stand-in: it plays nothing.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }
}
