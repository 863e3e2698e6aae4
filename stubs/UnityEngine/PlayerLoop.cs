// A stand-in for the Unity engine: the player loop. It keeps the rules of Unity's that the scripts
// rest on: messages found by name, Main then Start, Update, coroutines, InvokeRepeating, the mouse
// on colliders, Escape and level loads, in frames 0.02 s apart; and it prints each change on the
// screen, one line, the time first.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Timer { public MonoBehaviour owner; public string method; public float due, rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator steps; public float due; }

        internal const float frameLength = 0.02f;
        public static readonly List<GameObject> objects = new();
        internal static readonly List<Timer> timers = new();
        static readonly List<Routine> routines = new();
        static readonly List<MonoBehaviour> started = new();
        static Action<int> build;
        static int frame;
        static bool building;
        static GameObject pressed;
        internal static int? pending;
        public static bool quit { get; internal set; }

        /// <summary>Loads the program's first level at time 0.00 and runs its first frame.</summary>
        public static void Run(int level, Action<int> buildLevel)
        {
            (build, frame, quit, pending, pressed) = (buildLevel, 0, false, level, null);
            Input.held = false;
            Frame();
        }

        /// <summary>One frame, with the mouse pressed on target (or on nothing), released, or Escape pressed.</summary>
        public static void Frame(bool press = false, GameObject target = null, bool release = false, bool escape = false)
        {
            // Times sit on a 1/1024 s grid, so that a hold of whole seconds measures exactly that.
            Time.time = (float)(Math.Round(frame++ * frameLength * 1024) / 1024);
            if (pending is int level)
                Load(level);
            (Input.down, Input.held, Input.escape) = (press, press || Input.held && !release, escape);
            StartScripts();
            if (press)
            {
                pressed = target != null && target.activeSelf && target.GetComponent<Collider2D>().enabled ? target : null;
                Send(pressed, "OnMouseDown");
            }
            if (release)
            {
                Send(pressed, "OnMouseUp");
                pressed = null;
            }
            foreach (var script in started.ToList())
                if (script.gameObject.activeSelf)
                    Send(script, "Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeSelf)
                    routines.Remove(routine);
                else if (Due(routine.due))
                {
                    routines.Remove(routine);
                    Step(routine.owner, routine.steps);
                }
            }
            foreach (var timer in timers.ToList().Where(timer => Due(timer.due)))
            {
                timer.due += timer.rate;
                Send(timer.owner, timer.method);
            }
            StartScripts();
        }

        static bool Due(float due) => Time.time + frameLength / 2 >= due;

        static void Load(int level)
        {
            pending = null;
            objects.Clear();
            timers.Clear();
            routines.Clear();
            started.Clear();
            Application.loadedLevel = level;
            building = true;
            build(level);
            building = false;
        }

        // Main, then Start, once, in the first frame that the script's object is active.
        static void StartScripts()
        {
            foreach (var script in objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList())
                if (script.gameObject.activeSelf && !started.Contains(script))
                {
                    started.Add(script);
                    Send(script, "Main");
                    Send(script, "Start");
                }
        }

        static void Send(GameObject target, string message)
        {
            foreach (var script in target?.components.OfType<MonoBehaviour>().ToList() ?? new())
                Send(script, message);
        }

        // A message that returns IEnumerator runs as a coroutine.
        static void Send(MonoBehaviour script, string message)
        {
            var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method?.Invoke(script, null) is IEnumerator steps)
                script.StartCoroutine(steps);
        }

        // Runs a coroutine up to its next yield; a WaitForSeconds resumes it that much later.
        internal static void Step(MonoBehaviour owner, IEnumerator steps)
        {
            if (steps.MoveNext())
                routines.Add(new Routine { owner = owner, steps = steps, due = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0) });
        }

        internal static void Change(ref bool state, bool value, string text)
        {
            if (state != value)
                Show(text);
            state = value;
        }

        internal static void Show(string text)
        {
            if (!building)
                Console.WriteLine(Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " " + text);
        }
    }
}
