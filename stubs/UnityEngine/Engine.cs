// Stand-in for the Unity engine, not the engine: the frame loop that calls the scripts' messages and
// coroutines, and the engine's static input, time, screen and log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The engine's frame loop, run by the host.</summary>
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public float resumeAt;
            public int steppedInFrame;
            public bool stopped;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static int frameCount;

        /// <summary>Starts from an empty world.</summary>
        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
            destroyQueue.Clear();
        }

        /// <summary>
        /// One frame: Awake and OnEnable for scripts not yet awake, Start before a script's first
        /// Update, then FixedUpdate, Update, the coroutines that are due, LateUpdate, and the
        /// destroys.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour script in ActiveScripts())
            {
                if (!script.awoken && script.gameObject.activeInHierarchy)
                {
                    Enable(script);
                }
            }
            foreach (MonoBehaviour script in ActiveScripts())
            {
                if (!script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Send(script, "Start", null);
                }
            }
            Broadcast("FixedUpdate");
            Broadcast("Update");
            foreach (Routine routine in routines.ToArray())
            {
                bool due = routine.steppedInFrame < frameCount && Time.time >= routine.resumeAt;
                if (!routine.stopped && routine.owner != null && due)
                {
                    Resume(routine);
                }
            }
            routines.RemoveAll(r => r.stopped || r.owner == null);
            Broadcast("LateUpdate");
            foreach (Object obj in destroyQueue.ToArray())
            {
                obj.Kill();
            }
            destroyQueue.Clear();
        }

        internal static void Enable(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Send(script, "Awake", null);
            }
            Send(script, "OnEnable", null);
        }

        internal static void Resume(Routine routine)
        {
            routine.steppedInFrame = frameCount;
            if (!routine.body.MoveNext())
            {
                routine.stopped = true;
            }
            else if (routine.body.Current is WaitForSeconds wait)
            {
                routine.resumeAt = Time.time + wait.seconds;
            }
        }

        /// <summary>
        /// Calls the script's method of that name, private ones too, with the value where it takes
        /// a parameter; a script without it is passed over.
        /// </summary>
        internal static object Send(MonoBehaviour script, string message, object value)
        {
            MethodInfo method = Method(script, message);
            if (method == null)
            {
                return null;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>The script's method of that name, private ones too; null where it has none.</summary>
        internal static MethodInfo Method(MonoBehaviour script, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            return script.GetType().GetMethod(name, flags);
        }

        private static void Broadcast(string message)
        {
            foreach (MonoBehaviour script in ActiveScripts())
            {
                if (script.gameObject.activeInHierarchy)
                {
                    Send(script, message, null);
                }
            }
        }

        private static List<MonoBehaviour> ActiveScripts()
        {
            var scripts = new List<MonoBehaviour>();
            foreach (GameObject obj in objects.ToArray())
            {
                if (obj.activeInHierarchy)
                {
                    scripts.AddRange(obj.Scripts());
                }
            }
            return scripts;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>Set by the host.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static bool multiTouchEnabled;
    }

    /// <summary>Each frame moves time on by one fixed step of 1/60 s.</summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; } = 1f / 60f;
    }

    /// <summary>Set by the host.</summary>
    public static class Screen
    {
        public static int width;
        public static int height;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
