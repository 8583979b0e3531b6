// Stand-in for the game engine's frame loop, clock, keyboard, application and immediate-mode GUI:
// only the members that src/, example/ and tests/ use. Engine is the host's side: a level built
// in code is played with one Frame call a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds a frame lasts at timeScale 1.</summary>
        const float FrameStep = 0.02f;

        /// <summary>Labels of the boxes and buttons drawn this frame.</summary>
        public static readonly List<string> Labels = new List<string>();

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>Empties the scene and sets the clock, keys, level and screen back.</summary>
        public static void Reset()
        {
            objects.Clear();
            coroutines.Clear();
            started.Clear();
            Physics.contacts.Clear();
            Input.NextFrame(new string[0]);
            Input.NextFrame(new string[0]);
            Time.timeScale = 1;
            Application.loadedLevel = 0;
            Screen.showCursor = true;
        }

        public static void Frame(params string[] keys) => Frame(null, keys);

        /// <summary>
        /// Runs one frame with these keys held and an optional click: Start where not yet run,
        /// Update, coroutines, physics, OnGUI.
        /// </summary>
        public static void Frame(Vector2? click, params string[] keys)
        {
            Input.NextFrame(keys);
            Time.deltaTime = FrameStep * Time.timeScale;
            GUI.NewFrame(click);
            // Coroutines started in this frame's Start and Update wait for the next frame.
            List<Coroutine> waiting = coroutines.ToList();
            List<MonoBehaviour> scripts = Scripts();
            foreach (MonoBehaviour s in scripts.Where(started.Add).ToList())
            {
                Call(s, "Start", null);
            }
            foreach (MonoBehaviour s in scripts)
            {
                Call(s, "Update", null);
            }
            foreach (Coroutine c in waiting)
            {
                if (!c.owner.gameObject.destroyed && (c.waitFor == null || c.waitFor.done))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done || c.owner.gameObject.destroyed);
            if (Time.deltaTime > 0)
            {
                Physics.Step(Time.deltaTime);
            }
            foreach (MonoBehaviour s in Scripts())
            {
                Call(s, "OnGUI", null);
            }
        }

        static List<MonoBehaviour> Scripts() =>
            objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        /// <summary>
        /// Calls the script's method of that name, whatever its access; a collision method that takes
        /// an argument gets the other object's Collision. An IEnumerator result runs as a coroutine.
        /// </summary>
        internal static void Call(MonoBehaviour s, string name, Collider other)
        {
            MethodInfo m = s.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || s.gameObject.destroyed)
            {
                return;
            }
            object[] args = m.GetParameters().Length == 0 ? null
                : new object[] { new Collision { gameObject = other.gameObject, collider = other } };
            if (m.Invoke(s, args) is IEnumerator routine)
            {
                StartCoroutine(s, routine);
            }
        }

        /// <summary>Runs the routine to its first yield at once, then on from frame to frame.</summary>
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            Step(c);
            if (!c.done)
            {
                coroutines.Add(c);
            }
            return c;
        }

        static void Step(Coroutine c)
        {
            if (c.routine.MoveNext())
            {
                c.waitFor = c.routine.Current as Coroutine;
            }
            else
            {
                c.done = true;
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>Keys by name ("a", "1", "escape"), held in this frame against the last.</summary>
    public static class Input
    {
        static HashSet<string> held = new HashSet<string>(), last = new HashSet<string>();

        internal static void NextFrame(IEnumerable<string> keys)
        {
            last = held;
            held = new HashSet<string>(keys);
        }

        public static bool GetKey(string name) => held.Contains(name);
        public static bool GetKeyDown(string name) => held.Contains(name) && !last.Contains(name);
        public static bool GetKeyUp(string name) => !held.Contains(name) && last.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
        public static bool GetKeyUp(KeyCode key) => GetKeyUp(key.ToString().ToLowerInvariant());
    }

    /// <summary>No scenes are loaded: a load or quit is logged, and the scene runs on.</summary>
    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            Debug.Log("LoadLevel " + index);
        }

        public static void Quit()
        {
            Debug.Log("Quit");
        }
    }

    public static class Screen
    {
        public static bool showCursor = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>Nothing is drawn.</summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    /// <summary>Draws nothing: it keeps the labels and answers a button from this frame's click.</summary>
    public static class GUI
    {
        static Vector2? click;
        static readonly Stack<Vector2> groups = new Stack<Vector2>();

        internal static void NewFrame(Vector2? at)
        {
            click = at;
            groups.Clear();
            Engine.Labels.Clear();
        }

        static Vector2 Offset => groups.Count == 0 ? new Vector2(0, 0) : groups.Peek();

        public static void BeginGroup(Rect r)
        {
            groups.Push(new Vector2(Offset.x + r.x, Offset.y + r.y));
        }

        public static void EndGroup()
        {
            groups.Pop();
        }

        public static void Box(Rect r, string text)
        {
            Engine.Labels.Add(text);
        }

        public static bool Button(Rect r, string text)
        {
            Engine.Labels.Add(text);
            return click is Vector2 p && p.x >= Offset.x + r.x && p.x < Offset.x + r.x + r.width
                && p.y >= Offset.y + r.y && p.y < Offset.y + r.y + r.height;
        }
    }
}
