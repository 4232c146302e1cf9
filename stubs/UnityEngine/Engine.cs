// Stand-in for Unity's engine, not Unity: the frame loop, scene loading and the engine's static
// services (Application, Time, PlayerPrefs, Resources, Input, Screen, Debug, Random), written from
// what the scripts of src/, the stubs and the Player host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The player loop that Unity runs: the host registers scenes and prefabs here, then runs frames.
    /// </summary>
    public static class Engine
    {
        /// <summary>Length of one frame in unscaled seconds; one physics step runs each frame.</summary>
        public const float Step = 0.02f;
        /// <summary>The loaded scene's objects, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Scene names and builders, in build order.</summary>
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        public static bool quit;
        internal static int pendingLevel = -1;
        internal static readonly List<(GameObject go, float at)> doomed = new List<(GameObject, float)>();
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

        class Routine { public MonoBehaviour owner; public IEnumerator body; public float until; }

        public static IEnumerable<GameObject> Active() => objects.Where(g => g.activeInHierarchy);

        /// <summary>Takes a GameObject out of the scene and keeps it for Resources.Load under its name.</summary>
        public static void AddPrefab(GameObject prefab)
        {
            prefabs[prefab.name] = prefab;
            Unload(prefab);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step) && !quit; i++) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours())
                if (!b.started && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            if (Time.timeScale > 0)
            {
                foreach (var b in Behaviours()) if (b.started && b.gameObject.activeInHierarchy) Send(b, "FixedUpdate");
                Physics.Simulate(Time.deltaTime);
            }
            foreach (var b in Behaviours()) if (b.started && b.gameObject.activeInHierarchy) Send(b, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Time.time >= r.until) Resume(r);
            }
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList())
            {
                doomed.Remove(d);
                d.go.transform.parent = null;
                Unload(d.go);
            }
            Input.keys.Clear();
            if (pendingLevel >= 0) Load();
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static void Load()
        {
            var (name, build) = scenes[pendingLevel];
            Application.loadedLevel = pendingLevel;
            pendingLevel = -1;
            foreach (var g in objects) g.inScene = false;
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            build();
            Console.WriteLine("Scene " + Application.loadedLevel + " \"" + name + "\" loaded");
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList()) Wake(g);
        }

        static void Unload(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (var child in go.transform.children) Unload(child.gameObject);
        }

        /// <summary>Sends Awake to each component of an active object and its children that has not had it.</summary>
        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.Where(c => !c.awoken).ToList())
            {
                c.awoken = true;
                Send(c, "Awake");
            }
            foreach (var child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        /// <summary>Calls a script's message method if it has one; an exception is printed and the frame goes on.</summary>
        internal static void Send(Component c, string message, params object[] args)
        {
            var key = (c.GetType(), message);
            if (!messages.TryGetValue(key, out var method))
                messages[key] = method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(c, args); }
            catch (TargetInvocationException e) { Report(c, message, e.InnerException); }
        }

        static void Report(Component c, string message, Exception e) =>
            Console.WriteLine(c.GetType().Name + "." + message + " on " + c.gameObject.name + ": " + e.GetType().Name + ": " + e.Message);

        internal static void StartCoroutine(MonoBehaviour owner, string methodName)
        {
            var method = owner.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!owner.gameObject.activeInHierarchy)
                Console.WriteLine("Coroutine '" + methodName + "' couldn't be started because " + owner.gameObject.name + " is inactive");
            else if (method == null)
                Console.WriteLine("Coroutine '" + methodName + "' couldn't be started: " + owner.GetType().Name + " has no such method");
            else
            {
                var r = new Routine { owner = owner, body = (IEnumerator)method.Invoke(owner, null) };
                routines.Add(r);
                Resume(r);
            }
        }

        static void Resume(Routine r)
        {
            try
            {
                if (!r.body.MoveNext()) routines.Remove(r);
                else r.until = Time.time + (r.body.Current is WaitForSeconds w ? w.seconds : 0f);
            }
            catch (Exception e)
            {
                routines.Remove(r);
                Report(r.owner, r.body.GetType().Name, e);
            }
        }

        /// <summary>Sends OnTriggerEnter to both objects of each pair of active colliders that has just come to overlap.</summary>
        internal static void Touch(List<Collider> colliders)
        {
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Any two overlapping colliders on different objects get OnTriggerEnter here,
                    // with no trigger flag or Rigidbody checked and no OnTriggerStay or
                    // OnTriggerExit sent, unlike Unity, which needs one of the pair to be a
                    // trigger and one to have a Rigidbody.
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    foreach (var c in a.gameObject.components.ToList()) Send(c, "OnTriggerEnter", b);
                    foreach (var c in b.gameObject.components.ToList()) Send(c, "OnTriggerEnter", a);
                }
            touching = now;
        }
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>The load takes effect after the current frame and removes the old scene's objects.</summary>
        public static void LoadLevel(int index) => Engine.pendingLevel = index;
        /// <summary>
        /// A name that is not registered gives index -1, so pendingLevel stays -1 and nothing is
        /// loaded or printed, unlike Unity, which logs an error for a scene it can't load.
        /// </summary>
        public static void LoadLevel(string name) => LoadLevel(Engine.scenes.FindIndex(s => s.name == name));
        /// <summary>
        /// The load is the same as LoadLevel and nothing is returned, unlike Unity, whose
        /// LoadLevelAsync returns an AsyncOperation and loads over several frames.
        /// </summary>
        public static void LoadLevelAsync(string name) => LoadLevel(name);
        public static void Quit() => Engine.quit = true;
        /// <summary>
        /// The URL is only printed, unlike Unity, which opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Time
    {
        public static float deltaTime;
        /// <summary>Game time in scaled seconds.</summary>
        public static float time;
        public static float timeScale = 1f;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>Saved in the file PlayerPrefs.txt of the working directory on Save (the host saves on quit too).</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                    foreach (var row in System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')))
                        values[row[1]] = row[0] == "int" ? int.Parse(row[2]) : row[2];
                return values;
            }
        }

        public static int GetInt(string key) => Values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => Values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();
        public static void Save() => System.IO.File.WriteAllLines(File, Values.Select(v => (v.Value is int ? "int" : "string") + "\t" + v.Key + "\t" + v.Value));
    }

    public static class Resources
    {
        /// <summary>
        /// The type argument is ignored and only registered prefabs are found, unlike Unity, which
        /// returns only an asset of the requested type from a Resources folder.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) => Engine.prefabs.TryGetValue(path, out var prefab) ? prefab : null;
    }

    public enum KeyCode { Escape, F }

    /// <summary>Keys and axes as the host sets them; a key is held for one frame.</summary>
    public static class Input
    {
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>The upper bound is excluded.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// NextDouble stays below 1, so max itself is never returned, unlike Unity's float Range,
        /// which includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
