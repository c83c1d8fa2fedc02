// Stand-in for UnityEngine.MonoBehaviour: the script messages Unity sends (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy, found by name as Unity does), coroutines and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<PlayerLoop.Timer> invokes = new List<PlayerLoop.Timer>();

        internal override void ResetRuntimeState()
        {
            base.ResetRuntimeState();
            this.started = false;
            this.coroutines = new List<Coroutine>();
            this.invokes = new List<PlayerLoop.Timer>();
        }

        internal override void OnAwake() { PlayerLoop.behaviours.Add(this); Message(this, "Awake"); }
        internal override void OnEnabled() { Message(this, "OnEnable"); }
        internal override void OnDisabled() { Message(this, "OnDisable"); }
        internal override void OnBecameInactive()
        {
            base.OnBecameInactive();
            // Unity stops the coroutines of a behaviour whose game object is deactivated (not when only disabled)
            this.StopAllCoroutines();
        }
        internal override void OnDestroyed()
        {
            this.StopAllCoroutines();
            this.CancelInvoke();
            PlayerLoop.behaviours.Remove(this);
            if (this.awoken) Message(this, "OnDestroy");
        }

        internal void RunStart()
        {
            this.started = true;
            MethodInfo m = Find(this.GetType(), "Start");
            if (m == null) return;
            object r = PlayerLoop.Call(this, m, null);
            if (r is IEnumerator e) this.StartCoroutine(e);
        }

        // ---- messages by name ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && m == null; t = t.BaseType)
                foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (c.Name == name && c.GetParameters().Length == 0) { m = c; break; }
            methods[(type, name)] = m;
            return m;
        }
        internal static void Message(Object target, string name)
        {
            MethodInfo m = Find(target.GetType(), name);
            if (m == null) return;
            object r = PlayerLoop.Call(target, m, null);
            if (r is IEnumerator e && target is MonoBehaviour mb) mb.StartCoroutine(e);
        }

        // ---- coroutines ----
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!this.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + this.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine(this, routine);
            this.coroutines.Add(c);
            c.Step();
            return c;
        }
        public Coroutine StartCoroutine(string methodName) { return this.StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            for (Type t = this.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (c.Name == methodName && typeof(IEnumerator).IsAssignableFrom(c.ReturnType) && c.GetParameters().Length <= 1)
                    {
                        var routine = (IEnumerator)c.Invoke(this, c.GetParameters().Length == 0 ? null : new[] { value });
                        Coroutine co = this.StartCoroutine(routine);
                        if (co != null) co.methodName = methodName;
                        return co;
                    }
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine c in this.coroutines.ToArray()) if (c.root == routine) c.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in this.coroutines.ToArray()) if (c.methodName == methodName) c.Stop();
        }
        public void StopAllCoroutines() { foreach (Coroutine c in this.coroutines.ToArray()) c.Stop(); }

        // ---- Invoke ----
        public void Invoke(string methodName, float time)
        {
            var timer = new PlayerLoop.Timer { owner = this, due = Time.time + Math.Max(0f, time) };
            timer.action = () =>
            {
                MethodInfo m = Find(this.GetType(), methodName);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + this.GetType().Name + "." + methodName + " couldn't be called."); return; }
                object r = PlayerLoop.Call(this, m, null);
                if (r is IEnumerator e && this.gameObject.activeInHierarchy) this.StartCoroutine(e);
            };
            this.invokes.Add(timer);
            PlayerLoop.timers.Add(timer);
        }
        public void CancelInvoke() { foreach (PlayerLoop.Timer t in this.invokes.ToArray()) t.Cancel(); }

    }
}
