// Stand-in for the Unity engine: the host side (not Unity's API). It loads scenes through the
// builders that the host registers, runs the frame loop and coroutines, and keeps what the
// player would see or hear and what goes out to a device or a store, as lines in Events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class SceneHost
    {
        const float FrameTime = 0.05f;
        public static readonly List<string> Events = new List<string>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly List<(IEnumerator routine, float at, int frame)> routines = new List<(IEnumerator, float, int)>();
        static float time;
        static int frame;
        internal static int? pendingLoad;

        // True while a coroutine, a scene load or a script's first frame still waits.
        public static bool Busy => routines.Count > 0 || pendingLoad != null || Active<MonoBehaviour>().Any(b => b.enabled && !b.started);

        public static void Register(int scene, Action build) { builders[scene] = build; }

        // Ends the scene, its objects and their coroutines, then builds scene n.
        public static void Load(int scene)
        {
            foreach (var g in objects) g.destroyed = true;
            objects.Clear();
            routines.Clear();
            pendingLoad = null;
            Application.loadedLevel = scene;
            Events.Add("scene: " + scene);
            builders[scene]();
        }

        // Makes an object and all below it an asset: no longer in the scene.
        internal static void TakeOut(GameObject g)
        {
            foreach (var part in g.Tree()) objects.Remove(part);
        }

        internal static IEnumerable<GameObject> Live() => objects.ToList();

        // The components of the objects active in their hierarchy.
        public static IEnumerable<T> Active<T>() => Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();

        // One frame, as Unity runs it: Awake, then Start, before the first Update; then Update,
        // then the coroutines whose wait is over; a scene load at the end of the frame.
        public static void Step()
        {
            var behaviours = Active<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var b in behaviours.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in behaviours.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours) Call(b, "Update");
            foreach (var r in routines.Where(r => r.frame < frame && r.at <= time + 1e-4f).ToList())
            {
                routines.Remove(r);
                Run(r.routine);
            }
            time += FrameTime;
            frame++;
            if (pendingLoad is int scene) Load(scene);
        }

        // Runs a coroutine to its next yield and keeps it waiting there.
        internal static void Run(IEnumerator routine)
        {
            if (!routine.MoveNext()) return;
            float wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
            routines.Add((routine, time + wait, frame));
        }

        static void Call(MonoBehaviour b, string method)
        {
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
