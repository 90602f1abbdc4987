// Stand-in of the Unity engine (not Unity itself): the player loop that Unity runs, and the
// host-side calls (load a scene, step frames, click or hover an object) that the example and the
// tests use in place of a real window and mouse.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
        static readonly HashSet<Object> destroyQueue = new HashSet<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static bool loading;
        static string pendingScene;

        public static readonly List<string> Logs = new List<string>();
        public static bool EchoLogs = true;
        public static bool QuitRequested;
        public static Scene ActiveScene;
        public static int FrameCount;
        /// <summary>Raised when a scene's objects exist and are awake.</summary>
        public static event Action SceneLoaded;

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void AddScene(string name, Action build)
        {
            if (!sceneBuilders.ContainsKey(name)) sceneNames.Add(name);
            sceneBuilders[name] = build;
        }

        /// <summary>Destroys every object, kept ones too, and clears the player's state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            destroyQueue.Clear();
            pendingScene = null;
            QuitRequested = false;
            ActiveScene = default(Scene);
            Logs.Clear();
            Input.Clear();
            Cursor.current = null;
            SceneManager.ClearListeners();
        }

        /// <summary>Marks an object tree as an asset (a prefab): it is not in any scene and gets no messages.</summary>
        public static GameObject MakeAsset(GameObject go)
        {
            foreach (GameObject g in go.transform.Tree())
            {
                g.isAsset = true;
                objects.Remove(g);
                foreach (Component c in g.components) components.Remove(c);
            }
            return go;
        }

        public static void LoadScene(string name)
        {
            if (!sceneBuilders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            Scene old = ActiveScene;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.root.gameObject.keepOnLoad) DestroyNow(go);
            ActiveScene = new Scene { name = name, buildIndex = sceneNames.IndexOf(name) };
            loading = true;
            try { sceneBuilders[name](); }
            finally { loading = false; }
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && !b.awoken && c.gameObject.activeInHierarchy) Wake(b);
            SceneLoaded?.Invoke();
            SceneManager.OnActiveSceneChanged(old, ActiveScene);
            ProcessDestroyQueue();
        }

        internal static void RequestScene(string name) { pendingScene = name; }
        internal static void RequestScene(int index)
        {
            if (index >= 0 && index < sceneNames.Count) pendingScene = sceneNames[index];
            else Debug.LogError("Cannot load scene: Invalid scene index " + index);
        }

        /// <summary>Runs frames for that many seconds of game time.</summary>
        public static void Step(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Frame()
        {
            FrameCount++;
            Time.Advance(FrameTime);
            for (int i = 0; i < components.Count; i++)
            {
                if (components[i] is MonoBehaviour mb && mb.awoken && !mb.started && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    if (Invoke(mb, "Start", null) is IEnumerator routine) mb.StartCoroutine(routine);
                }
            }
            foreach (Component c in components.ToArray())
            {
                if (c.destroyed || !c.gameObject.activeInHierarchy) continue;
                // Only Start and Update reach a MonoBehaviour in this loop; Unity would also call
                // FixedUpdate and LateUpdate, which this loop never sends.
                if (c is MonoBehaviour mb) { if (mb.started && mb.enabled) Invoke(mb, "Update", null); }
                else if (!(c is Behaviour b) || b.enabled) c.EngineUpdate();
            }
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToArray())
            {
                foreach (Coroutine co in mb.coroutines.ToArray())
                    if (!co.done && co.Ready) co.Step();
                mb.coroutines.RemoveAll(co => co.done);
            }
            ProcessDestroyQueue();
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                LoadScene(next);
            }
        }

        public static GameObject Find(string path)
        {
            GameObject found = null;
            foreach (GameObject go in objects)
            {
                if (!go.activeInHierarchy) continue;
                string full = PathOf(go);
                if (full == path) return go;
                if (found == null && full.EndsWith("/" + path)) found = go;
            }
            return found;
        }

        public static string PathOf(GameObject go)
        {
            return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
        }

        /// <summary>A click as Unity's would be: a button, a toggle, an event trigger, or the OnMouse messages of a 3D object.</summary>
        public static bool Click(string path)
        {
            GameObject go = Target(path);
            if (go == null) return false;
            SendMouse(go, "OnMouseDown", "OnMouseUp", "OnMouseUpAsButton");
            foreach (Component c in go.components.ToArray())
            {
                if (c is Button b && b.isActiveAndEnabled && b.interactable) Safely(() => b.onClick.Invoke());
                if (c is Toggle t && t.isActiveAndEnabled && t.interactable) Safely(t.Click);
                if (c is EventTrigger et && et.isActiveAndEnabled) Safely(() => et.Send(EventTriggerType.PointerClick));
            }
            return true;
        }

        public static bool Hover(string path) { return Point(path, EventTriggerType.PointerEnter, "OnMouseEnter", "OnMouseOver"); }
        public static bool Leave(string path) { return Point(path, EventTriggerType.PointerExit, "OnMouseExit"); }

        static bool Point(string path, EventTriggerType type, params string[] messages)
        {
            GameObject go = Target(path);
            if (go == null) return false;
            foreach (EventTrigger et in go.components.OfType<EventTrigger>().ToArray())
                if (et.isActiveAndEnabled) Safely(() => et.Send(type));
            SendMouse(go, messages);
            return true;
        }

        public static void Press(float x, float y) { Input.Press(new Vector3(x, y, 0)); Frame(); }
        public static void Move(float x, float y) { Input.mousePosition = new Vector3(x, y, 0); Frame(); }
        public static void Release() { Input.Release(); Frame(); }

        static GameObject Target(string path)
        {
            GameObject go = Find(path);
            if (go == null) Debug.Log("No active object: " + path);
            return go;
        }

        static void SendMouse(GameObject go, params string[] messages)
        {
            Collider collider = go.GetComponent<Collider>();
            if (collider == null || !collider.enabled) return;
            foreach (string m in messages) if (go.activeInHierarchy) go.SendMessage(m);
        }

        static void Safely(Action action)
        {
            try { action(); }
            catch (Exception e) { LogException(e); }
        }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void RegisterComponent(Component c) { components.Add(c); }

        internal static void Awaken(Object o)
        {
            if (loading) return;
            IEnumerable<Component> list = o is GameObject go ? go.transform.Tree().SelectMany(g => g.components) : new[] { (Component)o };
            foreach (Component c in list.ToArray())
                if (c is Behaviour b && !b.awoken && c.gameObject.activeInHierarchy && !c.gameObject.isAsset) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            b.awoken = true;
            if (!(b is MonoBehaviour mb)) return;
            Invoke(mb, "Awake", null);
            if (mb.enabled && !mb.destroyed) Invoke(mb, "OnEnable", null);
        }

        internal static void ActiveChanged(GameObject go, bool nowActive)
        {
            if (loading || go.isAsset) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Behaviour b)) continue;
                if (nowActive && !b.awoken) Wake(b);
                else if (b is MonoBehaviour mb && b.enabled)
                {
                    Invoke(mb, nowActive ? "OnEnable" : "OnDisable", null);
                    if (!nowActive) mb.StopAllCoroutines();
                }
            }
        }

        internal static void ScheduleDestroy(Object o) { if (o != null) destroyQueue.Add(o); }

        static void ProcessDestroyQueue()
        {
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
        }

        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (GameObject g in go.transform.Tree().Reverse().ToArray())
                {
                    // No OnDisable or OnDestroy message is sent to the behaviours being destroyed,
                    // unlike Unity, which sends both to the behaviours of an active object it
                    // destroys.
                    foreach (Component c in g.components) { c.destroyed = true; components.Remove(c); if (c is MonoBehaviour mb) mb.StopAllCoroutines(); }
                    g.destroyed = true;
                    objects.Remove(g);
                }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (o is Component c)
            {
                c.destroyed = true;
                components.Remove(c);
                c.gameObject.components.Remove(c);
                if (c is MonoBehaviour mb) mb.StopAllCoroutines();
            }
        }

        /// <summary>Calls a message by name, private too, found on the most derived class first; an exception is logged.</summary>
        internal static object Invoke(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg == null ? 0 : 1) ?? FindMethod(mb.GetType(), name, arg == null ? 1 : 0);
            if (m == null) return null;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].HasDefaultValue ? ps[0].DefaultValue : ps[0].ParameterType == typeof(string) ? "" : null) };
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { LogException(e.InnerException); }
            catch (ArgumentException e) { LogException(e); }
            return null;
        }

        static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == parameters);
            return methods[key] = found;
        }

        internal static void LogException(Exception e)
        {
            string where = e.StackTrace?.Split('\n').FirstOrDefault()?.Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + (where == null ? "" : " (" + where + ")"));
        }

        internal static void Write(string line)
        {
            Logs.Add(line);
            if (EchoLogs) Console.WriteLine(line);
        }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        int readyFrame;
        float resumeAt;
        object waitingFor;

        internal Coroutine(IEnumerator routine) { stack.Push(routine); }

        internal bool Ready
        {
            get
            {
                if (readyFrame > Host.FrameCount || Time.time < resumeAt - 1e-4f) return false;
                if (waitingFor is Coroutine c) return c.done;
                if (waitingFor is WWW w) w.WaitDone();
                return true;
            }
        }

        internal void Step()
        {
            while (true)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Host.LogException(e); done = true; return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) { done = true; return; }
                    continue;
                }
                object yielded = top.Current;
                if (yielded is IEnumerator nested) { stack.Push(nested); continue; }
                readyFrame = Host.FrameCount + 1;
                resumeAt = yielded is WaitForSeconds ws ? Time.time + ws.seconds : 0;
                waitingFor = yielded is Coroutine || yielded is WWW ? yielded : null;
                return;
            }
        }
    }

    public static class Time
    {
        static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; private set; }
        /// <summary>The host's clock has no time scale, so real time is game time.</summary>
        public static float realtimeSinceStartup { get { return (float)now; } }
        /// <summary>
        /// Host.Frame passes the fixed FrameTime, so deltaTime stays at 1/30 of a second instead of
        /// the measured frame length that Unity reports.
        /// </summary>
        internal static void Advance(float dt) { deltaTime = dt; now += dt; }
    }

    public static class Input
    {
        static bool held;
        static int downFrame = -1, upFrame = -1;
        public static Vector3 mousePosition;
        /// <summary>
        /// Only button 0 is tracked, so any other button number gives false; Unity also reports the
        /// right and middle buttons as 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && downFrame == Host.FrameCount; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && upFrame == Host.FrameCount; }
        internal static void Press(Vector3 at) { mousePosition = at; held = true; downFrame = Host.FrameCount + 1; }
        internal static void Release() { held = false; upFrame = Host.FrameCount + 1; }
        internal static void Clear() { held = false; downFrame = upFrame = -1; }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Write(message?.ToString()); }
        public static void LogWarning(object message) { Host.Write("Warning: " + message); }
        public static void LogError(object message) { Host.Write("Error: " + message); }
    }

    public enum CursorMode { Auto, ForceSoftware }

    public static class Cursor
    {
        /// <summary>The cursor texture last set; null is the default cursor.</summary>
        public static Texture2D current;
        /// <summary>
        /// The hotspot and cursorMode are ignored and only the texture is stored; Unity uses both
        /// to place and draw the cursor.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { current = texture; }
    }

    public static class Application
    {
        /// <summary>
        /// This path can be set here, and by default it is an Assets folder beside the running
        /// program; Unity's dataPath is read-only and set by the player.
        /// </summary>
        public static string dataPath { get; set; } = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets");
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        /// <summary>
        /// Nothing exits here: the call sets Host.QuitRequested, which stops Host.Step from running
        /// further frames, and logs a line, whereas a Unity player application closes.
        /// </summary>
        public static void Quit() { Host.QuitRequested = true; Debug.Log("Application.Quit"); }
        /// <summary>
        /// Only a log line is written; Unity hands the URL to the system, which opens it in the
        /// default browser or handler.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public static class Resources
    {
        /// <summary>Loads a file of that name, without its extension, from dataPath/Resources; null when missing.</summary>
        public static Object Load(string path)
        {
            string full = System.IO.Path.Combine(Application.dataPath, "Resources", path ?? "");
            string dir = System.IO.Path.GetDirectoryName(full), file = System.IO.Path.GetFileName(full);
            if (!System.IO.Directory.Exists(dir)) return null;
            string found = System.IO.Directory.GetFiles(dir, file + ".*").FirstOrDefault();
            if (found == null) return null;
            string ext = System.IO.Path.GetExtension(found).ToLowerInvariant();
            // No file content is read: a .png or .jpg gives a new 2 by 2 Texture2D and any other
            // file gives a plain Object, whereas Unity returns the asset loaded with its data.
            Object asset = ext == ".png" || ext == ".jpg" ? new Texture2D(2, 2) : new Object();
            asset.name = file;
            return asset;
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // System.Text.Json fills public fields and public properties but leaves private
            // [SerializeField] fields unset; Unity's JsonUtility fills serialized private fields
            // and ignores properties.
            return System.Text.Json.JsonSerializer.Deserialize<T>(json, new System.Text.Json.JsonSerializerOptions { IncludeFields = true });
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TextAreaAttribute : Attribute { }
    /// <summary>
    /// The min and max values are dropped; Unity's RangeAttribute keeps them as fields for the
    /// Inspector, and neither version clamps values in code.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}
