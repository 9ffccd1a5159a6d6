// A stand-in for the Unity engine's player loop, scene loading, time, input and log, so the game's
// scripts run here. Its own additions, for the start and the tests only: the frame loop on game
// time (Engine.Step, Engine.RunUntilIdle) with a hook at each frame's end (Engine.FrameEnded), a
// click on a button, a key held for one frame, and the registry of scene builders
// (SceneManagement.SceneManager.Register).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Example")]

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> pendingDestroy = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static bool loading;
        internal static string pendingLevel;
        static float time;
        static int frame;
        static int activity;

        public static bool QuitRequested { get; internal set; }

        /// <summary>Raised at the end of each frame, before its destroys: the start watches the screen with it.</summary>
        public static event Action FrameEnded;

        /// <summary>The root objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Roots => objects.Where(o => o.transform.parent == null).ToList();

        /// <summary>Sends a message found by name on the class or its nearest base class that has one.</summary>
        internal static void Send(MonoBehaviour target, string message)
        {
            if (message != "Update" && message != "OnGUI") activity++;
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[(type, message)] = method;
            }
            method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal static void Send(Behaviour target, string message)
        {
            if (target is MonoBehaviour mono) Send(mono, message);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            activity++;
            if (Advance(routine)) routines.Add(routine);
        }

        static bool Advance(Routine routine)
        {
            if (!routine.body.MoveNext()) return false;
            routine.frame = frame;
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? time + wait.seconds : time;
            return true;
        }

        /// <summary>One frame: Start, Update, coroutines, OnGUI, then destroys and a pending scene load.</summary>
        public static void Step(float seconds)
        {
            frame++;
            time += seconds * Time.timeScale;
            var behaviours = objects.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours)
                if (b.Live && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in behaviours)
                if (b.Live && b.started) Send(b, "Update");
            foreach (var routine in routines.ToList())
            {
                if (!routine.owner.gameObject.activeInHierarchy) routines.Remove(routine);
                else if (routine.frame < frame && routine.resumeAt <= time)
                {
                    activity++;
                    if (!Advance(routine)) routines.Remove(routine);
                }
            }
            foreach (var b in behaviours)
                if (b.Live) Send(b, "OnGUI");
            keysDown.Clear();
            FrameEnded?.Invoke();
            foreach (var go in pendingDestroy.ToList()) go.DestroyNow();
            pendingDestroy.Clear();
            if (pendingLevel != null) LoadNow();
        }

        /// <summary>
        /// Runs frames until one passes in which nothing woke, started, loaded or resumed, with no
        /// coroutine waiting (or the game paused), or until the cap.
        /// </summary>
        public static void RunUntilIdle(float frameSeconds = 0.1f, int maxFrames = 20000)
        {
            for (int i = 0; i < maxFrames; i++)
            {
                activity = 0;
                Step(frameSeconds);
                if (activity == 0 && pendingLevel == null && (routines.Count == 0 || Time.timeScale == 0)) return;
            }
        }

        /// <summary>A click: does nothing on a button that is not interactable or not active.</summary>
        public static bool Click(Button button)
        {
            if (button == null || !button.interactable || !button.gameObject.activeInHierarchy) return false;
            button.onClick.Invoke();
            return true;
        }

        /// <summary>The key counts as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        /// <summary>Ends everything: every object is destroyed and the clock starts again.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToList()) go.DestroyNow();
            routines.Clear();
            pendingDestroy.Clear();
            pendingLevel = null;
            QuitRequested = false;
            Time.timeScale = 1;
        }

        static void LoadNow()
        {
            string level = pendingLevel;
            pendingLevel = null;
            activity++;
            foreach (var root in Roots)
                if (!root.keepOnLoad) root.DestroyNow();
            int first = objects.Count;
            loading = true;
            try { SceneManagement.SceneManager.Build(level); }
            finally { loading = false; }
            foreach (var go in objects.Skip(first).ToList())
                if (!go.destroyed) go.WakeSelf();
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public enum KeyCode { A }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Application
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadLevel(string name) => Engine.pendingLevel = name;

        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
    }

    /// <summary>There is no sound device here: nothing is played.</summary>
    public class AudioSource
    {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    /// <summary>A blank placeholder for a sound.</summary>
    public class AudioClip : Object { }

    /// <summary>A blank placeholder for a picture.</summary>
    public class Texture2D : Object { }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scenes the host has built in code, by name.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

        public static void Register(string name, Action build) => builders[name] = build;

        internal static void Build(string name) => builders[name]();
    }
}
