// Stand-in for the game engine (UnityEngine): objects, components and the frame loop that the
// scripts in src/ run in. A host program (example/) registers the scenes and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A destroyed object compares equal to null and tests false, as the scripts expect.
        static bool Same(Object a, Object b)
        {
            if (ReferenceEquals(a, null)) return ReferenceEquals(b, null) || b.destroyed;
            if (ReferenceEquals(b, null)) return a.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator ==(Object a, Object b) => Same(a, b);
        public static bool operator !=(Object a, Object b) => !Same(a, b);
        public static implicit operator bool(Object o) => !Same(o, null);
        public override bool Equals(object o) => Same(this, o as Object);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = original.Clone(null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Awaken(clone);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            // Only a GameObject is queued; any other object passed in is ignored, whereas Unity's
            // Destroy also removes a single component.
            if (obj is GameObject g) Engine.doomed.Add((g, Engine.now + t));
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // Unlike Unity, no OnEnable or OnDisable is sent, and deactivating does not stop the
            // object's coroutines.
            if (value) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T[] GetComponents<T>() where T : class => components.OfType<T>().ToArray();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var b in GetComponents<MonoBehaviour>())
                received |= b.Call(methodName, value);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// A name containing '/' is matched as a plain name here, while Unity reads it as a path.
        /// </summary>
        public static GameObject Find(string name) => Engine.Live.FirstOrDefault(g => g.name == name);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live.FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(g => g.tag == tag).ToArray();

        internal GameObject Clone(Transform parent)
        {
            var c = new GameObject(parent ? name : name + "(Clone)") { tag = tag, active = active };
            c.transform.parent = parent;
            c.transform.localPosition = transform.localPosition;
            c.transform.rotation = transform.rotation;
            c.transform.localScale = transform.localScale;
            foreach (var comp in components.Where(k => !(k is Transform)))
                c.components.Add(comp.CopyTo(c));
            foreach (var child in transform.children)
                child.gameObject.Clone(c.transform);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal virtual Component CopyTo(GameObject g)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = g;
            c.name = g.name;
            return c;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);
        internal readonly List<Transform> children = new List<Transform>();
        Transform up;

        public Transform parent
        {
            get => up;
            // The local position is kept, so the world position moves with the new parent; Unity's
            // parent setter keeps the world position instead.
            set { up?.children.Remove(this); up = value; value?.children.Add(this); }
        }

        public Vector3 position
        {
            // Only the parent's position is added; Unity also applies the parent's rotation and
            // scale.
            get => up ? up.position + localPosition : localPosition;
            set => localPosition = up ? value - up.position : value;
        }

        public Vector3 forward => rotation * new Vector3(0, 0, 1);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal override Component CopyTo(GameObject g)
        {
            var c = (MonoBehaviour)base.CopyTo(g);
            c.awoken = c.started = false;
            return c;
        }

        public static void print(object message) => Debug.Log(message);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.timers.Add(new Engine.Timer { behaviour = this, method = methodName, at = Engine.now + time, every = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.timers.RemoveAll(t => t.behaviour == this && t.method == methodName);

        /// <summary>
        /// Returns nothing, and only WaitForSeconds delays a routine; any other yielded value, a
        /// nested routine included, resumes it next frame, where Unity waits for a nested routine
        /// to finish.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { behaviour = this, steps = routine };
            Engine.routines.Add(r);
            r.Step();
        }

        // Calls a method of the script by name, private ones too, as the engine does.
        internal bool Call(string method, object arg = null)
        {
            var key = (GetType(), method);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.Log("exception in " + GetType().Name + "." + method + ": " + e.InnerException.Message); }
            return true;
        }
    }

    /// <summary>The engine's player loop, driven by the host: scenes, frames and key presses.</summary>
    public static class Engine
    {
        public const double FrameSeconds = 0.02;
        public static bool Quitted;
        internal static double now;
        internal static int loaded = -1;
        internal static int? next;
        internal static bool building;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(GameObject g, double at)> doomed = new List<(GameObject, double)>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();

        internal class Timer { public MonoBehaviour behaviour; public string method; public double at; public float every; }

        internal class Routine
        {
            public MonoBehaviour behaviour;
            public IEnumerator steps;
            public double wake;

            public void Step()
            {
                bool more = false;
                try { more = steps.MoveNext(); }
                catch (Exception e) { Debug.Log("exception in coroutine: " + e.Message); }
                if (!more) routines.Remove(this);
                else wake = steps.Current is WaitForSeconds w ? now + w.seconds : now;
            }
        }

        static bool Due(double at) => at <= now + 1e-6;

        /// <summary>The loaded scene's objects, active or not.</summary>
        public static IEnumerable<GameObject> Objects => objects;
        internal static IEnumerable<GameObject> Live => objects.Where(g => g.activeInHierarchy);

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);
        public static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : null;

        /// <summary>Keeps an object (a prefab) and its children out of the scene.</summary>
        public static void Prefab(GameObject g)
        {
            objects.Remove(g);
            foreach (var c in g.transform.children) Prefab(c.gameObject);
        }

        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>Unloads the scene and builds the one at index at once, then wakes its objects.</summary>
        public static void Load(int index)
        {
            foreach (var g in objects.ToList()) Kill(g);
            doomed.Clear();
            loaded = index;
            building = true;
            scenes[index].build();
            building = false;
            foreach (var g in objects.ToList()) Awaken(g);
        }

        internal static void Awaken(GameObject g)
        {
            if (building || !objects.Contains(g) || !g.activeInHierarchy) return;
            foreach (var b in g.GetComponents<MonoBehaviour>().Where(b => !b.awoken))
            {
                b.awoken = true;
                b.Call("Awake");
            }
            foreach (var c in g.transform.children.ToList()) Awaken(c.gameObject);
        }

        static List<MonoBehaviour> Behaviours() =>
            Live.SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.awoken).ToList();

        static void Each(string method)
        {
            foreach (var b in Behaviours())
                if (b.started && b.gameObject.activeInHierarchy) b.Call(method);
        }

        /// <summary>Runs one frame of FrameSeconds; true when it ended by loading a scene.</summary>
        public static bool Step()
        {
            Time.deltaTime = (float)(FrameSeconds * Time.timeScale);
            now += Time.deltaTime;
            down = pressed;
            pressed = new HashSet<KeyCode>();
            foreach (var b in Behaviours().Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            // FixedUpdate runs once per frame here, where Unity runs it on a fixed timestep, zero
            // or more times a frame.
            if (Time.timeScale > 0) Each("FixedUpdate");
            Each("Update");
            foreach (var t in timers.ToList().Where(t => Due(t.at)))
            {
                if (t.every > 0) t.at += t.every;
                else timers.Remove(t);
                t.behaviour.Call(t.method);
            }
            foreach (var r in routines.ToList().Where(r => Due(r.wake)))
                r.Step();
            Each("LateUpdate");
            foreach (var d in doomed.ToList().Where(d => Due(d.at)))
            {
                doomed.Remove(d);
                Kill(d.g);
            }
            if (!(next is int scene)) return false;
            next = null;
            Load(scene);
            return true;
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var c in g.transform.children.ToList()) Kill(c.gameObject);
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            objects.Remove(g);
            g.transform.parent = null;
            timers.RemoveAll(t => ReferenceEquals(t.behaviour.gameObject, g));
            routines.RemoveAll(r => ReferenceEquals(r.behaviour.gameObject, g));
        }
    }
}
