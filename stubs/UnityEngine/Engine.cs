// Stand-in for the Unity engine (not the engine itself): the scene and the frame loop that the
// host (example/) drives, calling the scripts in Unity's order, and the engine's static services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static int frame;
        public static List<GameObject> scene = new List<GameObject>();
        internal static bool loaded;
        internal static List<Coroutine> routines = new List<Coroutine>();
        internal static List<Object> destroys = new List<Object>();
        static List<KeyValuePair<float, Action>> calls = new List<KeyValuePair<float, Action>>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();
        internal static string pendingScene;
        static Action<string> build;

        // Starts play as Unity's play button does: the statics are reset as a domain reload resets
        // them (to their first values, a new object of the same kind for an object), then the host
        // builds the first scene.
        public static void Play(string firstScene, Action<string> builder)
        {
            foreach (Type t in typeof(Engine).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters || t.IsDefined(typeof(CompilerGeneratedAttribute))) continue;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsLiteral || f.IsInitOnly) continue;
                    object first;
                    if (!firstValues.TryGetValue(f, out first)) firstValues[f] = first = f.GetValue(null);
                    bool plain = first == null || first is string || first.GetType().IsValueType;
                    f.SetValue(null, plain ? first : Activator.CreateInstance(first.GetType(), true));
                }
            }
            build = builder;
            Load(firstScene);
        }

        // Ends the scene but for the objects kept on load, has the host build the named one, then
        // wakes it: Awake and OnEnable for each active component.
        static void Load(string name)
        {
            foreach (GameObject g in scene.ToArray())
                if (!g.keep) Remove(g);
            loaded = false;
            build(name);
            loaded = true;
            foreach (GameObject g in scene.ToArray())
                if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Wake(c);
        }

        public static void Frame()
        {
            frame++;
            Input.NextFrame();
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in scene.ToArray())
                foreach (Component c in g.components)
                    if (c.live && c is MonoBehaviour) live.Add((MonoBehaviour)c);
            foreach (MonoBehaviour m in live)
                if (m.live && !m.started) { m.started = true; Send(m, "Start"); }
            foreach (MonoBehaviour m in live) if (m.live) Send(m, "Update");
            foreach (MonoBehaviour m in live) if (m.live) Send(m, "OnGUI");
            foreach (KeyValuePair<float, Action> call in calls.ToArray())
                if (call.Key <= Time.time) { calls.Remove(call); Guard(call.Value); }
            // Newest first, so that a coroutine resumes in the frame that the one it waits for ends.
            for (int i = routines.Count - 1; i >= 0; i--)
            {
                Coroutine c = routines[i];
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) c.done = true;
                else if (!c.done && c.resume <= frame && (c.waitFor == null || c.waitFor.done)) Step(c);
            }
            routines.RemoveAll(c => c.done);
            foreach (Object o in destroys.ToArray())
            {
                if (o is GameObject) Remove((GameObject)o);
                else if (o is Component) { Sleep((Component)o); o.destroyed = true; }
            }
            destroys.Clear();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        // Runs an action at least one frame later, once the given seconds have passed.
        public static void Later(Action action, float seconds)
        {
            calls.Add(new KeyValuePair<float, Action>(Time.time + Math.Max(seconds, Time.deltaTime), action));
        }

        internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine, string name)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, name = name };
            routines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            c.waitFor = null;
            c.done = true;
            Guard(() =>
            {
                if (c.routine.MoveNext())
                {
                    c.done = false;
                    c.waitFor = c.routine.Current as Coroutine;
                    c.resume = frame + 1;
                }
            });
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
            if (c is Behaviour && ((Behaviour)c).enabled && !c.live && !c.destroyed) { c.live = true; Send(c, "OnEnable"); }
        }

        internal static void Sleep(Component c)
        {
            if (c.live) { c.live = false; Send(c, "OnDisable"); }
        }

        internal static void Activate(GameObject g, bool on)
        {
            if (!loaded || g.prefab) return;
            foreach (Component c in g.components.ToArray())
                if (on) Wake(c); else Sleep(c);
            for (int i = 0; i < g.transform.childCount; i++)
            {
                GameObject child = g.transform.GetChild(i).gameObject;
                if (child.activeSelf) Activate(child, on);
            }
        }

        static void Remove(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Component c in g.components) Sleep(c);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            scene.Remove(g);
            for (int i = 0; i < g.transform.childCount; i++) Remove(g.transform.GetChild(i).gameObject);
        }

        // Calls a script's message by name, whatever its access, as Unity does.
        internal static object Send(Component c, string method)
        {
            MethodInfo m;
            if (!methods.TryGetValue((c.GetType(), method), out m))
                methods[(c.GetType(), method)] = m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            object result = null;
            if (m != null) Guard(() => result = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null));
            return result;
        }

        // An exception in one callback is logged and the frame goes on, as in Unity.
        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.Log(e); }
        }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 60; } }
        public static float time { get { return Engine.frame * deltaTime; } }
    }

    public enum KeyCode { Mouse0 }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool touched, down, held;

        public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

        public static bool GetKey(KeyCode key) { return key == KeyCode.Mouse0 && held; }

        // The host's input: a touch is seen by GetMouseButtonDown(0) in the next frame; the mouse
        // can be held at a screen point and let go.
        public static void Touch() { touched = true; }

        public static void Hold(float x, float y) { held = true; mousePosition = new Vector3(x, y, 0); }

        public static void Release() { held = false; }

        internal static void NextFrame() { down = touched; touched = false; }
    }

    public enum LogType { Log }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;

        // The scene ends at the end of the frame, and the host builds the named one.
        public static void LoadLevel(string name) { Engine.pendingScene = name; }

        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }

        internal static void Logged(string message)
        {
            if (logMessageReceived != null) logMessageReceived(message, "", LogType.Log);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string line = message == null ? "Null" : message.ToString();
            Console.WriteLine(line);
            Application.Logged(line);
        }
    }

    // Keeps its keys in the file that PLAYERPREFS_FILE names (by default under ~/.config/unity3d),
    // read on first use and written by Save().
    public static class PlayerPrefs
    {
        static Dictionary<string, object> keys;

        static string File
        {
            get
            {
                return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".config", "unity3d", "playerprefs.txt");
            }
        }

        static Dictionary<string, object> Keys
        {
            get
            {
                if (keys == null)
                {
                    keys = new Dictionary<string, object>();
                    if (System.IO.File.Exists(File))
                        foreach (string line in System.IO.File.ReadAllLines(File))
                        {
                            string[] p = line.Split('\t', 3);
                            keys[p[0]] = p[1] == "int" ? (object)int.Parse(p[2]) : p[2];
                        }
                }
                return keys;
            }
        }

        public static bool HasKey(string key) { return Keys.ContainsKey(key); }

        public static int GetInt(string key) { object v; return Keys.TryGetValue(key, out v) && v is int ? (int)v : 0; }

        public static string GetString(string key) { object v; return Keys.TryGetValue(key, out v) && v is string ? (string)v : ""; }

        public static void SetInt(string key, int value) { Keys[key] = value; }

        public static void SetString(string key, string value) { Keys[key] = value; }

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(File)));
            System.IO.File.WriteAllLines(File, Keys.Select(k => k.Key + "\t" + (k.Value is int ? "int" : "string") + "\t" + k.Value));
        }
    }
}
