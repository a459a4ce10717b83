// Stand-in for the engine's frame loop and services (not the engine): scene loading, script messages,
// Invoke, coroutines, destroys, time, input, cursor, application and JSON. The host drives it
// through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>The host's side: the build list, frames and input.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> components = new List<Component>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Object owner, string name, float at, Action act)> timers = new List<(Object, string, float, Action)>();
        static readonly Dictionary<Object, float> doomed = new Dictionary<Object, float>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static bool loading;
        static int pendingScene = -1;
        internal static Scene active;
        internal static int frame;
        /// <summary>How many script exceptions were logged.</summary>
        public static int errors;

        /// <summary>Scene objects in creation order (prefabs are not among them).</summary>
        public static IReadOnlyList<GameObject> Objects => objects;
        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        internal static int SceneCount => scenes.Count;
        internal static void RequestLoad(int index) => pendingScene = index;

        /// <summary>Forgets every scene, object, timer and input, for a fresh start.</summary>
        public static void Reset()
        {
            Unload();
            scenes.Clear();
            Input.Clear();
            pendingScene = -1; frame = 0; errors = 0;
            Time.timeScale = 1; Time.time = 0; Time.unscaledTime = 0;
            Cursor.visible = true; Cursor.lockState = CursorLockMode.None;
        }

        /// <summary>Destroys the current scene's objects, builds scene index and wakes its objects.</summary>
        public static void LoadScene(int index)
        {
            Unload();
            active = new Scene { name = scenes[index].name, buildIndex = index };
            loading = true;
            try { scenes[index].build(); } finally { loading = false; }
            foreach (var g in objects.ToArray()) if (g.transform.parent == null) Awaken(g);
        }

        static void Unload()
        {
            foreach (var g in objects.ToArray()) Kill(g);
            objects.Clear(); components.Clear(); routines.Clear(); timers.Clear(); doomed.Clear();
            Physics.Clear();
        }

        /// <summary>Keeps an object out of the scene, as a prefab that Instantiate copies.</summary>
        public static GameObject Prefab(GameObject g)
        {
            g.inScene = false;
            objects.Remove(g);
            components.RemoveAll(c => c.gameObject == g);
            foreach (var t in g.transform.children) Prefab(t.gameObject);
            return g;
        }

        /// <summary>One frame: Start, Update, timers and coroutines, LateUpdate, Start of new scripts, triggers, destroys, scene load.</summary>
        public static void Tick(float seconds)
        {
            frame++;
            Time.unscaledTime += seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            StartNew();
            var list = components.OfType<MonoBehaviour>().ToArray();
            foreach (var b in list) if (b.Live && b.started) Send(b, "Update");
            RunTimers();
            RunRoutines();
            foreach (var b in list) if (b.Live && b.started) Send(b, "LateUpdate");
            // Scripts made during the frame start before their first trigger events, as in the engine.
            StartNew();
            Physics.Triggers();
            foreach (var o in doomed.Where(d => d.Value <= Time.time).Select(d => d.Key).ToArray())
            {
                doomed.Remove(o);
                Kill(o);
            }
            Input.EndFrame();
            if (pendingScene >= 0)
            {
                int i = pendingScene;
                pendingScene = -1;
                LoadScene(i);
            }
        }

        static void StartNew()
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                if (b.Live && !b.started) { b.started = true; Send(b, "Start"); }
        }

        internal static void Register(GameObject g)
        {
            g.inScene = true;
            objects.Add(g);
        }
        internal static void Register(Component c)
        {
            if (c.gameObject.inScene) components.Add(c);
        }

        /// <summary>Awake for the object and its children once they are active, unless a scene is still being built.</summary>
        internal static void Awaken(GameObject g)
        {
            if (loading || !g.inScene || !g.activeInHierarchy) return;
            foreach (var c in g.components.ToArray())
            {
                if (c.awoken || c.destroyed) continue;
                c.awoken = true;
                c.OnAwake();
                if (c is MonoBehaviour b) Send(b, "Awake");
            }
            foreach (var t in g.transform.children.ToArray()) Awaken(t.gameObject);
        }

        /// <summary>Calls a script's message by name, private or inherited; an exception is logged and play goes on.</summary>
        internal static void Send(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
                methods[key] = m;
            }
            if (m == null || b.destroyed) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Log(e.InnerException); }
        }
        internal static void Log(Exception e)
        {
            errors++;
            Console.Error.WriteLine(e);
        }

        /// <summary>Runs act after seconds of game time, unless owner is destroyed first or the name is cancelled.</summary>
        internal static void After(Object owner, float seconds, Action act, string name = null) => timers.Add((owner, name, Time.time + seconds, act));
        internal static void Cancel(Object owner, string name) => timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.name == name);
        static void RunTimers()
        {
            while (true)
            {
                int i = timers.FindIndex(t => t.at <= Time.time);
                if (i < 0) return;
                var t = timers[i];
                timers.RemoveAt(i);
                if (t.owner == null) continue;
                try { t.act(); } catch (Exception e) { Log(e); }
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Coroutine { owner = owner, it = it };
            routines.Add(r);
            Step(r);
            return r;
        }
        static void Step(Coroutine r)
        {
            r.frame = frame;
            bool more;
            try { more = r.it.MoveNext(); } catch (Exception e) { Log(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            // Only WaitForSeconds delays a coroutine in this stub; any other yielded value,
            // including a nested IEnumerator or a Coroutine, resumes it on the next frame, whereas
            // Unity waits for a yielded coroutine to finish first.
            r.until = r.it.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
        }
        static void RunRoutines()
        {
            foreach (var r in routines.ToArray())
            {
                if (!routines.Contains(r) || r.frame == frame || Time.time < r.until) continue;
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else Step(r);
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj == null) return;
            float at = Time.time + t;
            doomed[obj] = doomed.TryGetValue(obj, out var old) ? Math.Min(old, at) : at;
        }
        static void Kill(Object o)
        {
            if (o is GameObject g)
            {
                foreach (var c in g.transform.children.ToArray()) Kill(c.gameObject);
                foreach (var c in g.components.ToArray()) Kill(c);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                components.Remove(c);
                routines.RemoveAll(r => r.owner == c);
            }
            o.destroyed = true;
        }

        /// <summary>Copies an object with its children and components; references inside the copy point into the copy.</summary>
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var root = CloneTree(original, null, map);
            root.name = original.name + "(Clone)";
            foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform))) Remap(c, map);
            root.transform.position = position;
            root.transform.rotation = rotation;
            Awaken(root);
            return root;
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = (GameObject)src.Copy();
            map[src] = g;
            var list = g.components = new List<Component>();
            Register(g);
            foreach (var c in src.components)
            {
                var copy = (Component)c.Copy();
                copy.gameObject = g;
                copy.awoken = copy.started = false;
                copy.OnCloned();
                list.Add(copy);
                Register(copy);
                map[c] = copy;
            }
            g.transform = (Transform)map[src.transform];
            g.transform.SetParentRaw(parent);
            foreach (var child in src.transform.children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }
        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.GetValue(c) is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                    else if (f.GetValue(c) is Object[] a && a.Any(x => x != null && map.ContainsKey(x)))
                    {
                        var copy = (Object[])a.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy[i] != null && map.TryGetValue(copy[i], out var m)) copy[i] = m;
                        f.SetValue(c, copy);
                    }
                }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode { None, A, C, D, F, S, W, Space, Escape, LeftShift, LeftControl, Mouse1 }

    /// <summary>Keys, axes and mouse motion that the host typed; a key is down on its first frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static Vector2 mouse;

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Jump is the only button name here, and it always reads Space; any other name gives
        /// false, whereas Unity throws an ArgumentException for a button that is not set up in its
        /// input settings.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => buttonName == "Jump" && down.Contains(KeyCode.Space);
        /// <summary>
        /// Horizontal and Vertical jump straight to -1, 0 or 1 from the held keys, without the
        /// gradual rise and fall that Unity's input settings give these axes, and an unknown axis
        /// name gives 0 here, whereas Unity throws an ArgumentException.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal": return Axis(KeyCode.D, KeyCode.A);
                case "Vertical": return Axis(KeyCode.W, KeyCode.S);
                case "Mouse X": return mouse.x;
                case "Mouse Y": return mouse.y;
                default: return 0;
            }
        }
        static float Axis(KeyCode plus, KeyCode minus) => (held.Contains(plus) ? 1 : 0) - (held.Contains(minus) ? 1 : 0);

        public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
        public static void Release(KeyCode key) => held.Remove(key);
        /// <summary>Mouse motion for the next frame.</summary>
        public static void Move(float dx, float dy) => mouse = new Vector2(mouse.x + dx, mouse.y + dy);
        internal static void EndFrame() { down.Clear(); mouse = Vector2.zero; }
        internal static void Clear() { held.Clear(); EndFrame(); }
    }

    public enum SystemLanguage { English, Russian }

    public static class Application
    {
        /// <summary>
        /// Settable here, whereas Unity's persistentDataPath is read-only.
        /// </summary>
        public static string persistentDataPath { get; set; } =
            System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FirstPersonGame");
        /// <summary>From the current culture.</summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ru" ? SystemLanguage.Russian : SystemLanguage.English;
        public static event Action quitting;
        /// <summary>Tells the host to end.</summary>
        public static void Quit() => quitting?.Invoke();
    }

    public enum CursorLockMode { None, Locked }
    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Debug
    {
        /// <summary>Draws nothing: there is no scene view.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    /// <summary>Public fields to JSON and back.</summary>
    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        /// <summary>
        /// System.Text.Json also writes public properties and skips private fields, whereas Unity's
        /// JsonUtility writes only fields, public ones or those marked SerializeField, and never
        /// properties.
        /// </summary>
        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        public static int sceneCountInBuildSettings => Engine.SceneCount;
        public static Scene GetActiveScene() => Engine.active;
        /// <summary>Loads at the end of the frame; the old scene's objects are destroyed.</summary>
        public static void LoadScene(int sceneBuildIndex) => Engine.RequestLoad(sceneBuildIndex);
    }
}
