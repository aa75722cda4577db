// Stand-in for the Unity engine: the player loop that Unity runs, driven here by the example.
// Frames of 0.02 s; messages found on each script by name, as Unity does; coroutines; a physics
// step for each 0.02 s of scaled time, with colliders as spheres; scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>The scenes by name, each built in code by whoever drives the engine.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>The objects of the current scene.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        internal static string next;
        static List<(IEnumerator routine, double until)> routines = new List<(IEnumerator, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double time, steps;

        public static void Run(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
                Frame();
        }

        public static void Frame()
        {
            if (next != null)
                Load();
            // Every frame adds a fixed 0.02 s here, where Unity measures real frame time. At time
            // scale 0 no game time passes, so physics steps and WaitForSeconds resumes stop.
            time += 0.02 * Time.timeScale;
            List<MonoBehaviour> fresh;
            while ((fresh = Scripts().Where(b => !b.awoken || b.enabled && !b.started).ToList()).Count > 0)
            {
                foreach (var b in fresh.Where(b => !b.awoken)) { b.awoken = true; Send(b, "Awake"); }
                foreach (var b in fresh.Where(b => b.enabled && !b.started)) { b.started = true; Send(b, "Start"); }
            }
            for (steps += Time.timeScale; steps >= 1 - 1e-6; steps--)
                Step();
            foreach (var b in Scripts().Where(b => b.enabled && b.started))
                Send(b, "Update");
            foreach (var r in routines.ToList().Where(r => time >= r.until - 1e-9))
            {
                routines.Remove(r);
                Resume(r.routine);
            }
            Input.pressed = KeyCode.None;
        }

        static void Load()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            scene = next;
            next = null;
            scenes[scene]();
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>Runs a coroutine up to its next yield.</summary>
        internal static void Resume(IEnumerator routine)
        {
            try
            {
                if (routine.MoveNext())
                    routines.Add((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
            catch (Exception e) { Debug.Log(e); }
        }

        static void Send(GameObject target, string message, object argument)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
                Send(b, message, argument);
        }

        static void Send(MonoBehaviour b, string message, params object[] arguments)
        {
            var method = b.GetType().GetMethod(message, Members);
            try { method?.Invoke(b, method.GetParameters().Length == 0 ? null : arguments); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        static void Step()
        {
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy
                        || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    bool first = !touching.Contains((a, b));
                    // Unity sends trigger messages only when one of the two objects has a
                    // Rigidbody; here any overlap involving a trigger sends them. OnTriggerExit,
                    // OnCollisionStay and OnCollisionExit are never sent here.
                    if (a.isTrigger || b.isTrigger)
                    {
                        if (first) { Send(a.gameObject, "OnTriggerEnter", b); Send(b.gameObject, "OnTriggerEnter", a); }
                        Send(a.gameObject, "OnTriggerStay", b);
                        Send(b.gameObject, "OnTriggerStay", a);
                    }
                    else if (first)
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
                    }
                }
            touching = now;
        }
    }
}
