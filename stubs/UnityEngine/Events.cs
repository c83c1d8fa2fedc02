// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent / UnityEvent<T0> / UnityEvent<T0, T1> holding listeners
// added at run time (AddListener/Invoke), and the calls a scene file saves with
// the event (persistent listeners: a method of an object, with the event's arguments or one saved argument, kept by
// Instantiate pointing at the copy).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    /// <summary>
    /// Unlike Unity's UnityEventBase, this stub has no RemoveAllListeners, and its UnityEvent
    /// classes have no RemoveListener, so a listener added at run time stays on the event for as
    /// long as the event exists.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> calls = new List<Delegate>();
        internal void Add(Delegate d) { if (d != null) this.calls.Add(d); }
        readonly List<(Object target, MethodInfo method, object[] argument)> persistent = new List<(Object, MethodInfo, object[])>();

        /// <summary>A call saved with the scene (what Unity's inspector or UnityEventTools.AddPersistentListener
        /// sets): the target's public method of that name, taking the event's arguments or none.</summary>
        public void AddPersistentListener(Object target, string methodName)
        {
            Type[] args = Type.EmptyTypes;
            for (Type t = this.GetType(); t != typeof(UnityEventBase); t = t.BaseType)
                if (t.IsGenericType) { args = t.GetGenericArguments(); break; }
            MethodInfo m = target.GetType().GetMethod(methodName, args) ?? target.GetType().GetMethod(methodName, Type.EmptyTypes);
            if (m == null) throw new ArgumentException(target.GetType().Name + " has no method " + methodName);
            this.persistent.Add((target, m, null));
        }

        /// <summary>A saved call with the argument the inspector gives it (Unity's int, float, string, bool or object
        /// argument): the target's public method of that name taking one argument of that type, called with it.</summary>
        public void AddPersistentListener(Object target, string methodName, object argument)
        {
            MethodInfo m = target.GetType().GetMethod(methodName, new[] { argument.GetType() });
            if (m == null) throw new ArgumentException(target.GetType().Name + " has no method " + methodName + "(" + argument.GetType().Name + ")");
            this.persistent.Add((target, m, new[] { argument }));
        }

        /// <summary>The saved calls first (on live targets), then the listeners added at run time, as Unity calls them.</summary>
        internal void CallPersistent(object[] args)
        {
            foreach (var p in this.persistent.ToArray())
                if (p.target != null)
                {
                    try { p.method.Invoke(p.target, p.argument ?? (p.method.GetParameters().Length == 0 ? null : args)); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                }
        }

        /// <summary>A copy made by Instantiate: listeners added at run time are not copied (as in Unity); the saved
        /// calls are, their targets inside the copied hierarchy pointing at the copies.</summary>
        internal UnityEventBase CopyPersistent(Dictionary<Object, Object> map)
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(this.GetType(), true);
            foreach (var p in this.persistent)
                copy.persistent.Add((p.target != null && map.TryGetValue(p.target, out Object n) ? n : p.target, p.method, p.argument));
            return copy;
        }
        internal Delegate[] Snapshot() { return this.calls.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { this.Add(call); }
        public void Invoke() { this.CallPersistent(null); foreach (Delegate d in this.Snapshot()) ((UnityAction)d)(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { this.Add(call); }
        public void Invoke(T0 arg0) { this.CallPersistent(new object[] { arg0 }); foreach (Delegate d in this.Snapshot()) ((UnityAction<T0>)d)(arg0); }
    }

    [Serializable]
    public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) { this.Add(call); }
        public void Invoke(T0 arg0, T1 arg1) { this.CallPersistent(new object[] { arg0, arg1 }); foreach (Delegate d in this.Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
    }
}
