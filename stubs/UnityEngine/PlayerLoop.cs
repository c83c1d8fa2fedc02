// Stand-in for Unity's player loop and UnityEngine.Time: one call of PlayerLoop.Frame runs one frame in Unity's
// order (Start, Update, Invoke timers, coroutines, tweens, LateUpdate, end-of-frame coroutines, deferred
// Destroy). The host (stubs/Player) calls it at a fixed step; Time advances only with these frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>The frames' real time: the sum of the host's steps.</summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class PlayerLoop
    {
        internal sealed class Timer
        {
            internal MonoBehaviour owner;
            internal float due;
            internal Action action;
            internal void Cancel()
            {
                timers.Remove(this);
                this.owner?.invokes.Remove(this);
            }
        }

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static float levelLoadTime;

        /// <summary>Per-frame hooks of the engine's packages (DOTween's tween clock), run after the coroutines.</summary>
        internal static event Action lateUpdateHooks;

        /// <summary>Step of one frame in seconds (the host's fixed step).</summary>
        public static float step { get; set; } = 1f / 60f;

        internal static void After(float seconds, Action action)
        {
            timers.Add(new Timer { due = Time.time + seconds, action = action });
        }

        /// <summary>Calls a script method as Unity does: an exception is logged and the frame goes on.</summary>
        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target as Object); return null; }
        }
        static void Safe(Action a, Object context)
        {
            try { a(); }
            catch (Exception e) { Debug.LogException(e, context); }
        }

        /// <summary>Runs one frame of the given length (seconds).</summary>
        public static void Frame() { Frame(step); }
        public static void Frame(float dt)
        {
            Time.frameCount++;
            Time.realtimeSinceStartup += dt;
            Time.deltaTime = dt;
            Time.time += Time.deltaTime;

            SceneManagement.SceneManager.RunPending();

            MonoBehaviour[] list = behaviours.ToArray();
            foreach (MonoBehaviour b in list)
                if (!b.started && b.isActiveAndEnabled && !b.destroyed) b.RunStart();
            Send(list, "Update");

            foreach (Timer t in timers.ToArray())
            {
                if (!timers.Contains(t) || t.due > Time.time) continue;
                if (t.owner != null && (t.owner.destroyed || !t.owner.gameObject.activeInHierarchy)) { t.Cancel(); continue; }
                t.Cancel();
                Safe(t.action, t.owner);
            }

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.finished && c.startFrame != Time.frameCount && !c.Waiting() && !(c.WaitsEndOfFrame)) c.Step();

            lateUpdateHooks?.Invoke();

            Send(behaviours.ToArray(), "LateUpdate");

            foreach (Coroutine c in coroutines.ToArray())
                if (!c.finished && c.WaitsEndOfFrame) { c.endOfFrame = true; c.Step(); }

            DestroyPending();
        }

        static void Send(MonoBehaviour[] list, string message)
        {
            foreach (MonoBehaviour b in list)
            {
                if (!b.started || b.destroyed || !b.isActiveAndEnabled) continue;
                MethodInfo m = MonoBehaviour.Find(b.GetType(), message);
                if (m != null) Call(b, m, null);
            }
        }

        /// <summary>Host side: the engine as a fresh start has it: every object destroyed (DontDestroyOnLoad ones too,
        /// with their OnDisable/OnDestroy), no scene load, timer, coroutine or tween left, one empty scene active, the
        /// clock at zero and no key held. The tests, acting as the host, run it before each test.</summary>
        public static void Reset()
        {
            // an OnDestroy may make a new object (a singleton's getter): destroy again until none is left
            for (int pass = 0; pass < 10 && GameObject.all.Count > 0; pass++)
            {
                foreach (GameObject g in GameObject.all.ToArray())
                    if (g.transform.parent == null) Object.DestroyNow(g);
                DestroyPending();
            }
            DG.Tweening.DOTween.KillAll();
            behaviours.Clear();
            coroutines.Clear();
            timers.Clear();
            pendingDestroy.Clear();
            SceneManagement.SceneManager.Reset();
            Input.Reset();
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0f;
            Time.frameCount = 0;
            levelLoadTime = 0f;
            step = 1f / 60f;
        }

        internal static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                Object[] list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (Object o in list) Object.DestroyNow(o);
            }
        }
    }
}
