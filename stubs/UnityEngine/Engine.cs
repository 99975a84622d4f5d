// Stand-in for Unity: the player loop that the host calls (scenes, frames, messages, Invoke, coroutines,
// Instantiate and Destroy), with Time, Application, Screen and Debug.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Invocation { public MonoBehaviour owner; public string method; public float due, rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public float wakeTime; public int wakeFrame; }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static List<Invocation> invokes = new List<Invocation>();
        static List<Routine> routines = new List<Routine>();
        static List<(Object obj, float due)> doomed = new List<(Object, float)>();
        static bool building;
        internal static int? sceneToLoad;

        public const float frameTime = 0.02f;
        public static bool quit;
        public static bool echo = true;
        public static readonly List<string> log = new List<string>();

        // ---- the host's part ----

        public static void Register(int scene, Action build) { scenes[scene] = build; }

        // a fresh start of the player at a scene: time, log, input and the scene's objects begin anew
        public static void Start(int scene)
        {
            Time.Reset();
            log.Clear();
            quit = false;
            Input.Clear();
            Load(scene);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--) Frame();
        }

        // keeps an object out of the scene, as a prefab that Instantiate copies
        public static void Prefab(GameObject go)
        {
            go.prefab = true;
            roots.Remove(go);
        }

        // the objects of the scene with that name, active or not
        public static GameObject[] FindAll(string name)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) WalkAll(r, g => { if (g.name == name) found.Add(g); });
            return found.ToArray();
        }

        public static void Frame()
        {
            Time.Advance();
            List<MonoBehaviour> all = Behaviours();
            foreach (MonoBehaviour b in all)
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in all) if (Live(b)) Send(b, "Update");
            RunInvokes();
            RunRoutines();
            // Physics is stepped once per frame here, after Update, Invoke and coroutines; Unity
            // runs its fixed-step physics before Update, possibly several times or not at all in a
            // frame.
            Physics.Step(Time.deltaTime);
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Send(b, "LateUpdate");
            GUI.drawn.Clear();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Live(b)) Send(b, "OnGUI");
            EndOfFrame();
        }

        // ---- the scene ----

        static void Load(int scene)
        {
            foreach (GameObject r in roots.ToArray()) DestroyNow(r);
            roots.Clear();
            invokes.Clear();
            routines.Clear();
            doomed.Clear();
            Physics.Clear();
            building = true;
            try { scenes[scene](); }
            finally { building = false; }
            foreach (GameObject r in roots.ToArray()) Activation(r, true);
        }

        static void EndOfFrame()
        {
            foreach (var d in doomed.ToArray())
                if (Time.time >= d.due) { doomed.Remove(d); DestroyNow(d.obj); }
            Input.Clear();
            if (sceneToLoad.HasValue)
            {
                int scene = sceneToLoad.Value;
                sceneToLoad = null;
                Load(scene);
            }
        }

        internal static void Walk(GameObject g, Action<GameObject> visit)
        {
            if (!g.self || g.destroyed) return;
            visit(g);
            foreach (Transform c in g.transform.children.ToArray()) Walk(c.go, visit);
        }

        static void WalkAll(GameObject g, Action<GameObject> visit)
        {
            visit(g);
            foreach (Transform c in g.transform.children.ToArray()) WalkAll(c.go, visit);
        }

        // the active objects of the scene, in order
        internal static List<GameObject> LiveObjects()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) Walk(r, found.Add);
            return found;
        }

        internal static GameObject Search(Func<GameObject, bool> match)
        {
            return LiveObjects().FirstOrDefault(match);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return LiveObjects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.go.Live; }

        // ---- messages ----

        static MethodInfo Method(Type type, string name)
        {
            MethodInfo m;
            if (methods.TryGetValue((type, name), out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        // calls a script's method by name, as Unity's messages do; an exception is logged and the frame goes on
        internal static bool Call(MonoBehaviour b, string name, object arg)
        {
            MethodInfo m = Method(b.GetType(), name);
            if (m == null) return false;
            object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
            Guard(() => m.Invoke(b, args));
            return true;
        }

        static void Send(MonoBehaviour b, string name) { Call(b, name, null); }

        static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Debug.LogException(e);
            }
        }

        internal static void Wake(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (building || b == null) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed) Send(b, "OnEnable");
        }

        internal static void Sleep(Component c)
        {
            MonoBehaviour b = c as MonoBehaviour;
            if (!building && b != null && b.awoken) Send(b, "OnDisable");
        }

        // an object that became active or inactive in the scene: its behaviours are woken or put to sleep
        internal static void Activation(GameObject g, bool on)
        {
            if (building) return;
            Walk(g, o =>
            {
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                    if (on) Wake(b); else if (b.enabled) Sleep(b);
            });
        }

        // public fields of serializable classes are never null, as Unity's serializer makes them
        internal static void FillSerializable(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                if (f.GetValue(c) == null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t)
                    && t != typeof(string) && !t.IsArray && t.GetConstructor(Type.EmptyTypes) != null)
                    f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        // ---- Invoke and coroutines ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && i.method == method);
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (!i.owner.go.Live || Time.time < i.due) continue;
                if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
                Call(i.owner, i.method, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
            return new Coroutine();
        }

        static bool Step(Routine r)
        {
            bool more = false;
            Guard(() => more = r.body.MoveNext());
            if (!more) return false;
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.wakeFrame = Time.frameCount + 1;
            // Any yield other than WaitForSeconds, a yielded Coroutine included, resumes in the
            // next frame here; Unity would wait for a yielded Coroutine to finish.
            r.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.go.Live) { routines.Remove(r); continue; }
                if (Time.frameCount >= r.wakeFrame && Time.time >= r.wakeTime && !Step(r)) routines.Remove(r);
            }
        }

        // ---- Instantiate and Destroy ----

        internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).go;
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.prefab = false;
            roots.Add(copy);
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            foreach (Component c in copies.Values.OfType<Component>()) { c.Cloned(); Remap(c, copies); }
            if (copy.Live) Activation(copy, true);
            return copies[original];
        }

        static GameObject CloneTree(GameObject g, Transform parent, Dictionary<Object, Object> copies)
        {
            GameObject c = (GameObject)g.Copy();
            copies[g] = c;
            c.components = new List<Component>();
            foreach (Component k in g.components)
            {
                Component n = (Component)k.Copy();
                n.go = c;
                c.components.Add(n);
                copies[k] = n;
            }
            Transform t = c.transform;
            t.children = new List<Transform>();
            t.parentT = parent;
            if (parent != null) parent.children.Add(t);
            foreach (Transform child in g.transform.children) CloneTree(child.go, t, copies);
            return c;
        }

        // a script's references to objects inside the copied hierarchy are pointed at their copies
        static void Remap(Component c, Dictionary<Object, Object> copies)
        {
            for (Type t = c.GetType(); t.Assembly != typeof(Object).Assembly; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    Object o = v as Object, n;
                    if (!ReferenceEquals(o, null) && copies.TryGetValue(o, out n)) f.SetValue(c, n);
                    Array a = v as Array;
                    if (a == null) continue;
                    a = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++)
                    {
                        o = a.GetValue(i) as Object;
                        if (!ReferenceEquals(o, null) && copies.TryGetValue(o, out n)) a.SetValue(n, i);
                    }
                    f.SetValue(c, a);
                }
        }

        internal static void ScheduleDestroy(Object obj, float t) { doomed.Add((obj, Time.time + t)); }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject g = obj as GameObject;
            if (g == null)
            {
                Component c = (Component)obj;
                if (c.go.Live && c is Behaviour && ((Behaviour)c).enabled) Sleep(c);
                c.destroyed = true;
                c.go.components.Remove(c);
                return;
            }
            if (g.Live) Activation(g, false);
            WalkAll(g, o => { o.destroyed = true; foreach (Component c in o.components) c.destroyed = true; });
            Transform t = g.transform;
            if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(g);
        }
    }

    public static class Time
    {
        static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; }
        public static int frameCount { get; private set; }
        public static float timeScale = 1;
        public static float fixedDeltaTime = Engine.frameTime;

        internal static void Reset() { now = 0; deltaTime = 0; frameCount = 0; timeScale = 1; }
        internal static void Advance()
        {
            // Every frame lasts exactly frameTime (0.02 s) times timeScale here, where Unity's
            // deltaTime follows the real time each frame took.
            deltaTime = Engine.frameTime * timeScale;
            now += deltaTime;
            frameCount++;
        }
    }

    public enum RuntimePlatform { WindowsPlayer, OSXWebPlayer, WindowsEditor, LinuxPlayer }

    public static class Application
    {
        /// <summary>
        /// A settable field fixed at LinuxPlayer, while Unity's platform is a read-only property
        /// reporting where the game runs.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static void LoadLevel(int index) { Engine.sceneToLoad = index; }
        /// <summary>
        /// Only sets quit, which stops Run and the host's loop; Unity's Quit shuts the player down.
        /// </summary>
        public static void Quit() { Engine.quit = true; }
        /// <summary>
        /// Only logs the address, where Unity opens it in the system's browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 and settable here; Unity's Screen.width and height are read-only
        /// and give the real window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public static class Debug
    {
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// Marks an error only by the "Error: " prefix on the same output as Log; Unity keeps a
        /// separate error log type and adds no prefix.
        /// </summary>
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception e)
        {
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Write(e.GetType().Name + ": " + e.Message + " " + at);
        }
        /// <summary>
        /// This and DrawLine below draw nothing here; Unity draws these lines in the editor.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }

        static void Write(string line)
        {
            Engine.log.Add(line);
            if (Engine.echo) Console.WriteLine(line);
        }
    }
}
