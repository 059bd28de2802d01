// Stand-in for the Unity engine, written for this project. This file is NOT Unity's API: it is the
// host-facing part that the example and the tests use to register scenes, run frames, give input
// and read what the screen, the speaker and the log received. The rest of it (frames, messages,
// invokes, coroutines, destroys, scene loads) is the engine's loop as the scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public const float Step = 0.02f;

        public sealed class SceneEntry { public int index; public string name; public Action build; }
        public struct Drawn { public string kind, content; public Rect rect; public Color color; public override string ToString() { return kind + " " + rect + " " + content + (color.r == 1 && color.g == 1 && color.b == 1 && color.a == 1 ? "" : " " + color); } }
        public struct Played { public string clip; public Vector3 position; public float volume; public override string ToString() { return clip + " at " + position + " volume " + volume; } }
        internal sealed class Invocation { public MonoBehaviour script; public string method; public float due, repeat; }
        sealed class Routine { public MonoBehaviour script; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public float until; public int frame; }

        internal static readonly List<SceneEntry> scenes = new List<SceneEntry>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static SceneEntry pendingLevel;
        internal static bool building, mouseDown;
        internal static Vector3 mousePosition;
        internal static Vector2? guiPress;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysHeld = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly List<Touch> touches = new List<Touch>();
        sealed class Held { public Vector2 at; public int left; public bool begun; }
        static readonly List<Held> held = new List<Held>();
        static float fixedTime;
        static int frameCount;
        internal static string resourcesFolder;

        // What the run showed: the screen of the last frame, the sounds, the log, the phone's state.
        public static readonly List<Drawn> Screen = new List<Drawn>();
        public static readonly List<Played> Sounds = new List<Played>();
        public static readonly List<string> Log = new List<string>();
        public static bool activityIndicator, quit;

        // Starts a run: forgets the scenes' objects, sets the platform, the screen, the places of the
        // art and of the stored PlayerPrefs (null keeps them in memory only).
        public static void Reset(RuntimePlatform platform, string resources, string prefsFile, int width = 1280, int height = 720)
        {
            Clear();
            scenes.Clear(); Sounds.Clear(); Log.Clear(); Screen.Clear(); keysHeld.Clear(); axes.Clear(); held.Clear();
            Application.platform = platform;
            UnityEngine.Screen.width = width; UnityEngine.Screen.height = height;
            resourcesFolder = resources;
            PlayerPrefs.Read(prefsFile);
            Time.time = 0; Time.timeScale = 1; fixedTime = 0; AudioListener.volume = 1;
            activityIndicator = quit = false; pendingLevel = null;
        }

        public static void AddScene(int index, string name, Action build) { scenes.Add(new SceneEntry { index = index, name = name, build = build }); }

        // Loads a scene now, as Unity does when it plays the scene open in the editor.
        public static void Load(string name) { LoadNow(scenes.Find(s => s.name == name || s.index.ToString() == name)); }

        // Objects made by the builder after this call's object are unaffected; this one and its
        // children become a prefab: outside the scene, to instantiate from.
        public static GameObject Prefab(GameObject g)
        {
            g.prefab = true;
            foreach (var t in g.transform.kids) Prefab(t.go);
            return g;
        }

        public static void KeyDown(KeyCode key) { keysDown.Add(key); }
        public static void Hold(KeyCode key, bool down) { if (down) keysHeld.Add(key); else keysHeld.Remove(key); }
        public static void Axis(string name, float value) { axes[name] = value; }
        public static void Click(float x, float y) { mousePosition = new Vector3(x, y, 0); mouseDown = true; }
        // A touch that begins on the next frame and ends on the last of its frames.
        public static void TouchAt(float x, float y, float seconds) { held.Add(new Held { at = new Vector2(x, y), left = Math.Max(2, (int)Math.Round(seconds / Step)) }); }

        public static IEnumerable<KeyValuePair<string, string>> Prefs { get { return PlayerPrefs.values; } }
        public static IEnumerable<GameObject> Objects { get { return objects.FindAll(g => !g.prefab && !g.destroyed); } }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / Step); i > 0 && !quit; i--) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            touches.Clear();
            foreach (var h in held)
                touches.Add(new Touch { position = h.at, phase = !h.begun ? TouchPhase.Began : h.left == 1 ? TouchPhase.Ended : TouchPhase.Stationary });
            guiPress = mouseDown ? new Vector2(mousePosition.x, UnityEngine.Screen.height - mousePosition.y) : (Vector2?)null;
            foreach (var t in touches) if (t.phase == TouchPhase.Began) guiPress = new Vector2(t.position.x, UnityEngine.Screen.height - t.position.y);

            // deltaTime is always Step times timeScale, 0.02 at scale 1, never the real length of
            // the frame as in Unity.
            float dt = Step * Time.timeScale;
            Time.deltaTime = dt;
            Time.time += dt;
            foreach (var s in Scripts()) if (!s.started && Running(s)) { s.started = true; Call(s, "Start"); }
            for (fixedTime += dt; fixedTime >= Step - 1e-5f; fixedTime -= Step)
            {
                Each("FixedUpdate");
                Physics.Step(Step);
            }
            Each("Update");
            foreach (var g in Scene()) foreach (var c in g.comps.ToArray()) c.Tick(dt);
            foreach (var i in invokes.ToArray())
            {
                if (i.due > Time.time || !Running(i.script)) continue;
                if (i.repeat > 0) i.due += i.repeat; else invokes.Remove(i);
                Call(i.script, i.method);
            }
            foreach (var r in routines.ToArray())
                if (r.frame != frameCount && Time.time >= r.until && Running(r.script)) Resume(r);
            Screen.Clear();
            GUI.color = Color.white;
            Each("OnGUI");
            foreach (var d in destroys.ToArray())
                if (d.Value <= Time.time) { destroys.Remove(d); Kill(d.Key); }
            objects.RemoveAll(g => g.destroyed);
            routines.RemoveAll(r => !r.script);
            invokes.RemoveAll(i => !i.script);

            keysDown.Clear();
            mouseDown = false;
            foreach (var h in held) { h.begun = true; h.left--; }
            held.RemoveAll(h => h.left <= 0);
            if (pendingLevel != null) LoadNow(pendingLevel);
        }

        static void Clear()
        {
            foreach (var g in objects) Kill(g);
            objects.Clear(); destroys.Clear(); invokes.Clear(); routines.Clear();
            Physics.contacts.Clear(); Physics.ignored.Clear();
        }

        static void LoadNow(SceneEntry scene)
        {
            pendingLevel = null;
            if (scene == null) { Print("Level not found"); return; }
            Clear();
            Application.loadedLevel = scene.index;
            Application.loadedLevelName = scene.name;
            building = true;
            try { scene.build(); } finally { building = false; }
            foreach (var g in objects.ToArray()) if (g.transform.parentT == null) Wake(g);
        }

        internal static List<GameObject> Scene() { return objects.FindAll(g => !g.prefab && g.activeInHierarchy); }

        static bool Running(MonoBehaviour s) { return s && s.enabled && !s.go.prefab && s.go.activeInHierarchy; }

        // Calls a message on every running script; one that a script before it stopped is skipped.
        static void Each(string message) { foreach (var s in Scripts()) if (Running(s)) Call(s, message); }

        static List<MonoBehaviour> Scripts()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in Scene())
                foreach (var c in g.comps)
                {
                    var s = c as MonoBehaviour;
                    if (s != null && s.enabled) list.Add(s);
                }
            return list;
        }

        internal static void Wake(GameObject g)
        {
            if (g.prefab || !g.activeInHierarchy) return;
            foreach (var c in g.comps.ToArray())
            {
                var s = c as MonoBehaviour;
                if (s != null && !s.awoken) { s.awoken = true; Call(s, "Awake"); }
            }
            foreach (var t in g.transform.kids.ToArray()) Wake(t.go);
        }

        static void Kill(Object o)
        {
            if (!Object.Alive(o)) return;
            var g = o as GameObject;
            if (g == null)
            {
                var c = (Component)o;
                // Destroying a Transform is ignored without a message; Unity logs an error
                // instead.
                if (c is Transform) return;
                c.destroyed = true;
                c.go.comps.Remove(c);
                return;
            }
            foreach (var t in g.transform.kids.ToArray()) Kill(t.go);
            if (g.transform.parentT != null) g.transform.parentT.kids.Remove(g.transform);
            g.destroyed = true;
            foreach (var c in g.comps) c.destroyed = true;
        }

        // Calls a message method by name, whatever its access; a coroutine is started, and an
        // exception is logged, as in Unity.
        internal static void Call(MonoBehaviour s, string name, params object[] args)
        {
            string key = s.GetType().FullName + "." + name + args.Length;
            MethodInfo m;
            if (!methods.TryGetValue(key, out m))
            {
                for (Type t = s.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (c.Name == name && c.GetParameters().Length == args.Length) { m = c; break; }
                methods[key] = m;
            }
            if (m == null) return;
            // An exception is logged as one line with its type and message, without the stack
            // trace that Unity adds.
            try
            {
                var r = m.Invoke(s, args) as IEnumerator;
                if (r != null) StartCoroutine(s, r);
            }
            catch (TargetInvocationException e) { Print(s.GetType().Name + "." + name + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
        }

        /// <summary>
        /// A method that no script has is skipped without a word; Unity's SendMessage, by default,
        /// logs an error when nothing receives it.
        /// </summary>
        internal static void Send(GameObject g, string name, params object[] args)
        {
            foreach (var c in g.comps.ToArray()) if (c is MonoBehaviour) Call((MonoBehaviour)c, name, args);
        }

        internal static void StartCoroutine(MonoBehaviour s, IEnumerator routine)
        {
            var r = new Routine { script = s };
            r.stack.Push(routine);
            Resume(r);
            if (r.stack.Count > 0) routines.Add(r);
        }

        static void Resume(Routine r)
        {
            r.frame = frameCount;
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e) { Print(r.script.GetType().Name + " coroutine: " + e.GetType().Name + ": " + e.Message); r.stack.Clear(); break; }
                if (!more) { r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                if (y is IEnumerator) { r.stack.Push((IEnumerator)y); continue; }
                // Only WaitForSeconds waits by time, measured in scaled Time.time as in Unity. Any
                // other yielded value, null included, resumes on the next frame, so yields that
                // Unity times to the fixed step or to the end of the frame get no such timing
                // here.
                r.until = y is WaitForSeconds ? Time.time + ((WaitForSeconds)y).seconds : 0;
                return;
            }
            routines.Remove(r);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(src, null, map);
            foreach (var pair in map)
            {
                if (pair.Key is GameObject || pair.Key is Transform) continue;
                // Every instance field is copied, private and non-serialized ones too, where
                // Unity's Instantiate carries over only serialized fields.
                for (Type t = pair.Key.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Map(f.GetValue(pair.Key), map));
                if (pair.Key is Behaviour) ((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
            }
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = position ?? src.transform.position;
            copy.transform.localRotation = rotation ?? src.transform.rotation;
            if (!building) Wake(copy);
            return map[original];
        }

        static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, self = src.self };
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            if (parent != null) { g.transform.parentT = parent; parent.kids.Add(g.transform); }
            foreach (var c in src.comps)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                g.Attach(n);
                map[c] = n;
            }
            foreach (var t in src.transform.kids) Copy(t.go, g.transform, map);
            return g;
        }

        static object Map(object v, Dictionary<Object, Object> map)
        {
            Object o = v as Object, n;
            if (o != null) return map.TryGetValue(o, out n) ? n : o;
            var a = v as Array;
            if (a == null || !typeof(Object).IsAssignableFrom(a.GetType().GetElementType())) return v;
            var b = (Array)a.Clone();
            for (int i = 0; i < b.Length; i++) b.SetValue(Map(b.GetValue(i), map), i);
            return b;
        }

        internal static void Print(string line)
        {
            Log.Add(line);
            if (Log.Count > 20000) Log.RemoveRange(0, 10000);
        }

        internal static void Draw(string kind, Rect rect, string content) { Screen.Add(new Drawn { kind = kind, rect = rect, content = content, color = GUI.color }); }
        internal static float RealTime { get { return frameCount * Step; } }
        // Every sound is heard scaled by the listener's volume.
        internal static void Sound(AudioClip clip, Vector3 position, float volume) { Sounds.Add(new Played { clip = clip == null ? null : clip.name, position = position, volume = volume * AudioListener.volume }); }
    }
}
