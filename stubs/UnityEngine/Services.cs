// Stand-in for the game engine (UnityEngine): time, input, saved settings, scenes, sound, physics
// and logging as the scripts in src/ call them. Nothing is drawn or played; sounds are written out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float time => (float)Engine.now;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static Vector3 acceleration;
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    /// <summary>Saved as text, key=value a line, to the file in env PLAYERPREFS, else PlayerPrefs.txt.</summary>
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";

        static Dictionary<string, string> Read()
        {
            var prefs = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (var line in File.ReadAllLines(FilePath))
                {
                    int i = line.IndexOf('=');
                    if (i > 0) prefs[line.Substring(0, i)] = line.Substring(i + 1);
                }
            return prefs;
        }

        static void Save(string key, string value)
        {
            var prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) => Read().ContainsKey(key);
        public static string GetString(string key, string defaultValue = "") => Read().TryGetValue(key, out var s) ? s : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) =>
            int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => Save(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Save(key, value.ToString(CultureInfo.InvariantCulture));
    }

    public static class Application
    {
        public static string loadedLevelName => Engine.SceneName(Engine.loaded);
        public static int loadedLevel => Engine.loaded;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadLevel(int index) => Engine.next = index;

        public static void LoadLevel(string name)
        {
            int index = Engine.SceneIndex(name);
            if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else LoadLevel(index);
        }

        public static void Quit()
        {
            Engine.Quitted = true;
            Console.WriteLine("quit");
        }

        /// <summary>
        /// Unity's OpenURL passes the address to the system browser; this stub only writes "open: "
        /// and the address to the console, which the tests read back.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open: " + url);
    }

    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public class Sprite : Object { }
    public class AudioClip : Object { }
    public static class AudioListener { public static float volume = 1; }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        /// <summary>
        /// Unity plays the clip from a temporary object at the position; this stub ignores the
        /// position and only writes a "sound:" line with the clip and volume.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) =>
            Console.WriteLine("sound: " + clip + " " + volume.ToString(CultureInfo.InvariantCulture));
    }

    public class Camera : Component
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    /// <summary>A sphere of radius around its object's position.</summary>
    public class Collider : Component { public float radius = 1; }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public struct ContactPoint { public Vector3 point; }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public static class Physics
    {
        /// <summary>The nearest active collider ahead on the ray; one that holds the origin is not hit.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            var dir = direction.normalized;
            float nearest = float.MaxValue;
            foreach (var c in Engine.Live.SelectMany(g => g.GetComponents<Collider>()))
            {
                var v = c.transform.position - origin;
                float along = Vector3.Dot(v, dir), off = (v - dir * along).magnitude;
                if (v.magnitude <= c.radius || along <= 0 || off > c.radius || along >= nearest) continue;
                nearest = along;
                hitInfo = new RaycastHit { point = origin + dir * (along - MathF.Sqrt(c.radius * c.radius - off * off)), collider = c };
            }
            return hitInfo.collider;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        /// <summary>
        /// Unity draws this line in the Scene view; here the body is empty.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.Advertisements { }
