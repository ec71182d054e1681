// Engine stand-in (not the Unity engine): the frame loop, scene loading, messages, coroutines and a
// plain sphere physics step. Host holds the few members that the host program calls; no script in
// src/ uses it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static bool loading;
        static string pending;

        /// <summary>The loaded scene's name.</summary>
        public static string scene { get; private set; }
        /// <summary>Exceptions thrown by scripts; they are printed and the frame goes on, as in the editor.</summary>
        public static int errors;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wait; }

        public static void AddScene(string name, Action build) { scenes[name] = build; }
        public static void LoadScene(string name) { pending = name; }

        /// <summary>Takes a built object out of the scene and serves it to Resources.Load and Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Tree(go)) objects.Remove(g);
            prefabs[go.name] = go;
            return go;
        }

        internal static GameObject LoadPrefab(string name) { return prefabs.TryGetValue(name, out GameObject g) ? g : null; }

        /// <summary>Presses an active, interactable button; false when there is none by that name.</summary>
        public static bool Press(string name)
        {
            foreach (GameObject g in Live().Where(g => g.name == name).ToList())
            {
                var b = g.GetComponent<UI.Button>();
                if (b != null && b.interactable && b.enabled) { b.onClick.Invoke(); return true; }
            }
            return false;
        }

        /// <summary>Runs a [ContextMenu(item)] method of the first active component that has one.</summary>
        public static bool ContextMenu(string item)
        {
            foreach (Component c in Live().SelectMany(g => g.components).ToList())
                foreach (MethodInfo m in c.GetType().GetMethods())
                    if (m.GetCustomAttribute<ContextMenu>()?.item == item) { m.Invoke(c, null); return true; }
            return false;
        }

        /// <summary>One frame of 0.02 s: a pending scene, Start, FixedUpdate and physics (unless paused),
        /// Update, coroutines, then the objects destroyed during the frame go.</summary>
        public static void Frame()
        {
            if (pending != null) Load();
            Time.frameCount++;
            Time.unscaledTime += Time.fixedDeltaTime;
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            foreach (MonoBehaviour m in Behaviours().Where(m => !m.started)) { m.started = true; Call(m, "Start"); }
            if (Time.timeScale > 0f)
            {
                // Each frame here is exactly one fixed step, so FixedUpdate runs once per frame
                // whenever time runs. Unity runs it as many times as fixed steps fit in a frame's
                // real time, which can be none or several.
                foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Call(m, "FixedUpdate");
                Physics();
            }
            foreach (MonoBehaviour m in Behaviours().Where(m => m.started)) Call(m, "Update");
            foreach (Routine r in routines.ToList())
            {
                if (r.owner.destroyed) { routines.Remove(r); continue; }
                r.wait -= Time.deltaTime;
                if (r.wait <= 0f) Step(r);
            }
            Input.key = KeyCode.None;
            Input.mouseUp = false;
            foreach (Object o in doomed.ToList()) Kill(o);
            doomed.Clear();
        }

        static void Load()
        {
            foreach (GameObject g in objects) Kill(g, false);
            objects.Clear();
            routines.Clear();
            touching.Clear();
            doomed.Clear();
            scene = pending;
            pending = null;
            loading = true;
            try { scenes[scene](); }
            finally { loading = false; }
            foreach (GameObject g in objects.Where(g => g.transform.parent is null && g.activeSelf).ToList()) Activate(g, true);
        }

        /// <summary>Awake once and OnEnable for an object that has just become active, and its active children.
        /// While a scene is built this waits until the build is over.</summary>
        internal static void Activate(GameObject go, bool onlyNew)
        {
            if (loading || go.destroyed || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
            {
                bool fresh = !m.awoken;
                m.awoken = true;
                if (fresh) Call(m, "Awake");
                if ((fresh || !onlyNew) && m.enabled && go.activeInHierarchy) Call(m, "OnEnable");
            }
            foreach (Transform c in go.transform.children.ToList()) Activate(c.gameObject, onlyNew);
        }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy); }

        static List<MonoBehaviour> Behaviours()
        {
            return Live().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(m => m.enabled).ToList();
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        static void Kill(Object o) { Kill(o, true); }

        static void Kill(Object o, bool unlink)
        {
            if (o is GameObject g)
            {
                foreach (GameObject x in Tree(g).ToList())
                {
                    foreach (Component c in x.components) c.destroyed = true;
                    x.destroyed = true;
                    if (unlink) objects.Remove(x);
                }
                if (unlink && g.transform.parent is not null) g.transform.parent.children.Remove(g.transform);
            }
            else if (o is Component c) c.gameObject.components.Remove(c);
            o.destroyed = true;
        }

        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The script's own method of that name, private ones too; looked up once a type.</summary>
        static MethodInfo Find(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(object); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
            return methods[(type, name, args)] = found;
        }

        internal static object Call(MonoBehaviour m, string name, params object[] args)
        {
            MethodInfo mi = Find(m.GetType(), name, args.Length);
            if (mi == null) return null;
            try { return mi.Invoke(m, args); }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static void Report(Exception e)
        {
            errors++;
            Console.WriteLine(e);
        }

        /// <summary>Sends a message to every script on the object, as SendMessage does.</summary>
        internal static void SendAll(GameObject go, string name, params object[] args)
        {
            if (go.destroyed || !go.activeInHierarchy) return;
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList()) Call(m, name, args);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e)
            {
                Report(e);
                more = false;
            }
            if (!more) { routines.Remove(r); return; }
            r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0f;
        }

        /// <summary>Every collider is a sphere at its object's world position. Overlaps with a trigger send
        /// OnTriggerEnter, then OnTriggerStay each step, then OnTriggerExit; two solid ones OnCollisionEnter once.</summary>
        static void Physics()
        {
            List<Collider> cols = Live().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
            List<Vector3> at = cols.Select(c => c.transform.position).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    float r = a.radius + b.radius;
                    if (a.gameObject == b.gameObject || (at[i] - at[j]).sqrMagnitude >= r * r) continue;
                    now.Add((a, b));
                    // Trigger and collision messages go out whether or not either object has a
                    // Rigidbody, unlike Unity, which sends them only when at least one of the pair
                    // has one. Solid pairs never get OnCollisionStay or OnCollisionExit here,
                    // which Unity also sends.
                    bool trigger = a.isTrigger || b.isTrigger, fresh = !touching.Contains((a, b));
                    if (trigger)
                    {
                        string message = fresh ? "OnTriggerEnter" : "OnTriggerStay";
                        SendAll(a.gameObject, message, b);
                        SendAll(b.gameObject, message, a);
                    }
                    else if (fresh)
                    {
                        SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject, Velocity(b) - Velocity(a)));
                        SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject, Velocity(a) - Velocity(b)));
                    }
                }
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && (a.isTrigger || b.isTrigger))
                {
                    SendAll(a.gameObject, "OnTriggerExit", b);
                    SendAll(b.gameObject, "OnTriggerExit", a);
                }
            touching = now;
        }

        static Vector3 Velocity(Collider c)
        {
            var rb = c.GetComponent<Rigidbody>();
            return rb == null ? Vector3.zero : rb.velocity;
        }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is always 0.02 times timeScale here, while Unity measures each frame's real
        /// length.
        /// </summary>
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static int frameCount;
        internal static float unscaledTime;
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape }

    /// <summary>The host sets a key or the mouse release; both last one frame.</summary>
    public static class Input
    {
        public static KeyCode key;
        public static bool mouseUp;
        /// <summary>
        /// Only the one key the host set this frame counts here, while Unity reads the keyboard.
        /// </summary>
        public static bool GetKeyDown(KeyCode k) { return k != KeyCode.None && key == k; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, while Unity reports the real screen size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
    }

    public static class Application
    {
        public static string companyName = "";
        public static string bundleIdentifier = "";
        /// <summary>The scene replaces the current one at the start of the next frame.</summary>
        public static void LoadLevel(string name) { Host.LoadScene(name); }
        /// <summary>
        /// The URL is only printed here, while Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Resources
    {
        /// <summary>
        /// The path is looked up among the names given to Host.Prefab, not in Resources folders as
        /// in Unity; an unknown name gives null in both.
        /// </summary>
        public static Object Load(string path) { return Host.LoadPrefab(path); }
    }

    /// <summary>Integer preferences in a plain key=value file at path, which the host sets.</summary>
    public static class PlayerPrefs
    {
        static string file = "prefs.txt";
        static Dictionary<string, int> keys;

        public static string path { get { return file; } set { file = value; keys = null; } }

        static Dictionary<string, int> Keys
        {
            get
            {
                if (keys != null) return keys;
                keys = new Dictionary<string, int>();
                if (System.IO.File.Exists(file))
                    foreach (string line in System.IO.File.ReadAllLines(file))
                    {
                        string[] kv = line.Split('=');
                        if (kv.Length == 2 && int.TryParse(kv[1], out int v)) keys[kv[0]] = v;
                    }
                return keys;
            }
        }

        /// <summary>
        /// Only integers are kept here, in a plain file, while Unity's PlayerPrefs also stores
        /// floats and strings.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return Keys.TryGetValue(key, out int v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { Keys[key] = value; }
        public static bool HasKey(string key) { return Keys.ContainsKey(key); }
        public static void DeleteAll() { Keys.Clear(); }
        public static void Save() { System.IO.File.WriteAllLines(file, Keys.Select(p => p.Key + "=" + p.Value)); }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public readonly string item;
        public ContextMenu(string item) { this.item = item; }
    }

    public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}
