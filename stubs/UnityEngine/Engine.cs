// Stand-in for the Unity 4 engine, which is not rebuilt here: the frame loop, input, time, Invoke
// timers, coroutines, trigger and pointer messages, PlayerPrefs (in memory), Debug and Application.
// Engine is not Unity's API: it is the host's part, which a scene and a device would play, for the
// example and the tests: run frames, move the pointer and press its button or a key, set the device's
// network, clear the world.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        /// <summary>The last page Application.OpenURL asked for, and whether Application.Quit was called.</summary>
        public static string OpenedUrl;
        public static bool QuitCalled;

        /// <summary>The device's network, as Application.internetReachability reads it: reachable unless the host says otherwise.</summary>
        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly HashSet<Object> pendingDestroy = new HashSet<Object>();
        internal static string pendingLevel;
        internal static double now;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int frame;
        static GameObject hover, pressed;
        internal static Vector3 pointer;
        static bool held, wasHeld;
        internal static bool buttonDown, buttonUp;
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        internal class Timer
        {
            internal MonoBehaviour owner;
            internal string method;
            internal double at;
            internal float rate;
        }

        class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal int frame;
        }

        /// <summary>Moves the pointer (screen units are world units) and holds or releases button 0.</summary>
        public static void Pointer(float x, float y, bool down)
        {
            pointer = new Vector3(x, y, 0);
            held = down;
        }

        /// <summary>The key reads as pressed down during the next frame.</summary>
        public static void Press(KeyCode key)
        {
            keysPressed.Add(key);
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            buttonDown = held && !wasHeld;
            buttonUp = !held && wasHeld;
            wasHeld = held;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();

            foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                Triggers();
            }
            PointerMessages();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (b.enabled && b.Alive && b.gameObject.activeInHierarchy)
                {
                    Call(b, "Update");
                }
            }
            RunTimers();
            RunRoutines();

            foreach (Object o in pendingDestroy.ToArray())
            {
                DestroyNow(o);
            }
            pendingDestroy.Clear();
            // Only the name of the level changes and root objects not kept on load are destroyed;
            // unlike Unity, no objects of the new scene are made.
            if (pendingLevel != null)
            {
                Application.loadedLevelName = pendingLevel;
                pendingLevel = null;
                foreach (GameObject go in objects.Where(go => go.transform.parent == null && !go.keepOnLoad).ToArray())
                {
                    DestroyNow(go);
                }
                Console.WriteLine("Loaded level " + Application.loadedLevelName);
            }
        }

        /// <summary>Destroys every object and forgets PlayerPrefs, time, input and what the application was asked.</summary>
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray())
            {
                DestroyNow(go);
            }
            timers.Clear();
            routines.Clear();
            touching.Clear();
            pendingDestroy.Clear();
            pendingLevel = null;
            hover = pressed = null;
            held = wasHeld = buttonDown = buttonUp = false;
            keysPressed.Clear();
            keysDown.Clear();
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Time.deltaTime = 0;
            now = 0;
            AudioListener.pause = false;
            Application.loadedLevelName = "";
            OpenedUrl = null;
            QuitCalled = false;
            Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        /// <summary>The components of active objects, in the order the objects were made.</summary>
        internal static IEnumerable<Component> ActiveComponents()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components);
        }

        static List<MonoBehaviour> Behaviours()
        {
            return ActiveComponents().OfType<MonoBehaviour>().Where(b => b.awoken).ToList();
        }

        /// <summary>Runs Awake once on each behaviour of the object and its children now active.</summary>
        internal static void Wake(GameObject go)
        {
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.awoken && go.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Wake(child.gameObject);
                }
            }
        }

        static MethodInfo Method(Type type, string name, int parameters)
        {
            for (; type != null; type = type.BaseType)
            {
                MethodInfo m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == parameters);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        /// <summary>As in Unity, an exception in a script is logged and the frame goes on.</summary>
        static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = Method(b.GetType(), name, args.Length);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
            return true;
        }

        internal static bool Send(GameObject go, string name, params object[] args)
        {
            bool received = false;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                received |= Call(b, name, args);
            }
            return received;
        }

        internal static void Schedule(MonoBehaviour owner, string method, float delay, float rate)
        {
            timers.Add(new Timer { owner = owner, method = method, at = now + delay, rate = rate });
        }

        static void RunTimers()
        {
            foreach (Timer t in timers.ToArray())
            {
                if (!timers.Contains(t) || now + 1e-6 < t.at)
                {
                    continue;
                }
                if (t.owner == null || t.rate <= 0)
                {
                    timers.Remove(t);
                }
                else
                {
                    t.at += t.rate;
                }
                if (t.owner != null)
                {
                    Call(t.owner, t.method);
                }
            }
        }

        /// <summary>Runs to the first yield now; a yielded WWW waits until done, anything else one frame.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine r = new Routine { owner = owner, steps = steps, frame = frame };
            if (Step(r))
            {
                routines.Add(r);
            }
        }

        static bool Step(Routine r)
        {
            try
            {
                return r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                return false;
            }
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                WWW www = r.steps.Current as WWW;
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (r.frame != frame && (www == null || www.isDone) && !Step(r))
                {
                    routines.Remove(r);
                }
            }
        }

        /// <summary>Each side of a pair of enabled, overlapping colliders on active objects is told of the other.</summary>
        static void Triggers()
        {
            Collider2D[] all = ActiveComponents().OfType<Collider2D>().Where(c => c.enabled).ToArray();
            var current = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Length; i++)
            {
                for (int j = i + 1; j < all.Length; j++)
                {
                    if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                    {
                        current.Add((all[i], all[j]));
                    }
                }
            }
            foreach ((Collider2D a, Collider2D b) in current)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                Send(a.gameObject, message, b);
                Send(b.gameObject, message, a);
            }
            foreach ((Collider2D a, Collider2D b) in touching.Where(p => !current.Contains(p)))
            {
                if (a != null && b != null)
                {
                    Send(a.gameObject, "OnTriggerExit2D", b);
                    Send(b.gameObject, "OnTriggerExit2D", a);
                }
            }
            touching = current;
        }

        /// <summary>Mouse messages go to the top collider under the pointer, by the renderer's sorting order.</summary>
        static void PointerMessages()
        {
            GameObject over = null;
            int top = int.MinValue;
            foreach (GameObject go in objects.Where(go => go.components.OfType<Collider2D>().Any(c => c.OverlapPoint(new Vector2(pointer.x, pointer.y)))))
            {
                Renderer r = go.GetComponent<Renderer>();
                int order = r == null ? int.MinValue : r.sortingOrder;
                if (order >= top)
                {
                    over = go;
                    top = order;
                }
            }
            if (over != hover)
            {
                if (hover != null)
                {
                    Send(hover, "OnMouseExit");
                }
                if (over != null)
                {
                    Send(over, "OnMouseEnter");
                }
                hover = over;
            }
            if (buttonDown && over != null)
            {
                pressed = over;
                Send(over, "OnMouseDown");
            }
            if (buttonUp && pressed != null)
            {
                GameObject released = pressed;
                pressed = null;
                Send(released, "OnMouseUp");
                if (released == over)
                {
                    Send(released, "OnMouseUpAsButton");
                }
            }
        }

        /// <summary>
        /// Nothing is told of the destruction: no OnDestroy or OnDisable runs, which Unity calls on
        /// destroyed scripts.
        /// </summary>
        static void DestroyNow(Object o)
        {
            GameObject go = o as GameObject;
            if (go == null)
            {
                Component c = o as Component;
                if (c != null)
                {
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyNow(child.gameObject);
            }
            go.destroyed = true;
            go.transform.Attach(null);
            objects.Remove(go);
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get { return (float)Engine.now; } }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Engine.pointer; } }
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.buttonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Engine.buttonUp; }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message == null ? "Null" : message.ToString()); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>The device's browser, store and process are not rebuilt: OpenURL and Quit print and are kept in Engine.</summary>
    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static bool isEditor { get { return false; } }

        public static NetworkReachability internetReachability { get { return Engine.Reachability; } }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        public static void OpenURL(string url)
        {
            Console.WriteLine("Open URL " + url);
            Engine.OpenedUrl = url;
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.QuitCalled = true;
        }
    }
}
